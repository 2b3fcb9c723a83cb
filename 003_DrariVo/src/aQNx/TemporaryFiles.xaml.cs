/*
 * Temporary-files cleanup page whose code-behind loads its XAML and provides two methods that show
 * or collapse the scanLoading indicator. Each goes through UIThread, so a background scan can call
 * it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Timers;
using HQb2;
using JQ1c;

namespace aQNx
{
    /// <summary>
    /// Temporary Files Cleanup page
    /// </summary>
    public partial class TemporaryFiles : UserControl
    {
        #region Constants


        #endregion
        public TemporaryFiles()
        {
            InitializeComponent();

        }

        #region Event handler
        private void btnScan_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnClean_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region Methods
        /// <summary>
        /// Blocks until the dispatcher has run the action on the UI thread.
        /// </summary>
        public static void UIThread(Action a)
        {
            Application.Current.Dispatcher.Invoke(a);
        }
        public void TempScanLoadingVisible()
        {
            UIThread(delegate ()
           {
               scanLoading.Visibility = Visibility.Visible;
           });
        }
        #endregion

        #region Methods
        /// <summary>
        /// Uses Collapsed rather than Hidden, so the indicator gives up its layout space while no
        /// scan is running.
        /// </summary>
        public void TempScanLoadingClosed()
        {
            UIThread(delegate ()
           {
               scanLoading.Visibility = Visibility.Collapsed;
           });
        }

        
        #endregion
    }
}
