/*
 * A dialog shown after a scan. It sets its title text to pqVB.ProductName. Both the OK button and
 * the close image close the dialog and then call D6Xz on the main window's h6CL, passing h6CL
 * itself. Errors go to U62d.wV9, labelled with the handler name.
 */
using cqVA;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ScanCompletion
{
    public partial class ScanCompletedDialog : Window
    {
        public ScanCompletedDialog()
        {
            oSwT.HSwG.mSjp();
            this.InitializeComponent();
            // Must follow InitializeComponent, because it writes to the title element that the
            // XAML creates.
            LoadIniStrings();
        }

        private void LoadIniStrings()
        {
            try
            {
                this.title.Text = pqVB.ProductName;
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("ScanCompletedDialog | LoadIniStrings | Exception: ", ex.Message);
            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close runs first, so the dialog is already closed when D6Xz runs. If Close
                // throws, D6Xz is skipped and the error is only logged.
                this.Close();
                i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("ScanCompletedDialog | BtnOK_Click | Exception: ", ex.Message);
            }
        }

        private void ImgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.Close();
                i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("ScanCompletedDialog | ImgClose_MouseDown | Exception: ", ex.Message);
            }
        }

        static ScanCompletedDialog()
        {
            gSXj.kSXC.BSXE();
        }
    }
}
