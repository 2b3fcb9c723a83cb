/*
 * Result page for a malware scan that fills its texts from a shared resource manager when
 * constructed and lets scan code switch between a running look and an idle look.
 * MalScanLoadingVisibility toggles the loading indicator, and BtnEnable swaps the rescan and stop
 * buttons and sets whether cleaning is allowed. Both switch to the dispatcher through UIThread, so
 * worker threads can call them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Timers;
using HQb2;
using JQ1c;

namespace cQNb
{
    /// <summary>
    /// Malware result page
    /// </summary>
    public partial class CloudScanner : UserControl
    {
        #region Constants


        #endregion


        #region Constructor
        public CloudScanner()
        {
            InitializeComponent();
            LoadResourceName();
        }
        #endregion


        #region Event handler
        #endregion

        #region Methods

        public void LoadResourceName()
        {
            try
            {
                // Each label takes the string found for the key at a fixed index of
                // ResourceStrings.localStringList, so these indices must stay in step with that
                // list's order.
                TxtAppHeading.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[192]);
                TxtAppHeading2.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[196]);
                txtLocation.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[328]);
                txtItemDetail.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[193]);
                txtScanArea.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[472]);
                MalRescanNowText.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[149]);
                MalCleanNowText.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[157]);
                MalStopScanText.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[152]);
            }

            catch (Exception ce)
            {

            }
        }
        public static void UIThread(Action a)
        {
            Application.Current.Dispatcher.Invoke(a);
        }
        /// <summary>
        /// Shows the indicator by default; passing false collapses it, so one method serves both
        /// the start and the end of a scan.
        /// </summary>
        public void MalScanLoadingVisibility(bool IsVisible = true)
        {
            UIThread(delegate ()
            {
                if (IsVisible == true)
                    scanLoading.Visibility = Visibility.Visible;
                else
                    scanLoading.Visibility = Visibility.Collapsed;
            });
        }
        public void BtnEnable(bool IsEnable)
        {
            try
            {
                UIThread(delegate ()
            {
                MalCleanBtn.IsEnabled = IsEnable;
                // True means idle: cleaning is enabled, rescan is offered and stop is hidden.
                // False means a scan is running, so cleaning is disabled and only the stop button
                // is shown.
                if (IsEnable == true)
                {
                    MalRescanBtn.Visibility = Visibility.Visible;
                    MalStopScanBtn.Visibility = Visibility.Collapsed;
                }
                else
                {
                    MalRescanBtn.Visibility = Visibility.Collapsed;
                    MalStopScanBtn.Visibility = Visibility.Visible;
                }
            });
            }
            catch (Exception ce)
            {


            }
        }
        #region Collapsed


        #endregion
        #endregion
    }
}
