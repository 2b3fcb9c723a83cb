/*
 * Handles the buttons of the upgrade nag window, adjusts that window's layout for the UI language,
 * and runs a periodic monitor that raises tray alerts. zP8x captures baselines on a background
 * worker: the item count of a shell folder, the newest Error entry in the Application event log,
 * and the drive list. When that finishes it starts the zP3u timer. Each tick stops the timer and
 * compares fresh readings with those baselines and with the startup-entry list. Each reported
 * change goes through MPwf and replaces its baseline, then the timer restarts. The baselines live
 * in shared fields, two of them static (gP3I and bP3r), so every tick depends on the values the
 * previous tick left behind.
 */
using AVo;
using bPuQ;
using gPjr;
using gPkG;
using hPGs;
using IPAP;
using YBY;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace UP29
{
    public partial class vP2g : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Enter-license-key click: closes the nag window, records the
        /// NagUpgradeNow/BTN_EnterLicenseKey action through zP8O, then calls IP8b(false).
        /// </summary>
        private void uP8a(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close runs before the field is cleared, so a null wP19 throws here. The catch
                // then logs it and zP8O and IP8b are skipped.
                this.wP19.Close();
                // Clearing the reference matters to UP8L, which only touches the window while wP19
                // is non-null.
                this.wP19 = null;
                this.zP8O(Nags.NagUpgradeNow.ToString(), AppActions.BTN_EnterLicenseKey.ToString(), true, true, "", "", "", "", "");
                this.IP8b(false);
            }
            catch (Exception ex)
            {
                this.IP12.gek("btnEnterActCode_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Upgrade-now click: follows the same close-and-record sequence as uP8a but records
        /// BTN_UpgradeNow and calls gPBz with a null sender and null arguments before IP8b(false).
        /// </summary>
        private void dP8l(object sender, RoutedEventArgs e)
        {
            try
            {
                this.wP19.Close();
                this.wP19 = null;
                this.zP8O(Nags.NagUpgradeNow.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", "", "", "");
                this.gPBz(null, null);
                this.IP8b(false);
            }
            catch (Exception ex)
            {
                this.IP12.gek("btnNagUpgradeNow_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Fix-now click: records BTN_FixNowItems, calls JPBR(this), sets the shared static action
        /// to SCAction.Clean, then runs zP2h and LPBb in that order.
        /// </summary>
        private void RP86(object sender, RoutedEventArgs e)
        {
            try
            {
                this.wP19.Close();
                this.wP19 = null;
                this.zP8O(Nags.NagUpgradeNow.ToString(), AppActions.BTN_FixNowItems.ToString(), true, true, "", "", "", "", "");
                this.JPBR(this);
                // gPJG is static, so this choice is visible to every vP2g instance. It is set
                // before zP2h and LPBb run.
                vP2g.gPJG = vP2g.SCAction.Clean;
                this.zP2h();
                this.LPBb();
            }
            catch (Exception ex)
            {
                this.IP12.gek("btnNagFixNow_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Mouse-down on the nag's close control: only closes the window, clears the field and
        /// records BTN_Close. It takes no further action.
        /// </summary>
        private void WP8S(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.wP19.Close();
                this.wP19 = null;
                this.zP8O(Nags.NagUpgradeNow.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
            }
            catch (Exception ex)
            {
                this.IP12.gek("btnUpgradeNagClose_MouseDown() ", ex.Message);
            }
        }

        /// <summary>
        /// Applies per-language font sizes, margins and money-back image to the open nag window.
        /// Nothing happens when the language object is null, when the code is "en", or when no nag
        /// window exists.
        /// </summary>
        private void UP8L()
        {
            try
            {
                // VPAI is compared after ToLower, so "EN" or "En" also skip the adjustments.
                // iPAd() is called again for each use rather than stored.
                if (LPAW.iPAd() != null && !(LPAW.iPAd().VPAI().ToLower() == "en") && this.wP19 != null)
                {
                    // Codes with no case below (any language not listed) leave the window as
                    // designed. No default branch exists.
                    switch (LPAW.iPAd().VPAI().ToLower())
                    {
                        case "ptbr":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 13.0;
                                this.wP19.lblHeaderTextDesc.Margin = new Thickness(75.0, 30.0, 0.0, 0.0);
                                this.wP19.lblUPGRADETO.FontSize = 13.0;
                                this.wP19.lblFreeVersion.FontSize = 13.0;
                                this.wP19.lblFeature1Desc1.FontSize = 11.0;
                                this.wP19.NaglblNoQueAsk.FontSize = 14.0;
                                // Each image is a relative pack URI to a per-language PNG. A
                                // missing file surfaces when WPF loads it, not here.
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_ptbr.png", UriKind.Relative));
                                break;
                            }
                        case "es":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 12.0;
                                this.wP19.lblHeaderTextDesc.Margin = new Thickness(75.0, 30.0, 0.0, 0.0);
                                this.wP19.NaglblNoQueAsk.FontSize = 14.0;
                                this.wP19.NaglblFullRefund.FontSize = 10.5;
                                this.wP19.lblFeature1Desc1.FontSize = 11.0;
                                this.wP19.btnEnterActCode.FontSize = 12.0;
                                this.wP19.lblUPGRADETO.FontSize = 12.0;
                                this.wP19.lblFreeVersion.FontSize = 12.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_es.png", UriKind.Relative));
                                break;
                            }
                        case "it":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 12.0;
                                this.wP19.lblHeaderTextDesc.Margin = new Thickness(75.0, 30.0, 0.0, 0.0);
                                this.wP19.lblUPGRADETO.FontSize = 12.5;
                                this.wP19.lblFreeVersion.FontSize = 12.5;
                                this.wP19.lblFeature1Desc1.FontSize = 10.5;
                                this.wP19.lblFeature3Desc3.FontSize = 10.5;
                                this.wP19.btnEnterActCode.FontSize = 12.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_it.png", UriKind.Relative));
                                break;
                            }
                        case "ru":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 13.0;
                                this.wP19.lblHeaderTextDesc.Margin = new Thickness(75.0, 30.0, 0.0, 0.0);
                                this.wP19.lblYOURCURRENT.FontSize = 12.0;
                                this.wP19.lblBasicVersion.FontSize = 11.0;
                                this.wP19.lblUPGRADETO.FontSize = 13.5;
                                this.wP19.lblFreeVersion.FontSize = 13.5;
                                this.wP19.lblFeature1Desc1.FontSize = 11.0;
                                this.wP19.lblFeature4Desc4.FontSize = 11.0;
                                this.wP19.lblFeature3Desc3.FontSize = 11.0;
                                this.wP19.NaglblNoQueAsk.FontSize = 14.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_ru.png", UriKind.Relative));
                                break;
                            }
                        // The sv case changes only the header size and image, leaving the header
                        // margin at its designed value.
                        case "sv":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 12.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_sv.png", UriKind.Relative));
                                break;
                            }
                        case "fr":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 12.0;
                                this.wP19.lblHeaderTextDesc.Margin = new Thickness(75.0, 30.0, 0.0, 0.0);
                                this.wP19.NaglblFullRefund.FontSize = 10.5;
                                this.wP19.lblYOURCURRENT.FontSize = 12.0;
                                this.wP19.lblBasicVersion.FontSize = 12.0;
                                this.wP19.lblUPGRADETO.FontSize = 13.0;
                                this.wP19.lblFreeVersion.FontSize = 13.0;
                                this.wP19.lblFeature1Desc1.FontSize = 11.0;
                                this.wP19.lblFeature4Desc4.FontSize = 10.5;
                                this.wP19.btnEnterActCode.FontSize = 12.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_fr.png", UriKind.Relative));
                                break;
                            }
                        case "da":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 12.0;
                                this.wP19.lblUPGRADETO.FontSize = 13.0;
                                this.wP19.lblFreeVersion.FontSize = 13.0;
                                this.wP19.lblFeature4Desc4.FontSize = 11.5;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_da.png", UriKind.Relative));
                                break;
                            }
                        case "de":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 12.0;
                                this.wP19.lblHeaderTextDesc.Margin = new Thickness(75.0, 30.0, 0.0, 0.0);
                                this.wP19.NaglblFullRefund.FontSize = 10.0;
                                this.wP19.lblUPGRADETO.FontSize = 13.0;
                                this.wP19.lblFreeVersion.FontSize = 13.0;
                                this.wP19.lblFeature1Desc1.FontSize = 10.5;
                                this.wP19.lblFeature4Desc4.FontSize = 10.5;
                                this.wP19.btnEnterActCode.FontSize = 12.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_de.png", UriKind.Relative));
                                break;
                            }
                        case "fi":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 13.0;
                                this.wP19.lblHeaderTextDesc.Margin = new Thickness(75.0, 30.0, 0.0, 0.0);
                                this.wP19.lblUPGRADETO.FontSize = 12.5;
                                this.wP19.lblFreeVersion.FontSize = 12.0;
                                this.wP19.lblFeature4Desc4.FontSize = 11.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_fi.png", UriKind.Relative));
                                break;
                            }
                        // The no case leaves the header label untouched and only shrinks the two
                        // current-version labels.
                        case "no":
                            {
                                this.wP19.lblYOURCURRENT.FontSize = 11.0;
                                this.wP19.lblBasicVersion.FontSize = 11.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_no.png", UriKind.Relative));
                                break;
                            }
                        case "nl":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 12.0;
                                this.wP19.lblHeaderTextDesc.Margin = new Thickness(75.0, 30.0, 0.0, 0.0);
                                this.wP19.NaglblFullRefund.FontSize = 11.0;
                                this.wP19.lblFeature1Desc1.FontSize = 11.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_nl.png", UriKind.Relative));
                                break;
                            }
                        case "ja":
                            {
                                this.wP19.lblHeaderTextDesc.FontSize = 12.0;
                                this.wP19.lblHeaderTextDesc.Margin = new Thickness(75.0, 30.0, 0.0, 0.0);
                                this.wP19.btnEnterActCode.FontSize = 12.0;
                                this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_ja.png", UriKind.Relative));
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any assignment stop the remaining ones for that language and are
                // only logged.
                this.IP12.nef("Exception | OtherLangChanges_UpgradeNow_25Per_Nag | " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the upgrade nag through AP84(true) only when GPkA.ePQ5 is set and QP1b.JPPj()
        /// returns a non-empty string. Otherwise it does nothing.
        /// </summary>
        public void uP8D()
        {
            try
            {
                if (GPkA.ePQ5)
                {
                    // JPPj is called twice, so it must return the same value on both calls for the
                    // check to be meaningful.
                    if (this.QP1b.JPPj() != null && this.QP1b.JPPj() != "")
                    {
                        this.AP84(true);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | showUpgradNag | " + ex.Message);
            }
        }

        /// <summary>
        /// Entry point of the monitor. Baselines are read on a worker, and the timer is started
        /// only from its completion handler, so the first tick always has baselines to compare
        /// against.
        /// </summary>
        public void zP8x()
        {
            try
            {
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += new DoWorkEventHandler(this.FP8Z);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.QP8d);
                backgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | intializeNotifierEvents() | " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread and fills the three baselines: gP3I (shell folder item count),
        /// wP3e (newest Application error) and vP32 (drive list). An exception in one step skips
        /// the later ones, leaving those baselines unset.
        /// </summary>
        private void FP8Z(object sender, DoWorkEventArgs e)
        {
            try
            {
                vP2g.gP3I = this.AP8X();
                this.wP3e = this.dP8A();
                this.vP32 = DriveInfo.GetDrives();
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | BgNotifierEvents_DoWork() | " + ex.Message);
            }
        }

        /// <summary>
        /// Starts the 9000 ms (9 second) timer once the baselines exist.
        /// </summary>
        private void QP8d(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.zP3u.Interval = 9000.0;
                // Removing the handler before adding it keeps exactly one bP8H subscription even
                // if this completion handler runs more than once.
                this.zP3u.Elapsed -= new ElapsedEventHandler(this.bP8H);
                this.zP3u.Elapsed += new ElapsedEventHandler(this.bP8H);
                this.zP3u.Enabled = true;
                this.zP3u.Start();
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | BgNotifierEvents_RunWorkerCompleted() | " + ex.Message);
            }
        }

        /// <summary>
        /// One monitoring pass. The timer is stopped first so a slow pass is not overlapped by the
        /// next Elapsed event. Checks run in this order: shell-folder count (MP8t), crashed program
        /// (zP8G), the DPvW worker, the startup check on CP3V, then drives (WP8k).
        /// </summary>
        private void bP8H(object sender, ElapsedEventArgs e)
        {
            try
            {
                this.zP3u.Stop();
                this.MP8t();
                this.zP8G();
                // A fresh worker is created for DPvW on every tick and never stored.
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork -= new DoWorkEventHandler(this.DPvW);
                backgroundWorker.DoWork += new DoWorkEventHandler(this.DPvW);
                backgroundWorker.RunWorkerAsync();
                // CP3V is kept in a field so a startup check still running from an earlier tick is
                // detected. NP8o disposes and clears it after each run, so normally a new worker
                // is built here.
                if (this.CP3V == null)
                {
                    this.CP3V = new BackgroundWorker();
                }
                this.CP3V.DoWork -= new DoWorkEventHandler(this.WP8N);
                this.CP3V.DoWork += new DoWorkEventHandler(this.WP8N);
                this.CP3V.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.NP8o);
                this.CP3V.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.NP8o);
                // RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException, so a
                // check still in progress is left to finish instead of being restarted.
                if (!this.CP3V.IsBusy)
                {
                    this.CP3V.RunWorkerAsync();
                }
                this.WP8k();
                // Restarting is the last step, so it runs only when every earlier step returned
                // without an exception.
                this.zP3u.Start();
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | EventsNotifierTimer_Elapsed() | " + ex.Message);
            }
        }

        /// <summary>
        /// Completion of the startup check: detaches both handlers, disposes the worker and nulls
        /// the field so bP8H builds a new one next tick.
        /// </summary>
        private void NP8o(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this.CP3V != null)
                {
                    this.CP3V.DoWork -= new DoWorkEventHandler(this.WP8N);
                    this.CP3V.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.NP8o);
                    this.CP3V.Dispose();
                    this.CP3V = null;
                }
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | Bg_checkIfStartupIsAdded_DoWork() | " + ex.Message);
            }
        }

        /// <summary>
        /// Runs NP8Q on the CP3V worker thread, logging any exception it lets through.
        /// </summary>
        private void WP8N(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.NP8Q();
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | Bg_checkIfStartupIsAdded_DoWork() | " + ex.Message);
            }
        }

        /// <summary>
        /// Counts the items in shell namespace folder 10. Any failure, including KP87 returning
        /// null so that Items() throws, makes the result 1 rather than 0.
        /// </summary>
        public int AP8X()
        {
            int num = 0;
            Shell32.Folder folder;
            try
            {
                folder = this.KP87(10);
                num = folder.Items().Count;
            }
            catch (Exception)
            {
                num = 1;
            }
            return num;
        }

        /// <summary>
        /// Creates the Shell.Application COM object late-bound and invokes its NameSpace method
        /// with folderId, casting the result to Shell32.Folder. Any failure is logged and null is
        /// returned.
        /// </summary>
        public Shell32.Folder KP87(object folderId)
        {
            Shell32.Folder result;
            try
            {
                Type typeFromProgID = Type.GetTypeFromProgID("Shell.Application");
                object obj = Activator.CreateInstance(typeFromProgID);
                result = (Shell32.Folder)typeFromProgID.InvokeMember("NameSpace", System.Reflection.BindingFlags.InvokeMethod, null, obj, new object[]
                {
                    folderId
                });
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | GetShell32NameSpaceFolder() | " + ex.Message);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Compares the current shell-folder count with the gP3I baseline and alerts only on
        /// growth. Example: baseline 3, now 5 gives "5 " plus the IDS_GVQ_ITEMFOUND string.
        /// Baseline 0, now 1 gives the singular IDS_CATEGORY_RCP_ITEM text.
        /// </summary>
        private void MP8t()
        {
            try
            {
                vP2g.bP3r = this.AP8X();
                if (vP2g.bP3r > vP2g.gP3I)
                {
                    string msg = vP2g.bP3r.ToString() + " " + BPGj.LoadString("IDS_GVQ_ITEMFOUND");
                    // Inside the growth branch a count of 1 or less can only be 1, since it must
                    // exceed a baseline of at least 0.
                    if (vP2g.bP3r <= 1)
                    {
                        msg = vP2g.bP3r.ToString() + " " + BPGj.LoadString("IDS_CATEGORY_RCP_ITEM");
                    }
                    this.MPwf(eTrayNagEvents.RecycleBinAlert, msg, true);
                    vP2g.gP3I = vP2g.bP3r;
                }
                else
                {
                    // A drop also replaces the baseline, so after the count falls from 5 to 0,
                    // adding one item alerts again.
                    vP2g.gP3I = vP2g.bP3r;
                }
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | RecycleBinContentChangedEvent() | " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the newest Error entry of the local Application log as an nEKT holding a short
        /// name and the entry time. It always returns a new object. With no error entries, or on an
        /// exception before assignment, its fields keep their defaults.
        /// </summary>
        public nEKT dP8A()
        {
            EventLog eventLog = null;
            nEKT result = new nEKT();
            try
            {
                eventLog = new EventLog();
                eventLog.Log = "Application";
                eventLog.MachineName = ".";
                // Every entry is read and sorted to pick one, so the cost grows with the size of
                // the log on every call.
                List<EventLogEntry> list = (from x in eventLog.Entries.Cast<EventLogEntry>()
                                            where x.EntryType == EventLogEntryType.Error
                                            orderby x.TimeGenerated descending
                                            select x).Take(1).ToList<EventLogEntry>();
                foreach (EventLogEntry current in list)
                {
                    string text = current.Message;
                    string name = text;
                    // The name is cut in three steps. Example: "Error: foo.exe, 1.0\r\nmore"
                    // becomes "Error: foo.exe, 1.0", then "foo.exe, 1.0", then "foo.exe".
                    int num = text.IndexOf("\r\n");
                    if (num > 0)
                    {
                        name = text.Substring(0, num);
                    }
                    num = name.IndexOf(":");
                    if (num > 0)
                    {
                        // Skips the colon and the character after it. A colon at the very end
                        // makes Substring throw, and the catch returns the result with no fields
                        // set.
                        name = name.Substring(num + 2);
                    }
                    num = name.LastIndexOf(",");
                    if (num > 0)
                    {
                        name = name.Substring(0, num);
                    }
                    DateTime timeGenerated = current.TimeGenerated;
                    result.sFName = name;
                    result.sFTime = timeGenerated;
                }
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | getCrashedProgramAlertDetails() | " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Re-reads the newest error and alerts with its name when either the name or the time
        /// differs from the wP3e baseline, then moves the baseline. When the log has no errors,
        /// both readings hold default values and compare equal.
        /// </summary>
        private void zP8G()
        {
            try
            {
                this.fP3C = this.dP8A();
                // dP8A never returns null, so in practice this guards against wP3e never having
                // been set because FP8Z failed before reaching it.
                if (this.wP3e != null && this.fP3C != null)
                {
                    int num = DateTime.Compare(this.wP3e.sFTime, this.fP3C.sFTime);
                    if (this.wP3e.sFName != this.fP3C.sFName || num != 0)
                    {
                        this.MPwf(eTrayNagEvents.CrashProgramAlert, this.fP3C.sFName, true);
                        this.wP3e = this.fP3C;
                    }
                }
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | checkIfAnyProgramIsCrashed() | " + ex.Message);
            }
        }

        /// <summary>
        /// Compares the current drive list with the vP32 baseline and raises a NewDeviceAlert
        /// naming "label (name)", for example "DATA (E:\)". After one alert it stops for this tick.
        /// </summary>
        private void WP8k()
        {
            try
            {
                this.MP3B = DriveInfo.GetDrives();
                // A drop in count refreshes the baseline. Otherwise the drives are compared with
                // it by name, so a drive swapped for another is reported too.
                if (this.vP32 != null && this.MP3B != null && this.MP3B.Count<DriveInfo>() < this.vP32.Count<DriveInfo>())
                {
                    this.vP32 = this.MP3B;
                }
                else if (this.vP32 != null && this.MP3B != null)
                {
                    // The scan walks the current list from its last index downward.
                    int num = this.MP3B.Count<DriveInfo>() - 1;
                    while (num > 0)
                    {
                        DriveInfo driveInfo = this.MP3B[num];
                        bool flag = true;
                        // With an empty baseline the inner loop never runs and the flag stays
                        // true, so no drive is reported.
                        for (int i = 0; i < this.vP32.Count<DriveInfo>(); i++)
                        {
                            DriveInfo driveInfo2 = this.vP32[i];
                            if (driveInfo2.Name == driveInfo.Name)
                            {
                                flag = true;
                                break;
                            }
                            flag = false;
                        }
                        if (flag)
                        {
                            num--;
                            continue;
                        }
                        // VolumeLabel can throw for a drive that is not ready. The catch then logs
                        // it and the baseline is not updated.
                        this.MPwf(eTrayNagEvents.NewDeviceAlert, string.Format("{0} ({1})", driveInfo.VolumeLabel, driveInfo.Name), true);
                        this.vP32 = this.MP3B;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | checkIfAnyDriveIsAdded() | " + ex.Message);
            }
        }

        /// <summary>
        /// Stores the tray text, task text and type under NotifierEventInfo1 to 3 in the
        /// current-user key named by GPkA.ePiy(). If that key does not exist nothing is written,
        /// since OpenSubKey does not create it.
        /// </summary>
        private void EP8f(string sTrayNagtext, string sTaskNagtext, string sType)
        {
            try
            {
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(GPkA.ePiy(), true);
                if (registryKey != null)
                {
                    registryKey.SetValue("NotifierEventInfo1", sTrayNagtext, RegistryValueKind.String);
                    registryKey.SetValue("NotifierEventInfo2", sTaskNagtext, RegistryValueKind.String);
                    registryKey.SetValue("NotifierEventInfo3", sType, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                this.IP12.gek("writeNotifierInfoInRegistry()", ex.Message);
            }
        }

        /// <summary>
        /// Passes iEnf(s) to rPB5 as an Action. The lambda captures s, so the text is fixed at the
        /// time of this call.
        /// </summary>
        private void BP8i(string s)
        {
            try
            {
                this.rPB5(new Action(() => this.iEnf(s)));
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | showEventsNotifierNag() | " + ex.Message);
            }
        }

        /// <summary>
        /// Brings the main window back: Show makes it visible and setting Normal restores it if it
        /// was minimized.
        /// </summary>
        private void wP8c(object sender, RoutedEventArgs e)
        {
            try
            {
                base.Show();
                base.WindowState = System.Windows.WindowState.Normal;
            }
            catch (Exception ex)
            {
                this.IP12.nef("Exception | BtnNagCleanNow_Click1() | " + ex.Message);
            }
        }

        /// <summary>
        /// Compares the startup entries returned by pPjI.oPjw() with the aP3R baseline. An empty or
        /// missing baseline, or a shrink, simply replaces the baseline without an alert. Lists of
        /// equal length are not compared at all, so a one-for-one swap goes unreported.
        /// </summary>
        private void NP8Q()
        {
            try
            {
                this.hP3w = pPjI.oPjw();
                if (this.aP3R == null || this.aP3R.Count == 0 || this.aP3R.Count > this.hP3w.Count)
                {
                    this.aP3R = this.hP3w;
                    return;
                }
                if (this.aP3R != null && this.hP3w != null && this.aP3R.Count != this.hP3w.Count)
                {
                    for (int i = 0; i < this.hP3w.Count; i++)
                    {
                        // Elements are cast to pPjI.tE6P. An element of another type throws and is
                        // logged by the outer catch.
                        pPjI.tE6P newItem = (pPjI.tE6P)this.hP3w[i];
                        bool flag = true;
                        for (int j = 0; j < this.aP3R.Count; j++)
                        {
                            pPjI.tE6P oldItem = (pPjI.tE6P)this.aP3R[j];
                            if (oldItem.name == newItem.name)
                            {
                                flag = true;
                                break;
                            }
                            flag = false;
                            oldItem = null;
                        }
                        // The scan stops at the first name missing from the baseline that alerts.
                        // A filtered entry leaves the baseline unchanged, so the same entry is
                        // met and skipped again on every tick.
                        if (!flag)
                        {
                            // Entries named by the three gVH constants, or whose company oPvP
                            // accepts, never raise an alert.
                            if (!(newItem.name == gVH.HwN) && !(newItem.name == gVH.CwX) && !(newItem.name == gVH.Vw7) && !this.oPvP(newItem.company))
                            {
                                this.MPwf(eTrayNagEvents.StartupAlert, newItem.name, true);
                                this.aP3R = this.hP3w;
                                break;
                            }
                        }
                        newItem = null;
                    }
                }
            }
            catch (Exception ex)
            {
                this.IP12.gek("CheckIfAnyAppIsAddedToStartup()", ex.Message);
            }
        }

        /// <summary>
        /// Reads the Uninstall key from each registry view that hPuc.mPUp() returns. For every
        /// entry that EP8z accepts, it appends an iEKV with name, version, view (AEJx through REKm)
        /// and publisher (through rEKJ) to the caller's list. The same program found in two views
        /// is added twice.
        /// </summary>
        private string VP8h(List<iEKV> installedPrograms)
        {
            try
            {
                hPuc registryViews = new hPuc();
                List<hPuc.PEJD> hives = registryViews.mPUp();
                string uninstallKeyPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
                foreach (hPuc.PEJD hive in hives)
                {
                    // Null views, missing root keys and missing Uninstall keys are skipped so the
                    // other views are still read.
                    if (hive == null)
                    {
                        continue;
                    }
                    RegistryKey rootKey = hive.OEJH();
                    if (rootKey == null)
                    {
                        continue;
                    }
                    // Subkeys are opened read-only and disposed by using after each entry.
                    using (RegistryKey uninstallKey = rootKey.OpenSubKey(uninstallKeyPath))
                    {
                        if (uninstallKey == null)
                        {
                            continue;
                        }
                        foreach (string subKeyName in uninstallKey.GetSubKeyNames())
                        {
                            if (string.IsNullOrEmpty(subKeyName))
                            {
                                continue;
                            }
                            using (RegistryKey programKey = uninstallKey.OpenSubKey(subKeyName))
                            {
                                if (programKey == null)
                                {
                                    continue;
                                }
                                try
                                {
                                    // The DisplayName null check repeats part of EP8z. Missing
                                    // DisplayVersion or Publisher values become empty strings
                                    // through Convert.ToString.
                                    if (EP8z(programKey) && programKey.GetValue("DisplayName") != null)
                                    {
                                        iEKV program = new iEKV();
                                        program.name = Convert.ToString(programKey.GetValue("DisplayName"));
                                        program.version = Convert.ToString(programKey.GetValue("DisplayVersion"));
                                        program.REKm(hive.AEJx());
                                        program.rEKJ(Convert.ToString(programKey.GetValue("Publisher")));
                                        installedPrograms.Add(program);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // An exception inside one entry is logged and the loop moves
                                    // on to the next subkey. Entries already added stay in the
                                    // list.
                                    OB3.cBM("Exception | PopulateListWithInstalledSoftware() | " + ex.Message);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside an entry stops the whole scan, but everything appended so
                // far remains in installedPrograms.
                OB3.cBM("PopulateListWithInstalledSoftware() | Exception | " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Decides whether an uninstall entry counts as a visible program. It needs a non-empty
        /// DisplayName, no ReleaseType, no ParentDisplayName, and SystemComponent absent or 0. For
        /// example, SystemComponent 1 or a ReleaseType of "Update" hides the entry.
        /// </summary>
        private static bool EP8z(RegistryKey programKey)
        {
            try
            {
                // The string casts throw InvalidCastException when a value is stored as another
                // registry type. The catch turns that into false.
                string displayName = (string)programKey.GetValue("DisplayName");
                string releaseType = (string)programKey.GetValue("ReleaseType");
                object systemComponent = programKey.GetValue("SystemComponent");
                string parentDisplayName = (string)programKey.GetValue("ParentDisplayName");
                return !string.IsNullOrEmpty(displayName)
                    && string.IsNullOrEmpty(releaseType)
                    && string.IsNullOrEmpty(parentDisplayName)
                    && (systemComponent == null || Convert.ToInt32(systemComponent) == 0);
            }
            catch (Exception ex)
            {
                OB3.cBM("IsProgramVisible() | Exception | " + ex.Message);
                return false;
            }
        }
    }
}
