using System.Windows;

namespace FontSizes
{
    /// <summary>
    /// Represents the font size dependency property.
    /// </summary>
    public class FontSizeObject : DependencyObject
    {
        /// <summary>
        /// Backing field for fontSize; it is assigned once in the static constructor and must be
        /// registered before any instance reads or writes the property.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty;

        /// <summary>
        /// Gets or sets the size of the font.
        /// </summary>
        public double fontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// Static constructor for FontSizeObject.
        /// </summary>
        static FontSizeObject()
        {
            // The registered name is produced at run time, so XAML bindings must use whatever name
            // that call returns rather than the C# property name.
            FontSizeProperty = DependencyProperty.Register(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280174505), typeof(double), typeof(FontSizeObject));
        }
    }
}
