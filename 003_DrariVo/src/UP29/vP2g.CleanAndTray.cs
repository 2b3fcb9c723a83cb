/*
 * Runs the main window's clean step and its tray behaviour. A clean request goes through
 * StartCleanPc. It checks a registration state, asks for confirmation through a dialog or a
 * message box, and dims the window with an overlay that uPBV creates and JPBR removes. If
 * confirmed, it sets gPJG to SCAction.Clean and calls zP2h. The background worker handlers load
 * grouped items into the shared static oPOk, adjust counters in gPkG.GPkA, and reset them on
 * completion. Closing the window either exits or hides it to the tray, where notify-icon handlers
 * restore it, and a tray exit can be refused or turned into a nag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace UP29
{
public partial class vP2g:Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector{
/// <summary>
/// Proceeds only when gPkG.GPkA.HPcB is above zero. isUnregistered is true only when oED9() returns
/// true and rEDl() returns false. In every other case the confirmation is skipped and AP84(false)
/// is called.
/// </summary>
void StartCleanPc() {
            System.Windows.Forms.DialogResult dialogResult;
            HPa3.tPaJ confirmDialog;
            System.Windows.MessageBoxResult messageResult;
            try {
                // oPPZ(0) runs before the HPcB check, so the value it stores is reset even when
                // nothing is cleaned.
                this.QP1b.oPPZ(0);
                if (gPkG.GPkA.HPcB > 0) {
                    bool isUnregistered;
                    if (gPkG.GPkA.NEDg.oED9()) {
                        isUnregistered = !gPkG.GPkA.NEDg.rEDl();
                    } else {
                        isUnregistered = false;
                    }
                    if (isUnregistered) {
                        dialogResult = System.Windows.Forms.DialogResult.None;
                        // The custom dialog is used when jPPe() is false, and nPPC(true) is stored
                        // once it closes. Otherwise a Yes/No message box is used, and Yes is
                        // mapped to DialogResult.OK so both paths share the single check further
                        // down.
                        if (!this.QP1b.jPPe()) {
                            confirmDialog = new HPa3.tPaJ();
                            confirmDialog.Owner = this;
                            confirmDialog.Activate();
                            vP2g mainWindow = this;
                            System.Windows.Window effectOwner = this;
                            // The overlay is shown before ShowDialog blocks, so the main window
                            // stays dimmed for as long as the modal dialog is open. JPBR removes
                            // it in both outcome branches below.
                            mainWindow.uPBV(effectOwner);
                            confirmDialog.ShowDialog();
                            this.QP1b.nPPC(true);
                            // RPap is read after ShowDialog returns and before Close is called on
                            // the dialog.
                            dialogResult = confirmDialog.RPap;
                            confirmDialog.Close();
                        } else {
                            // Yes becomes OK and any other answer becomes None, so declining and
                            // dismissing the box are treated alike.
                            messageResult = LPH3.EPHJ.aPHa(this, hPGs.BPGj.LoadString("IDS_MSG_DeleteFile_All"), gPCY.LPC3.dPCc, MessageBoxButton.YesNo, LPH3.EPHJ.MessageBoxImage.Question, false);
                            if (messageResult == MessageBoxResult.Yes) {
                                dialogResult = System.Windows.Forms.DialogResult.OK;
                            } else {
                                dialogResult = System.Windows.Forms.DialogResult.None;
                            }
                        }
                        // Only OK proceeds: the overlay is cleared, gPJG is set to SCAction.Clean
                        // and zP2h runs. Any other result logs a click and clears the overlay
                        // without cleaning.
                        if (dialogResult == System.Windows.Forms.DialogResult.OK) {
                            System.Windows.Window effectOwner = this;
                            this.JPBR(effectOwner);
                            gPJG = SCAction.Clean;
                            this.zP2h();
                        } else {
                            vP2g mainWindow = this;
                            p6u.m6y.eUTM_BTN_TYPE buttonType = p6u.m6y.eUTM_BTN_TYPE.btnNoMsgBoxSureToClean;
                            string buttonName = buttonType.ToString();
                            vP2g.AppActions action = (AppActions.BTN_Click);
                            string actionName = action.ToString();
                            // zP8O receives enum names as strings, here "btnNoMsgBoxSureToClean"
                            // and "BTN_Click", followed by true, false and five empty strings.
                            mainWindow.zP8O(buttonName, actionName, true, false, "", "", "", "", "");
                            System.Windows.Window effectOwner = this;
                            this.JPBR(effectOwner);
                        }
                    } else {
                        this.AP84(false);
                    }
                }
            } catch (System.Exception ex) {
                // Errors are reported through IP12.gek with a label and the message, and are not
                // rethrown. Most handlers in this class follow this pattern; the worker and
                // ShowTelNo report through YPJj.nKb instead.
                this.IP12.gek("f_StartCleanPc()", ex.Message);
            }
        }
/// <summary>
/// Forwards to gPBz, passing null for both the sender and the event arguments.
/// </summary>
void btnActivateNowToFixItems_Click(object sender, System.Windows.RoutedEventArgs e) {
            try {
                this.gPBz(null, null);
            } catch (System.Exception ex) {
                this.IP12.gek("btnActivateNowToFixItems_Click()", ex.Message);
            }
        }
/// <summary>
/// Sets three stored counters on QP1b to 0. It copies the current oPcc total into DPc3 and fPcz
/// into HPcY, sets NPc0 from KPeD.zPeL.tPei, and zeroes aPiQ. The first exception stops any
/// remaining assignments.
/// </summary>
void CleanAll() {
            try {
                this.QP1b.wPWy(0);
                this.QP1b.HPWd(0);
                this.QP1b.EPWN(0);
                gPkG.GPkA.DPc3 = gPkG.GPkA.oPcc;
                gPkG.GPkA.HPcY = gPkG.GPkA.fPcz;
                gPkG.GPkA.NPc0 = KPeD.zPeL.tPei;
                gPkG.GPkA.aPiQ = 0;
            } catch (System.Exception ex) {
                this.IP12.gek("f_CleanAll()", ex.Message);
            }
        }
/// <summary>
/// Runs the action synchronously on the application dispatcher, so a calling background thread
/// waits until it finishes. Exceptions thrown by the action, or raised when Application.Current is
/// null, are swallowed without logging.
/// </summary>
public static void rPB5(System.Action a) {
            try {
                System.Windows.Application.Current.Dispatcher.Invoke(a);
            } catch (System.Exception) {}
        }
/// <summary>
/// Runs on the worker thread and records that thread in zPJN. It copies e.Argument into e.Result so
/// the completed handler can read it back. The static oPOk is created lazily here and survives
/// across runs.
/// </summary>
void oBgCleaner_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            int itemCount;
            pYx.cYD reader;
            System.Collections.Generic.Dictionary < string, System.Collections.Generic.List < U6X.x6N >> items;
            try {
                this.zPJN = System.Threading.Thread.CurrentThread;
                e.Result = e.Argument;
                if (vP2g.oPOk == null) {
                    vP2g.oPOk = new BELVELIO.AHB();
                }
                // Nothing is loaded unless oPcc is positive. When the static vPJ0 string is
                // non-empty, it is handed to reader.nMI, which fills items by reference.
                if (gPkG.GPkA.oPcc > 0) {
                    if (!string.IsNullOrEmpty(vP2g.vPJ0)) {
                        reader = null;
                        reader = new pYx.cYD();
                        items = new System.Collections.Generic.Dictionary < string, System.Collections.Generic.List < U6X.x6N >> ();
                        reader.nMI<string, System.Collections.Generic.List<U6X.x6N>>(ref items, vP2g.vPJ0);
                        // The loaded groups are copied into oPOk. The copy is then rebuilt without
                        // empty lists and finally rebuilt again in sorted order, and each step
                        // replaces the previous one through RoN.
                        vP2g.oPOk.RoN(System.Linq.Enumerable.ToDictionary(items, (System.Collections.Generic.KeyValuePair < string, System.Collections.Generic.List < U6X.x6N >> pair) => pair.Key, pair => pair.Value));
                        vP2g.oPOk.RoN(System.Linq.Enumerable.ToDictionary(System.Linq.Enumerable.Where(vP2g.oPOk.Koo(), pair => pair.Value.Count > 0), pair => pair.Key, pair => pair.Value));
                        System.Linq.Enumerable.All(vP2g.oPOk.Koo(), pair => pair.Value.All(item => item.FGJ == "NO_REAL_PATH_FOUND" || BasicFunctionLibrary.Ext.Extension.FileExists(item.HGJ)));
                        // Groups are ordered by the last character of the key, parsed as Int16.
                        // For example, "Group3" comes before "Group7", but "Group12" sorts as 2. A
                        // key ending in a non-digit throws FormatException, which lands in the
                        // catch and skips the rest of the work.
                        vP2g.oPOk.RoN(System.Linq.Enumerable.ToDictionary(System.Linq.Enumerable.OrderBy(vP2g.oPOk.Koo(), pair => Convert.ToInt16(pair.Key.Substring(pair.Key.Length - 1))), pair => pair.Key, pair => pair.Value));
                        // The temporary dictionary and reader are released once their contents
                        // have been copied into oPOk.
                        items.Clear();
                        items = null;
                        reader = null;
                    }
                    // xND(true) and Gow(false) are called whenever oPcc is positive, whether or
                    // not vPJ0 supplied new groups.
                    vP2g.oPOk.xND(true);
                    vP2g.oPOk.Gow(false);
                    // Sums the list sizes across all groups; for example, groups of 2 and 3 items
                    // give 5.
                    itemCount = vP2g.oPOk.Koo().Sum(pair => pair.Value.Count);
                    // With at least one item and a passing registration check (or oED9() returning
                    // false), IsFreeCleanDone becomes 1. The NL_ONE_TIME_EMAIL_REGISTER setup only
                    // calls gz7(0); other setups also call nPWD(0) and tPWs(0) first.
                    if (itemCount > 0) {
                        bool isRegistered;
                        if (gPkG.GPkA.NEDg.oED9()) {
                            isRegistered = gPkG.GPkA.NEDg.rEDl();
                        } else {
                            isRegistered = true;
                        }
                        if (isRegistered) {
                            if (AVo.gVH.t8m == p6u.m6y.eSetupType.NL_ONE_TIME_EMAIL_REGISTER) {
                                AVo.gVH.IvY.IsFreeCleanDone = 1;
                                AVo.gVH.IvY.gz7(0);
                            } else {
                                AVo.gVH.IvY.IsFreeCleanDone = 1;
                                AVo.gVH.IvY.nPWD(0);
                                AVo.gVH.IvY.tPWs(0);
                                AVo.gVH.IvY.gz7(0);
                            }
                        }
                    }
                }
            } catch (System.Exception ex) {
                // Logs a pipe-separated line made of the window name, the method label and the
                // error message.
                this.YPJj.nKb(string.Format("{0}|oBgCLeaner_DoWork()|Error:{1}", this.Name, ex.Message));
            }
        }
/// <summary>
/// Returns true only when gPWz() is true, PPPT() is non-empty, and then CPPE() (if isUnregistered)
/// or sPPy() (otherwise) is true. An exception leaves the default false.
/// </summary>
bool ShowTelNo() {
            bool showNumber = false;
            try {
                bool hasNumber;
                if (this.QP1b.gPWz()) {
                    hasNumber = !string.IsNullOrEmpty(this.QP1b.PPPT());
                } else {
                    hasNumber = false;
                }
                if (hasNumber) {
                    bool isUnregistered;
                    if (gPkG.GPkA.NEDg.oED9()) {
                        isUnregistered = !gPkG.GPkA.NEDg.rEDl();
                    } else {
                        isUnregistered = false;
                    }
                    if (isUnregistered) {
                        if (this.QP1b.CPPE()) {
                            showNumber = true;
                        } else {
                            showNumber = false;
                        }
                    } else if (this.QP1b.sPPy()) {
                        showNumber = true;
                    } else {
                        showNumber = false;
                    }
                } else {
                    showNumber = false;
                }
            } catch (System.Exception ex) {
                this.YPJj.nKb(string.Format("{0}|showTelNo()|Error:{1}", this.Name, ex.Message));
            }
            return showNumber;
        }
/// <summary>
/// DPc3 takes the oPcc count and is stored through HPWd before oPcc is zeroed further down, so DPc3
/// keeps this run's count for the result text.
/// </summary>
void oBgCleaner_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            try {
                gPkG.GPkA.DPc3 = gPkG.GPkA.oPcc;
                this.QP1b.HPWd(gPkG.GPkA.DPc3);
                AVo.gVH.fvJ.WkG();
                ert.gr7.feF(false, false);
                AVo.gVH.IvY.SzL();
                bool hasItems;
                // The collection is cleared only when both oPOk and its Koo() result are non-null.
                if (vP2g.oPOk != null) {
                    hasItems = vP2g.oPOk.Koo() != null;
                } else {
                    hasItems = false;
                }
                if (hasItems) {
                    vP2g.oPOk.Koo().Clear();
                }
                this.qPJA.Clear();
                this.oPJi.Clear();
                // aPiQ is added into the running total vPcV, so 10 plus 4 gives 14. aPiQ itself is
                // left as it is here.
                gPkG.GPkA.oPcc = 0;
                this.gP1T = 0;
                gPkG.GPkA.vPcV += gPkG.GPkA.aPiQ;
                // XPmE runs through rPB5, so it executes on the dispatcher and any exception it
                // throws is swallowed.
                rPB5(XPmE);
                // The result texts are only touched when hPOd exists. A DPc3 above 1 selects the
                // plural resource key; 0 or 1 selects the singular.
                if (hPOd != null) {
                    this.hPOd.PPpB(false);
                    this.hPOd.RPpV(true);
                    string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), System.Convert.ToString(gPkG.GPkA.DPc3));
                    if (gPkG.GPkA.DPc3 > 1) {
                        string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), System.Convert.ToString(gPkG.GPkA.DPc3));
                    } else {
                        string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), System.Convert.ToString(gPkG.GPkA.DPc3));
                    }
                    TbMalwareProtection.Content = this.lPB0("ASP", "0 bytes");
                }
                // Increments the value read from IPPx() by one and stores it through oPPZ.
                this.QP1b.oPPZ(this.QP1b.IPPx() + 1);
                this.hPBf();
                // e.Result holds the argument passed through from DoWork and is unboxed as bool. A
                // null or non-bool argument throws, which skips aPEP and cPvC.
                if ((bool) e.Result) {
                    this.YPBx(true, true);
                }
                this.QP1b.aPEP(this.QP1b.xPEW() + 1);
                this.cPvC();
            } catch (System.Exception ex) {
                this.IP12.gek("oBgCLeaner_RunWorkerCompleted()", ex.Message);
            }
        }
/// <summary>
/// gvj takes precedence over jvs. The chosen routine runs through rPB5, and when neither flag is
/// set nothing happens.
/// </summary>
void ShowAspNativeCleaningMsgs() {
            try {
                if (AVo.gVH.gvj) {
                    rPB5(qPmb);
                } else if (AVo.gVH.jvs) {
                    rPB5(HPm5);
                }
            } catch (System.Exception ex) {
                this.IP12.gek("showASPNativeCleaningMsgs()", ex.Message);
            }
        }
/// <summary>
/// Both setup-type branches behave the same way. When oED9() is false and aPEu() returns "1", the
/// FreeTrialOver nag is shown instead of a scan; every other case calls WP2c(true).
/// </summary>
void StartScanBtn_Click(object sender, System.Windows.RoutedEventArgs e) {
            H1A.M1t.eSetupType setupType;
            try {
                setupType = gPkG.GPkA.uPf9();
                if (setupType == H1A.M1t.eSetupType.FullTrial || setupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER) {
                    if (!gPkG.GPkA.NEDg.oED9()) {
                        if (this.QP1b.aPEu() == "1") {
                            this.BPvw(vP2g.eTrialNag.FreeTrialOver);
                        } else {
                            this.WP2c(true);
                        }
                    } else {
                        this.WP2c(true);
                    }
                } else if (!gPkG.GPkA.NEDg.oED9()) {
                    if (this.QP1b.aPEu() == "1") {
                        this.BPvw(vP2g.eTrialNag.FreeTrialOver);
                    } else {
                        this.WP2c(true);
                    }
                } else {
                    this.WP2c(true);
                }
            } catch (System.Exception ex) {
                this.IP12.gek("StartScanBtn_Click()", ex.Message);
            }
        }
/// <summary>
/// Acts only while tPO0 is true. It runs the "sbHideRightMenu" storyboard, clears pnlRegister's
/// effect and flips tPO0, so a repeat call does nothing until the flag is set again.
/// </summary>
public void rPBr() {
            try {
                if (tPO0) {
                    this.bPRf("sbHideRightMenu", btnShowMenu, btnShowMenu, pnlRightMenu);
                    this.pnlRegister.Effect = null;
                    tPO0 = !tPO0;
                }
            } catch (System.Exception ex) {
                this.IP12.gek("f_hideRightPanel()", ex.Message);
            }
        }
void TextBlock_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            try {
                // Only the left button drags. DragMove returns after the button is released, and
                // only then is the right panel hidden.
                if (e != null && e.ChangedButton == System.Windows.Input.MouseButton.Left) {
                    DragMove();
                    this.rPBr();
                }
            } catch (System.Exception ex) {
                this.IP12.gek("TextBlock_MouseDown()", ex.Message);
            }
        }
void TextBlock_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            try {
                if (gPkG.GPkA.xPiM) {}
            } catch (System.Exception ex) {
                this.IP12.gek("TextBlock_PreviewMouseDown()", ex.Message);
            }
        }
/// <summary>
/// Creates a half-opaque, black, borderless window owned by this one and kept out of the taskbar.
/// AllowsTransparency is set before Show, which WPF requires. Position and size are copied once,
/// and a second call while an overlay exists does nothing, so overlays never stack.
/// </summary>
public void uPBV(System.Windows.Window a) {
            try {
                if (IPJ2 == null) {
                    IPJ2 = new Window();
                    IPJ2.Owner = this;
                    IPJ2.ShowInTaskbar = false;
                    IPJ2.Background = System.Windows.Media.Brushes.Black;
                    IPJ2.Opacity = 0.5;
                    IPJ2.AllowsTransparency = true;
                    IPJ2.WindowStyle = WindowStyle.None;
                    IPJ2.WindowState = WindowState.Normal;
                    IPJ2.Top = this.Top;
                    IPJ2.Left = this.Left;
                    IPJ2.Height = this.Height;
                    IPJ2.Width = this.Width;
                    IPJ2.Show();
                }
            } catch (System.Exception ex) {
                this.IP12.gek("ApplyEffect()", ex.Message);
            }
        }
/// <summary>
/// Closes and forgets the overlay, then toggles Topmost on and off to bring this window forward and
/// focuses it. Without an overlay, the reactivation is skipped as well.
/// </summary>
public void JPBR(System.Windows.Window a) {
            try {
                if (IPJ2 != null) {
                    IPJ2.Close();
                    IPJ2 = null;
                    Activate();
                    Topmost = true;
                    Topmost = false;
                    this.Focus();
                }
            } catch (System.Exception ex) {
                this.IP12.gek("ClearEffect()", ex.Message);
            }
        }
/// <summary>
/// Stops sP1a if it exists. It then exits through the tray exit path when ExitOnClose is set, or
/// otherwise hides to the tray with a balloon.
/// </summary>
void btnClose_Click(object sender, System.Windows.RoutedEventArgs e) {
            try {
                if (sP1a != null) {
                    sP1a.Stop();
                }
                if (AVo.gVH.fvJ.ExitOnClose) {
                    MenuItem_Exit_Click(null, null);
                } else {
                    this.fPB8(true);
                }
            } catch (System.Exception ex) {
                this.IP12.gek("btnClose_Click()", ex.Message);
            }
        }
/// <summary>
/// Minimizes, makes the tray icon visible and hides the window. When a is true, a balloon is shown
/// with 3 passed as its timeout.
/// </summary>
public void fPB8(bool a = true) {
            try {
                this.WindowState = WindowState.Minimized;
                hPJB.Visible = true;
                Hide();
                if (a) {
                    this.IPBv(3, hPGs.BPGj.LoadString("IDS_DU_APP_NAME"), hPGs.BPGj.LoadString("IDS_SELLENOR_RUNNING_IN_BACKGROUND"), null);
                }
            } catch (System.Exception ex) {
                this.IP12.gek("sendAppToTray | Exception | ", ex.Message);
            }
        }
/// <summary>
/// Forwards to pPBq with string.Empty as the fourth argument.
/// </summary>
public void IPBv(int a, string c, string d, object e = null) {
            this.pPBq(a, c, d, string.Empty, e);
        }
/// <summary>
/// Each handler is removed before it is added. Removing a handler that is not attached has no
/// effect, so repeated calls leave exactly one subscription of each.
/// </summary>
public void pPBq(int a, string c, string d, string e, object f = null) {
            try {
                hPJB.BalloonTipText = d;
                hPJB.BalloonTipTitle = c;
                hPJB.ShowBalloonTip(a);
                hPJB.Tag = f;
                hPJB.BalloonTipClicked -= new System.EventHandler(this.NotifyIcon_BalloonTipClicked);
                hPJB.BalloonTipClicked += new System.EventHandler(this.NotifyIcon_BalloonTipClicked);
                hPJB.DoubleClick -= new System.EventHandler(this.NotifyIcon_DoubleClick);
                hPJB.DoubleClick += new System.EventHandler(this.NotifyIcon_DoubleClick);
                hPJB.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_MouseDown);
                hPJB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_MouseDown);
            } catch (System.Exception ex) {
                this.IP12.gek("ShowNotifyIcon | Exception | ", ex.Message);
            }
        }
/// <summary>
/// Sets the icon and the hover text from hPiD, wires only the double-click and mouse-down handlers
/// (without duplicates), and shows the icon.
/// </summary>
public void BPBm() {
            try {
                hPJB.Icon = WelteRo.Properties.Resources.apc;
                hPJB.Text = gPkG.GPkA.hPiD;
                hPJB.DoubleClick -= new System.EventHandler(this.NotifyIcon_DoubleClick);
                hPJB.DoubleClick += new System.EventHandler(this.NotifyIcon_DoubleClick);
                hPJB.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_MouseDown);
                hPJB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_MouseDown);
                hPJB.Visible = true;
            } catch (System.Exception ex) {
                this.IP12.gek("ShowNotifyIcon_FirstTime | Exception | ", ex.Message);
            }
        }
void NotifyIcon_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                // A new context menu is built on every right-button press and replaces the
                // previous one.
                if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                    hPJB.ContextMenu = CreateNotifiedContextMenu();
                }
            } catch (System.Exception ex) {
                this.IP12.gek("NotifyIcon1_MouseDown | Exception | ", ex.Message);
            }
        }
void NotifyIcon_BalloonTipClicked(object sender, System.EventArgs e) {
            try {
                Show();
                WindowState = WindowState.Normal;
            } catch (System.Exception ex) {
                this.IP12.gek("notifyIcon1_BalloonTipClicked | Exception | ", ex.Message);
            }
        }
/// <summary>
/// Unlike the balloon click, a double-click calls qP8r before showing and restoring the window.
/// </summary>
void NotifyIcon_DoubleClick(object sender, System.EventArgs e) {
            try {
                this.qP8r();
                Show();
                WindowState = WindowState.Normal;
            } catch (System.Exception ex) {
                this.IP12.gek("notifyIcon1_DoubleClick | Exception | ", ex.Message);
            }
        }
/// <summary>
/// Calls Show only when the window is hidden, then restores it, brings it forward with the Topmost
/// toggle and focuses it.
/// </summary>
void MenuItem_Show_Click(object sender, System.EventArgs e) {
            try {
                if (!IsVisible) {
                    Show();
                }
                WindowState = WindowState.Normal;
                Activate();
                Topmost = true;
                Topmost = false;
                Focus();
            } catch (System.Exception ex) {
                this.IP12.gek("MenuItem_Show_Click | Exception | ", ex.Message);
            }
        }
/// <summary>
/// Closes every open window of type LPH3.EPHJ, so only the message box shown next remains.
/// </summary>
void RemoveRunningMessageBoxes() {
            try {
                foreach(System.Windows.Window openWindow in System.Windows.Application.Current.Windows) {
                    if (openWindow is LPH3.EPHJ) {
                        ((LPH3.EPHJ) openWindow).Close();
                    }
                }
            } catch (System.Exception ex) {
                this.IP12.gek("f_RemoveMessageBoxRunningApplication | Exception | ", ex.Message);
            }
        }
void MenuItem_Exit_Click(object sender, System.EventArgs e) {
            string backupStatus;
            bool isRegistered;
            bool showNag;
            System.Collections.IEnumerator windowEnumerator;
            System.Windows.Window openWindow;
            System.IDisposable disposableEnumerator;
            p6u.m6y.eUTM_BTN_TYPE buttonType;
            vP2g.AppActions action;
            try {
                // VP15 is set to true first, even when the exit is then refused below.
                vP2g.VP15 = true;
                backupStatus = System.Convert.ToString(gPCY.LPC3.EPCK("BackupRestore_Status", ""));
                // A stored BackupRestore_Status of "1", or EPRh() returning true, refuses the
                // exit. The window is brought forward, open message boxes are closed, and an
                // "already running" message is shown.
                if (!string.IsNullOrEmpty(backupStatus) && backupStatus == "1") {
                    Show();
                    WindowState = WindowState.Normal;
                    Activate();
                    Topmost = true;
                    Topmost = false;
                    Focus();
                    this.RemoveRunningMessageBoxes();
                    LPH3.EPHJ.aPHa(this, hPGs.BPGj.LoadString("IDS_PROCESS_ALREADY_RUNNING"), gPkG.GPkA.KPfb(), MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                } else if (this.EPRh()) {
                    Show();
                    WindowState = WindowState.Normal;
                    Activate();
                    Topmost = true;
                    Topmost = false;
                    Focus();
                    this.RemoveRunningMessageBoxes();
                    LPH3.EPHJ.aPHa(this, hPGs.BPGj.LoadString("IDS_PROCESS_ALREADY_RUNNING"), gPkG.GPkA.KPfb(), MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                } else {
                    // When wP3G is set, YP3o is called with ePRD wrapped as the callback before
                    // the exit decision is made.
                    if (kP3j.tP3n.wP3G) {
                        kP3j.tP3n.YP3o(KPeD.zPeL.qPec, KPeD.zPeL.IPeQ, new kP3j.tP3n.bEjY(ePRD));
                    }
                    if (gPkG.GPkA.NEDg.oED9()) {
                        isRegistered = gPkG.GPkA.NEDg.rEDl();
                    } else {
                        isRegistered = true;
                    }
                    // isRegistered is true when rEDl() is true or oED9() is false. In that case
                    // the click is logged, the window is restored, and the BeforeExit nag is shown
                    // unless a window named FrmFreeTrialExpiredNag is already open. The process
                    // keeps running.
                    if (isRegistered) {
                        showNag = true;
                        // The enumerator is walked by hand and disposed in finally when it
                        // implements IDisposable, matching what foreach would do.
                        windowEnumerator = System.Windows.Application.Current.Windows.GetEnumerator();
                        try {
                            while (windowEnumerator.MoveNext()) {
                                openWindow = (System.Windows.Window)windowEnumerator.Current;
                                if (openWindow != null && openWindow.Name == "FrmFreeTrialExpiredNag") {
                                    showNag = false;
                                    break;
                                }
                            }
                        } finally {
                            disposableEnumerator = windowEnumerator as System.IDisposable;
                            if (disposableEnumerator != null) {
                                disposableEnumerator.Dispose();
                            }
                        }
                        buttonType = (p6u.m6y.eUTM_BTN_TYPE.btnExitFromTray);
                        string buttonName = buttonType.ToString();
                        action = (AppActions.BTN_Click);
                        this.zP8O(buttonName, action.ToString(), true, false, "", "", "", "", "");
                        this.qP8r();
                        Show();
                        WindowState = WindowState.Normal;
                        Activate();
                        Topmost = true;
                        Topmost = false;
                        Focus();
                        if (showNag) {
                            this.BPvw(vP2g.eTrialNag.BeforeExit);
                        }
                    } else {
                        // When isRegistered is false, the click is logged and the window closes.
                        // Environment.Exit(0) then ends the process even if other foreground
                        // threads are still running.
                        buttonType = (p6u.m6y.eUTM_BTN_TYPE.btnExitFromTray);
                        string buttonName = buttonType.ToString();
                        action = (AppActions.BTN_Click);
                        this.zP8O(buttonName, action.ToString(), true, false, "", "", "", "", "");
                        Close();
                        System.Windows.Forms.Application.Exit();
                        System.Environment.Exit(0);
                    }
                }
            } catch (System.Exception ex) {
                this.IP12.gek("MenuItem_Exit_Click | Exception | ", ex.Message);
            }
        }
}
}
