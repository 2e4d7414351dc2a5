using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using CarouselView;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public partial class SyncActivityView : ICarouselWindow
    {
        /// <summary>
        /// These static commands are bound to Ctrl+C, Ctrl+P and Ctrl+E on this window by
        /// InitializeWorkaround.
        /// </summary>
        public static RoutedCommand FireTransferCompletedEvent = new RoutedCommand();
        public static RoutedCommand FireProgressChangedEvent = new RoutedCommand();
        public static RoutedCommand FireErrorEvent = new RoutedCommand();
        /// <summary>
        /// Set on left button down and cleared on left button up, so a move counts as a user drag
        /// only while this is true.
        /// </summary>
        private bool mDragging = false;

        public SyncActivityView()
        {
            InitializeComponent();

            // The window starts anchored, and only a user drag clears the flag.
            this.IsAnchored = true;
            this.MouseRightButtonDown += SyncActivityView_MouseRightButtonDown;
            this.LocationChanged += SyncActivityView_LocationChanged;
            this.Loaded += SyncActivityView_Loaded;
        }

        public double RestoreWidth { get; set; }
        public double RestoreHeight { get; set; }

        private void SyncActivityView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Width and Height are read at Loaded, after the XAML values are applied; an unset
            // Width or Height is NaN, and the restore size is then NaN too.
            this.RestoreWidth = this.Width;
            this.RestoreHeight = this.Height;
        }


        void SyncActivityView_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.CenterOnOwner();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        private void OnActivated(object sender, EventArgs e)
        {
        }

        private void OnDeactivated(object sender, EventArgs e)
        {
        }
   
        void SyncActivityView_LocationChanged(object sender, System.EventArgs e)
        {
            // Moves made while mDragging is false, such as CenterOnOwner, keep the window
            // anchored. Nothing in this class sets IsAnchored back to true once a drag clears it.
            if (this.mDragging && this.IsAnchored)
            {
                this.IsAnchored = false;
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.mDragging = true;
            // DragMove moves the window with the mouse while the left button is held, and it
            // throws if the left button is not pressed.
            DragMove();
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.mDragging = false;
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnTearOffClicked(object sender, RoutedEventArgs e)
        {
            // Collapsing hides the window without closing it, so the instance and its bindings
            // remain alive.
            this.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public System.Windows.UIElement SelectedTabContent
        {
            get
            {
                // Each get builds a new element tree, so every caller receives its own instance.
                Viewbox viewBox = new Viewbox();
                viewBox.Stretch = Stretch.Uniform;
                viewBox.Margin = new System.Windows.Thickness(2);

                var grid = new System.Windows.Controls.StackPanel();

                var stack = new StackPanel();
                stack.Margin = new System.Windows.Thickness(4);

                // The live mTransferStatus element can have only one visual parent, so a new
                // Control that shares its style and data context shows the same bound status.
                var content = new Control();
                content.Style = this.mTransferStatus.Style;
                content.DataContext = this.mTransferStatus.DataContext;
                stack.Children.Add(content);

                var stackSpun = new Control();
                stack.Children.Add(stackSpun);

                // FindResource throws if no BackgroundBrush is found in the resource lookup; the
                // as cast gives null for a resource that is not a Brush.
                var brush = this.FindResource("BackgroundBrush") as Brush;
                grid.Background = brush;
                grid.Children.Add(stack);
                viewBox.Child = grid;

                return viewBox;
            }
        }

        public System.Windows.UIElement UnselectedTabContent
        {
            get
            {
                // The unselected view is just a filled, scaled placeholder with no status content.
                Viewbox viewBox = new Viewbox();
                viewBox.Stretch = Stretch.Uniform;
                viewBox.Margin = new System.Windows.Thickness(0);
                var control = new Control();
                viewBox.Child = control;

                var brush = this.FindResource("BackgroundFillBrush") as Brush;
                control.Background = brush;

                return viewBox;
            }
        }

        public bool IsAnchored { get; set; }

        private void InitializeWorkaround()
        {
            // Ctrl+C fires the completed command, Ctrl+P the progress command and Ctrl+E the error
            // command.
            var gestureOne = new KeyGesture(Key.C, ModifierKeys.Control);
            var gestureTwo = new KeyGesture(Key.P, ModifierKeys.Control);
            var gestureThree = new KeyGesture(Key.E, ModifierKeys.Control);

            var bindingOne = new InputBinding(FireTransferCompletedEvent, gestureOne);
            var bindingTwo = new InputBinding(FireProgressChangedEvent, gestureTwo);
            var bindingThree = new InputBinding(FireErrorEvent, gestureThree);

            this.InputBindings.Add(bindingOne);
            this.InputBindings.Add(bindingTwo);
            this.InputBindings.Add(bindingThree);
        }

        /// <summary>
        /// Help handling goes to DashboardHelp, which SyncPreviewView calls in the same way.
        /// </summary>
        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DashboardHelp.Help_Executed(sender, e);
        }

        private void Help_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DashboardHelp.Help_CanExecute(sender, e);
        }
    }
}
