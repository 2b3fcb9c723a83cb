/*
 * User-control code-behind whose constructor only loads its XAML-defined content.
 */
namespace DrariVo.UserControls
{
    public partial class ucScanItemsUnregister : System.Windows.Controls.UserControl
    {
        public ucScanItemsUnregister()
        {
            this.InitializeComponent();
        }
    }
}
