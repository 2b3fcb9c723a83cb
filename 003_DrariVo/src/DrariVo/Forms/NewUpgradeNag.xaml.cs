/*
 * A window with a purchase image, a close image and a key filter. Clicking the purchase image
 * passes BP22.zP2q to Process.Start and logs any failure with its message. The key handler keeps
 * Alt+F4 from closing the window, so the close image remains the way out.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using KP2B;
using ieA;


namespace DrariVo.Forms
{
    /// <summary>
    /// Class NewUpgradeNag
    /// </summary>
    public partial class NewUpgradeNag
    {
        #region General event definitions
        public yet logger = new yet();
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NewUpgradeNag" /> class.
        /// </summary>
        public NewUpgradeNag()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Images the mouse down.
        /// </summary>
        private void Image_MoneyMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start(BP22.zP2q);
            }
            catch(Exception generalException)
            {
                logger.gek("Image_MouseDown() - PurchaseNowOnClean",
                          generalException.Message);
            }
        }

        private void FormNewUpgradeGetAdditionalFeatureAlert_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // WPF reports Alt combinations as Key.System with the real key in SystemKey.
                // Marking Alt+F4 handled stops the window from closing through that shortcut.
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                }
            }
            catch (Exception generalException)
            {
                logger.gek("Image_MouseDown() - PurchaseNowOnClean",
                          generalException.Message);
            }
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void Image_Close(object sender, MouseButtonEventArgs e)
        {
            // Closes directly, with no try block or logging, unlike the other handlers.
            Close();
        }
        #endregion


    }
}
