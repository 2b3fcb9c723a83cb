/*
 * Window shown during cleaning that sets localized text on its abort button and heading and blocks
 * Alt+F4. Exceptions are written through logWriter.
 */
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

        public JdY.RdI logWriter = new JdY.RdI();       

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
                // If this returns null, no text is set and both controls keep whatever their XAML
                // gives them.
                if (gqNH.AqN5.rqZp() != null)
                {
                    // A language code other than "en" selects the stop and registry-cleaning
                    // strings. "en" in any letter case selects the abort and in-progress strings.
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        btnAbortCleaning.Content = vqdk.IqdW.LoadString("IDS_STOP");
                        lblCleaningInProgress.Text = vqdk.IqdW.LoadString("IDS_HEADING_CLEANING_REGISTRY");                        
                    }
                    else
                    {
                        btnAbortCleaning.Content = vqdk.IqdW.LoadString("IDS_ABORT_CLEANING");
                        lblCleaningInProgress.Text = vqdk.IqdW.LoadString("IDS_HEADING_CLEANING_IN_PROGRESS");
                    }
                }
            }
            catch (Exception Ex)
            {
                logWriter.cV6("CleaningProcessPopUp| Exception | loadStringsFromINI | " + Ex.Message);
            }
        }
        #endregion

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Alt+F4 arrives as Key.System with SystemKey F4. Marking it handled keeps the
                // window from closing, so the user cannot dismiss the pop-up from the keyboard
                // while cleaning runs.
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                logWriter.cV6("Exception | Window_KeyDown | " + ex.Message);
            }
        }
    }
}
