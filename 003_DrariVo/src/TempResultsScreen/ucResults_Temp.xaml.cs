/*
 * Shows the results of a temporary-files scan as a WPF user control, with categories in expanders
 * and buttons to rescan, clean all, stop a scan and go back. The constructor fills every caption
 * from localized resource strings and wires the buttons to handlers on the shared MainWindow.h6CL
 * instance. It then changes font sizes, widths and margins for the current language code. Scan,
 * clean and stop work is done by MainWindow.h6CL; this control forwards clicks there and switches
 * between a scanning panel and the results header when ShowScanningPanel or HideScanningPanel is
 * called. Each expanded category gets its own filtered view over the shared
 * MainWindow.tempResultItems collection, and handlers catch every exception and pass its message
 * on instead of rethrowing.
 */
using i6kl;
using mT7;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Input;
using bDP;
using System.Collections.Concurrent;
using gqNH;

namespace TempResultsScreen
{
    /// <summary>
    /// Interaction logic for ucResults_Temp.xaml
    /// </summary>
    public partial class ucResults_Temp : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because LoadIniStrings and MultiLanguageChanges set
        /// properties on the named XAML elements, and those fields stay null until the markup has
        /// been loaded.
        /// </summary>
        public ucResults_Temp()
        {
            try
            {
                // If this throws, the try block jumps to the catch, so neither the captions nor
                // the language-specific layout are applied.
                InitializeComponent();
                LoadIniStrings();
                MultiLanguageChanges();
            }
            catch (Exception ex)
            {
                // Only the exception message is passed to yDo.YDJ. The constructor still returns
                // normally, so the caller can receive a control that is only partly set up.
                yDo.YDJ("UCResults_Temp()|cResults_Temp()|excpetion:" + ex.Message);
            }
        }

        /// <summary>
        /// Each caption is looked up by resource key through vqdk.IqdW.LoadString, and the buttons
        /// are then subscribed to handlers on MainWindow.h6CL. Because one try wraps the whole
        /// body, a failed lookup skips every later caption, all of the handler wiring and the final
        /// Temp_Multilingual call.
        /// </summary>
        private void LoadIniStrings()
        {
            try
            {
                TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_TEMPORARYFILES");
                // The resource string is used as a format pattern, and its placeholder is filled
                // with cqVA.pqVB.cqUp() after fTp.ATr processes it. If the pattern refers to an
                // argument index other than 0, string.Format throws FormatException and the rest
                // of this method is skipped.
                Temporary_Desc.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Temporary_DESC"), fTp.ATr(cqVA.pqVB.cqUp()));
                BackText.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");
                // The footer text is not taken from a resource key. It comes from
                // MainWindow.h6CL.returnFooterString, called with false.
                txtTempEntries.Text = MainWindow.h6CL.returnFooterString(false);
                txtFileName.Text = vqdk.IqdW.LoadString("IDS_STR_HEADER_CATEGORIES");
                txtDateModified.Text = vqdk.IqdW.LoadString("IDS_GRID_HEADER_DATE_MODIFIED");
                txtSize.Text = vqdk.IqdW.LoadString("IDS_UNINSTALL_COL_SIZE");
                txtRecomm.Text = vqdk.IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");

                TempRescanNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");
                // The lower and upper clean-all buttons get the same caption, so changing the key
                // here affects both buttons.
                TempCleanNowText.Text = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                CleanNowTextUpper.Text = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                TempStopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                txtItemsFound.Text = vqdk.IqdW.LoadString("IDS_GVQ_ITEMFOUND");

                txtTempStartScan.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");
                ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");
                AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");

                // The handler is removed before it is added, which keeps exactly one subscription
                // even if this method runs again on the same control. Removing a handler that is
                // not attached does nothing. Without the removal, a repeat run would make one
                // click invoke the handler twice.
                TempRescanBtn.Click -= MainWindow.h6CL.TempRescanBtn_Click;
                TempRescanBtn.Click += MainWindow.h6CL.TempRescanBtn_Click;

                // The start-scan button shares TempRescanBtn_Click with the rescan button, so a
                // first scan and a rescan take the same path.
                btnTempStartScan.Click -= MainWindow.h6CL.TempRescanBtn_Click;
                btnTempStartScan.Click += MainWindow.h6CL.TempRescanBtn_Click;

                // The upper and lower clean buttons share TempCleanBtn_Click, and both use the
                // same remove-then-add pattern.
                btnCleanNowUpper.Click -= MainWindow.h6CL.TempCleanBtn_Click;
                btnCleanNowUpper.Click += MainWindow.h6CL.TempCleanBtn_Click;

                TempCleanBtn.Click -= MainWindow.h6CL.TempCleanBtn_Click;
                TempCleanBtn.Click += MainWindow.h6CL.TempCleanBtn_Click;

                // The stop button is wired last among the buttons. An exception in any earlier
                // line of this try leaves it with no handler from this method.
                TempStopScanBtn.Click -= MainWindow.h6CL.TempStopScanBtn_Click;
                TempStopScanBtn.Click += MainWindow.h6CL.TempStopScanBtn_Click;

                // This call runs only after every caption and handler above has been set without
                // an exception.
                MainWindow.h6CL.Temp_Multilingual();
            }
            catch (Exception ex)
            {
                yDo.YDJ("LoadIniStrings()|cResults_Temp()|excpetion:" + ex.Message);
            }
        }

        /// <summary>
        /// Overrides sizes, margins and wrapping only for the language codes that have a case
        /// below. The code from AqN5.rqZp().YqNf() is compared after ToLower, so "RU" and "ru" take
        /// the same branch. For "en", and for any code without a case, every element keeps its XAML
        /// values.
        /// </summary>
        private void MultiLanguageChanges()
        {
            try
            {
                // When AqN5.rqZp() returns null, the layout is left unchanged. The method calls it
                // again for each check, and if YqNf returns null, ToLower throws
                // NullReferenceException, which the catch below records.
                if (AqN5.rqZp() != null)
                {
                    if (AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        // Each case sets only the properties it lists; every other property keeps
                        // its XAML value. Matching is exact after lowercasing, so for example
                        // "pt-br" would not match the "ptbr" case.
                        switch (AqN5.rqZp().YqNf().ToLower())
                        {
                            // For Russian, the rescan and stop captions drop to 9 and wrap inside
                            // boxes of 100x60 and 110x60, and the five column headers are set to
                            // 12.
                            case "ru":
                                TxtAppHeading.FontSize = 16;
                                Temporary_Desc.FontSize = 14;
                                // The chained assignment gives both clean captions the value 14.
                                TempCleanNowText.FontSize = CleanNowTextUpper.FontSize = 14;
                                TempRescanNowText.FontSize = 9;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 9;
                                TempStopScanText.Width = 110;
                                TempStopScanText.Height = 60;
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                txtTempEntries.FontSize = 11;
                                txtTempEntries.Width = 300;
                                // Thickness takes left, top, right, bottom. This margin gives the
                                // 140-wide rescan button a top offset of 25 and a right margin of
                                // -20.
                                TempRescanBtn.Margin = new Thickness(0, 25, -20, 0);
                                txtDateModified.Margin = new Thickness(-25, 0, 0, 0);
                                TempRescanBtn.Width = 140;
                                txtItemsFound.Margin = new Thickness(-16, 0, 0, 0);
                                txtFileName.FontSize = txtDateModified.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 12;
                                ScanProgressDesc.FontSize = 12;
                                TempRescanNowText.Width = 100;
                                TempRescanNowText.Height = 60;
                                TempRescanNowText.TextWrapping = TextWrapping.Wrap;
                                TempRescanNowText.Margin = new Thickness(7, 4, 0, 0);
                                break;
                            // Finnish matches the Russian layout in most respects, but the clean
                            // captions are set to 16, the rescan and stop captions to 10, and the
                            // column headers to 11.
                            case "fi":
                                TempCleanNowText.FontSize = 16;
                                CleanNowTextUpper.FontSize = 16;
                                TxtAppHeading.FontSize = 16;
                                Temporary_Desc.FontSize = 14;
                                TempRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 10;
                                TempStopScanText.Width = 110;
                                TempStopScanText.Height = 60;
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                txtItemsFound.Margin = new Thickness(5, 0, 0, 0);
                                txtTempEntries.FontSize = 11;
                                txtTempEntries.Width = 300;
                                TempRescanBtn.Margin = new Thickness(0, 25, -30, 0);
                                TempRescanBtn.Width = 140;
                                TempRescanNowText.Width = 100;
                                TempRescanNowText.Height = 60;
                                TempRescanNowText.TextWrapping = TextWrapping.Wrap;
                                TempRescanNowText.Margin = new Thickness(7, 4, 0, 0);
                                ScanProgressDesc.FontSize = 12;
                                txtFileName.FontSize = txtDateModified.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 11;
                                break;
                            // Swedish leaves both clean captions at their XAML size. The rescan
                            // caption gets a smaller font but keeps its XAML width, height and
                            // wrapping.
                            case "sv":
                                TxtAppHeading.FontSize = 16;
                                Temporary_Desc.FontSize = 14;
                                TempRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 10;
                                TempStopScanText.Width = 110;
                                TempStopScanText.Height = 60;
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                txtItemsFound.Margin = new Thickness(5, 0, 0, 0);
                                txtTempEntries.FontSize = 11;
                                txtTempEntries.Width = 300;
                                TempRescanBtn.Margin = new Thickness(0, 25, -35, 0);
                                TempRescanBtn.Width = 140;
                                ScanProgressDesc.FontSize = 12;
                                txtFileName.FontSize = txtDateModified.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 11;
                                break;
                            // Spanish sets the heading to 21, which is larger than any other case
                            // here; the others use 16 to 18 or leave it unchanged.
                            case "es":
                                TxtAppHeading.FontSize = 21;
                                Temporary_Desc.FontSize = 14;
                                TempCleanNowText.FontSize = 12;
                                CleanNowTextUpper.FontSize = 12;
                                TempRescanNowText.FontSize = 9;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 9;
                                TempStopScanText.Width = 110;
                                TempStopScanText.Height = 60;
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                txtItemsFound.Margin = new Thickness(0, 0, 0, 0);
                                txtTempEntries.FontSize = 11;
                                txtTempEntries.Width = 300;
                                TempRescanBtn.Margin = new Thickness(-15, 25, -30, 0);
                                txtDateModified.Margin = new Thickness(-30, 0, 0, 0);
                                TempRescanBtn.Width = 140;
                                txtFileName.FontSize = txtDateModified.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 11;
                                ScanProgressDesc.FontSize = 12;
                                break;
                            // The "ptbr" case sets TempRescanBtn.Margin twice, and only the later
                            // value takes effect.
                            case "ptbr":
                                Temporary_Desc.FontSize = 14;
                                TempCleanNowText.FontSize = CleanNowTextUpper.FontSize = 14;
                                TempRescanNowText.FontSize = 9;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 9;
                                TempStopScanText.Width = 110;
                                TempStopScanText.Height = 60;
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                txtItemsFound.Margin = new Thickness(10, 0, 0, 0);
                                txtTempEntries.FontSize = 11;
                                txtTempEntries.Width = 300;
                                TempRescanBtn.Margin = new Thickness(-15, 25, -20, 0);
                                txtDateModified.Margin = new Thickness(-5, 0, 0, 0);
                                TempRescanBtn.Width = 140;
                                ScanProgressDesc.FontSize = 12;
                                txtFileName.FontSize = txtDateModified.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 11;
                                // This assignment replaces the margin set earlier in this case, so
                                // the rescan button ends up with a left margin of 0 rather than
                                // -15.
                                TempRescanBtn.Margin = new Thickness(0, 25, -30, 0);
                                TempRescanNowText.Margin = new Thickness(3, 0, 0, 0);
                                TempRescanNowText.TextWrapping = TextWrapping.Wrap;
                                TempRescanNowText.Height = 40;
                                TempRescanNowText.Width = 80;
                                break;
                            // Norwegian leaves the heading and the description at their XAML sizes
                            // and sets the clean captions to 17.
                            case "no":
                                TempCleanNowText.FontSize = CleanNowTextUpper.FontSize = 17;
                                TempRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 10;
                                TempStopScanText.Width = 110;
                                TempStopScanText.Height = 60;
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                txtItemsFound.Margin = new Thickness(10, 0, 0, 0);
                                txtTempEntries.FontSize = 11;
                                txtTempEntries.Width = 300;
                                TempRescanBtn.Margin = new Thickness(0, 25, -30, 0);
                                // new Thickness(0) sets all four sides to 0, which clears any
                                // offset the XAML gave the Date Modified header.
                                txtDateModified.Margin = new Thickness(0);
                                TempRescanBtn.Width = 140;
                                ScanProgressDesc.FontSize = 12;
                                txtFileName.FontSize = txtDateModified.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 11;
                                break;
                            // Japanese changes only the rescan and stop captions and the progress
                            // text. All other elements keep their XAML values.
                            case "ja":
                                TempRescanNowText.FontSize = 10;
                                TempStopScanText.FontSize = 10;
                                TempStopScanText.Width = 110;
                                TempStopScanText.Height = 60;
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                ScanProgressDesc.FontSize = 12;
                                break;
                            // Italian narrows the stop caption to 90 and also moves the stop
                            // button itself, with a left margin of 10 and a top margin of 25.
                            case "it":
                                TempCleanNowText.FontSize = 14;
                                CleanNowTextUpper.FontSize = 14;
                                TempRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 10;
                                TempStopScanText.Width = 90;
                                TempStopScanText.Height = 60;
                                TempStopScanText.Margin = new Thickness(7, 4, 0, 0);
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                TempStopScanBtn.Margin = new Thickness(10, 25, 0, 0);
                                txtItemsFound.Margin = new Thickness(10, 0, 0, 0);
                                txtTempEntries.FontSize = 11;
                                txtTempEntries.Width = 300;
                                TempRescanBtn.Margin = new Thickness(0, 25, -30, 0);
                                txtDateModified.Margin = new Thickness(0);
                                TempRescanBtn.Width = 140;
                                ScanProgressDesc.FontSize = 12;
                                break;
                            // German uses 18 for the clean captions, the largest value in any
                            // case, and sets the column headers to 12, as the Russian case does.
                            case "de":
                                TxtAppHeading.FontSize = 17;
                                Temporary_Desc.FontSize = 14;
                                TempCleanNowText.FontSize = CleanNowTextUpper.FontSize = 18;
                                TempRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 10;
                                TempStopScanText.Width = 90;
                                TempStopScanText.Height = 60;
                                TempStopScanText.Margin = new Thickness(7, 4, 0, 0);
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                TempStopScanBtn.Margin = new Thickness(10, 25, 0, 0);
                                txtTempEntries.FontSize = 11;
                                txtTempEntries.Width = 300;
                                TempRescanNowText.Width = 110;
                                TempRescanNowText.Height = 60;
                                TempRescanNowText.TextWrapping = TextWrapping.Wrap;
                                TempRescanNowText.Margin = new Thickness(7, 4, 0, 0);
                                TempRescanBtn.Margin = new Thickness(0, 25, -30, 0);
                                txtDateModified.Margin = new Thickness(0);
                                TempRescanBtn.Width = 140;
                                ScanProgressDesc.FontSize = 12;
                                txtFileName.FontSize = txtDateModified.FontSize = txtItemsFound.FontSize = txtSize.FontSize = txtRecomm.FontSize = 12;
                                break;
                            // French sets the stop caption width to 95, which lies between the 90
                            // used for Italian and German and the 110 used elsewhere.
                            case "fr":
                                TempCleanNowText.FontSize = CleanNowTextUpper.FontSize = 13;
                                TxtAppHeading.FontSize = 18;
                                TempRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 10;
                                TempStopScanText.Width = 95;
                                TempStopScanText.Height = 60;
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                txtItemsFound.Margin = new Thickness(10, 0, 0, 0);
                                txtTempEntries.FontSize = 11;
                                txtTempEntries.Width = 300;
                                TempRescanNowText.Width = 110;
                                TempRescanNowText.Height = 60;
                                TempRescanNowText.TextWrapping = TextWrapping.Wrap;
                                TempRescanNowText.Margin = new Thickness(7, 4, 0, 0);
                                TempRescanBtn.Margin = new Thickness(0, 25, -20, 0);
                                txtDateModified.Margin = new Thickness(0);
                                TempRescanBtn.Width = 140;
                                ScanProgressDesc.FontSize = 12;
                                break;
                            // Dutch leaves the column header fonts unchanged and sets the footer
                            // text to 12 instead of 11.
                            case "nl":
                                TempCleanNowText.FontSize = 16;
                                CleanNowTextUpper.FontSize = 16;
                                TempRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 10;
                                TempStopScanText.Width = 110;
                                TempStopScanText.Height = 60;
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                TempStopScanText.Margin = new Thickness(7, 4, 0, 0);
                                txtItemsFound.Margin = new Thickness(15, 0, 0, 0);
                                txtTempEntries.FontSize = 12;
                                txtTempEntries.Width = 300;
                                TempRescanBtn.Margin = new Thickness(-15, 25, -20, 0);
                                txtDateModified.Margin = new Thickness(0);
                                TempRescanBtn.Width = 140;
                                ScanProgressDesc.FontSize = 12;
                                break;
                            // Danish sets the rescan caption to 12, the largest value used for it.
                            // The rescan button keeps its XAML width and margin.
                            case "da":
                                TempCleanNowText.FontSize = 16;
                                CleanNowTextUpper.FontSize = 16;
                                TempRescanNowText.FontSize = 12;
                                BackText.FontSize = 12;
                                TempStopScanText.FontSize = 9;
                                TempStopScanText.Width = 110;
                                TempStopScanText.Height = 60;
                                TempStopScanText.Margin = new Thickness(7, 4, 0, 0);
                                TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                TempStopScanBtn.Margin = new Thickness(0, 25, 0, 0);
                                txtItemsFound.Margin = new Thickness(5, 0, 0, 0);
                                txtTempEntries.FontSize = 12;
                                txtTempEntries.Width = 300;
                                ScanProgressDesc.FontSize = 12;
                                break;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                // Unlike the other handlers, this one passes the method name and message to
                // MainWindow.h6CL.U62d.wV9. Any sizes set before the exception stay applied.
                MainWindow.h6CL.U62d.wV9("MultiLanguageChanges() ", E.Message);
            }
        }

        /// <summary>
        /// Shows the scanning panel and hides the header with the clean button. HideScanningPanel does the
        /// reverse.
        /// </summary>
        public void ShowScanningPanel()
        {
            // The switch is not run directly; it is wrapped in an Action and passed to
            // MainWindow.W6XH.
            MainWindow.W6XH((Action)delegate
            {
                StartStopWaittab_General();
            });
        }

        /// <summary>
        /// Restores the header and hides the scanning panel, undoing ShowScanningPanel.
        /// </summary>
        public void HideScanningPanel()
        {
            MainWindow.W6XH((Action)delegate
            {
                StartStopWaittab();
            });
        }

        /// <summary>
        /// Collapsed, unlike Hidden, also removes the header from layout, so the scanning panel can
        /// take the header's space.
        /// </summary>
        private void StartStopWaittab_General()
        {
            try
            {
                // The panel is made visible before the header is collapsed. If this line throws,
                // the header stays visible.
                ScanningPanel.Visibility = Visibility.Visible;
                ScanHeader.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                // A failure here leaves both elements in their current visibility. The only record
                // of it is the message passed to yDo.YDJ.
                yDo.YDJ("StartStopWaittab_General()|cResults_Temp()|excpetion:" + ex.Message);
            }
        }

        /// <summary>
        /// Mirrors StartStopWaittab_General: the scanning panel is collapsed and the header becomes
        /// visible again.
        /// </summary>
        private void StartStopWaittab()
        {
            try
            {
                ScanningPanel.Visibility = Visibility.Collapsed;
                ScanHeader.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                yDo.YDJ("StartStopWaittab()|cResults_Temp()|excpetion:" + ex.Message);
            }
        }

        /// <summary>
        /// Returns to the "TbOneClickCare" tab through MainWindow.h6CL.T6AR.
        /// </summary>
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The target tab is passed by name as the string "TbOneClickCare", so renaming
                // that tab requires changing this literal too.
                MainWindow.h6CL.T6AR("TbOneClickCare", false, true);
            }
            catch (Exception ex)
            {
                yDo.YDJ("BtnBack_Click()|cResults_Temp()|exception:" + ex.Message);
            }
        }

        /// <summary>
        /// Public handler that passes the clicked TextBlock's Tag, as text, to
        /// MainWindow.h6CL.TempControlManualFix. A sender that is not a TextBlock fails the cast
        /// with InvalidCastException, and the catch records it.
        /// </summary>
        public void TxtManualFix_PreviewMouseDown(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // A missing Tag makes ToString throw. The click is then only logged and
                // MainWindow.h6CL.Q6Gb is not called.
                string button_name = ((TextBlock)sender).Tag.ToString();

                // The tag text is passed unchanged, so an empty Tag string still reaches
                // TempControlManualFix.
                MainWindow.h6CL.TempControlManualFix(button_name);
            }
            catch (Exception ex)
            {
                yDo.YDJ("TxtManualFix_PreviewMouseDown()|cResults_Temp()|excpetion:" + ex.Message);
            }
        }

        /// <summary>
        /// Binds the DataGrid inside this expander's template to a view that holds only the rows
        /// for this expander's category. The grid is reached through the expander's
        /// ContentPresenter and its ContentTemplate. If any step in that lookup yields null, the
        /// grid keeps its current ItemsSource. Each expand builds a new view, so reopening an
        /// expander shows rows added in the meantime.
        /// </summary>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            try
            {
                var expander = sender as Expander;
                if (expander != null)
                {
                    // If Tag is not a MainWindow.CategoryRow, category is null, and the filter
                    // below throws NullReferenceException on the first row it tests.
                    var category = expander.Tag as MainWindow.CategoryRow;

                    // The ContentPresenter is looked up in the expander's visual tree. If it is
                    // not found, for example before the template has been applied, the grid is not
                    // bound by this call.
                    var cp = MainWindow.FindVisualChild<ContentPresenter>(expander, null);
                    if (cp != null)
                    {
                        var dataTemplate = cp.ContentTemplate;
                        if (dataTemplate != null)
                        {
                            // FindName searches the namescope of the template instance applied to
                            // cp, so each expander finds its own TempResultListView and not
                            // another expander's grid.
                            var grid = dataTemplate.FindName("TempResultListView", cp) as DataGrid;
                            if (grid != null)
                            {
                                // Each expand builds a new CollectionViewSource over the shared
                                // MainWindow.tempResultItems collection. Every expander therefore gets its own
                                // view, and the filter set here does not change what other
                                // expanders' grids show.
                                var cvs = new CollectionViewSource { Source = MainWindow.tempResultItems };
                                // Only rows whose ItemScanArea equals this expander's category are
                                // kept. Items that are not MainWindow.FileResultRow produce a null ItemScanArea
                                // and drop out unless the category's ItemScanArea is also null.
                                cvs.View.Filter = obj =>
                                {
                                    var item = obj as MainWindow.FileResultRow;
                                    // Example: if tempResultItems holds rows whose ItemScanArea is
                                    // "A", "B" and "A", then expanding the category with
                                    // ItemScanArea "A" shows the first and third rows only.
                                    return item?.ItemScanArea == category.ItemScanArea;
                                };
                                // The new view replaces any ItemsSource set before, including a
                                // view created by an earlier expand.
                                grid.ItemsSource = cvs.View;
                            }
                        }
                    }
                }
            }
            catch (Exception E)
            {
                yDo.YDJ("Expander_Expanded()|cResults_Temp()|exception: " + E.Message);
            }
        }

        /// <summary>
        /// The right-click is forwarded to MainWindow.h6CL.dg_MouseRightButtonUp with the original
        /// sender and event arguments.
        /// </summary>
        private void TempResultListView_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MainWindow.h6CL.dg_MouseRightButtonUp(sender, e);
            }
            catch (Exception E)
            {
                yDo.YDJ("TempResultListView_MouseRightButtonUp()|cResults_Temp()|exception: " + E.Message);
            }
        }

        /// <summary>
        /// For an expander that is already open when it loads, this runs the same binding as
        /// Expanded, now that its visual tree exists. Expanders that start closed are bound when
        /// they are next opened.
        /// </summary>
        private void Expander_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var expander = sender as Expander;
                // When the sender is not an Expander, `?.` yields null, and null == true is false,
                // so nothing is bound.
                if (expander?.IsExpanded == true)
                {
                    Expander_Expanded(expander, e);
                }
            }
            catch (Exception ex)
            {
                yDo.YDJ("Expander_Loaded()|cResults_Temp()|exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Collapsing an expander does not change its grid. The grid keeps its view until the next
        /// expand replaces it.
        /// </summary>
        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception E)
            {
                yDo.YDJ("Expander_Collapsed()|cResults_Temp()|exception: " + E.Message);
            }
        }

        /// <summary>
        /// Toggles the nearest Expander ancestor of the clicked TextBlock. Changing IsExpanded
        /// raises that expander's Expanded or Collapsed event, so opening it also rebinds its grid
        /// through Expander_Expanded.
        /// </summary>
        private void txtViewDetails_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                var txtBlock = sender as TextBlock;
                if (txtBlock != null)
                {
                    // If the TextBlock has no Expander ancestor, nothing toggles, but the event is
                    // still marked handled below.
                    var expander = MainWindow.FindAncestor<Expander>(txtBlock);
                    if (expander != null)
                    {
                        if (expander.IsExpanded)
                        {
                            expander.IsExpanded = false;
                        }
                        else
                        {
                            expander.IsExpanded = true;
                        }
                    }
                }
                // Marking the event handled stops further routing, so ancestor elements that also
                // listen for this mouse event do not receive it.
                e.Handled = true;
            }
            catch (Exception E)
            {
                // An exception skips the Handled assignment, so the event continues routing after
                // the message is passed to yDo.YDJ.
                yDo.YDJ("txtViewDetails_Click()|cResults_Temp()|exception: " + E.Message);
            }
        }

        /// <summary>
        /// Cleans a single category by passing its name and item count to MainWindow.h6CL.Y6Gp.
        /// </summary>
        private void txtManualCatFix_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The direct cast throws InvalidCastException for a sender that is not a
                // TextBlock. That happens before the `as` check below, and the catch then leaves
                // the event unhandled.
                if (((TextBlock)sender).Tag != null)
                {
                    var txtBlock = sender as TextBlock;
                    if (txtBlock != null)
                    {
                        // The Tag must be exactly Tuple<String, int>; any other tag type is
                        // ignored, and the event is still marked handled.
                        var tag = txtBlock.Tag as Tuple<String, int>;
                        if (tag != null)
                        {
                            String strEntityName = tag.Item1;
                            int scanCountText = tag.Item2;

                            // Example: a tag of ("A", 12) calls
                            // TempControlManualFix_CategoryWise("A", 12), while ("", 12) or (null,
                            // 12) calls nothing.
                            if (!string.IsNullOrEmpty(strEntityName))
                            {
                                // The int from the tag is passed unchanged, including zero or
                                // negative values.
                                MainWindow.h6CL.TempControlManualFix_CategoryWise(strEntityName, scanCountText);
                            }
                        }
                    }
                }
                // Handled is set whether or not a category was cleaned, so every click that
                // reaches this line stops routing here.
                e.Handled = true;
            }
            catch (Exception E)
            {
                // On an exception the message is passed to yDo.YDJ, and Handled is left unchanged.
                yDo.YDJ("txtManualCatFix_Click()|cResults_Temp()|exception: " + E.Message);
            }
        }
    }
}
