/*
 * Junk-file page code-behind that builds its XAML content and lets other code show or hide the
 * scanLoading indicator from any thread. Both visibility methods go through UIThread, which runs
 * the change on the application's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Timers;
using JQ1c;
using HQb2;

namespace LQot
{
    /// <summary>
    /// Junk files details page
    /// </summary>
    public partial class JunkDetails : UserControl
    {
        #region Constants

        #endregion


        #region Constructor
        public JunkDetails()
        {
            InitializeComponent();
        }
        #endregion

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
        /// Runs the action synchronously on the WPF dispatcher and blocks the caller until it
        /// finishes, so controls can be changed from worker threads.
        /// </summary>
        public static void UIThread(Action a)
        {
            Application.Current.Dispatcher.Invoke(a);
        }
        public void JunkScanLoadingVisible()
        {
            UIThread(delegate ()
        {
            scanLoading.Visibility = Visibility.Visible;
        });
        }

        public void JunkScanLoadingClosed()
        {
            UIThread(delegate ()
            {
                scanLoading.Visibility = Visibility.Collapsed;
            });
        }

        #endregion
    }
}
