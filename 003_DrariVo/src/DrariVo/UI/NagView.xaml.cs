/*
 * A window that fills its text from localized resource strings when built and tells its caller,
 * through IsUpgradeClicked, which of its two exits the user took. The upgrade button sets that
 * flag and closes. The close icon first records a close action through aQ6A.BQ6F.CQ8R.kQG9 and
 * then closes with the flag left false. A left-button press anywhere on the window lets the user
 * drag it.
 */
using System;
using System.Windows.Input;
using System.Windows.Markup;

namespace DrariVo.UI
{
    public partial class NagView : System.Windows.Window, IComponentConnector
    {
        /// <summary>
        /// Stays false unless the upgrade button closed the window, so a caller can read it once
        /// the window has closed.
        /// </summary>
        public bool IsUpgradeClicked { get; set; }

        public NagView()
        {
            IEJ6.jEJB.PE0K();
            InitializeComponent();
            // Runs after InitializeComponent because it writes to named controls that exist only
            // once the markup is loaded.
            LoadLanguage();
        }

        public void LoadLanguage()
        {
            // A failed lookup or assignment is swallowed, so every label after the failing one
            // keeps its markup text.
            try
            {
                AppName.Text = AppResourceString.LoadString("BTN_Text_ItemName");
                lblNagHeading.Text = AppResourceString.LoadString("BTN_Text_QueRegCleanNag");
                lblNagHeadingDesc.Text = AppResourceString.LoadString("BTN_Text_QueRegCleanNagDesc");

                lblGetProHeading.Text = AppResourceString.LoadString("BTN_Text_QueGetPro");

                lblFeature1.Text = AppResourceString.LoadString("BTN_Text_NagFeature1");
                lblFeature2.Text = AppResourceString.LoadString("BTN_Text_NagFeature2");
                lblFeature3.Text = AppResourceString.LoadString("BTN_Text_NagFeature3");
                lblFeature4.Text = AppResourceString.LoadString("BTN_Text_NagFeature4");
                lblFeature5.Text = AppResourceString.LoadString("BTN_Text_NagFeature5");
                lblFeature6.Text = AppResourceString.LoadString("BTN_Text_NagFeature6");
                lblFeature7.Text = AppResourceString.LoadString("BTN_Text_NagFeature7");
                lblFeature8.Text = AppResourceString.LoadString("BTN_Text_NagFeature8");

                btnNagUpgradeNow.Content = AppResourceString.LoadString("BTN_Text_UpgradeNow");
                NaglblNoQueAsk.Text = AppResourceString.LoadString("BTN_Text_NaglblNoQueAsk");
                NaglblFullRefund.Text = AppResourceString.LoadString("BTN_Text_NaglblFullRefund");
            }
            catch (System.Exception)
            {
            }
        }

        private void CloseIcon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only this exit records an action; the upgrade path closes without calling kQG9.
            aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagCenterOnStrtup.ToString(), aQ6A.BQ6F.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
            Close();
        }

        private void BtnNagUpgradeNow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            IsUpgradeClicked = true;
            Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is limited to the left button because WPF throws if it is called while that
            // button is not pressed.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}
