/*
 * A yes/no prompt window whose labels and button captions are filled from the string table as soon
 * as it is built, and whose header layout is adjusted for certain languages. The Yes button
 * records the choice in CalledFromUpgradeForm before closing. No and the close image only close
 * the window. Because the flag is a plain field, it can still be read from the instance after the
 * window has closed.
 */
using System;
using System.Windows;
using System.Windows.Input;
using hPGs;
using IPAP;


namespace DrariVo.Forms
{
    /// <summary>
    ///  class NagUpgrade
    /// </summary>
    public partial class NagUpgrade
    {
        #region General event definitions
        /// <summary>
        /// Defaults to false. Only the Yes handler sets it to true, and nothing in this class
        /// resets it.
        /// </summary>
        private bool calledFromUpgradeForm = false;

        /// <summary>
        /// Gets or sets a value indicating whether [called from upgrade form].
        /// </summary>
        /// <value><c>true</c> if [called from upgrade form]; otherwise, <c>false</c>.</value>
        public bool CalledFromUpgradeForm
        {
            get { return calledFromUpgradeForm; }
            set { calledFromUpgradeForm = value; }
        }
        #endregion

        #region Constructors and Destructors
        public NagUpgrade()
        {
            InitializeComponent();
            loadStringsFromINI();
        }
        #endregion

        #region Methods
        private void BtnNagAlertYes_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before Close() so it already holds the choice by the time the window
            // is gone.
            CalledFromUpgradeForm = true;

            Close();
        }
        /// <summary>
        /// Leaves CalledFromUpgradeForm unchanged, so a window closed this way keeps false unless
        /// the flag was set from outside.
        /// </summary>
        private void BtnNagAlertNo_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void BtnCloseAlert_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();

        }

        /// <summary>
        /// Loads the texts of the alert from the string table.
        /// </summary>
        public void loadStringsFromINI()
        {
            // All assignments share one try block. If any LoadString call throws, the labels after
            // it keep their XAML text and setLanguageSupport is skipped. The exception is
            // swallowed silently.
            try
            {
                lblAppName.Text = BPGj.LoadString("IDS_DU_APP_NAME");

                lblNagAlert.Text = BPGj.LoadString("IDS_ALERT_NAG_ALERT");

                lblNagAlertHeader.Text = BPGj.LoadString("IDS_ALERT_NAG_HEARDER");

                lblNagAlertfeature1.Text = BPGj.LoadString("IDS_ALERT_NAG_INFO1");

                lblNagAlertfeature2.Text = BPGj.LoadString("IDS_ALERT_NAG_INFO2");

                lblNagAlertView.Text = BPGj.LoadString("IDS_ALERT_NAG_CONFIRMATION");
                lblNagAlertFooter.Text = BPGj.LoadString("IDS_ALERT_NAG_FOOTER");

                BtnNagAlertYes.Content = BPGj.LoadString("IDS_BTN_YES_CAPS");
                BtnNagAlertNo.Content  = BPGj.LoadString("IDS_BTN_NO_CAPS");
                // Runs after the texts are set, so the layout tweaks apply to the loaded strings.
                setLanguageSupport();

            }
            catch (Exception generalException)
            {

            }
        }
        /// <summary>
        /// Adjusts the layout for languages with longer texts.
        /// </summary>
        public void setLanguageSupport()
        {
            try
            {
                // The language code is read again on each use and compared in lowercase. A null
                // result, "en", or any code other than "de" or "nl" leaves the XAML layout as it
                // is.
                if (LPAW.iPAd() != null)
                {
                    if (LPAW.iPAd().VPAI().ToLower() != "en")
                    {
                        switch (LPAW.iPAd().VPAI().ToLower())
                        {
                            case "de":
                                lblNagAlertHeader.Height = 35;
                                // A top margin of 40 with a bottom margin of -40 shifts the header
                                // down 40 units without changing the total space it takes in the
                                // layout.
                                lblNagAlertHeader.Margin = new System.Windows.Thickness(0, 40, 0, -40);
                                lblNagAlertfeature1.Margin = new System.Windows.Thickness(45, 10, 0, 10);
                                lblNagAlertHeader.Width = 410;
                                break;
                            case "nl":
                                lblNagAlertHeader.Height = 35;
                                lblNagAlertHeader.Margin = new System.Windows.Thickness(0, 40, 0, -40);
                                lblNagAlertfeature1.Margin = new System.Windows.Thickness(45, 10, 0, 10);
                                lblNagAlertHeader.Width = 410;
                                break;
                        }
                    }
                }

            }
            catch (Exception generalException)
            {

            }
        }
        #endregion



    }
}
