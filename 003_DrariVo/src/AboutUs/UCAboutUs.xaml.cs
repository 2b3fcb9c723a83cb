using KeyTimes;
using System;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;

namespace AboutUs
{
    /// <summary>
    /// Interaction logic for UCAboutUs.xaml
    /// </summary>
    public partial class UCAboutUs : UserControl
    {
        public wCA.pCB dbManagement;
        public JdY.RdI logger;
        public UCAboutUs()
        {
            InitializeComponent();

            // Both helpers must exist before SetText runs, because it reads the version through
            // dbManagement and its catch block writes through logger.
            dbManagement = new wCA.pCB();
            logger = new JdY.RdI();

            SetText();
        }

        //Update language
        public void SetText()
        {
            try
            {
                lblAboutUs.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_AboutUs");
                lblAboutUs_Desc.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_Desc");
                lblCurrentVersionText.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_CurrentVersion");
                lblCurrentVersion.Text = dbManagement.GCf();
                lblStatusText.Text = vqdk.IqdW.LoadString("string21") + ":";

                // The status checks run in order and the first that holds wins: registered, then
                // expired subscription, then the one-time email setup (expired when W6cx returns
                // "1", free otherwise), and trial for anything else.
                if (i6kl.MainWindow.D6XU())
                {
                    lblStatus.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_Status_Registered");
                }
                else
                {
                    if (cqVA.pqVB.GSUt.HSUT())
                        lblStatus.Text = vqdk.IqdW.LoadString("Subs_Exp_Error");
                    else
                    {
                        if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            if (i6kl.MainWindow.h6CL.X62q.W6cx() == "1")
                                lblStatus.Text = vqdk.IqdW.LoadString("IDS_ONE_TIME_FREECLEAN_EXPIRED");
                            else
                                lblStatus.Text = vqdk.IqdW.LoadString("IDS_ONE_TIME_FREECLEAN");
                        }
                        else
                            lblStatus.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_Status_Trial");
                    }
                }

                lblSupportEmailText.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_SupportEmail");
                lblSupportEmail.Text = cqVA.pqVB.kqDK;
                lblWarning.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_Warnning");

                ABOUT_EULALinkText.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_Eula");
                ABOUT_PPLinkText.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_PP");
                ABOUT_CancelLinkText.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_CP");
                ABOUT_InstallInsLinkText.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_UI");

                Copyright.Text = cqVA.pqVB.sqVE();
                lblDatabaseVersionText.Text = vqdk.IqdW.LoadString("IDS_DATABASE_VERSION") + ":";
                lblDatabaseVersion.Text = wkC.gk2.EsQ.ToString();
            }
            catch (Exception ex)
            {
                // An exception stops the remaining assignments, so labels after the failing line
                // keep whatever text they had before, and only the message is logged.
                logger.wV9("fSetText()", ex.Message);
            }
        }
    }
}
