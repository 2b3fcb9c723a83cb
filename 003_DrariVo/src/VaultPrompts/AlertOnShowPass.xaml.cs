/*
 * Shows a yes/no confirmation window and reports the answer through isOK. Only the Yes button sets
 * isOK to true before closing. No and the close glyph just close, so the flag keeps whatever value
 * it held. The constructor fills every label from localized string keys and then applies German
 * and Dutch layout tweaks.
 */
using DrariVo.Logging;
using DrariVo.Native;
using System;
using System.Windows;
using System.Windows.Input;
using DrariVo.Settings;

namespace VaultPrompts
{
    /// <summary>
    /// Interaction logic for AlertOnShowPass.xaml
    /// </summary>
    public partial class AlertOnShowPass : Window
    {
        public AlertOnShowPass()
        {
            InitializeComponent();
            MultilingualChanges();
        }

        /// <summary>
        /// A new window starts with false, the default for bool.
        /// </summary>
        public bool isOK { get; set; }

        /// <summary>Sets isOK; the personal vault clears it before it shows the window.</summary>
        public void SetIsOK(bool value) { isOK = value; }

        /// <summary>isOK, as the personal vault reads it once the window is closed.</summary>
        public bool GetIsOK() { return isOK; }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before Close so the value is in place for code that reads it after
            // the window closes.
            isOK = true;
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // This leaves isOK untouched, so a caller that cleared it reads false.
            this.Close();
        }

        private void btnCloseNagAlert_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
        public void MultilingualChanges()
        {
            try
            {
                lblAppName.Text = NativeMethods.LoadString("IDS_DU_APP_NAME");
                lblNagAlert.Text = NativeMethods.LoadString("IDS_ALERT_NAG_ALERT");
                lblNagAlertHeader.Text = NativeMethods.LoadString("IDS_ALERT_NAG_HEARDER");
                lblNagAlertfeature1.Text = NativeMethods.LoadString("IDS_ALERT_NAG_INFO1");
                lblNagAlertfeature2.Text = NativeMethods.LoadString("IDS_ALERT_NAG_INFO2");
                lblNagAlertView.Text = NativeMethods.LoadString("IDS_ALERT_NAG_CONFIRMATION");
                lblNagAlertFooter.Text = NativeMethods.LoadString("IDS_ALERT_NAG_FOOTER");
                txtNagAlertYes.Text = NativeMethods.LoadString("IDS_BTN_YES");
                txtNagAlertNo.Text = NativeMethods.LoadString("IDS_BTN_NO");
                // This call runs last and inside the same try, so a failing string lookup skips it
                // as well as the remaining labels.
                SpecialLanguageChanges();
            }
            catch (Exception ex)
            {
                LogManager.LogError("fSetText() ", ex.Message);
            }
        }

        public void SpecialLanguageChanges()
        {
            // Exceptions here are dropped without logging, and any values already set stay in
            // place.
            try
            {
                if (Singleton.getObject() != null && Singleton.getObject().getLanguage().ToLower() != "en")
                {
                    switch (Singleton.getObject().getLanguage().ToLower())
                    {
                        // Cases other than de and nl change nothing, the same as English or an
                        // unlisted code.
                        case "ru":
                            break;
                        case "fi":
                            break;
                        case "sv":
                            break;
                        case "es":
                            break;
                        case "ptbr":
                            break;
                        case "no":
                            break;
                        case "ja":
                            break;
                        case "it":
                            break;
                        case "de":
                            // German and Dutch share these values: a fixed 35 by 410 header, plus
                            // a top margin of 40 with a bottom of −40, which moves the header down
                            // 40 while its margin-inclusive height stays 35.
                            lblNagAlertHeader.Height = 35;
                            lblNagAlertHeader.Margin = new Thickness(0, 40, 0, -40);
                            // This indents the first feature line by 45, with 10 above and below.
                            lblNagAlertfeature1.Margin = new Thickness(45, 10, 0, 10);
                            lblNagAlertHeader.Width = 410;
                            break;
                        case "fr":
                            break;
                        case "nl":
                            lblNagAlertHeader.Height = 35;
                            lblNagAlertHeader.Margin = new Thickness(0, 40, 0, -40);
                            lblNagAlertfeature1.Margin = new Thickness(45, 10, 0, 10);
                            lblNagAlertHeader.Width = 410;
                            break;
                        case "da":
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
