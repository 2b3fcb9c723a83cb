using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DrariVo;
namespace DriverDownloadWindow
{
    /// <summary>
    ///  Interaction logic for DriverDownload.xaml
    /// </summary>
    public partial class DriverDownload : Window
    {
        #region Variables

        /// <summary>
        /// Stays true until set false by the caller, and while true, cancelling also calls
        /// the driver updater's cancel (CancelOperation) before the window closes.
        /// </summary>
        public bool CancelUpdaterOnClose = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DriverDownload()
        {
            InitializeComponent();
            // Every label comes from the program's language file.
            txtHeader.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DOWNLOAD_HEADER");
            txtSucess.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DOWNLOAD_SUCCESS");
            btnCancel.Content = vqdk.IqdW.LoadString("167");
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
                // The driver operation is cancelled only while an update is still running; after it
                // finishes, Cancel just closes.
                if(CancelUpdaterOnClose)
                {
                    // This runs before CloseWindow, so a throw here is logged and the window stays
                    // open.
                    i6kl.MainWindow.h6CL.driverUpdater.CancelOperation();
                }
                CloseWindow();
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("DriverDownload"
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
                // Closing goes through the window's dispatcher so that callers on any thread
                // can use this public method.
                Dispatcher.Invoke(new Action(InvokeCloseWindow));
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9(
                    "DriverDownload || CloseWindow(): ", ex.Message);
            }
        }
        /// <summary>
        /// Close Window for Close icon
        /// </summary>
        private void InvokeCloseWindow()
        {
            // After closing, the main window's dimmed overlay is removed as well, so both disappear together.
            this.Close();
            i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
        }

        #endregion
    }
}
