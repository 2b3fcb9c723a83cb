/*
 * Startup promotion window that fills a heading, eight feature lines and guarantee texts from
 * localized strings. It reports through UpgradeNowClicked whether the user chose to upgrade. The
 * upgrade button sets the flag and closes the window. The close icon records a close action
 * through i6kl.MainWindow.h6CL.b6Bl and closes, leaving the flag false. The window can be dragged
 * by its grid.
 */
using System;
using System.Windows;
using System.Windows.Input;


#region Xml namespace

using System.Xml;

#endregion

namespace DrariVo
{
    /// <summary>
    /// Interaction logic for StartUp_Nag.xaml
    /// </summary>
    public partial class StartUp_Nag : Window
    {
        #region Constructors
        /// <summary>
        /// Starts false and is only set to true by the upgrade button, so a caller can tell an
        /// upgrade choice from a plain close.
        /// </summary>
        private bool upgradeNowClicked;
        public bool UpgradeNowClicked { get { return upgradeNowClicked; } set { upgradeNowClicked = value; } }
        public StartUp_Nag()
        {
            InitializeComponent();
            SetText();
        }
        #endregion

        #region Methods
        public void SetText()
        {
            // The empty catch means that if one lookup throws, the labels after it keep their XAML
            // text while those before it are already set.
            try
            {
                AppName.Text = vqdk.IqdW.LoadString("IDS_DU_APP_NAME");
                lblNagHeading.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_HEADING");
                lblNagHeadingDesc.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_HEADING_DESC");
                lblGetProHeading.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_GETPRO");
                lblFeature1.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES1");
                lblFeature2.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES2");
                lblFeature3.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES3");
                lblFeature4.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES4");
                lblFeature5.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES5");
                lblFeature6.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES6");
                lblFeature7.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES7");
                lblFeature8.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES8");

                btnNagUpgradeNow.Content = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                NaglblNoQueAsk.Text = vqdk.IqdW.LoadString("IDS_Register_SixtyDaysMonoeyBack");
                NaglblFullRefund.Text = vqdk.IqdW.LoadString("IDS_Register_SatisfactionGurantee");
                
            }
            catch (Exception) { }
        }
        #endregion
        #region Events

        private void CloseICon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            
            // Passes the startup nag's name and the BTN_Close action as strings, with two true
            // flags and five empty strings, before the window closes.
            i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagCenterOnStrtup.ToString(), i6kl.MainWindow.AppActions.BTN_Close.ToString(),true, true, "", "", "", "", "");
            this.Close();
        }

        private void btnNagUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before Close so it is readable as soon as the window has closed.
            UpgradeNowClicked = true;
            this.Close();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // WindowStyle is None, so there is no title bar; dragging the grid is the way to move
            // the window. DragMove needs the left button down.
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }

        #endregion
    }
}
