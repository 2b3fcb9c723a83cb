/*
 * Holds a font size as a WPF dependency property, so bindings can read it and are told when it
 * changes.
 */
using System.Windows;

namespace FontSizeSources
{
    public class FontSizeSource : DependencyObject
    {
        public static readonly DependencyProperty FontSizeProperty;

        public double fontSize
        {
            get
            {
                return (double)GetValue(FontSizeProperty);
            }
            set
            {
                SetValue(FontSizeProperty, value);
            }
        }
        static FontSizeSource()
        {
            // No metadata is passed, so an unset value reads as 0.
            FontSizeProperty = DependencyProperty.Register("fontSize", typeof(double), typeof(FontSizeSource));
        }
    }
}
