/*
 * Lays out tab headers as spokes around a circle. Each visible child's top-left corner sits on a
 * ring of radius InnerRadius around the panel's middle; the child reaches ItemWidth outward and is
 * rotated to its own angle. Angles start at TabStartAngle and step by ItemAngleWidth plus
 * ItemGapAngleWidth, forward or backward depending on IsClockwise. Measure and arrange both report
 * a fixed square built from InnerRadius and ItemWidth, so the panel's size never depends on its
 * children. Changing any layout property re-runs arrange, and ItemWidth also re-runs measure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Controls
{
    internal class RadialTabPanel : TabPanel
    {
        #region Dependency Properties: TabStartAngle, ItemAngleWidth, ItemWidth, IsClockwise, CenterPoint
        /// <summary>
        /// Angle in degrees of the first visible child. 0 points right from the middle, and since
        /// screen y grows downward, larger angles turn clockwise on screen.
        /// </summary>
        public static readonly DependencyProperty TabStartAngleProperty
            = DependencyProperty.Register("TabStartAngle", typeof(Double), typeof(RadialTabPanel),
                new FrameworkPropertyMetadata((Double)0.0, FrameworkPropertyMetadataOptions.AffectsArrange));


        /// <summary>
        /// Angular size in degrees of each item. It sets part of the step between items and,
        /// through its sine, each item's thickness.
        /// </summary>
        public static readonly DependencyProperty ItemAngleWidthProperty
            = DependencyProperty.Register("ItemAngleWidth", typeof(Double), typeof(RadialTabPanel),
                new FrameworkPropertyMetadata((Double)15.0, FrameworkPropertyMetadataOptions.AffectsArrange));


        /// <summary>
        /// Extra degrees between neighbouring items. It widens the step but not the items
        /// themselves.
        /// </summary>
        public static readonly DependencyProperty ItemGapAngleWidthProperty
            = DependencyProperty.Register("ItemGapAngleWidth", typeof(Double), typeof(RadialTabPanel),
                new FrameworkPropertyMetadata((Double)0.0, FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty IsClockwiseProperty
            = DependencyProperty.Register("IsClockwise", typeof(Boolean), typeof(RadialTabPanel),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange));


        public static readonly DependencyProperty CenterPointProperty
            = DependencyProperty.Register("CenterPoint", typeof(Point), typeof(RadialTabPanel),
                new FrameworkPropertyMetadata(new Point(0,0), FrameworkPropertyMetadataOptions.AffectsArrange));


        public static readonly DependencyProperty InnerRadiusProperty
            = DependencyProperty.Register("InnerRadius", typeof(Double), typeof(RadialTabPanel),
                new FrameworkPropertyMetadata((Double)72.0, FrameworkPropertyMetadataOptions.AffectsArrange));


        /// <summary>
        /// Radial length of each item. Unlike the other properties it affects measure, because the
        /// panel's desired size is built from it.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty
            = DependencyProperty.Register("ItemWidth", typeof(Double), typeof(RadialTabPanel),
                new FrameworkPropertyMetadata((Double)144.0, FrameworkPropertyMetadataOptions.AffectsMeasure,
                                              new PropertyChangedCallback(OnItemWidthChanged)));

        public Double TabStartAngle
        {
            get { return (Double)GetValue(TabStartAngleProperty); }
            set { SetValue(TabStartAngleProperty, value); }
        }

        public Double ItemAngleWidth
        {
            get { return (Double)GetValue(ItemAngleWidthProperty); }
            set { SetValue(ItemAngleWidthProperty, value); }
        }

        public Double ItemGapAngleWidth
        {
            get { return (Double)GetValue(ItemGapAngleWidthProperty); }
            set { SetValue(ItemGapAngleWidthProperty, value); }
        }

        public Boolean IsClockwise
        {
            get { return (Boolean)GetValue(IsClockwiseProperty); }
            set { SetValue(IsClockwiseProperty, value); }
        }

        public Point CenterPoint
        {
            get { return (Point)GetValue(CenterPointProperty); }
            set { SetValue(CenterPointProperty, value); }
        }

        public Double InnerRadius
        {
            get { return (Double)GetValue(InnerRadiusProperty); }
            set { SetValue(InnerRadiusProperty, value); }
        }

        public Double ItemWidth
        {
            get { return (Double)GetValue(ItemWidthProperty); }
            set { SetValue(ItemWidthProperty, value); }
        }

        private static void OnItemWidthChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            var me = source as RadialTabPanel;
            if ( me != null )
            {
                me.OnOnItemWidthChangedChangedInternal( (Double)args.OldValue, (Double)args.NewValue );
            }
        }

        /// <summary>
        /// Invalidates arrange, then calls the overridable hook so a subclass sees both the old and
        /// new widths.
        /// </summary>
        private void OnOnItemWidthChangedChangedInternal( Double oldValue, Double newValue )
        {
            InvalidateArrange();
            OnItemWidthChanged( oldValue, newValue );
        }

        protected virtual void OnItemWidthChanged( Double oldValue, Double newValue ) { }
        protected virtual void OnInnerRadiusChanged( Double oldValue, Double newValue ) { }
        #endregion

        #region Constructor
        public RadialTabPanel()
            : base()
        {}
        #endregion

        #region Measurements

        /// <summary>
        /// Returns a square of side 2 × (InnerRadius + ItemWidth) whatever the constraint, and
        /// measures no children. With the defaults that is (72 + 144) × 2 = 432.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            return new Size( (InnerRadius + ItemWidth) * 2, (InnerRadius + ItemWidth) * 2);
        }

        #endregion

        #region Arrangement
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            double currentAngle = TabStartAngle;
            double itemWidth = ItemWidth; //width of an item (x axis of item)
            // Thickness comes from the ring radius. With the defaults it is 72 × sin(15°) ≈ 18.6
            // pixels.
            double itemHeight = InnerRadius * Math.Sin(ItemAngleWidth * Math.PI / 180.0);  //height of an item (y axis of item)
            // With the defaults the step is +15 degrees. When IsClockwise is false it becomes -15,
            // so items run the other way round.
            double angleDelta = (IsClockwise ? 1.0 : -1.0) * (ItemAngleWidth + ItemGapAngleWidth);
            
            foreach (UIElement child in InternalChildren)
            {
                // Collapsed children get no slot and do not advance the angle. Hidden ones still
                // take a slot.
                if ( child.Visibility != Visibility.Collapsed )
                {
                    // The child's top-left corner lies on the ring around the middle of
                    // arrangeSize. Example with the defaults in a 432 × 432 arrange: at 0° the
                    // corner is (288, 216), and at 15° it is about (285.5, 234.6).
                    double x = arrangeSize.Width/2 + Math.Cos(currentAngle * Math.PI / 180) * InnerRadius;
                    double y = arrangeSize.Height/2 + Math.Sin(currentAngle * Math.PI / 180) * InnerRadius;
                    child.Arrange(new Rect(x, y, itemWidth, itemHeight));
                    child.RenderTransform = new RotateTransform(currentAngle);
                    // Rotation pivots on the middle of the child's left edge, so the rectangle
                    // swings outward along its angle instead of turning about its centre.
                    child.RenderTransformOrigin = new Point(0,0.5);
                    
                    currentAngle += angleDelta;
                }
            }
            // Reports the same fixed square as MeasureOverride instead of arrangeSize.
            return new Size((InnerRadius + ItemWidth) * 2, (InnerRadius + ItemWidth) * 2);
        }
        #endregion
    }
}
