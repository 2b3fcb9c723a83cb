#pragma warning disable 1591

namespace JunkResults {
    
    
    public class UCResults_Junk : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        
        
        internal System.Windows.Controls.Border ScanHeader;
        
        internal System.Windows.Controls.TextBlock TxtAppHeading;
        
        internal System.Windows.Controls.TextBlock JunkDetails_Desc;
        
        internal System.Windows.Controls.Button btnCleanNowUpper;
        
        internal System.Windows.Controls.TextBlock CleanNowTextUpper;
        
        internal System.Windows.Controls.StackPanel ScanningPanel;
        
        internal System.Windows.Controls.TextBlock AnalyzingPC;
        
        internal System.Windows.Controls.TextBlock ScanProgressDesc;
        
        internal System.Windows.Controls.Image scanLoading;
        
        internal System.Windows.Controls.TextBlock txtNoItemfound;
        
        internal System.Windows.Controls.Image scanNoItemfound;
        
        internal System.Windows.Controls.TextBlock txtScanningPath;
        
        internal System.Windows.Controls.StackPanel stkPnlJunkHeader;
        
        internal System.Windows.Controls.TextBlock txtName;
        
        internal System.Windows.Controls.TextBlock txtFileType;
        
        internal System.Windows.Controls.TextBlock txtItemsFound;
        
        internal System.Windows.Controls.TextBlock txtSize;
        
        internal System.Windows.Controls.TextBlock txtRecomm;
        
        internal System.Windows.Controls.ItemsControl itemJunkCategory;
        
        internal System.Windows.Controls.ColumnDefinition cdFooter;
        
        internal System.Windows.Controls.ColumnDefinition cdRescan;
        
        internal System.Windows.Controls.StackPanel stkTxtFooter;
        
        public System.Windows.Controls.TextBlock txtJunkEntries;
        
        internal System.Windows.Controls.Button btnBack;
        
        internal System.Windows.Controls.StackPanel spStartupBack;
        
        internal System.Windows.Controls.TextBlock BackText;
        
        internal System.Windows.Controls.Button JunkRescanBtn;
        
        internal System.Windows.Controls.StackPanel spStartupRefresh;
        
        internal System.Windows.Controls.TextBlock JunkRescanNowText;
        
        internal System.Windows.Controls.Button JunkStopScanBtn;
        
        internal System.Windows.Controls.TextBlock JunkStopScanText;
        
        internal System.Windows.Controls.Button JunkCleanBtn;
        
        internal System.Windows.Controls.TextBlock JunkCleanNowText;
        
        internal System.Windows.Controls.Button btnJunkStartScan;

        internal System.Windows.Controls.TextBlock junkStartScan;
        
        private bool _contentLoaded;
        
        public UCResults_Junk() {
            try {
                this.InitializeComponent();
                this.LoadINIString();
                this.MultiLanguageChanges();
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("UCResults_Junk()|UCResults_Junk()|excpetion:" 
                                + Exception.Message));
            }
        }
        
        private void LoadINIString() {
            try {
                this.TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_STR_JC_HEADING");
                this.JunkDetails_Desc.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Junk_DESC"), 
                        mT7.fTp.ATr(cqVA.pqVB.KqUA()));
                this.BackText.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");
              this.txtJunkEntries.Text = i6kl.MainWindow.h6CL.returnFooterString(false);
              this.JunkRescanNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");
              this.CleanNowTextUpper.Text = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                this.JunkCleanNowText.Text = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                this.JunkStopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                this.txtRecomm.Text = vqdk.IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");
                this.txtFileType.Text = vqdk.IqdW.LoadString("IDS_GRID_HEADER_DATE_MODIFIED");
                this.txtName.Text = vqdk.IqdW.LoadString("IDS_STR_HEADER_CATEGORIES");
                this.txtSize.Text = vqdk.IqdW.LoadString("IDS_UNINSTALL_COL_SIZE");
                this.txtItemsFound.Text = vqdk.IqdW.LoadString("IDS_GVQ_ITEMFOUND");
                this.junkStartScan.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");
                this.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");
                this.AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");
                this.JunkStopScanBtn.Visibility = System.Windows.Visibility.Hidden;
                this.JunkRescanBtn.Click -= new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkRescan_Click);
                this.JunkRescanBtn.Click += new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkRescan_Click);
                this.btnJunkStartScan.Click -= new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkRescan_Click);
                this.btnJunkStartScan.Click += new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkRescan_Click);
                this.btnCleanNowUpper.Click -= new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkCleanBtn_Click);
                this.btnCleanNowUpper.Click += new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkCleanBtn_Click);
                this.JunkCleanBtn.Click -= new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkCleanBtn_Click);
                this.JunkCleanBtn.Click += new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkCleanBtn_Click);
                this.JunkStopScanBtn.Click -= new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkStopScanBtn_Click);
                this.JunkStopScanBtn.Click += new System.Windows.RoutedEventHandler(i6kl.MainWindow.h6CL.JunkStopScanBtn_Click);
                i6kl.MainWindow.h6CL.Junk_Multilingual();
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("LoadINIString()|cResults_Junk()|excpetion:" 
                                + Exception.Message));
            }
        }
        
        private void MultiLanguageChanges() {
            try {
                if ((gqNH.AqN5.rqZp() != null)) {
                  if ((gqNH.AqN5.rqZp().YqNf().ToLower() != "en")) {
                    string selectedLanguage2;
                        string selectedLanguage = gqNH.AqN5.rqZp().YqNf().ToLower();
                        selectedLanguage2 = selectedLanguage;

                            switch (selectedLanguage2) {
                          case "ru":
                              this.TxtAppHeading.FontSize = 16;
                              this.JunkCleanNowText.FontSize= CleanNowTextUpper.FontSize= 14;
                              this.JunkRescanNowText.FontSize = 9;
                              this.JunkRescanBtn.Width = 140;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 9;
                              JunkStopScanText.Width = 110;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              txtJunkEntries.FontSize = 11;
                              txtJunkEntries.Width = 300;
                              JunkRescanBtn.Margin = new System.Windows.Thickness(0, 25, -20, 0);
                              txtFileType.Margin = new System.Windows.Thickness(-25, 0, 0, 0);
                              ScanProgressDesc.FontSize = 12;
                              txtItemsFound.Margin = new System.Windows.Thickness(-16, 0, 0, 0);
                              txtName.FontSize = txtFileType.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 12;
                              JunkRescanNowText.Width = 100;
                              JunkRescanNowText.Height = 60;
                              JunkRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              JunkRescanNowText.Margin = new System.Windows.Thickness(7, 4, 0, 0);
                                break;
                            case "fi":
                              this.JunkCleanNowText.FontSize=this.CleanNowTextUpper.FontSize= 16;
                              this.TxtAppHeading.FontSize = 16;
                              this.JunkRescanNowText.FontSize = 10;
                              this.JunkRescanBtn.Width = 140;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 9;
                              JunkStopScanText.Width = 110;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              txtItemsFound.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                              txtJunkEntries.FontSize = 11;
                              txtJunkEntries.Width = 300;
                              JunkRescanNowText.Width = 100;
                              JunkRescanNowText.Height = 60;
                              JunkRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              JunkRescanNowText.Margin = new System.Windows.Thickness(7, 4, 0, 0);
                              JunkRescanBtn.Margin = new System.Windows.Thickness(0, 25, -30, 0);
                              txtFileType.Margin = new System.Windows.Thickness(-25, 0, 0, 0);
                              ScanProgressDesc.FontSize = 12;
                              txtName.FontSize = txtFileType.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 11;
                              break;
                          case "sv":
                              this.TxtAppHeading.FontSize = 16;
                              this.JunkRescanNowText.FontSize = 10;
                              this.JunkRescanBtn.Width = 140;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 10;
                              JunkStopScanText.Width = 110;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              txtItemsFound.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                              txtJunkEntries.FontSize = 11;
                              txtJunkEntries.Width = 300;
                              JunkRescanBtn.Margin = new System.Windows.Thickness(0, 25, -35, 0);
                              txtFileType.Margin = new System.Windows.Thickness(-25, 0, 0, 0);
                              ScanProgressDesc.FontSize = 12;
                              break;
                          case "es":
                              this.TxtAppHeading.FontSize = 21;
                              this.JunkCleanNowText.FontSize=this.CleanNowTextUpper.FontSize= 12;
                              this.JunkRescanNowText.FontSize = 9;
                              this.JunkRescanBtn.Width = 140;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 9;
                              JunkStopScanText.Width = 110;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              txtItemsFound.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                              txtJunkEntries.FontSize = 11;
                              txtJunkEntries.Width = 300;
                              JunkRescanBtn.Margin = new System.Windows.Thickness(-15, 25, -30, 0);
                              txtFileType.Margin = new System.Windows.Thickness(-30, 0, 0, 0);
                              ScanProgressDesc.FontSize = 12;
                              txtName.FontSize = txtFileType.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 11;
                              break;
                          case "ptbr":
                              this.JunkDetails_Desc.FontSize = 14;
                              this.JunkCleanNowText.FontSize =this.CleanNowTextUpper.FontSize= 14;
                              this.JunkRescanNowText.FontSize = 9;
                              this.JunkRescanBtn.Width = 160;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 9;
                              JunkStopScanText.Width = 110;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              txtItemsFound.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                              txtJunkEntries.FontSize = 11;
                              txtJunkEntries.Width = 300;
                              txtFileType.Margin = new System.Windows.Thickness(-5, 0, 0, 0);
                              ScanProgressDesc.FontSize = 12;
                              txtName.FontSize = txtFileType.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 11;
                              JunkRescanBtn.Margin = new System.Windows.Thickness(0, 25, -50, 0);
                              JunkRescanNowText.Margin = new System.Windows.Thickness(3, 0, 0, 0);
                              JunkRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              JunkRescanNowText.Height = 55;
                              JunkRescanNowText.Width = 80;
                              break;
                          case "no":
                              this.JunkCleanNowText.FontSize =this.CleanNowTextUpper.FontSize= 17;
                              this.JunkRescanNowText.FontSize = 10;
                              this.JunkRescanBtn.Width = 140;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 9;
                              JunkStopScanText.Width = 110;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              txtItemsFound.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                              txtJunkEntries.FontSize = 11;
                              txtJunkEntries.Width = 300;
                              JunkRescanBtn.Margin = new System.Windows.Thickness(0, 25, -30, 0);
                              txtFileType.Margin = new System.Windows.Thickness(0);
                              ScanProgressDesc.FontSize = 12;
                              txtName.FontSize = txtFileType.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 11;
                              break;
                          case "ja":
                              this.JunkRescanNowText.FontSize = 10;
                              JunkStopScanText.FontSize = 10;
                              JunkStopScanText.Width = 110;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                                break;
                          case "it":
                              this.JunkCleanNowText.FontSize =this.CleanNowTextUpper.FontSize= 14;
                              this.JunkRescanNowText.FontSize = 10;
                              this.JunkRescanBtn.Width = 140;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 10;
                              JunkStopScanText.Width = 90;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.Margin = new System.Windows.Thickness(7, 4, 0, 0);
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              JunkStopScanBtn.Margin = new System.Windows.Thickness(10, 25, 0, 0);
                              txtItemsFound.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                              txtJunkEntries.FontSize = 11;
                              txtJunkEntries.Width = 300;
                              JunkRescanBtn.Margin = new System.Windows.Thickness(0, 25, -30, 0);
                              txtFileType.Margin = new System.Windows.Thickness(0);
                              ScanProgressDesc.FontSize = 12;
                              break;
                          case "de":
                              this.TxtAppHeading.FontSize = 18;
                              this.JunkDetails_Desc.FontSize = 14;
                              this.JunkCleanNowText.FontSize=this.CleanNowTextUpper.FontSize= 18;
                              this.JunkRescanNowText.FontSize = 10;
                              this.JunkRescanBtn.Width = 140;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 10;
                              JunkStopScanText.Width = 90;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.Margin = new System.Windows.Thickness(7, 4, 0, 0);
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              JunkStopScanBtn.Margin = new System.Windows.Thickness(10, 25, 0, 0);
                              txtItemsFound.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                              txtJunkEntries.FontSize = 11;
                              txtJunkEntries.Width = 300;
                              JunkRescanNowText.Width = 110;
                              JunkRescanNowText.Height = 60;
                              JunkRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              JunkRescanNowText.Margin = new System.Windows.Thickness(7, 4, 0, 0);
                              JunkRescanBtn.Margin = new System.Windows.Thickness(0, 25, -30, 0);
                              txtFileType.Margin = new System.Windows.Thickness(0);
                              ScanProgressDesc.FontSize = 12;
                              txtName.FontSize = txtFileType.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 12;
                                break;
                          case "fr":
                              this.TxtAppHeading.FontSize = 18;
                              this.JunkCleanNowText.FontSize=this.CleanNowTextUpper.FontSize= 13;
                              this.JunkRescanNowText.FontSize = 10;
                              this.JunkRescanBtn.Width = 140;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 10;
                              JunkStopScanText.Width = 95;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              txtItemsFound.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                              txtJunkEntries.FontSize = 11;
                              txtJunkEntries.Width = 300;
                              JunkRescanNowText.Width = 110;
                              JunkRescanNowText.Height = 60;
                              JunkRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              JunkRescanNowText.Margin = new System.Windows.Thickness(7, 4, 0, 0);
                              JunkRescanBtn.Margin = new System.Windows.Thickness(0, 25, -20, 0);
                              txtFileType.Margin = new System.Windows.Thickness(0);
                              ScanProgressDesc.FontSize = 12;
                                break;
                          case "nl":
                              this.JunkCleanNowText.FontSize = CleanNowTextUpper.FontSize = 16;
                              this.JunkRescanNowText.FontSize = 10;
                              this.JunkRescanBtn.Width = 140;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 10;
                              JunkStopScanText.Width = 110;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              JunkStopScanText.Margin = new System.Windows.Thickness(7, 4, 0, 0);
                              txtItemsFound.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                              txtJunkEntries.FontSize = 12;
                              txtJunkEntries.Width = 300;
                              JunkRescanBtn.Margin = new System.Windows.Thickness(-15, 25, -20, 0);
                              txtFileType.Margin = new System.Windows.Thickness(0);
                              ScanProgressDesc.FontSize = 12;
                                break;
                          case "da":
                              this.JunkCleanNowText.FontSize = CleanNowTextUpper.FontSize = 16;
                              this.JunkRescanNowText.FontSize = 12;
                              this.BackText.FontSize = 12;
                              JunkStopScanText.FontSize = 9;
                              JunkStopScanText.Width = 110;
                              JunkStopScanText.Height = 60;
                              JunkStopScanText.Margin = new System.Windows.Thickness(7, 4, 0, 0);
                              JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                              JunkStopScanBtn.Margin = new System.Windows.Thickness(0, 25, 0, 0);
                              txtItemsFound.Margin = new System.Windows.Thickness(8, 0, 0, 0);
                              txtJunkEntries.FontSize = 12;
                              txtJunkEntries.Width = 300;
                              ScanProgressDesc.FontSize = 12;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception Exception) {
                i6kl.MainWindow.h6CL.U62d.wV9("MultiLanguageChanges() ", 
                        Exception.Message);
            }
        }
        
        public void InvokeShowScanningPanel() {
            i6kl.MainWindow.W6XH(new System.Action(this.ShowScanningPanel));
        }
        
        public void InvokeShowScanHeader() {
            i6kl.MainWindow.W6XH(new System.Action(this.ShowScanHeader));
        }
        
        private void BtnBack_Click(object sender, System.Windows.RoutedEventArgs e) {
            try {
                i6kl.MainWindow.h6CL.T6AR("TbOneClickCare", false, true);
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("BtnBack_Click()|cResults_Junk()|excpetion:" 
                                + Exception.Message));
            }
        }
        
        private void TxtManualFix_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            try {
                if ((sender as System.Windows.Controls.TextBlock).Tag != null) {
                    var ProgIDTxt = (sender as System.Windows.Controls.TextBlock).Tag
                        .ToString();
                    i6kl.MainWindow.h6CL.JunkControlManualFix(ProgIDTxt);
                }
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("TxtManualFix_PreviewMouseDown()|cResults_Junk()|exception:" 
                                + Exception.Message));
            }
        }
        
        private void Expander_Expanded(object sender, System.Windows.RoutedEventArgs e) {
            try {
                System.Windows.Controls.Expander expander = sender as System.Windows.Controls.Expander;
                if ((expander != null)) {
                    i6kl.MainWindow.CategoryRow scanArea = expander.Tag as i6kl.MainWindow.CategoryRow;
                    System.Predicate<object> predicateFilter = delegate (object obj) {
                        var item = obj as i6kl.MainWindow.FileResultRow;
                        return item?.ItemScanArea == scanArea.ItemScanArea;
                    };
              System.Windows.Controls.ContentPresenter container = i6kl.MainWindow.FindVisualChild<System.Windows.Controls.ContentPresenter>(expander, null);
                    if ((container != null)) {
                        System.Windows.DataTemplate dataTemplate = container.ContentTemplate;
                        if ((dataTemplate != null)) {
                            System.Windows.Controls.DataGrid JunkResultListView = dataTemplate.FindName("JunkResultListView", 
                                        container) as System.Windows.Controls.DataGrid;
                            if ((JunkResultListView != null)) {
                                System.Windows.Data.CollectionViewSource cvs = new System.Windows.Data.CollectionViewSource
                                {
                                    Source = i6kl.MainWindow.junkResultItems
                                };
                                cvs.View.Filter = predicateFilter;
                                JunkResultListView.ItemsSource = cvs.View;
                            }
                        }
                    }
                }
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("Expander_Expanded()|cResults_Junk()|exception: " 
                                + Exception.Message));
            }
        }
        
        private void JunkResultListView_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            try {
              i6kl.MainWindow.h6CL.dg_MouseRightButtonUp(sender, e);
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("JunkResultListView_MouseRightButtonUp()|cResults_Junk()|exception: " 
                                + Exception.Message));
            }
        }
        
        private void Expander_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            try {
                var expander = sender as System.Windows.Controls.Expander;
                if (expander?.IsExpanded ?? false) {
                    this.Expander_Expanded(expander, e);
                }
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("Expander_Loaded()|cResults_Junk()|exception: " 
                                + Exception.Message));
            }
        }

        private void Expander_Collapsed(object sender, System.Windows.RoutedEventArgs e) {
            try {
            }
            catch (System.Exception ex) {
                bDP.yDo.YDJ("Expander_Collapsed()|cResults_RCP()|exception: " + ex.Message);
            }
        }

        private void txtManualCatFix_Click(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            try {
                if ((sender as System.Windows.Controls.TextBlock).Tag != null) {
                    var txtBlock = sender as System.Windows.Controls.TextBlock;
                    if ((txtBlock.Tag is System.Tuple<string, int> t)) {
                        var progId = t.Item1;
                        var iconIndex = t.Item2;
                        if (!string.IsNullOrEmpty(progId)) {
                            i6kl.MainWindow.h6CL.JunkControlManualFix_CategoryWise(progId, iconIndex);
                        }
                    }
                }

                e.Handled = true;
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("txtManualCatFix_Click()|cResults_Junk()|exception: " 
                                + Exception.Message));
            }
        }

        private void txtViewDetails_Click(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            try {
                var txtBlock = sender as System.Windows.Controls.TextBlock;
                if ((txtBlock != null)) {
                    var expander = i6kl.MainWindow.FindAncestor<System.Windows.Controls.Expander>(txtBlock);
                    if ((expander != null)) {
                        expander.IsExpanded = !expander.IsExpanded;
                    }
                }

                e.Handled = true;
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("txtViewDetails_Click()|cResults_Junk()|exception: " 
                                + Exception.Message));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (this._contentLoaded) {
                return;
            }
            this._contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/DrariVo;component/usercontrols/ucresults_junk.xaml", 
                    System.UriKind.Relative);
            
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, 
                    this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.ScanHeader = ((System.Windows.Controls.Border)(target));
            return;
            case 2:
            this.TxtAppHeading = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 3:
            this.JunkDetails_Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.btnCleanNowUpper = ((System.Windows.Controls.Button)(target));
            return;
            case 5:
            this.CleanNowTextUpper = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 6:
            this.ScanningPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 7:
            this.AnalyzingPC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 8:
            this.ScanProgressDesc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.scanLoading = ((System.Windows.Controls.Image)(target));
            return;
            case 10:
            this.txtNoItemfound = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.scanNoItemfound = ((System.Windows.Controls.Image)(target));
            return;
            case 12:
            this.txtScanningPath = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.stkPnlJunkHeader = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 14:
            this.txtName = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.txtFileType = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.txtItemsFound = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 17:
            this.txtSize = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.txtRecomm = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 19:
            this.itemJunkCategory = ((System.Windows.Controls.ItemsControl)(target));
            return;
            case 25:
            this.cdFooter = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 26:
            this.cdRescan = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 27:
            this.stkTxtFooter = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 28:
            this.txtJunkEntries = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 29:
            this.btnBack = ((System.Windows.Controls.Button)(target));
            this.btnBack.Click += new System.Windows.RoutedEventHandler(this.BtnBack_Click);
            return;
            case 30:
            this.spStartupBack = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 31:
            this.BackText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 32:
            this.JunkRescanBtn = ((System.Windows.Controls.Button)(target));
            return;
            case 33:
            this.spStartupRefresh = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 34:
            this.JunkRescanNowText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 35:
            this.JunkStopScanBtn = ((System.Windows.Controls.Button)(target));
            return;
            case 36:
            this.JunkStopScanText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 37:
            this.JunkCleanBtn = ((System.Windows.Controls.Button)(target));
            return;
            case 38:
            this.JunkCleanNowText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 39:
            this.btnJunkStartScan = ((System.Windows.Controls.Button)(target));
            return;
            case 40:
            this.junkStartScan = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 20:
            ((System.Windows.Controls.Expander)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Expander_Loaded);
            ((System.Windows.Controls.Expander)(target)).Collapsed += new System.Windows.RoutedEventHandler(this.Expander_Collapsed);
            ((System.Windows.Controls.Expander)(target)).Expanded += new System.Windows.RoutedEventHandler(this.Expander_Expanded);
            break;
            case 21:
            ((System.Windows.Controls.TextBlock)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.txtViewDetails_Click);
            break;
            case 22:
            ((System.Windows.Controls.TextBlock)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.txtManualCatFix_Click);
            break;
            case 23:
            ((System.Windows.Controls.DataGrid)(target)).MouseRightButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.JunkResultListView_MouseRightButtonUp);
            break;
            case 24:
            ((System.Windows.Controls.TextBlock)(target)).PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.TxtManualFix_PreviewMouseDown);
            break;
            }
        }
        
        private void ShowScanningPanel() {
            try {
                this.ScanningPanel.Visibility = System.Windows.Visibility.Visible;
                this.ScanHeader.Visibility = System.Windows.Visibility.Hidden;
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("StartStopWaittab_General()|cResults_Junk()|excpetion:" 
                                + Exception.Message));
            }
        }
        
        private void ShowScanHeader() {
            try {
                this.ScanningPanel.Visibility = System.Windows.Visibility.Hidden;
                this.ScanHeader.Visibility = System.Windows.Visibility.Visible;
            }
            catch (System.Exception Exception) {
                bDP.yDo.YDJ(("StartStopWaittab()|cResults_Junk()|excpetion:" 
                                + Exception.Message));
            }
        }
    }
}

#pragma warning restore 1591
