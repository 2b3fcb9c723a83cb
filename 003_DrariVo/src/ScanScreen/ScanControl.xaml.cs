/*
 * User control whose constructor only builds its XAML-declared visual content.
 */
namespace ScanScreen
{
    public partial class ScanControl : System.Windows.Controls.UserControl
    {
        public ScanControl()
        {
            this.InitializeComponent();
        }
    }
}
