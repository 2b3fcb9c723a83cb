using System.Windows;

namespace WelteRo.Forms
{
    /// <summary>
    /// The settings window of the main window (K6kv.H6Td, from the right menu, the events nag and
    /// the App's "settings" switch). Its categories are tabs; it opens on the category f6mf names,
    /// which a caller sets first (the rescue-centre header chooses RescueCentre, the identity
    /// screen AIP).
    /// </summary>
    public partial class Settings : Window
    {
        /// <summary>The categories, in the order of the tabs.</summary>
        public enum eSelectCat
        {
            AIP,
            RescueCentre
        }

        /// <summary>The category the window opens on.</summary>
        public static eSelectCat f6mf;

        /// <summary>Whether a scheduled scan is set; the main window clears it when it deletes the schedule.</summary>
        public static bool B6mJ;

        public Settings()
        {
            InitializeComponent();
            txtTitle.Text = cqVA.pqVB.YqDi;
            tabAIP.Header = vqdk.IqdW.LoadString("IDS_STR_SCAN_IDENTITY_TRACES");
            tabRescueCentre.Header = vqdk.IqdW.LoadString("IDS_STR_RESCUE_CENTRE_HEADING");
            tabCategories.SelectedIndex = (int)f6mf;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
