/*
 * Expands or collapses a sub panel when a link is clicked. The constructor gives each control its
 * own LinkExpanderViewModel as DataContext, which stores whether the panel is expanded. On each
 * click, OnLinkClicked flips that flag, then animates the vertical scale of the panel held in
 * SubPanel through its LayoutTransform. SubPanel must be assigned before the first click, because
 * the handler reads it without a check.
 */
using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Widgets
{
    public partial class LinkExpander : UserControl
    {
        /// <summary>
        /// Registered with no metadata, so SubPanel is null until it is set, either in XAML or
        /// through the property.
        /// </summary>
        private static readonly DependencyProperty mSubPanelProperty = DependencyProperty.Register("SubPanel", typeof(Panel), typeof(LinkExpander));

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LinkExpander()
        {
            InitializeComponent();
            LinkExpanderViewModel model = new LinkExpanderViewModel();
            // OnLinkClicked casts DataContext back to this type, so replacing DataContext breaks
            // the toggle.
            this.DataContext = model;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Text property of the link control
        /// </summary>
        public string LinkText
        {
            get
            {
                return this.LinkTextBlock.Text;
            }
            set
            {
                this.LinkTextBlock.Text = value;
            }
        }

        /// <summary>
        /// Sub Panel control. This is the control that appears expanded/collapsed
        /// </summary>
        public Panel SubPanel
        {
            get
            {
                return (Panel)GetValue(mSubPanelProperty);
            }
            set
            {
                SetValue(mSubPanelProperty, value);
            }
        }
        #endregion

        #region UI Event Handlers

        /// <summary>
        /// Event handler triggered when the link is clicked
        /// </summary>
        /// <param name="sender">The hyperlink that was clicked</param>
        /// <param name="e">Event args</param>
        private void OnLinkClicked(object sender, RoutedEventArgs e)
        {
            LinkExpanderViewModel vm = this.DataContext as LinkExpanderViewModel;

            //Get state  then toggle it
            bool isExpanded = vm.SubPanelExpanded;
            // The setter raises PropertyChanged, so bindings see the new state as the animation
            // starts.
            vm.SubPanelExpanded = !vm.SubPanelExpanded;

            //Animate to toggle the state
            ObjectAnimationUsingKeyFrames keyFramesForLayoutTransform = new ObjectAnimationUsingKeyFrames();

            // An expanded panel starts at full height and shrinks, and a collapsed one starts at
            // zero and grows.
            decimal scale = new decimal(0.0);
            if (isExpanded)
            {
                scale = new decimal(1.0);
            }
            else
            {
                scale = new decimal(0.0);
            }

            int millisecond = 0;
            // Builds 101 frames at 0, 4, … 400 ms. Decimal steps of 0.01 stay exact, so collapsing
            // runs 1.0, 0.99, … and frame 100 is exactly 0.0.
            for (int j = 0; j <= 100; j++)
            {
                ScaleTransform transform = new ScaleTransform();
                transform.ScaleY = Convert.ToDouble(scale);
                // A discrete frame holds its transform until the next key time, so the height
                // changes in small jumps rather than smoothly.
                DiscreteObjectKeyFrame frame = new DiscreteObjectKeyFrame(transform, KeyTime.FromTimeSpan(new TimeSpan(0, 0, 0, 0, millisecond)));
                keyFramesForLayoutTransform.KeyFrames.Add(frame);
                millisecond += 4;

                if (isExpanded)
                {
                    scale -= Convert.ToDecimal(0.01);
                }
                else
                {
                    scale += Convert.ToDecimal(0.01);
                }
            }

            Panel TheSubPanel = (Panel)this.GetValue(mSubPanelProperty);
            // A LayoutTransform also resizes the space the panel takes, so the surrounding layout
            // moves with it. By default the final frame stays in effect once the animation ends.
            TheSubPanel.BeginAnimation(FrameworkElement.LayoutTransformProperty, keyFramesForLayoutTransform);

        }
        #endregion
    }

    public class LinkExpanderViewModel : INotifyPropertyChanged
    {
        #region Privates
        private bool mSubPanelExpanded;
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        public bool SubPanelExpanded
        {
            get
            {
                return mSubPanelExpanded;
            }
            set
            {
                mSubPanelExpanded = value;
                NotifyPropertyChanged("SubPanelExpanded");
            }
        }
        #endregion

        #region Methods
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
