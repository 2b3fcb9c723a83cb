using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using i6kl;

namespace MalwareScreen
{
    /// <summary>
    /// The malware tab's view (MainWindow.X673, shown by D6sy): the found items grouped by category in
    /// itemMalwareCategory (MainWindow sets its source), the scanning panel and the scan, stop and clean
    /// buttons, which run the main window's malware handlers. No version of the program holds it;
    /// it is written from the main window's use, after the temporary-files view l6Hb.v6HA.
    /// </summary>
    public partial class H6HK : UserControl
    {
        public H6HK()
        {
            InitializeComponent();
            CleanNowTextUpper.Text = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
            MalCleanNowText.Text = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
            MalRescanNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");
            MalStopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
            txtMalwareStartScan.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");
            txtCategories.Text = vqdk.IqdW.LoadString("IDS_STR_HEADER_CATEGORIES");
            txtItemsFound.Text = vqdk.IqdW.LoadString("IDS_GVQ_ITEMFOUND");
            txtRecomm.Text = vqdk.IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");
            ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");
            AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");
            // Clean (MalCleanBtn_Click), rescan and start (MalRescanBtn_Click), stop (module 4,
            // the malware engine).
            btnCleanNowUpper.Click += MainWindow.h6CL.MalCleanBtn_Click;
            MalCleanBtn.Click += MainWindow.h6CL.MalCleanBtn_Click;
            MalRescanBtn.Click += MainWindow.h6CL.MalRescanBtn_Click;
            btnMalwareStartScan.Click += MainWindow.h6CL.MalRescanBtn_Click;
            MalStopScanBtn.Click += MainWindow.h6CL.MalStopScanBtn_Click;
        }

        /// <summary>
        /// Shows the scanning panel in place of the header while a scan or a clean runs (the
        /// default), or the header again.
        /// </summary>
        public void q6HN(bool busy = true)
        {
            MainWindow.W6XH(delegate
            {
                ScanningPanel.Visibility = busy ? Visibility.Visible : Visibility.Collapsed;
                ScanHeader.Visibility = busy ? Visibility.Collapsed : Visibility.Visible;
            });
        }

        /// <summary>
        /// The rescan and clean buttons once a scan is over, or the stop button while it runs.
        /// </summary>
        public void Y6HZ(bool done)
        {
            MainWindow.W6XH(delegate
            {
                MalRescanBtn.Visibility = done ? Visibility.Visible : Visibility.Collapsed;
                MalCleanBtn.Visibility = done ? Visibility.Visible : Visibility.Collapsed;
                MalStopScanBtn.Visibility = done ? Visibility.Collapsed : Visibility.Visible;
            });
        }

        /// <summary>
        /// While a scan runs, the message (the path being scanned, or the scan-in-progress text)
        /// stands in place of the results; otherwise the results show.
        /// </summary>
        public void T6Hd(bool scanning, string message)
        {
            MainWindow.W6XH(delegate
            {
                txtScanningPath.Text = message;
                txtScanningPath.Visibility = scanning ? Visibility.Visible : Visibility.Collapsed;
                scanNoItemfound.Visibility = scanning ? Visibility.Visible : Visibility.Collapsed;
                stkPnlMalwareHeader.Visibility = scanning ? Visibility.Collapsed : Visibility.Visible;
                itemMalwareCategory.Visibility = scanning ? Visibility.Collapsed : Visibility.Visible;
                if (scanning)
                {
                    txtNoItemfound.Visibility = Visibility.Collapsed;
                }
            });
        }

        /// <summary>An open category lists the found items (MainWindow.z6jq) of its scan area.</summary>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            try
            {
                Expander expander = (Expander)sender;
                MainWindow.CategoryRow category = expander.Tag as MainWindow.CategoryRow;
                ListView list = MainWindow.FindVisualChild<ListView>(expander, "MalwareResultListView");
                if (category != null && list != null)
                {
                    list.ItemsSource = MainWindow.z6jq.Where(item => item.GetKey() == category.ItemScanArea).ToList();
                }
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.wV9("H6HK | Expander_Expanded()", ex.Message);
            }
        }

        /// <summary>A category that is open when it loads is filled at once.</summary>
        private void Expander_Loaded(object sender, RoutedEventArgs e)
        {
            Expander expander = (Expander)sender;
            if (expander.IsExpanded)
            {
                Expander_Expanded(expander, e);
            }
        }

        private void MalwareResultListView_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainWindow.h6CL.dg_MouseRightButtonUp(sender, e);
        }
    }
}
