using System.Windows;

namespace LQpt
{
    /// <summary>
    /// Represents the font size dependency property.
    /// </summary>
    public class FQpY : DependencyObject
    {
        /// <summary>
        /// Backing field for fontSize; it is assigned once in the static constructor and must be
        /// registered before any instance reads or writes the property.
        /// </summary>
        public static readonly DependencyProperty BQpc;

        /// <summary>
        /// Gets or sets the size of the font.
        /// </summary>
        public double fontSize
        {
            get { return (double)GetValue(BQpc); }
            set { SetValue(BQpc, value); }
        }

        /// <summary>
        /// Static constructor for FQpY.
        /// </summary>
        static FQpY()
        {
            // The registered name is produced at run time, so XAML bindings must use whatever name
            // that call returns rather than the C# property name.
            BQpc = DependencyProperty.Register(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280174505), typeof(double), typeof(FQpY));
        }
    }
}
