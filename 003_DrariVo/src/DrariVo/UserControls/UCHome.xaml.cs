/*
 * UCHome is a UserControl whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace DrariVo.UserControls
{
    public partial class UCHome : UserControl
    {
        public UCHome()
        {
            InitializeComponent();
        }
    }
}
