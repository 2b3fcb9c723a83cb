/*
 * A user-control page whose content comes entirely from its XAML markup. The code-behind only
 * builds that markup in the constructor, with no string loading or logging.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Microsoft.Win32;

using System.Xml.Serialization;


using JalleTo.Forms;
using JalleTo.Globals;


using System.Data.SQLite;


using System.Windows.Resources;

using System.Media;
using System.ServiceProcess;

namespace DrariVo.UKProducts
{
    /// <summary>
    /// Interaction logic for UK_Products.xaml
    /// </summary>
    public partial class UK_Products : UserControl
    {
        public UK_Products()
        {
            InitializeComponent();
        }
        
    }
}
