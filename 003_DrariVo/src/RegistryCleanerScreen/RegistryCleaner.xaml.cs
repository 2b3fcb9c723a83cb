/*
 * Registry cleaner page that, when constructed, fills its headings, column labels and button
 * captions with strings looked up by key and sets the starting button state. Other methods show or
 * hide the scanLoading indicator by switching to the dispatcher, so a scan running on another
 * thread can call them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Timers;

namespace RegistryCleanerScreen
{
    /// <summary>
    /// Registry cleaner page
    /// </summary>
    public partial class RegistryCleaner : UserControl
    {
        #region Constants


        #endregion


        #region Constructor
        public RegistryCleaner()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the named text blocks and buttons it
            // sets are created there.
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
                TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_INVALID_REGISTRY");
                TxtAppHeading2.Text = vqdk.IqdW.LoadString("IDS_HEADER_NEW_REGISTRY_DESC");
                txtName.Text = vqdk.IqdW.LoadString("IDS_STR_VALUE_NAME");
                txtRegistryKey.Text = vqdk.IqdW.LoadString("IDS_STR_KEY");
                txtValueData.Text = vqdk.IqdW.LoadString("IDS_STR_VALUE_DATA");
                RCPRescanNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");
                RCPCleanNowText.Text = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                RCPStopText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                // Starts in the idle state, with the stop button hidden and the rescan button
                // shown.
                RCPStopBtn.Visibility = Visibility.Collapsed;
                RCPRescanBtn.Visibility = Visibility.Visible;

            }

            catch (Exception ce)
            {

            }
        }
        /// <summary>
        /// Dispatcher.Invoke waits for the action to finish; when called on the UI thread it runs
        /// the action directly.
        /// </summary>
        public static void UIThread(Action a)
        {
            Application.Current.Dispatcher.Invoke(a);
        }
        public void ScanLoadingVisibility()
        {
            UIThread(delegate ()
            {
                scanLoading.Visibility = Visibility.Visible;
            });
        }
        public void ScanLoadingVisibilityClose()
        {
            UIThread(delegate ()
            {
                scanLoading.Visibility = Visibility.Collapsed;
            });
        }
        #region Collapsed


        #endregion
        #endregion
    }
}
