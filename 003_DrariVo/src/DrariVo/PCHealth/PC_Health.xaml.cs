/*
 * A user-control page that fills its heading and description from the string table during
 * construction. Failures during setup or string loading are written to the logger instead of being
 * thrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;

using System.Data.SQLite;
using System.Media;
using System.ServiceProcess;

using System.Xml.Serialization;
using Microsoft.Win32;
using JalleTo.Forms;
using JalleTo.Globals;
using Xceed.Compression.Formats;
using Xceed.FileSystem;
using Xceed.Zip;
using ExtractFiles;
using Newtonsoft.Json;
using System.Security.Principal;
using Microsoft.Win32.TaskScheduler;
using System.Management;
using Microsoft.VisualBasic.Devices;
namespace DrariVo.PCHealth
{
    /// <summary>
    /// Interaction logic for PC_Health.xaml
    /// </summary>
    public partial class PC_Health : UserControl
    {
        /// <summary>
        /// The logger is created before the try block, so both catch blocks can log even when
        /// InitializeComponent itself fails.
        /// </summary>
        public JalleTo.Globals.Logger objLoggerAFPages;
        public PC_Health()
        {
            objLoggerAFPages = new JalleTo.Globals.Logger();
            // If InitializeComponent throws, control jumps to the catch block, so LoadStringTable
            // runs only after a successful setup.
            try
            {
                this.InitializeComponent();
                LoadStringTable();
            }
            catch (Exception Ex){
                objLoggerAFPages.LogException("PC_Health", Ex.Message);
            }

            
        }

        /// <summary>
        /// This method catches its own exceptions, logs them under its own name, and never lets
        /// them reach the constructor's handler. If the heading lookup throws, the description
        /// keeps its markup text.
        /// </summary>
        public void LoadStringTable()
        {

            try
            {
                UKHeading.Text = JalleTo.Globals.StringTable.LoadString("PGSTRING_TEXT_2");
                UKDescription.Text = JalleTo.Globals.StringTable.LoadString("PGSTRING_TEXT_5");
            }
            catch (Exception Ex)
            {
                objLoggerAFPages.LogException("PC_Health.LoadStringTable", Ex.Message);
            }

        }
    }
}
