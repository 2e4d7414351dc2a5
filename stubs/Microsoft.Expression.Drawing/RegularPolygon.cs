// Stands in for the Blend SDK's Microsoft.Expression.Shapes.RegularPolygon (Microsoft.Expression.Drawing),
// which no package registry serves: a shape that draws a regular polygon, or a star when InnerRadius
// is below 1, from PointCount and InnerRadius, fitted to the element's size.
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/drawing", "Microsoft.Expression.Shapes")]

namespace Microsoft.Expression.Shapes
{
    public class RegularPolygon : Shape
    {
        public static readonly DependencyProperty PointCountProperty = DependencyProperty.Register(
            "PointCount", typeof(double), typeof(RegularPolygon),
            new FrameworkPropertyMetadata(6.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty InnerRadiusProperty = DependencyProperty.Register(
            "InnerRadius", typeof(double), typeof(RegularPolygon),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure));

        public RegularPolygon()
        {
            Stretch = Stretch.Fill;
        }

        /// <summary>Number of corners (points of the star); below 3 draws nothing.</summary>
        public double PointCount
        {
            get { return (double)GetValue(PointCountProperty); }
            set { SetValue(PointCountProperty, value); }
        }

        /// <summary>Radius of the inner corners relative to the outer ones: 1 is a plain polygon.</summary>
        public double InnerRadius
        {
            get { return (double)GetValue(InnerRadiusProperty); }
            set { SetValue(InnerRadiusProperty, value); }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                int count = (int)Math.Round(PointCount);
                if (count < 3)
                {
                    return Geometry.Empty;
                }

                double inner = Math.Max(0.0, Math.Min(1.0, InnerRadius));
                bool star = inner < 1.0;
                int corners = star ? count * 2 : count;

                // Corners on the unit circle, the first pointing up; Stretch fits them to the element.
                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext ctx = geometry.Open())
                {
                    for (int i = 0; i < corners; i++)
                    {
                        double radius = (star && (i % 2 == 1)) ? inner : 1.0;
                        double angle = (2.0 * Math.PI * i / corners) - (Math.PI / 2.0);
                        Point p = new Point(radius * Math.Cos(angle), radius * Math.Sin(angle));
                        if (i == 0)
                        {
                            ctx.BeginFigure(p, true, true);
                        }
                        else
                        {
                            ctx.LineTo(p, true, false);
                        }
                    }
                }
                geometry.Freeze();
                return geometry;
            }
        }
    }
}
