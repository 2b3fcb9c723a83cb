using System;
using System.Windows;
using System.Windows.Input;

namespace DrariVo
{
    /// <summary>
    /// Interaction logic for CleaningProcessPopUp.xaml
    /// </summary>
    /// <remarks>
    /// -    Pop-up shown while the cleaning process runs.
    /// </remarks>
    public partial class CleaningProcessPopUp : Window
    {
        #region Member's Variables

        public ieA.yet logWriter = new ieA.yet();       

        #endregion

        #region Default Constructor

        public CleaningProcessPopUp()
        {
            InitializeComponent();   
            LoadStrings();
        }

        #endregion

        #region Methods

        private void LoadStrings()
        {
            try
            {
                if (IPAP.LPAW.iPAd() != null)
                {
                    // Same rule as the update window: "en" in any case gets the abort texts, other
                    // values the stop and registry keys; a null result leaves both controls empty.
                    if (IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
                    {
                        btnAbortCleaning.Content = hPGs.BPGj.LoadString("IDS_STOP");
                        lblCleaningInProgress.Text = hPGs.BPGj.LoadString("IDS_HEADING_CLEANING_REGISTRY");                        
                    }
                    else
                    {
                        btnAbortCleaning.Content = hPGs.BPGj.LoadString("IDS_ABORT_CLEANING");
                        lblCleaningInProgress.Text = hPGs.BPGj.LoadString("IDS_HEADING_CLEANING_IN_PROGRESS");
                    }
                }
            }
            catch (Exception Ex)
            {
                logWriter.nef("CleaningProcessPopUp| Exception | loadStringsFromINI | " + Ex.Message);
            }
        }
        #endregion

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Alt+F4 arrives as Key.System with F4 in SystemKey; handling it keeps the popup
                // open while cleaning runs.
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                logWriter.nef("Exception | Window_KeyDown | " + ex.Message);
            }
        }
    }
}
