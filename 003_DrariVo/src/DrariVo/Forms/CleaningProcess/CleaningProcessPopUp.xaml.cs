/*
 * A WPF window shown while cleaning runs. Its constructor creates the log writer, builds the XAML
 * controls, then sets the abort button and heading text by the selected user's language. The
 * window also swallows Alt+F4, so that shortcut cannot close it.
 */
using JdY;
using Microsoft.Win32;
using System;
using System.Management;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Input;
using Xceed.Compression;
using Xceed.FileSystem;
using Xceed.Zip;
using System.IO.Compression;
using System.Resources;
using System.Security.Permissions;
using System.Linq.Expressions;
using ExtractFiles;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Security.Cryptography.X509Certificates;
using ScanDll;
using Microsoft.Win32.TaskScheduler;
using Task = System.Threading.Tasks.Task;
using Microsoft.VisualBasic;

namespace DrariVo.Forms.CleaningProcess
{
    /// <summary>
    /// Interaction logic for CleaningProcessPopUp.xaml
    /// </summary>
    public partial class CleaningProcessPopUp : Window
    {
        public JdY.WriteLogFile mWriteLogFile;
        public CleaningProcessPopUp()
        {
            // Created before the other two steps so their catch blocks always have a writer to log
            // to.
            mWriteLogFile = new JdY.WriteLogFile();
            InitializeComponent();
            AllLanguageBasedUIChange();
        }

        /// <summary>
        /// This method is used to fill this windows based on language selected
        /// </summary>
        private void AllLanguageBasedUIChange()
        {
            try
            {
                // With no selected user nothing is set, and both controls keep the text from the
                // XAML.
                if (Common.objSelectedUser != null)
                {
                    // Codes are compared in lower case, so "EN" counts as English; any other code,
                    // such as "de", gets the stop and registry-cleaning strings instead.
                    if (Common.objSelectedUser.GetSelectedLanguage().ToLower() != "en")
                    {
                        btnAbortCleaning.Content = DrariVo.Properties.Resx.LoadString("IDS_STOP");
                        lblCleaningInProgress.Text = DrariVo.Properties.Resx.LoadString("IDS_HEADING_CLEANING_REGISTRY");
                    }
                    else
                    {
                        btnAbortCleaning.Content = DrariVo.Properties.Resx.LoadString("IDS_ABORT_CLEANING");
                        lblCleaningInProgress.Text = DrariVo.Properties.Resx.LoadString("IDS_HEADING_CLEANING_IN_PROGRESS");
                    }
                }
            }
            catch (Exception e)
            {
                // A null language makes ToLower throw; the exception is logged and the controls
                // keep the text they already had.
                mWriteLogFile.WriteTextToFileWithDateTime("CleaningProcessPopUp| Exception | loadStringsFromINI | " + e.Message);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Alt+F4 arrives as Key.System with F4 in SystemKey; marking it handled stops WPF
                // from closing the window.
                if (e.Key == System.Windows.Input.Key.System && e.SystemKey == System.Windows.Input.Key.F4) { e.Handled = true; }
            }
            catch (Exception ex)
            {
                mWriteLogFile.WriteTextToFileWithDateTime("Exception | Window_KeyDown | " + ex.Message);
            }
        }
    }
}
