/*
 * A press on the view-details label calls h6CL.T6AR on the main window with "TbSecurityHome" and
 * two flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace HomeOverview
{
    public partial class UCHomeOverview : UserControl
    {
        public UCHomeOverview()
        {
            InitializeComponent();
        }

        private void LblViewDetails_MouseDown(object sender, RoutedEventArgs e)
        {
            try
            {
                i6kl.MainWindow.h6CL.T6AR("TbSecurityHome", false, true);
            }
            catch (Exception ex)
            {
                // Any exception stops here and only its message reaches U62d.wV9, so the event
                // handler never throws.
                i6kl.MainWindow.h6CL.U62d.wV9("UCHome || LblViewDetails_MouseDown Exception: ", ex.Message);
            }
        }
    }
}
