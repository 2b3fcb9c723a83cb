using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Timers;
using HQb2;
using JQ1c;

namespace EQoG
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
            // Controls must exist before LoadResourceName touches them.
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
                // An exception in any lookup skips the later labels and the button visibility
                // setup below, because both share this try block.
                TxtAppHeading.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[222]);
                TxtAppHeading2.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[229]);
                txtName.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[68]);
                txtRegistryKey.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[231]);
                txtValueData.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[473]);
                RCPRescanNowText.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[149]);
                RCPCleanNowText.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[157]);
                RCPStopText.Text = Globals.globalResourceManagerfe.LoadString(ResourceStrings.localStringList[152]);
                // Starts in the finished state, Rescan shown and Stop hidden, whereas the malware
                // page sets these only through BtnEnable.
                RCPStopBtn.Visibility = Visibility.Collapsed;
                RCPRescanBtn.Visibility = Visibility.Visible;

            }

            catch (Exception ce)
            {

            }
        }
        public static void UIThread(Action a)
        {
            // Blocks the caller until the UI thread has run the action.
            Application.Current.Dispatcher.Invoke(a);
        }
        public void ScanLoadingVisibility()
        {
            // Despite its name this only shows the spinner; ScanLoadingVisibilityClose hides it.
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
