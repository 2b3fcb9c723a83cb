/*
 * Refreshes the window's result panels and home-screen tiles from scan counters kept in shared
 * state (hQMj.gQMs and hQcn.QQc2). This covers malware, identity traces, invalid registry entries,
 * junk files and temp files. Most refresh methods first check that their panel object exists. They
 * then rewrite a count as a coloured number Run followed by a singular or plural resource string,
 * set the tile's Tag to the count (null at zero), and pass the count to pQZw. Other methods toggle
 * ScanningGif visibility or show completion message boxes through LQqO.iQq1.VQqX. A further group
 * drives an update dialog held in hQ83, which TQLH creates, sQLy shows modally and pQL9 closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;

namespace aQ6A {
public partial class BQ6F : Window, IComponentConnector, IStyleConnector {
/// <summary>
/// Creates XQ4N on first use, then binds the malware result list. The emptiness test reads dQ3e,
/// while the collection that gets bound is dQ3k.
/// </summary>
private void CQhM() {
if ((XQ4N == null)) {
XQ4N = new cQNb.lQNf();
}
if ((dQ3e.Count == 0)) {
XQ4N.MalwareResultListView.ItemsSource = null;
XQ4N.MalCleanBtn.IsEnabled = false;
}
else {
// ItemsSource is cleared before being set again, so the ListView rebuilds its view even when dQ3k
// is the same instance as before.
XQ4N.MalwareResultListView.ItemsSource = null;
XQ4N.MalwareResultListView.ItemsSource = dQ3k;
XQ4N.MalCleanBtn.IsEnabled = true;
CollectionView view = ((CollectionView)(CollectionViewSource.GetDefaultView(XQ4N.MalwareResultListView.ItemsSource)));
PropertyGroupDescription groupDescription = new PropertyGroupDescription("");
// The existing group descriptions are cleared before one is added, so repeated calls do not stack
// groupings on the shared default view.
view.GroupDescriptions.Clear();
view.GroupDescriptions.Add(groupDescription);
}
// PQOh and iQZ0 run in this order whether or not the list was empty.
PQOh();
iQZ0();
}

/// <summary>
/// Hides the update dialog's close button, and YQhS makes it visible again; both do nothing until
/// TQLH has created hQ83.
/// </summary>
private void dQhW() {
if ((hQ83 != null)) {
hQ83.btnUpdateClose.Visibility = Visibility.Hidden;
}
}

private void YQhS() {
if ((hQ83 != null)) {
hQ83.btnUpdateClose.Visibility = Visibility.Visible;
}
}

/// <summary>
/// Publishes the malware count gQgu to the XQ4N panel and the AQ4h tile. Above one, the Tag always
/// holds the count and the tile text uses the INSTALL_TOTAL key. At one or zero, the NOTINSTALL key
/// is used and Tag becomes null only at zero. Example: gQgu = 3 yields a coloured "3 " followed by
/// the plural string.
/// </summary>
private void bQhg() {
if ((hQMj.gQMs.gQgu > 1)) {
if ((XQ4N != null)) {
XQ4N.txtMalEntries.Inlines.Clear();
// The number gets its own Run with the kQ8a foreground, so only the digits are coloured and the
// label Run after it keeps default styling.
XQ4N.txtMalEntries.Inlines.Add(new System.Windows.Documents.Run(hQMj.gQMs.gQgu + " ") {
Foreground = kQ8a});
if ((hQMj.gQMs.gQgu <= 1)) {
XQ4N.txtMalEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("OverallListEntrySingling")));
}
else {
XQ4N.txtMalEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("OverallListEntriesPlural")));
}
}
TbMalwareProtection.Tag = hQMj.gQMs.gQgu;
if ((AQ4h != null)) {
AQ4h.ItemViewDetails.Text = String.Format(HQb2.uQbp.LoadString("IDS_HOME_INSTALL_TOTAL_DESC"), hQMj.gQMs.gQgu);
pQZw(AQ4h, hQMj.gQMs.gQgu);
}
}
else {
if ((XQ4N != null)) {
XQ4N.txtMalEntries.Inlines.Clear();
XQ4N.txtMalEntries.Inlines.Add(new System.Windows.Documents.Run(hQMj.gQMs.gQgu + " ") {
Foreground = kQ8a});
if ((hQMj.gQMs.gQgu <= 1)) {
XQ4N.txtMalEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("OverallListEntrySingling")));
}
else {
XQ4N.txtMalEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("OverallListEntriesPlural")));
}
}
if ((hQMj.gQMs.gQgu == 0)) {
TbMalwareProtection.Tag = null;
}
else {
TbMalwareProtection.Tag = hQMj.gQMs.gQgu;
}
if ((AQ4h != null)) {
AQ4h.ItemViewDetails.Text = String.Format(HQb2.uQbp.LoadString("IDS_HOME_NOTINSTALL_TOTAL_DESC"), hQMj.gQMs.gQgu);
pQZw(AQ4h, hQMj.gQMs.gQgu);
}
}
if ((XQ4N != null)) {
// tQMq supplies the category count shown in tbMalCategories. The progress label reads "1 / 1" for
// at most one category and "1 / 4" otherwise; for example, 7 categories still show "1 / 4".
int TotalMalwareCategories = hQMj.gQMs.tQMq();
if ((TotalMalwareCategories <= 1)) {
XQ4N.tbCategoriesScanned.Text = HQb2.uQbp.LoadString("ScanProTitleMalwareScanning") + " 1 / 1";
}
else {
XQ4N.tbCategoriesScanned.Text = HQb2.uQbp.LoadString("ScanProTitleMalwareScanning") + " 1 / 4";
}
XQ4N.tbMalCategories.Text = Convert.ToString(TotalMalwareCategories);
}
}

/// <summary>
/// Publishes the identity-trace count QQ0d to the NQ4o panel and the WQ4Z tile, using str-prefixed
/// keys for the panel label. Above one, the tile uses IDENTITY_TOTAL_DESC and Tag holds the count.
/// Otherwise Tag is null at zero and the tile text comes from the PRIVACYPRO keys.
/// </summary>
private void aQh0() {
if ((hQMj.gQMs.QQ0d > 1)) {
if ((NQ4o != null)) {
NQ4o.txtTotalTraces.Inlines.Clear();
NQ4o.txtTotalTraces.Inlines.Add(new System.Windows.Documents.Run(hQMj.gQMs.QQ0d + " ") {
Foreground = kQ8a});
if ((hQMj.gQMs.QQ0d <= 1)) {
NQ4o.txtTotalTraces.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("strOverallListEntrySingling")));
}
else {
NQ4o.txtTotalTraces.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("strOverallListEntriesPlural")));
}
}
TbIdentityProtection.Tag = hQMj.gQMs.QQ0d;
if ((WQ4Z != null)) {
WQ4Z.ItemViewDetails.Text = String.Format(HQb2.uQbp.LoadString("IDS_HOME_IDENTITY_TOTAL_DESC"), hQMj.gQMs.QQ0d);
pQZw(WQ4Z, hQMj.gQMs.QQ0d);
}
}
else {
if ((NQ4o != null)) {
NQ4o.txtTotalTraces.Inlines.Clear();
NQ4o.txtTotalTraces.Inlines.Add(new System.Windows.Documents.Run(hQMj.gQMs.QQ0d + " ") {
Foreground = kQ8a});
if ((hQMj.gQMs.QQ0d <= 1)) {
NQ4o.txtTotalTraces.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("strOverallListEntrySingling")));
}
else {
NQ4o.txtTotalTraces.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("strOverallListEntriesPlural")));
}
}
if ((hQMj.gQMs.QQ0d == 0)) {
TbIdentityProtection.Tag = null;
}
else {
TbIdentityProtection.Tag = hQMj.gQMs.QQ0d;
}
if ((WQ4Z != null)) {
if ((hQMj.gQMs.QQ0d <= 1)) {
WQ4Z.ItemViewDetails.Text = String.Format(HQb2.uQbp.LoadString("IDS_HOME_PRIVACYPRO_FIRST_DESC"), hQMj.gQMs.QQ0d);
}
else {
WQ4Z.ItemViewDetails.Text = String.Format(HQb2.uQbp.LoadString("IDS_HOME_PRIVACYPRO_MANY-DESC"), hQMj.gQMs.QQ0d);
}
pQZw(WQ4Z, hQMj.gQMs.QQ0d);
}
}
}

/// <summary>
/// Shows the CQMW text under the malware-scan title, then clears qQ32 after the call returns.
/// </summary>
private void hQhT() {
LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString("ScanProTitleMalwareScan"), hQMj.gQMs.CQMW(), MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
qQ32 = false;
}

/// <summary>
/// Hides the AQ4h spinner; MQhz, AQLV and fQLQ each show it, and all of them skip the work while
/// AQ4h is null.
/// </summary>
private void VQhx() {
if ((AQ4h != null)) {
AQ4h.ScanningGif.Visibility = Visibility.Hidden;
}
}

private void MQhz() {
if ((AQ4h != null)) {
AQ4h.ScanningGif.Visibility = Visibility.Visible;
}
}

private void AQLV() {
if ((AQ4h != null)) {
AQ4h.ScanningGif.Visibility = Visibility.Visible;
}
}

private void fQLQ() {
if ((AQ4h != null)) {
AQ4h.ScanningGif.Visibility = Visibility.Visible;
}
}

/// <summary>
/// Shows the same message box as hQhT but with the install-done title, and after clearing qQ32
/// calls JQ4m.FRx(true).
/// </summary>
private void UQLE() {
LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString("IDS_HOME_INSTALL_STATUS_DONE"), hQMj.gQMs.CQMW(), MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
qQ32 = false;
JQ4m.FRx(true);
}

private void hQLd() {
// Creates WQ4O if it is missing, so the spinner can be hidden even when that panel was never
// built.
if ((WQ4O == null)) {
WQ4O = new QQor.PQoa();
}
WQ4O.ScanningGif.Visibility = Visibility.Hidden;
}

/// <summary>
/// QQ6z(this) runs before the dialog is built. The new VQed is owned by this window. GQAn is
/// removed before being added, so the close button ends up with exactly one subscription to it.
/// </summary>
private void TQLH() {
this.QQ6z(this);
hQ83 = new lQeH.VQed();
hQ83.Owner = this;
hQ83.Activate();
// The format string contains only {0}, so the label is "New Version" followed directly by the
// loaded resource string.
hQ83.lblNewAppVersion.Text = String.Format("New Version{0}", HQb2.uQbp.LoadString("IDS_SECURITY_UPDATE_UPDATE_NEWDESC"), hQMj.gQMs.eQgr);
hQ83.btnUpdateClose.Visibility = Visibility.Visible;
hQ83.btnUpdateClose.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(GQAn);
hQ83.btnUpdateClose.MouseDown += new System.Windows.Input.MouseButtonEventHandler(GQAn);
}

/// <summary>
/// Requires TQLH to have run first, because hQ83 is assigned only there.
/// </summary>
private void sQLy() {
hQ83.ShowDialog();
}

/// <summary>
/// Closes the dialog if one exists, then calls kQ1V and TQF1. TQOq(false) runs only when lQ4H()
/// returns true and IQ35.Stop is false.
/// </summary>
private void pQL9() {
if ((hQ83 != null)) {
hQ83.Close();
}
this.kQ1V(this);
TQF1();
if ((lQ4H() && (IQ35.Stop == false))) {
TQOq(false);
}
}

private void GQLY() {
NQZT();
}

/// <summary>
/// Shows verifying text in the RQ41 panel; UQLl swaps in the health-scan initialize texts instead.
/// </summary>
private void NQLt() {
if ((RQ41 != null)) {
RQ41.AnalyzingPC.Text = HQb2.uQbp.LoadString("Common_Licence_Wizard_Email_VERIFYING");
RQ41.ScanProgressDesc.Text = HQb2.uQbp.LoadString("HealthScan_Please_Wait_Desc");
}
}

private void UQLl() {
if ((RQ41 != null)) {
RQ41.AnalyzingPC.Text = HQb2.uQbp.LoadString("ScanProTitleHealthScanInitialize");
RQ41.ScanProgressDesc.Text = HQb2.uQbp.LoadString("ScanProTitleHealthScanInitializeDesc");
}
}

private void SQL5() {
// The spinner is shown only when eQck is positive, whereas uQLc shows it unconditionally.
if (((MQ4G != null) && (hQcn.QQc2.eQck > 0))) {
MQ4G.ScanningGif.Visibility = Visibility.Visible;
}
}

private void uQLc() {
if ((MQ4G != null)) {
MQ4G.ScanningGif.Visibility = Visibility.Visible;
}
}

/// <summary>
/// Hides the MQ4G spinner. When a registry panel xQ42 already exists, it is replaced by a fresh one
/// from EQ1N, placed into TbInvalidRegistry and initialised with vQo4.
/// </summary>
private void pQLB() {
if ((MQ4G != null)) {
MQ4G.ScanningGif.Visibility = Visibility.Hidden;
}
if ((xQ42 != null)) {
xQ42 = EQ1N();
TbInvalidRegistry.Content = xQ42;
xQ42.vQo4();
// When KQSI is null or empty, an mBP is created and sB0 called; any exception is swallowed, so the
// panel refresh still continues.
if (((hQMj.gQMs.KQSI == null) 
            || (hQMj.gQMs.KQSI.Count <= 0))) {
try {
                    uBN.mBP pConnect = new uBN.mBP();
                    pConnect.sB0();
                    pConnect = null;
} catch (System.Exception) {
}
}
xQ42.tbCategoriesScanned.Text = HQb2.uQbp.LoadString("REGISTRYCLEAN_Title") + " 1 / 5";
// The category count falls back to 0 when KQSI is null.
xQ42.tbRCPCategories.Text = Convert.ToString(((hQMj.gQMs.KQSI == null) ? 0 : hQMj.gQMs.KQSI.Count));
xQ42.txtInvalidRegEntries.Inlines.Clear();
xQ42.txtInvalidRegEntries.Inlines.Add(new System.Windows.Documents.Run(hQcn.QQc2.eQck + " ") {
Foreground = kQ8a});
if ((hQcn.QQc2.eQck <= 1)) {
xQ42.txtInvalidRegEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("OverallListEntrySingling")));
}
else {
xQ42.txtInvalidRegEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("OverallListEntriesPlural")));
}
if ((hQcn.QQc2.eQck > 0)) {
xQ42.RCPCleanBtn.IsEnabled = true;
}
else {
xQ42.RCPCleanBtn.IsEnabled = false;
}
}
// The tile text switches from the ITEMS key to the ITEM key when eQck is one or less. Example:
// eQck = 1 uses ITEM and sets Tag to 1, while eQck = 0 sets Tag to null.
if ((hQcn.QQc2.eQck > 1)) {
TbInvalidRegistry.Tag = hQcn.QQc2.eQck;
if ((MQ4G != null)) {
MQ4G.ItemViewDetails.Text = String.Format(HQb2.uQbp.LoadString("IDS_HOME_INVAILDREG_ITEMS"), hQcn.QQc2.eQck);
pQZw(MQ4G, hQcn.QQc2.eQck);
}
}
else {
if ((hQcn.QQc2.eQck == 0)) {
TbInvalidRegistry.Tag = null;
}
else {
TbInvalidRegistry.Tag = hQcn.QQc2.eQck;
}
if ((MQ4G != null)) {
MQ4G.ItemViewDetails.Text = String.Format(HQb2.uQbp.LoadString("IDS_HOME_INVAILDREG_ITEM"), hQcn.QQc2.eQck);
pQZw(MQ4G, hQcn.QQc2.eQck);
}
}
}

/// <summary>
/// Hides WQ4O's spinner and shows its details image. It then rebuilds the junk panel from PQ1o,
/// places it in TbJunkCleaner and calls vQo6. The total size comes from ghW.nhM.ELZ applied to
/// YQgf.
/// </summary>
private void iQL6() {
if ((WQ4O == null)) {
WQ4O = new QQor.PQoa();
}
WQ4O.ScanningGif.Visibility = Visibility.Hidden;
WQ4O.ItemDetailsImage.Visibility = Visibility.Visible;
if ((WQ4O != null)) {
mQ4X = PQ1o();
TbJunkCleaner.Content = mQ4X;
mQ4X.vQo6();
if ((hQMj.gQMs.pQgU > 1)) {
mQ4X.txtJunkEntries.Inlines.Clear();
mQ4X.txtJunkEntries.Inlines.Add(new System.Windows.Documents.Run(Convert.ToString(hQMj.gQMs.pQgU) + " ") {
Foreground = kQ8a});
if ((hQMj.gQMs.pQgU <= 1)) {
mQ4X.txtJunkEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("IDS_ComJun_JunkList_Item")));
}
else {
mQ4X.txtJunkEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("IDS_ComJun_JunkList_Items")));
}
mQ4X.tbJunkTotalSize.Text = ghW.nhM.ELZ(hQMj.gQMs.YQgf);
mQ4X.tbRecoverspace.Text = HQb2.uQbp.LoadString("IDS_ComJun_JunkList_Txt_Recover_Space") + " : ";
}
else {
// For a pQgU of one or less, the recover label uses the RECOVERED key instead of the recover-space
// key.
mQ4X.txtJunkEntries.Inlines.Clear();
mQ4X.txtJunkEntries.Inlines.Add(new System.Windows.Documents.Run(Convert.ToString(hQMj.gQMs.pQgU) + " ") {
Foreground = kQ8a});
if ((hQMj.gQMs.pQgU <= 1)) {
mQ4X.txtJunkEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("IDS_ComJun_JunkList_Items")));
}
else {
mQ4X.txtJunkEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("IDS_ComJun_JunkList_Item")));
}
mQ4X.tbJunkTotalSize.Text = ghW.nhM.ELZ(hQMj.gQMs.YQgf);
mQ4X.tbRecoverspace.Text = HQb2.uQbp.LoadString("IDS_REG_BACKUP_TITLE_RECOVERED") + " : ";
}
}
}

/// <summary>
/// Applies the same junk-panel steps to temp files: uQ4F, pQ17, TbTempFiles and DQod, with IQg0 as
/// the count and zQgT as the size.
/// </summary>
private void iQL1() {
if ((uQ4F == null)) {
uQ4F = new QQor.PQoa();
}
uQ4F.ScanningGif.Visibility = Visibility.Hidden;
uQ4F.ItemDetailsImage.Visibility = Visibility.Visible;
if ((uQ4F != null)) {
bQ4P = pQ17();
TbTempFiles.Content = bQ4P;
bQ4P.DQod();
if ((hQMj.gQMs.IQg0 > 1)) {
bQ4P.txtTempEntries.Inlines.Clear();
bQ4P.txtTempEntries.Inlines.Add(new System.Windows.Documents.Run(hQMj.gQMs.IQg0 + " ") {
Foreground = kQ8a});
if ((hQMj.gQMs.IQg0 <= 1)) {
bQ4P.txtTempEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("IDS_ComJun_JunkList_Item")));
}
else {
bQ4P.txtTempEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("IDS_ComJun_JunkList_Items")));
}
bQ4P.tbTempTotalSize.Text = ghW.nhM.ELZ(hQMj.gQMs.zQgT);
bQ4P.tbRecoverspaceTemp.Text = HQb2.uQbp.LoadString("IDS_REG_BACKUP_TITLE_RECOVER") + " : ";
}
else {
bQ4P.txtTempEntries.Inlines.Clear();
bQ4P.txtTempEntries.Inlines.Add(new System.Windows.Documents.Run(hQMj.gQMs.IQg0 + " ") {
Foreground = kQ8a});
if ((hQMj.gQMs.IQg0 <= 1)) {
bQ4P.txtTempEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("IDS_ComJun_JunkList_Items")));
}
else {
bQ4P.txtTempEntries.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("IDS_ComJun_JunkList_Item")));
}
bQ4P.tbTempTotalSize.Text = ghW.nhM.ELZ(hQMj.gQMs.zQgT);
bQ4P.tbRecoverspaceTemp.Text = HQb2.uQbp.LoadString("IDS_REG_BACKUP_TITLE_RECOVERED") + " : ";
}
}
}

/// <summary>
/// Updates only the registry tile text and Tag, not the panel. cQGM is called even when MQ4G is
/// null.
/// </summary>
private void iQLO() {
if ((MQ4G != null)) {
if ((hQcn.QQc2.eQck > 1)) {
MQ4G.ItemViewDetails.Text = String.Format(HQb2.uQbp.LoadString("IDS_HOME_INVAILDREG_ITEMS"), hQcn.QQc2.eQck);
pQZw(MQ4G, hQcn.QQc2.eQck);
TbInvalidRegistry.Tag = hQcn.QQc2.eQck;
}
else {
MQ4G.ItemViewDetails.Text = String.Format(HQb2.uQbp.LoadString("IDS_HOME_INVAILDREG_ITEM"), hQcn.QQc2.eQck);
pQZw(MQ4G, hQcn.QQc2.eQck);
if ((hQcn.QQc2.eQck == 0)) {
TbInvalidRegistry.Tag = null;
}
else {
TbInvalidRegistry.Tag = hQcn.QQc2.eQck;
}
}
}
cQGM();
}

private void AQLF() {
if ((MQ4G != null)) {
MQ4G.ScanningGif.Visibility = Visibility.Hidden;
}
}

/// <summary>
/// Swaps the Stop button for Rescan and enables Clean only when eQck is positive.
/// </summary>
private void fQLA() {
xQ42.RCPStopBtn.Visibility = Visibility.Hidden;
xQ42.RCPRescanBtn.Visibility = Visibility.Visible;
if ((hQcn.QQc2.eQck > 0)) {
xQ42.RCPCleanBtn.IsEnabled = true;
}
else {
xQ42.RCPCleanBtn.IsEnabled = false;
}
}

private void AQLG() {
xQ42.RCPStopBtn.Visibility = Visibility.Hidden;
xQ42.RCPRescanBtn.Visibility = Visibility.Visible;
if ((hQcn.QQc2.eQck > 0)) {
xQ42.RCPCleanBtn.IsEnabled = true;
}
else {
xQ42.RCPCleanBtn.IsEnabled = false;
}
// With no entries and OQ3P set, shows the no-registry message and clears OQ3P, so later calls do
// not show it again until OQ3P is set anew.
if ((hQcn.QQc2.eQck < 1)) {
if ((OQ3P == true)) {
xQ42.txtNoItemfound.Text = HQb2.uQbp.LoadString("NO_REGISTRY_TO_CLEAN");
xQ42.txtNoItemfound.Visibility = Visibility.Visible;
OQ3P = false;
}
}
}

private void QQLZ() {
if ((MQ4G != null)) {
MQ4G.ScanningGif.Visibility = Visibility.Hidden;
}
}

/// <summary>
/// Clears the tile Tag and replaces TbInvalidRegistry's content with whatever WQ1B builds from its
/// two string arguments.
/// </summary>
private void NQLh() {
string Items = String.Format(HQb2.uQbp.LoadString("IDS_HOME_INVAILDREG_ITEM"), Convert.ToString(hQMj.gQMs.GQgG));
if ((hQMj.gQMs.GQgG > 1)) {
Items = String.Format(HQb2.uQbp.LoadString("IDS_HOME_INVAILDREG_ITEMS"), Convert.ToString(hQMj.gQMs.GQgG));
}
else {
Items = String.Format(HQb2.uQbp.LoadString("IDS_HOME_INVAILDREG_ITEM"), Convert.ToString(hQMj.gQMs.GQgG));
}
TbInvalidRegistry.Tag = null;
TbInvalidRegistry.Content = WQ1B(@"oemzglls\lh.sej", "\u006b\u0065\u0079\u005f\u0072\u0065\u0067\u0065\u0064\u0069\u0074\u0065\u0063\u0074\u0065\u0064\u0065\u0076");
}

/// <summary>
/// Switches the EQ8Q link to its loader with the C1 text. It also disables the link on all four of
/// QQ4z, rQ8V, EQ8Q and aQ8E, so none of them can be clicked while this install runs.
/// </summary>
private void cQLL() {
EQ8Q.UKP_LinkInstallNow.Visibility = Visibility.Hidden;
EQ8Q.UK_Install_Loader.Visibility = Visibility.Visible;
EQ8Q.UK_Install_Loader.Text = HQb2.uQbp.LoadString("IDS_HOME_AGREE_C1");
QQ4z.UKP_LinkInstallNow.IsEnabled = false;
rQ8V.UKP_LinkInstallNow.IsEnabled = false;
EQ8Q.UKP_LinkInstallNow.IsEnabled = false;
aQ8E.UKP_LinkInstallNow.IsEnabled = false;
}

/// <summary>
/// Does the same for rQ8V with the C2 text, disabling the same four links.
/// </summary>
private void YQL4() {
rQ8V.UKP_LinkInstallNow.Visibility = Visibility.Hidden;
rQ8V.UK_Install_Loader.Visibility = Visibility.Visible;
rQ8V.UK_Install_Loader.Text = HQb2.uQbp.LoadString("IDS_HOME_AGREE_C2");
QQ4z.UKP_LinkInstallNow.IsEnabled = false;
rQ8V.UKP_LinkInstallNow.IsEnabled = false;
EQ8Q.UKP_LinkInstallNow.IsEnabled = false;
aQ8E.UKP_LinkInstallNow.IsEnabled = false;
}
}
}
