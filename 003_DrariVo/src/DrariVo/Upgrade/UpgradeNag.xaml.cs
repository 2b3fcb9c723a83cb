/*
 * A window that promotes an upgrade. Clicking the money-back image opens AppUrls.MoneyBackUrl
 * through the shell. Alt+F4 is marked handled so that shortcut does not close the window, and a
 * mouse-down on the close image calls Close. Errors from opening the link or handling keys are
 * logged instead of thrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Data.SQLite;

using JalleTo.Forms;
using JalleTo.Globals;

using Microsoft.Win32;

namespace DrariVo.Upgrade
{
    /// <summary>
    /// Interaction logic for UpgradeNag.xaml
    /// </summary>
    public partial class UpgradeNag : Window
    {
        
        /// <summary>
        /// The logger is created before InitializeComponent, so it exists before the window can
        /// raise any event.
        /// </summary>
        public JalleTo.Globals.Logger objLoggerAFUpgradeNag;

        public UpgradeNag()
        {
            objLoggerAFUpgradeNag = new JalleTo.Globals.Logger();


            InitializeComponent();
        }
        #region Events
        private void NagimgMoneyBack_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Process.Start with a URL string hands it to the shell's default handler. Any
                // failure there, such as having no handler, is logged under this method's name.
                System.Diagnostics.Process.Start(JalleTo.Globals.AppUrls.MoneyBackUrl);
            }
            catch (Exception Ex)
            {
                objLoggerAFUpgradeNag.LogException("UpgradeNag.NagimgMoneyBack_MouseDown", Ex.Message);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Alt+F4 arrives as Key.System with F4 stored in SystemKey, so both values must be
                // checked. Marking the event handled stops the default close.
                if ((e.Key == Key.System) && (e.SystemKey == Key.F4))
                {
                    e.Handled = true;
                }
            }
            catch (Exception Ex)
            {

                objLoggerAFUpgradeNag.LogException("UpgradeNag.Window_KeyDown", Ex.Message);
            }
        }

        private void btnUpgradeNagClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        #endregion


    }
}
