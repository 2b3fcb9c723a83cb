/*
 * A plain progress window that runs the two shared initialisation calls and loads its XAML, with
 * no handlers of its own.
 */
using System.Windows;

#pragma warning disable IDE1006 // Naming Styles

namespace DrariVo.Forms
{
    public partial class RegBACKUPRESTOREProgress : Window
    {
        public RegBACKUPRESTOREProgress()
        {
            oSwT.HSwG.mSjp();
            this.InitializeComponent();
        }

        static RegBACKUPRESTOREProgress()
        {
            gSXj.kSXC.BSXE();
        }
    }
}
