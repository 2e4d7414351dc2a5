/*
 * Draws a rounded, semi-transparent black overlay over an element, with a status message chosen
 * from resource strings and a ScanProgress indicator. CreateAdorner builds the overlay tree from
 * the adorned element's current size and from the view model's invitor flag. It then installs the
 * tree as the adorner's single visual child, which the measure and arrange overrides size to fill
 * the adorner. OnElementToAdornSizeChanged keeps the overlay layers sized to the element after
 * that. Connection status changes are marshalled to the application dispatcher and handled by
 * HandleOnConnectionStatusChanged on the UI thread.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Controls;
    using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
    using System.Windows.Media.Animation;

    using Intel.Wireless.ComputeContinuum.Dashboard.Common;
    using MiniDashboardLib;

    using Intel.Wireless.ComputeContinuum.Dashboard.View.Widgets;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// A class that contains all of the adorner's overriden members
    /// </summary>
    partial class ConnectingAdorner : Adorner
    {
        // Declare an adorner child that contains a style and a text block
        // to report to the user what is happening with the Halo service
        private IServiceViewModel _serviceWindowViewModel;
        private Enum_ServiceType _serviceType;
        private NodeViewModel _invitedDVM;
        private Controller _Controller;

        /// <summary>
        /// Element whose ActualWidth and ActualHeight size every overlay layer; each layer is 23
        /// narrower and 71 shorter than the element.
        /// </summary>
        private FrameworkElement _elementToAdorn;
        private FrameworkElement _elementToDisable;
        /// <summary>
        /// The one visual child reported by VisualChildrenCount. It stays null until CreateAdorner
        /// assigns it through Child, and MeasureOverride and ArrangeOverride dereference it, so
        /// CreateAdorner must run before the adorner is laid out.
        /// </summary>
        private FrameworkElement _child;

        private TextBlock _adornerMessage;
        private ScanProgress _adornerScanProgress;

        private StackPanel _adornerStackPanel;
        private Border _adornerTopBorder;
        private Border _adornerInsideBorder;
        private DockPanel _adornerDockPanel;

        private void CreateAdorner()
        {
            // The adorned element must already be laid out at least 23 by 71, since WPF rejects a
            // negative Width or Height. Example: a 400x300 element gives 377x229 for the top
            // border, the inside border and the dock panel.
            _adornerTopBorder = new Border();
            _adornerTopBorder.Width = _elementToAdorn.ActualWidth - 23;
            _adornerTopBorder.Height = _elementToAdorn.ActualHeight - 71;
            _adornerTopBorder.CornerRadius = new CornerRadius(0, 0, 20, 20);
            _adornerTopBorder.Background = Brushes.Black;

            // The mask brush paints a same-size border with the same rounded bottom corners, so
            // the inside border and everything in it show only within that rounded shape.
            VisualBrush adornerMask = new VisualBrush();
            adornerMask.Visual = _adornerTopBorder; // the color doesn't matter for the mask, alpha does.

            _adornerInsideBorder = new Border();
            _adornerInsideBorder.CornerRadius = new CornerRadius(0, 0, 20, 20);
            _adornerInsideBorder.Width = _elementToAdorn.ActualWidth - 23;
            _adornerInsideBorder.Height = _elementToAdorn.ActualHeight - 71;
            // Offsets the overlay 1 to the right and 26 down from the adorner's origin.
            _adornerInsideBorder.Margin = new Thickness(1, 26, 0, 0);

            _adornerInsideBorder.OpacityMask = adornerMask; // Make the outer border behind the inner border visible.

            _adornerDockPanel = new DockPanel();
            _adornerDockPanel.Background = Brushes.Black;
            _adornerDockPanel.Width = _elementToAdorn.ActualWidth - 23;
            _adornerDockPanel.Height = _elementToAdorn.ActualHeight - 71;
            // Opacity applies to the whole panel, so the message and the progress indicator are
            // drawn at 65% along with the black background.
            _adornerDockPanel.Opacity = 0.65;

            _adornerDockPanel.VerticalAlignment = VerticalAlignment.Center;
            _adornerDockPanel.HorizontalAlignment = HorizontalAlignment.Center;
            _adornerDockPanel.LastChildFill = true;

            _adornerStackPanel = new StackPanel();
            _adornerStackPanel.Orientation = Orientation.Vertical;

            _adornerStackPanel.VerticalAlignment = VerticalAlignment.Center;
            _adornerStackPanel.HorizontalAlignment = HorizontalAlignment.Center;

            _adornerMessage = new TextBlock();
            // Four message cases: invitor or invitee, each either with the invited node's
            // DisplayName inserted by string.Format or, when _invitedDVM is null, a generic
            // message.
            if (_serviceWindowViewModel.IsInvitor)
            {
                if (_invitedDVM != null)
                {
                    _adornerMessage.Text = string.Format((string)Application.Current.FindResource("Dlg_ConnectingAdorner_Invitor_ConnectingMsg_Specific"), _invitedDVM.DisplayName);
                }
                else
                {
                    _adornerMessage.Text = (string)Application.Current.FindResource("Dlg_ConnectingAdorner_Invitor_ConnectingMsg_Generic");
                }
            }
            else
            {
                if (_invitedDVM != null)
                {
                    _adornerMessage.Text = string.Format((string)Application.Current.FindResource("Dlg_ConnectingAdorner_Invitee_ConnectingMsg_Specific"), _invitedDVM.DisplayName);
                }
                else
                {
                    _adornerMessage.Text = (string)Application.Current.FindResource("Dlg_ConnectingAdorner_Invitee_ConnectingMsg_Generic");
                }
            }
            _adornerMessage.Foreground = Brushes.White;
            _adornerMessage.FontSize = 12;
            _adornerMessage.TextWrapping = TextWrapping.Wrap;
            // Leaves 20 on each side to match the margins. A 377-wide panel gives a 337-wide
            // message that wraps within it.
            _adornerMessage.Width = _adornerDockPanel.Width - 40;
            _adornerMessage.Margin = new Thickness(20, 0, 20, 20);
            _adornerMessage.TextAlignment = TextAlignment.Center;
            _adornerStackPanel.Children.Add(_adornerMessage);

            _adornerScanProgress = new ScanProgress();
            _adornerStackPanel.Children.Add(_adornerScanProgress);

            _adornerDockPanel.Children.Add(_adornerStackPanel);

            _adornerInsideBorder.Child = _adornerDockPanel;
            // Assigning through Child registers the tree as this adorner's visual child.
            Child = _adornerInsideBorder;
        }

        protected override void OnRender(System.Windows.Media.DrawingContext dc)
        {
            base.OnRender(dc);
        }

        /// <summary>
        /// There is always exactly one child, and GetVisualChild accepts only index 0.
        /// </summary>
        protected override int VisualChildrenCount { get { return 1; } }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0) throw new ArgumentOutOfRangeException();

            return _child;
        }

        /// <summary>
        /// Gets or sets the child control
        /// </summary>
        private FrameworkElement Child
        {
            get { return _child; }
            set
            {
                // The old child is removed before the new one is added, because an element can
                // have only one visual parent.
                if (_child != null)
                {
                    RemoveVisualChild(_child);
                }

                _child = value;
                if (_child != null)
                {
                    AddVisualChild(_child);
                }
            }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _child.Measure(constraint);
            return _child.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The child is placed at the origin with the full final size, whatever size it asked
            // for.
            _child.Arrange(new Rect(new Point(0, 0), finalSize));
            return new Size(_child.ActualWidth, _child.ActualHeight);
        }

        /// <summary>
        /// Invoke a specific method on the main application thread to alert the
        /// user of any changes in connectivity with the halo service
        /// </summary>
        /// <param name="sender">Service sender</param>
        /// <param name="newStatus">Indicator as to which direction the desktop is moving toward</param>
        private void Controller_OnConnectionStatusChanged(object sender, Enum_ConnectionStatus newStatus)
        {
            // BeginInvoke queues HandleOnConnectionStatusChanged on the UI thread and returns at
            // once, so whoever raised the event is not blocked. A sender that is not a Service is
            // passed on as null.
            Service source = sender as Service;

            // Send message to do something based on status changed
            Application.Current.Dispatcher.BeginInvoke(new InvokeDelegateConnectionStatusChanged(HandleOnConnectionStatusChanged), new object[] { source, newStatus });
        }

        void OnElementToAdornSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Size changes that arrive before CreateAdorner has built the layers are ignored.
            if (_adornerTopBorder == null || _adornerInsideBorder == null || _adornerDockPanel == null)
            {
                return;
            }

            // Reapplies the same 23 and 71 offsets to all three layers, including the mask's
            // source border, so the mask keeps matching the inside border.
            _adornerTopBorder.Width = _elementToAdorn.ActualWidth - 23;
            _adornerTopBorder.Height = _elementToAdorn.ActualHeight - 71;

            _adornerInsideBorder.Width = _elementToAdorn.ActualWidth - 23;
            _adornerInsideBorder.Height = _elementToAdorn.ActualHeight - 71;

            _adornerDockPanel.Width = _elementToAdorn.ActualWidth - 23;
            _adornerDockPanel.Height = _elementToAdorn.ActualHeight - 71;
        }

        /// <summary>
        /// The parameter order matches the object array passed to BeginInvoke: the Service first,
        /// then the status.
        /// </summary>
        private delegate void InvokeDelegateConnectionStatusChanged(Service changedService, Enum_ConnectionStatus newStatus);
    }
}
