/*
 * Lists a set of SELQ entries, each with a location of registry, task scheduler or path. Each
 * entry is shown with its icon, publisher, location and scan verdict, and the user can delete it
 * after confirming. ReloadStartup puts localized captions on the labels and reads the entries
 * through HQ9s.aQ9w. It runs ScanStartupItems on them when IOR.FOu.VGF is non-zero, turns each
 * SELQ into a StartupItem row and binds the rows through the dispatcher. The SELQ list from the
 * last load stays in _completeSTList, which the delete handler searches by the name held in the
 * clicked element's Tag. After a successful removal the list is rebuilt on a new thread, and
 * header clicks sort the bound rows through the default collection view, alternating direction per
 * column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using bZC;
using HQ9s;
using hQMj;
using qmW;
using u1n;
using LQqO;
using XQHd;
using FQB5;
using yJE;
using lcM;
using IOR;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using SELQ = RQy8.FQy4.SELQ;
using eScheduleLocation = RQy8.FQy4.eScheduleLocation;
using eScanStatus = RQy8.FQy4.eScanStatus;
using eResult = RQy8.FQy4.eResult;

namespace GUI.Startup
{
    /// <summary>
    /// Interaction logic for Tool_Startup.xaml
    /// </summary>
    /// 
    public partial class Tool_Startup : UserControl
    {
        /// <summary>
        /// Instance logger used by every catch block here; each failure is logged with a method
        /// label and the exception message and then swallowed, so callers never see it.
        /// </summary>
        public lcM.Ucb _getlogs = new Ucb();
        /// <summary>
        /// SELQ entries from the most recent GetStartupItems call, with scan verdicts applied. It
        /// is null until the first load, so a delete click before then throws inside the search
        /// loop and is only logged.
        /// </summary>
        private List<SELQ> _completeSTList = null;
        /// <summary>
        /// Owner window passed to the confirmation dialog in btnStartupDelete_Click.
        /// </summary>
        private Window parentWindow = null;
        /// <summary>
        /// Direction flags for SortByColumn, one per sortable column: false (the default) means the
        /// next click sorts descending, true means ascending. sortbyColumn serves the area column.
        /// </summary>
        private bool sortbyColumn;
        private bool isNameColumn;
        private bool isCompanyColumn;

        /// <summary>
        /// One ListView row built from a SELQ. SortByColumn uses the property names as sort paths,
        /// so renaming name, company or area breaks header sorting.
        /// </summary>
        public class StartupItem
        {
            public System.Windows.Media.ImageSource imageSource
            {
                get;
                set;
            }

            public string name
            {
                get;
                set;
            }

            public string filePath
            {
                get;
                set;
            }

            public string scanStatus
            {
                get;
                set;
            }

            public string company
            {
                get;
                set;
            }

            public string area
            {
                get;
                set;
            }

            /// <summary>
            /// Glyph string chosen by GetScanStatusIcon; null when the status has no matching case.
            /// </summary>
            public string scanStatusImg
            {
                get;
                set;
            }

            /// <summary>
            /// Hex color string from GetScanStatusColor, chosen from the same status value as
            /// scanStatusImg.
            /// </summary>
            public string scanStatusImgColor
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Reduced row with only name and publisher, produced by the static GetStartupItemList,
        /// which needs no control instance and runs no scan.
        /// </summary>
        public class StartupItemInfo
        {
            public string name
            {
                get;
                set;
            }

            public string company
            {
                get;
                set;
            }
        }

        /// <summary>
        /// The count label is filled from hQMj.gQMs.OQg9 before any load, so it shows whatever that
        /// shared field currently holds; ReloadStartup overwrites it after each load. A failure
        /// during setup is logged and the control is still constructed.
        /// </summary>
        public Tool_Startup(Window window)
        {
            try
            {
                InitializeComponent();
                StartupItemsCount.Text = string.Format(HQb2.uQbp.LoadString("LBLITEMFOUND"), (object)hQMj.gQMs.OQg9);
                this.parentWindow = window;
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.Tool_Startup()---EXCEPTION---", ex.Message);
            }
        }

        /// <summary>
        /// Runs the action on the application's dispatcher thread and blocks until it finishes;
        /// when called from that thread it runs inline. WPF controls may only be touched by their
        /// owning thread, so every UI change made from a worker thread goes through here.
        /// </summary>
        public static void RunOnUIThread(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Adjusts margins and font sizes of the refresh text, rescan icon, search box and heading
        /// for the current UI language. Nothing changes when the lowercased language code equals
        /// PreferedUILanguages.bAV or matches no case, so the XAML values stay. Called from
        /// UserControl_Loaded.
        /// </summary>
        private void SetLanguageLayout()
        {
            try
            {
                // yQf7() is tested for null before KQUz() is called on it, so a missing language
                // object skips the whole adjustment instead of throwing.
                if (cQUb.MQUf.yQf7() != null && cQUb.MQUf.yQf7().KQUz().ToLower() != PreferedUILanguages.bAV)
                {
                    switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                    {
                        case "fr-fr":
                            this.RefreshNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 20.0;
                            this.txtSearch.FontSize = 11.0;
                            break;
                        case "pt-br":
                            this.RefreshNowText.Margin = new Thickness(7.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 18.0;
                            break;
                        case "jp-jp":
                            this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 16.0;
                            break;
                        case "es-es":
                            this.RefreshNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 18.0;
                            this.txtSearch.FontSize = 11.0;
                            this.StartupItemsHeading.FontSize = 12.0;
                            break;
                        case "vi-vn":
                            this.RefreshNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 18.0;
                            break;
                        case "de-de":
                            this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 16.0;
                            this.StartupItemsHeading.FontSize = 13.0;
                            this.txtSearch.FontSize = 13.0;
                            break;
                        case "id-id":
                            this.RefreshNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 18.0;
                            break;
                        case "en-us":
                            this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 17.0;
                            this.txtSearch.FontSize = 13.0;
                            break;
                        case "pl-pl":
                            this.RefreshNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 20.0;
                            this.txtSearch.FontSize = 12.0;
                            break;
                        case "ko-kr":
                            this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 12.0;
                            this.txtSearch.FontSize = 10.0;
                            this.StartupItemsHeading.FontSize = 13.0;
                            break;
                        case "nl-nl":
                            this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 15.0;
                            break;
                        case "it-it":
                            this.RefreshNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                            this.RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                            this.RefreshNowText.FontSize = 18.0;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.getScanStatusSolutions()---EXCEPTION---", ex.Message);
            }
        }
        /// <summary>
        /// Both loading-indicator helpers dispatch through RunOnUIThread, so they can be called
        /// from the worker thread that runs ReloadStartup.
        /// </summary>
        public void ShowScanLoading()
        {
            RunOnUIThread(() =>
            {
                this.scanLoading.Visibility = Visibility.Visible;
            });

        }

        public void HideScanLoading()
        {
            RunOnUIThread(() =>
            {
                this.scanLoading.Visibility = Visibility.Collapsed;
            });

        }

        /// <summary>
        /// Reloads the list end to end. Captions are set on the UI thread, GetStartupItems then
        /// runs on the calling thread, and binding and the count update go back to the UI thread.
        /// Run on a worker, as RemoveStartUpItem does, the slow read and scan stay off the UI
        /// thread. Each Invoke blocks, so the steps happen strictly in this order.
        /// </summary>
        public void ReloadStartup()
        {
            try
            {
                System.Collections.ArrayList allItems = null;
                RunOnUIThread(() =>
                {
                    StartupItemsHeading.Text = HQb2.uQbp.LoadString("STARTUP");
                    txtStartupItem.Text = HQb2.uQbp.LoadString("LBLSTITEM");
                    txtArea.Text = HQb2.uQbp.LoadString("LBLAREA");
                    txtCompany.Text = HQb2.uQbp.LoadString("LBLCOMPANY");
                    txtAction.Text = HQb2.uQbp.LoadString("LBLACTION");
                    txtSearch.Header = HQb2.uQbp.LoadString("LBLSEARCH");
                    RefreshNowText.Text = HQb2.uQbp.LoadString("REFRESHNOW");
                    StartupFooterTxt.Text = HQb2.uQbp.LoadString("LBLSTARTUPFOOTER");
                });
                // The indicator is shown before the long read and scan and hidden only after the
                // rows are bound and counted.
                this.ShowScanLoading();
                // GetStartupItems returns a list even when it fails part way, so allItems is never
                // null when Count is read below.
                allItems = this.GetStartupItems();

                RunOnUIThread(() =>
                {
                    StartupListView.ItemsSource = allItems;
                });
                // The count is stored in the shared hQMj.gQMs.OQg9, which the UI block below and
                // the constructor both read.
                hQMj.gQMs.OQg9 = allItems.Count;

                RunOnUIThread(() =>
                {
                    StartupItemsCount.Text = string.Format(HQb2.uQbp.LoadString("LBLITEMFOUND"), (object)hQMj.gQMs.OQg9);
                    aQ6A.BQ6F.CQ8R.TbStartup.Tag = hQMj.gQMs.OQg9;
                    // Only above ten rows: 11 items set column 4's MinWidth to 179, while 10 or
                    // fewer leave the XAML width. The width is not reset when a later reload
                    // returns fewer rows.
                    if (hQMj.gQMs.OQg9 > 10L)
                    {
                        StartupListView.Columns[4].MinWidth = 179.0;
                    }
                });


                allItems = null;
                this.HideScanLoading();
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.jQVrtyVA()---EXCEPTION---", ex.Message);
            }
        }

        /// <summary>
        /// Reads the entries, scans them and turns each into a StartupItem row. hQMj.gQMs.KQSw is
        /// set from bZC.pZj.hhP(null) before the reader is created. The full SELQ list is kept in
        /// _completeSTList for delete lookups. If something throws midway, the rows built so far
        /// are returned and the error is logged.
        /// </summary>
        public ArrayList GetStartupItems()
        {
            ArrayList startUpitems = new ArrayList();
            try
            {
                hQMj.gQMs.KQSw = bZC.pZj.hhP(null);
                HQ9s.aQ9w startupReader = new HQ9s.aQ9w();
                _completeSTList = new List<SELQ>(startupReader.cQ9U());
                // Passes the list to BEy.SEH.nEl with each entry's Item as the key, before the
                // scan, so both the scan and the rows work on its result.
                BEy.SEH.nEl<SELQ, string>(_completeSTList, x => x.Item);
                // yJE.wJQ.UbJ is true only while ScanStartupItems runs. That method catches its
                // own exceptions, so the reset on the same line runs whenever the call is reached.
                yJE.wJQ.UbJ = true;
                this.ScanStartupItems(ref _completeSTList); yJE.wJQ.UbJ = false;
                // The reader is disposed after the scan and before the rows are built; the rows
                // use only the SELQ objects already held in _completeSTList.
                startupReader.Dispose(); startupReader = null;

                foreach (SELQ la in this._completeSTList)
                {
                    var startUpItem = new StartupItem();
                    if (la.Icon != null)
                    {
                        startUpItem.imageSource = this.IconToImageSource(la.Icon);
                    }
                    else
                    {
                        startUpItem.imageSource = null;
                    }
                    startUpItem.name = la.Item;
                    // FELc() is the one status that picks glyph, color and text, so the three
                    // agree. For example, an entry the scan marks Infected gets color "#c2312a"
                    // and the LBLEMALWARE text.
                    startUpItem.scanStatusImg = this.GetScanStatusIcon(la.FELc());
                    startUpItem.scanStatusImgColor = this.GetScanStatusColor(la.FELc());
                    startUpItem.scanStatus = this.GetScanStatusText(la.FELc());
                    startUpItem.company = la.Publisher;
                    // The JELp() location becomes the localized area label through GetAreaText.
                    startUpItem.area = this.GetAreaText(la.JELp());
                    startUpitems.Add(startUpItem);
                    startUpItem = null;
                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.CQoycbun()---EXCEPTION---", ex.Message);
            }
            return startUpitems;
        }

        /// <summary>
        /// Static variant that returns StartupItemInfo rows with only name and publisher. It reads
        /// through XQHd.cQHE instead of HQ9s.aQ9w, runs no scan and touches no instance state, so
        /// it works without a control. Failures go to the static logger hQcn.QQc2.IQce, and the
        /// rows built so far are returned.
        /// </summary>
        public static ArrayList GetStartupItemList()
        {
            ArrayList startUpitems = new ArrayList();
            try
            {
                hQMj.gQMs.KQSw = bZC.pZj.hhP(null);
                XQHd.cQHE startupReader = new XQHd.cQHE();
                List<SELQ> completeSTList = new List<SELQ>(startupReader.lQHc());
                BEy.SEH.nEl<SELQ, string>(completeSTList, x => x.Item);
                startupReader.Dispose(); startupReader = null;

                foreach (SELQ la in completeSTList)
                {
                    var startUpItem = new StartupItemInfo();
                    startUpItem.name = la.Item;
                    startUpItem.company = la.Publisher;
                    startUpitems.Add(startUpItem);
                    startUpItem = null;
                }

                completeSTList = null;
            }
            catch (Exception ex)
            {
                hQcn.QQc2.IQce.HcS("Tool_Startup.CQoycbun()---EXCEPTION---", ex.Message);
            }
            return startUpitems;
        }

        /// <summary>
        /// Maps a location to its localized label; a value with no case returns string.Empty, which
        /// shows as a blank area cell.
        /// </summary>
        private string GetAreaText(eScheduleLocation location)
        {
            string result = string.Empty;
            try
            {
                switch (location)
                {
                    case eScheduleLocation.Unknown:
                        result = HQb2.uQbp.LoadString("LBLTUNKNOWN");
                        break;
                    case eScheduleLocation.Registry:
                        result = HQb2.uQbp.LoadString("STARTUPITEMREGISTRY");
                        break;
                    case eScheduleLocation.TaskScheduler:
                        result = HQb2.uQbp.LoadString("STARTUPITEMTASKSCHEDULER");
                        break;
                    case eScheduleLocation.Path:
                        result = HQb2.uQbp.LoadString("STARTUPITEMACTIVEPATH");
                        break;


                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.CQoycbun()---EXCEPTION---", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// NotScanned depends on IOR.FOu.VGF, the same flag that gates ScanStartupItems. When it is
        /// 0 no scan ran and LBLNOTSIGN is used; otherwise TBLANALYZE is used. Statuses without a
        /// case yield string.Empty.
        /// </summary>
        private string GetScanStatusText(eScanStatus status)
        {
            string result = string.Empty;
            try
            {
                switch (status)
                {
                    case eScanStatus.NotScanned:
                        if (IOR.FOu.VGF == 0U)
                        {
                            result = HQb2.uQbp.LoadString("LBLNOTSIGN");
                        }
                        else
                        {
                            result = HQb2.uQbp.LoadString("TBLANALYZE");
                        }
                        break;
                    case eScanStatus.Infected:
                        result = HQb2.uQbp.LoadString("LBLEMALWARE");
                        break;
                    case eScanStatus.Clean:
                        result = HQb2.uQbp.LoadString("LBLNOTMALWARE");
                        break;


                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.SQowyUBI()---EXCEPTION---", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Picks one glyph string for each of the three statuses; any other value returns null and
        /// leaves the icon cell empty.
        /// </summary>
        private string GetScanStatusIcon(eScanStatus status)
        {
            string result = null;
            try
            {
                switch (status)
                {
                    case eScanStatus.NotScanned:
                            result = "\uf29c";
                        break;
                    case eScanStatus.Infected:
                            result = "\uf192";
                        break;
                    case eScanStatus.Clean:
                            result = "\uf05d";
                        break;
                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.QQownGvB()---EXCEPTION---", ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Hex color for each status, following the same three cases as GetScanStatusIcon; any
        /// other status returns null.
        /// </summary>
        private string GetScanStatusColor(eScanStatus status)
        {
            string result = null;
            try
            {
                switch (status)
                {
                    case eScanStatus.NotScanned:
                            result = "#000";
                        break;
                    case eScanStatus.Infected:
                            result = "#c2312a";
                        break;
                    case eScanStatus.Clean:
                            result = "#018230";
                        break;
                }
            }
            catch (Exception ex)
            {
                _getlogs.HcS("Tool_Startup.QQownGvB()---EXCEPTION---", ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Renders the icon to a bitmap, saves it as PNG into memory and builds a frame from that
        /// stream; icons with zero width or height give null. The bitmap is disposed when the using
        /// block ends, while the stream stays referenced by the returned frame.
        /// </summary>
        private ImageSource IconToImageSource(Icon ico)
        {
            ImageSource result = null;
            try
            {
                if (ico != null && ico.Width != 0 && ico.Height != 0)
                {
                    using (Bitmap bitmap = ico.ToBitmap())
                    {
                        MemoryStream stream = new MemoryStream();
                        bitmap.Save(stream, ImageFormat.Png);
                        // Save leaves the position at the end of the data; resetting it to 0 lets
                        // BitmapFrame.Create read the PNG from its first byte.
                        stream.Position = 0;
                        result = BitmapFrame.Create(stream); 
                        stream = null;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Home.loadingImageSource()---EXCEPTION---", ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Same PNG-through-memory conversion for a Bitmap, which the caller keeps and disposes; a
        /// null input returns null.
        /// </summary>
        private ImageSource BitmapToImageSource(Bitmap bmp)
        {
            ImageSource result = null;
            try
            {
                if (bmp != null)
                {
                    MemoryStream stream = new MemoryStream();
                    bmp.Save(stream, ImageFormat.Png);
                    stream.Position = 0;
                    result = BitmapFrame.Create(stream);
                    stream = null;
                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("ListViewEx.ToBitmapSource()---EXCEPTION---", ex.Message);
            }
            return result;
        }
        /// <summary>
        /// A second set of per-language adjustments that also covers the refresh button. For any
        /// language other than the default, the heading is first set to 13, and ko-kr then lowers
        /// it to 12. Languages that share a case get identical values, e.g. pl-pl and es-es both
        /// get size 14 for the button and the text.
        /// </summary>
        private void SetLanguageFonts()
        {
            try
            {
                if (cQUb.MQUf.yQf7() != null && cQUb.MQUf.yQf7().KQUz().ToLower() != PreferedUILanguages.bAV)
                {
                    StartupItemsHeading.FontSize = 13;
                    switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                    {
                        case "fr-fr":
                            this.StartupRefreshBtn.FontSize = 15;
                            break;
                        case "ko-kr":
                            this.RefreshNowText.Margin = new Thickness(60, 9, 0, 0);
                            this.StartupRefreshBtn.FontSize = 10;
                            this.RefreshNowText.FontSize = 9;
                            this.StartupItemsHeading.FontSize = 12;
                            this.txtSearch.FontSize = 10;
                            break;
                        case "pl-pl":
                        case "es-es":
                            this.StartupRefreshBtn.FontSize = 14;
                            this.RefreshNowText.FontSize = 14;
                            break;
                        case "nl-nl":
                        case "it-it":
                            this.RefreshNowText.Margin = new Thickness(65, 0, 0, 5);
                            this.StartupRefreshBtn.FontSize = 13;
                            this.RefreshNowText.FontSize = 13;
                            break;
                        case "jp-jp":
                        case "id-id":
                        case "en-us":
                        case "de-de":
                        case "pt-br":
                        case "vi-vn":
                            this.RefreshNowText.Margin = new Thickness(60, 0, 0, 5);
                            this.RefreshNowText.FontSize = 14;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.getLocalization()---EXCEPTION---", ex.Message);
            }
        }
        /// <summary>
        /// Scans each entry's file and records the verdicts on the SELQ objects in place. It runs
        /// only when IOR.FOu.VGF is non-zero; otherwise statuses stay as the reader set them. The
        /// scanner is prepared by aJl, VJ1 and iJF before any ScanFile, TJz follows once every file
        /// is submitted, results come from eui(), and DJ4 comes last.
        /// </summary>
        public void ScanStartupItems(ref List<SELQ> sl)
        {
            try
            {
                if (IOR.FOu.VGF != 0U)
                {


                    yJE.wJQ fileExtScan = new yJE.wJQ();
                    fileExtScan.aJl();
                    fileExtScan.VJ1();
                    fileExtScan.iJF();
                    for (int j = 0; j < sl.Count; j++)
                    {
                        // Entries for which TELD() is true are neither scanned nor reset. Every
                        // other entry is marked Clean before its file is scanned, so it stays
                        // Clean unless a detection below overrides it.
                        if (!sl[j].TELD())
                        {
                            sl[j].nELB(eScanStatus.Clean);
                            fileExtScan.ScanFile(new FileInfo(sl[j].FilePath), string.Empty);
                        }
                    }

                    fileExtScan.TJz();

                    // eui() maps each key to its detections; the key is stored on every matching
                    // entry through pELO.
                    foreach (KeyValuePair<string, List<jIe.sI7>> keyValuePair in fileExtScan.eui())
                    {
                        foreach (jIe.sI7 detection in keyValuePair.Value)
                        {

                            // Entries are matched to a detection by file path, ignoring case: a
                            // detection path "C:\Apps\Tool.exe" matches an entry whose FilePath is
                            // "c:\apps\tool.exe". Several entries can share one file, such as the
                            // same program registered in two locations.
                            List<SELQ> list = (from x in sl
                                               where x.FilePath.ToLower() == detection.KIS.ToLower()
                                               select x).ToList<SELQ>();

                            foreach (SELQ info_ in list)
                            {
                                // Each match is looked up again by path, JELp() and VELX()
                                // together, and the status is written into sl itself at the index
                                // FindIndex returns.
                                int index = sl.FindIndex((SELQ x) => x.FilePath.ToLower() == info_.FilePath.ToLower() && x.JELp() == info_.JELp() && x.VELX() == info_.VELX());
                                if (index > -1)
                                {
                                    sl[index].nELB(eScanStatus.Infected);
                                    sl[index].pELO(keyValuePair.Key);
                                }
                            }
                        }
                    }
                    fileExtScan.DJ4();
                    fileExtScan = null;

                }
            }
            catch (Exception ex)
            {
                _getlogs.HcS("Tool_Startup.zQJrAAac()---EXCEPTION---", ex.Message);
            }
        }

        /// <summary>
        /// ItemsSource is cleared before the thread starts so that Items.Count is 0 when
        /// getRunningonStartupList checks it; otherwise that check would still see the old rows and
        /// start no load. The click is then passed to hQMj.gQMs.KQWF with the button type name and
        /// the page name.
        /// </summary>
        private void btnStartupRefreshNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same call that Control_MouseMove makes while a mouse button is held.
                aQ6A.BQ6F.CQ8R.hQ6S();
                this.txtNoItemfound.Visibility = Visibility.Collapsed;
                StartupListView.ItemsSource = null;
                Thread thread = new Thread(new ThreadStart(this.getRunningonStartupList));
                thread.Name = "Thread_ScanStartupItems";
                thread.Start();
                hQMj.gQMs.KQWF("btnStartupRefreshNow_Click", new object[]
                {
                    qmW.GmM.eUTM_BTN_TYPE.btnStartupRefreshNow.ToString(),
                    "Page_StartupTool"
                });
            }
            catch (Exception ex)
            {
                _getlogs.HcS("Tool_Startup.btnStartupRefreshNow_Click()---EXCEPTION---", ex.Message);
            }
        }

        private void btnStartupItem_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Deletes the entry whose name sits in the clicked element's Tag, after a Yes in the
        /// confirmation dialog. Handled is set first so the mouse event stops routing up to parent
        /// elements.
        /// </summary>
        private void btnStartupDelete_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                hQMj.gQMs.KQWF("btnStandardScan_Click", new object[]
                {
                    qmW.GmM.eUTM_BTN_TYPE.btnStartupDelete.ToString(),
                    "Page_StartupTool"
                });

                string itemname = System.Convert.ToString(((FrameworkElement)sender).Tag);
                SELQ infoObj = null;

                // Takes the first entry whose Item equals the Tag text exactly, case included.
                // With no match infoObj stays null: the dialog still appears, and
                // RemoveStartUpItem then does nothing.
                foreach (SELQ info_ in this._completeSTList)
                {
                    if (info_.Item == itemname)
                    {
                        infoObj = info_;
                        break;
                    }
                }

                string msg = string.Format(HQb2.uQbp.LoadString("QEscalationCheckStartupItem"), itemname);
                // The alternative prompt is used only when the UI language equals
                // PreferedUILanguages.bAV and the item name, lowercased, is "microsoft onedrive".
                if (cQUb.MQUf.yQf7().KQUz().ToLower() == PreferedUILanguages.bAV && infoObj != null && !string.IsNullOrEmpty(infoObj.Item) && infoObj.Item.ToLower() == "microsoft onedrive")
                {
                    msg = string.Format(HQb2.uQbp.LoadString("tesTING_DEL"), itemname);
                }

                if (LQqO.iQq1.VQqX(parentWindow, msg, FQB5.PQBl.xQBw, System.Windows.MessageBoxButton.YesNo, LQqO.iQq1.MessageBoxImage.Question, false) == System.Windows.MessageBoxResult.Yes)
                {
                    // RemoveStartUpItem returns nothing, so the check below runs after every Yes,
                    // whether or not the removal succeeded.
                    this.RemoveStartUpItem(infoObj, "rejm_hdfuw2");

                    // Only names equal to one of the three IOR.FOu values trigger
                    // IOR.FOu.aZp.mWh(false, false).
                    if (infoObj != null && infoObj.Item != null
                        && (infoObj.Item == IOR.FOu.xAv || infoObj.Item == IOR.FOu.tAU || infoObj.Item == IOR.FOu.MAf))
                    {
                        IOR.FOu.aZp.mWh(false, false);
                    }



                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.btnStartupDelete_Click()---EXCEPTION---", ex.Message);
            }
        }

        /// <summary>
        /// Removes obj through a new HQ9s.aQ9w and, on success, reloads the list on a new thread.
        /// The result starts as FAIL and becomes SUCCESS only when op is "rejm_hdfuw2" and
        /// RemoveItem returns true; any other op stays FAIL and reaches the failure branch. A null
        /// obj does nothing.
        /// </summary>
        public void RemoveStartUpItem(SELQ obj, string op)
        {
            HQ9s.aQ9w startupItems = null;
            try
            {
                if (obj != null)
                {
                    startupItems = new HQ9s.aQ9w();


                    eResult eresult = eResult.FAIL;

                    // KQSw is set to the current-user registry hive before the removal, replacing
                    // the value GetStartupItems stored there.
                    hQMj.gQMs.KQSw = Registry.CurrentUser;
                    if (op == "rejm_hdfuw2")
                    {
                        if (startupItems.RemoveItem(obj))
                            eresult = eResult.SUCCESS;
                    }
                    if (eresult == eResult.SUCCESS)
                    {
                        // For Path-location entries, op decides which folder is passed to pELP,
                        // and VELX() is checked for the folder returned by bZC.pZj.nhL().
                        if (obj.JELp() == eScheduleLocation.Path)
                        {
                            string appDataPath = bZC.pZj.nhL();
                            if (op == "fj5kvc_5lr_zal_7a")
                            {
                                if (obj.VELX().Contains(appDataPath))
                                {
                                    obj.pELP(Path.Combine(appDataPath, RQy8.FQy4.pQyJ));
                                }
                                else
                                {
                                    obj.pELP(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), RQy8.FQy4.pQyJ));
                                }
                            }
                            else if (op == "rfsvpw_vcv_32j9k")
                            {
                                if (obj.VELX().Contains(appDataPath))
                                {
                                    obj.pELP(bZC.pZj.Kh2());
                                }
                            }
                        }

                        // The reread and rescan run on their own thread so the UI stays
                        // responsive; ReloadStartup dispatches its UI steps itself.
                        Thread thread = new Thread(new ThreadStart(this.ReloadStartup));
                        thread.Name = "Thread_ScanStartupItems";
                        thread.Start();
                    }
                    else
                    {
                        // An ITEMRUNNING result sets the entry's DELT flag; any other failure is
                        // logged with the item name, op, result and VELX() path.
                        if (eresult == eResult.ITEMRUNNING)
                        {
                            obj.DELT = true;
                        }
                        else
                        {
                            u1n.l12.b1X("RemoveStartUpItem()---EXCEPTION--- : Failed to remove startup item: "
                                + obj.Item + " registry location: " + op + ", result: " + eresult + " path: " + obj.VELX());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this._getlogs.HcS("Tool_Startup.RemoveStartUpTtem()---EXCEPTION---", ex.Message);
            }
            finally
            {
                startupItems = null;
            }
        }



        /// <summary>
        /// While the left or right button is held during a move, calls the same
        /// aQ6A.BQ6F.CQ8R.hQ6S() that the refresh click makes first.
        /// </summary>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed || e.RightButton == MouseButtonState.Pressed)
                {
                    aQ6A.BQ6F.CQ8R.hQ6S();
                }
            }
            catch (Exception ex)
            {
                _getlogs.HcS(" THROWS Exception in Tool_Startup.??????()", ex.Message);
            }
        }

        /// <summary>
        /// Starts a BackgroundWorker with aQ6A.BQ6F.CQ8R.jQZO as its work handler and MQZ1 as its
        /// completion handler, but only while the list view has no items, so a filled list is not
        /// reloaded. Removing each handler before adding it leaves exactly one subscription of
        /// each.
        /// </summary>
        private void getRunningonStartupList()
        {
            try
            {
                if (this.StartupListView.Items.Count == 0)
                {
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork -= new DoWorkEventHandler(aQ6A.BQ6F.CQ8R.jQZO);
                    backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(aQ6A.BQ6F.CQ8R.MQZ1);
                    backgroundWorker.DoWork += new DoWorkEventHandler(aQ6A.BQ6F.CQ8R.jQZO);
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(aQ6A.BQ6F.CQ8R.MQZ1);
                    if (!backgroundWorker.IsBusy)
                    {
                        backgroundWorker.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                _getlogs.HcS("Tool_Startup.getRunningoStartupList()---EXCEPTION---", ex.Message);
            }
        }


        /// <summary>
        /// On load the language layout is applied first, and then a load starts if the list is
        /// still empty.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SetLanguageLayout();
                this.getRunningonStartupList();
            }
            catch (Exception ex)
            {
                _getlogs.HcS("Tool_Startup.UserControl_Loaded()---EXCEPTION---", ex.Message);
            }
        }

        /// <summary>
        /// Sorts the bound rows by one property through the default collection view and flips that
        /// column's flag. Existing sort descriptions are cleared first so only one column sorts at
        /// a time. The flag starts false, so the first click sorts descending and sets it true, and
        /// the next click sorts ascending and sets it false again.
        /// </summary>
        private void SortByColumn(ref bool sortbyColumn, string columnName)
        {
            try
            {
                System.ComponentModel.ICollectionView defaultView = CollectionViewSource.GetDefaultView(StartupListView.ItemsSource);
                defaultView.SortDescriptions.Clear();
                if (sortbyColumn)
                {
                    defaultView.SortDescriptions.Add(new SortDescription(columnName, ListSortDirection.Ascending));
                    sortbyColumn = false;
                }
                else
                {
                    defaultView.SortDescriptions.Add(new SortDescription(columnName, ListSortDirection.Descending));
                    sortbyColumn = true;
                }
                defaultView.Refresh();
            }
            catch (Exception ex)
            {
                _getlogs.HcS("Tool_Home.LQxY3()---EXCEPTION---", ex.Message);
            }
        }

        /// <summary>
        /// Each header passes its own flag, so directions alternate independently per column; the
        /// name, company and area paths must match StartupItem's property names.
        /// </summary>
        private void txtStartupItem_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.SortByColumn(ref this.isNameColumn, "name");
            }
            catch (Exception ex)
            {
                _getlogs.HcS("Tool_Home.KQxqU()---EXCEPTION---", ex.Message);
            }
        }

        private void txtCompany_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.SortByColumn(ref this.isCompanyColumn, "company");
            }
            catch (Exception ex)
            {
                _getlogs.HcS("Tool_Home.iQx4x()---EXCEPTION---", ex.Message);
            }
        }

        private void txtArea_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.SortByColumn(ref this.sortbyColumn, "area");
            }
            catch (Exception ex)
            {
                _getlogs.HcS("Tool_Home.DQxpD()---EXCEPTION---", ex.Message);
            }
        }
    }
}
