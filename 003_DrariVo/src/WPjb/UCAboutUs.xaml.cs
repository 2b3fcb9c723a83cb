/*
 * Fills the About Us control's labels with localized strings and a status message, then enlarges
 * or shrinks fonts for one language. The constructor runs InitializeComponent first because both
 * helpers write to controls the XAML load creates. fSetText looks up each caption by resource key
 * through BPGj.LoadString and chooses one status text from several checks; onInitCtrl reads the
 * current language code and adjusts label sizes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ieA;
using IPAP;
using O0X;
using UP29;
using gPkG;
using hPGs;
using AVo;
using H1A;

namespace WPjb
{
    /// <summary>
    /// Interaction logic for UCAboutUs.xaml
    /// </summary>
    public partial class UCAboutUs : UserControl
    {
        /// <summary>
        /// Field initializers run before the constructor body, so versionInfo and logger exist when
        /// fSetText uses them.
        /// </summary>
        public M0N versionInfo = new M0N();
        public yet logger = new yet();
        public UCAboutUs()
        {
            InitializeComponent();
            fSetText();
            onInitCtrl();
        }
        private void onInitCtrl()
        {
            if (LPAW.iPAd() != null)
            {
                // The code is lowercased for both comparisons, so "RU" matches too; any code other
                // than "en" and "ru" leaves the XAML sizes unchanged.
                if (LPAW.iPAd().VPAI().ToLower() != "en")
                {
                    switch (LPAW.iPAd().VPAI().ToLower())
                    {
                        case "ru":
                            // Sets the caption and value labels of the status, version, support
                            // email and database version rows to 12.5.
                            lblStatusText.FontSize = 12.5;
                            lblStatus.FontSize = 12.5;
                            lblCurrentVersionText.FontSize = 12.5;
                            lblCurrentVersion.FontSize = 12.5;
                            lblSupportEmailText.FontSize = 12.5;
                            lblSupportEmail.FontSize = 12.5;
                            lblDatabaseVersionText.FontSize = 12.5;
                            lblDatabaseVersion.FontSize = 12.5;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        public void fSetText()
        {
            try
            {
                //About us
                lblAboutUs.Text = BPGj.LoadString("IDS_ABOUT_US_AboutUs");
                lblAboutUs_Desc.Text = BPGj.LoadString("IDS_ABOUT_US_Desc");
                lblCurrentVersionText.Text = BPGj.LoadString("IDS_ABOUT_US_CurrentVersion");
                lblCurrentVersion.Text = versionInfo.tKR();

                //Status
                lblStatusText.Text = BPGj.LoadString("IDS_ABOUT_US_Status");
                // When rEDl() is true the expiry message wins even if oED9() is also true; the
                // registered text needs oED9() true and rEDl() false.
                if (GPkA.NEDg.oED9() && !GPkA.NEDg.rEDl())
                {
                    lblStatus.Text = BPGj.LoadString("IDS_ABOUT_US_Status_Registered");
                }
                else if (GPkA.NEDg.rEDl())
                {
                    lblStatus.Text = BPGj.LoadString("Subs_Exp_Error");
                }
                else
                {
                    // Neither check passed: a one-time email setup shows the expired text only
                    // when aPEu() returns exactly "1", otherwise the free-clean text; every other
                    // setup type shows the trial text.
                    if (GPkA.uPf9() == M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        if (vP2g.tPJb.QP1b.aPEu() == "1")
                        {
                            lblStatus.Text = BPGj.LoadString("IDS_ONE_TIME_FREECLEAN_EXPIRED"); ;
                        }
                        else
                        {
                            lblStatus.Text = BPGj.LoadString("IDS_ONE_TIME_FREECLEAN"); ;
                        }
                    }
                    else
                    {
                        lblStatus.Text = BPGj.LoadString("IDS_ABOUT_US_Status_Trial");
                    }
                }

                //Support Email
                lblSupportEmailText.Text = BPGj.LoadString("IDS_ABOUT_US_SupportEmail");
                lblSupportEmail.Text = GPkA.BPi0;
                lblWarning.Text = BPGj.LoadString("IDS_ABOUT_US_Warnning");

                //Eula 
                ABOUT_EULALinkText.Text = BPGj.LoadString("IDS_ABOUT_US_Eula");
                ABOUT_PPLinkText.Text = BPGj.LoadString("IDS_ABOUT_US_PP");
                ABOUT_CancelLinkText.Text = BPGj.LoadString("IDS_ABOUT_US_CP");
                ABOUT_InstallInsLinkText.Text = BPGj.LoadString("IDS_ABOUT_US_UI");
                Copyright.Text = GPkA.HPfB();

                //Database version
                lblDatabaseVersionText.Text = BPGj.LoadString("IDS_DATABASE_VERSION") + ":";
                lblDatabaseVersion.Text = gVH.P8V.ToString();
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining assignments: labels set before it keep their
                // new text, the rest keep their XAML values, and only the message is logged under
                // the method name.
                logger.gek("fSetText()", ex.Message);
            }
        }
    }
}
