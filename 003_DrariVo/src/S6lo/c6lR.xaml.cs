using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DrariVo;
namespace S6lo
{
    /// <summary>
    ///  Interaction logic for DriverDownload.xaml
    /// </summary>
    public partial class c6lR : Window
    {
        #region Variables

        /// <summary>
        /// Stays true until set false by the caller, and while true, cancelling also calls
        /// TimerControl for the driver update timer before the window closes.
        /// </summary>
        public bool M6lu = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public c6lR()
        {
            InitializeComponent();
            // Every label comes from the current profile's string loader, so
            // QueryScanner.qsCurrentProfile must be set before this window is constructed.
            txtHeader.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DRIVER_DOWNLOAD_HEADER");
            txtSucess.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DRIVER_DOWNLOAD_SUCCESS");
            btnCancel.Content = QueryScanner.qsCurrentProfile.StringLoader.LoadString("167");
        }
        #endregion

        #region Methods
        /// <summary>
        /// Close_MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseICon_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            CloseWindow();
        }
        /// <summary>
        /// Btn Cancel Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The timer call happens only while an update is still running; after it finishes,
                // Cancel just closes.
                if(M6lu)
                {
                    // This runs before CloseWindow, so a throw here is logged and the window stays
                    // open.
                    QueryScanner.qsCurrentProfile.utmTimerControl.TimerControl(UtilityTimer.eTimerId.TIMER_DRIVER_UPDATE);
                }
                CloseWindow();
            }
            catch (Exception ex)
            {
                QueryScanner.qsCurrentProfile.LogManagerDebug.WriteException("DriverDownload"
                    + " || BtnCancel_Click(): ", ex.Message);
            }
        }
        /// <summary>
        /// Close Window for Close icon
        /// </summary>
        public void CloseWindow()
        {
            try
            {
                // Closing goes through ExecuteCheckInvokeRequired so that callers on any thread
                // can use this public method.
                QueryScanner.qsCurrentProfile.formFramework.ExecuteCheckInvokeRequired(InvokeCloseWindow);
            }
            catch (Exception ex)
            {
                QueryScanner.qsCurrentProfile.LogManagerDebug.WriteException(
                    "DriverDownload || CloseWindow(): ", ex.Message);
            }
        }
        /// <summary>
        /// Close Window for Close icon
        /// </summary>
        private void InvokeCloseWindow()
        {
            // After closing, the shared cMDialog is hidden as well, so both disappear together.
            this.Close();
            QueryScanner.qsCurrentProfile.cMDialog.Hide(QueryScanner.qsCurrentProfile.cMDialog);
        }

        #endregion
    }
}
