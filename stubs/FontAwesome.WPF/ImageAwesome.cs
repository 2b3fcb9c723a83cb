// Stand-in for the outside library FontAwesome.WPF, which no registry serves. Written from the
// program's callers: an Image that shows the icon its XAML names (Icon="Spinner", Icon="Refresh")
// and turns it round while Spin is set. The icons are drawn as shapes, as no icon font ships here.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.fontawesome.io/icons/", "FontAwesome.WPF")]

namespace FontAwesome.WPF
{
    /// <summary>The icons that the program's views name.</summary>
    public enum FontAwesomeIcon
    {
        None,
        Refresh,
        Spinner
    }

    /// <summary>An image of one icon; with Spin set it turns once a second.</summary>
    public class ImageAwesome : Image
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
            "Icon", typeof(FontAwesomeIcon), typeof(ImageAwesome),
            new PropertyMetadata(FontAwesomeIcon.None, (d, e) => ((ImageAwesome)d).Source = CreateImage((FontAwesomeIcon)e.NewValue)));

        public static readonly DependencyProperty SpinProperty = DependencyProperty.Register(
            "Spin", typeof(bool), typeof(ImageAwesome),
            new PropertyMetadata(false, (d, e) => ((ImageAwesome)d).SetSpin((bool)e.NewValue)));

        public FontAwesomeIcon Icon
        {
            get { return (FontAwesomeIcon)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public bool Spin
        {
            get { return (bool)GetValue(SpinProperty); }
            set { SetValue(SpinProperty, value); }
        }

        private void SetSpin(bool spin)
        {
            RenderTransformOrigin = new Point(0.5, 0.5);
            var rotation = RenderTransform as RotateTransform;
            if (rotation == null)
            {
                rotation = new RotateTransform();
                RenderTransform = rotation;
            }
            if (spin)
            {
                var turn = new DoubleAnimation(0, 360, new Duration(TimeSpan.FromSeconds(1))) { RepeatBehavior = RepeatBehavior.Forever };
                rotation.BeginAnimation(RotateTransform.AngleProperty, turn);
            }
            else
            {
                rotation.BeginAnimation(RotateTransform.AngleProperty, null);
            }
        }

        /// <summary>Draws the icon in a 100 by 100 box.</summary>
        internal static ImageSource CreateImage(FontAwesomeIcon icon)
        {
            var drawing = new DrawingGroup();
            // A clear square keeps the box whole, so the icon turns about its middle.
            drawing.Children.Add(new GeometryDrawing(Brushes.Transparent, null, new RectangleGeometry(new Rect(0, 0, 100, 100))));
            switch (icon)
            {
                case FontAwesomeIcon.Spinner:
                    // Eight dots round a circle, growing smaller along the way.
                    for (int i = 0; i < 8; i++)
                    {
                        double angle = i * Math.PI / 4;
                        var centre = new Point(50 + 38 * Math.Cos(angle), 50 + 38 * Math.Sin(angle));
                        double radius = 11 - i;
                        drawing.Children.Add(new GeometryDrawing(Brushes.Black, null, new EllipseGeometry(centre, radius, radius)));
                    }
                    break;
                case FontAwesomeIcon.Refresh:
                    // Three quarters of a circle, with an arrow head at its open end.
                    var arc = new PathGeometry();
                    var figure = new PathFigure { StartPoint = new Point(50, 15) };
                    figure.Segments.Add(new ArcSegment(new Point(15, 50), new Size(35, 35), 0, true, SweepDirection.Clockwise, true));
                    arc.Figures.Add(figure);
                    drawing.Children.Add(new GeometryDrawing(null, new Pen(Brushes.Black, 12), arc));
                    var head = new PathGeometry();
                    var tip = new PathFigure { StartPoint = new Point(50, 0), IsClosed = true, IsFilled = true };
                    tip.Segments.Add(new LineSegment(new Point(72, 17), true));
                    tip.Segments.Add(new LineSegment(new Point(50, 32), true));
                    head.Figures.Add(tip);
                    drawing.Children.Add(new GeometryDrawing(Brushes.Black, null, head));
                    break;
            }
            var image = new DrawingImage(drawing);
            image.Freeze();
            return image;
        }
    }

    /// <summary>The text form of an icon; the program only names it in a using alias.</summary>
    public class FontAwesome : TextBlock
    {
    }
}
