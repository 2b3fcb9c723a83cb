/*
 * Drives the promotional and reminder windows shown from the main window: a timed discount offer,
 * event prompts, a registration dialog, and the handlers that close them, log an action or open a
 * purchase page. aQAm builds and shows the offer dialog only when its status checks pass, then
 * counts the showing through vQ4R and may schedule the next reminder through MQAb. MQAb, nQAf and
 * GQAW each set the next reminder time in XQ4u and pass it to XQGV. The fields eQ8c, kQ86, TQ8B,
 * jQ8l and hQ85 hold open prompts, and handlers set them to null after closing them, so later
 * calls test for null first. XQAu starts the one-second DispatcherTimer kQ8L, which oQAv and rQAU
 * stop. Failures inside the method bodies are caught and mostly logged, so they do not reach the
 * caller.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Threading;
using IQ7J;
using XQkL;
namespace aQ6A
{
public partial class BQ6F : Window, IComponentConnector, IStyleConnector
{
/// <summary>
/// The offer is shown only when iQSL is false, eSn() is true, lQgS is true and xQgH is above zero.
/// If xQgH is zero or below, the dialog is skipped and a reminder is scheduled through MQAb. If
/// iQSL is set, a scheduled task is removed instead, and QWa is called with one of two strings
/// chosen by AutoLaunch.
/// </summary>
public void aQAm()
{
try {

VQ64();
if (!hQMj.gQMs.iQSL) {
if (IOR.FOu.aZp.eSn()) {
if (hQMj.gQMs.lQgS) {
if (hQMj.gQMs.xQgH > 0L) {
eQ8c = new RQkh();
eQ8c.lblLimitedOffer.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-934661261 - -1876099894 ^ 941502267));
eQ8c.lblTimeLeft.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1278293086 + -708055610 ^ -1986420562));
eQ8c.lbl50Per.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934876168));
eQ8c.lblAditionalDiscount.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2076698684 ^ 2076504604));
eQ8c.lblNagDesc.Inlines.Clear();
eQ8c.lblNagDesc.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(1617951909 ^ 1617749701)) + hECL.BECh.EECs(-1484225169 ^ -1484218735)));
// xQgH fills the bold middle run, and its value picks the format template: 1 selects the first
// template and 5 selects the second.
if (hQMj.gQMs.xQgH <= 1L) {
eQ8c.lblNagDesc.Inlines.Add(new System.Windows.Documents.Run(string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(2147257168 ^ 2147455446)), hQMj.gQMs.xQgH) + hECL.BECh.EECs(-437295454 ^ -437289636)) {
Foreground = aQ8i, FontSize = 15, FontWeight = System.Windows.FontWeights.Bold
});
} else {
eQ8c.lblNagDesc.Inlines.Add(new System.Windows.Documents.Run(string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-905931215 << 5 ^ 1074912484)), hQMj.gQMs.xQgH) + hECL.BECh.EECs(-934661261 - -1876099894 ^ 941436247)) {
Foreground = aQ8i, FontSize = 15, FontWeight = System.Windows.FontWeights.Bold
});
}
eQ8c.lblNagDesc.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1677025593 ^ -1677097923)) + hECL.BECh.EECs(~-840260243 ^ 840253804)));
eQ8c.lblNagDesc.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1715264717 + -263343556 ^ -1978413481))));
eQ8c.BtnFixNowItems.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323410815));
oQGh();
// Each handler is removed before it is added, so a repeated call never attaches it twice. On a new
// RQkh the removal has no effect.
eQ8c.BtnFixNowItems.Click -= new System.Windows.RoutedEventHandler(oQAv);
eQ8c.BtnFixNowItems.Click += new System.Windows.RoutedEventHandler(oQAv);
eQ8c.CloseICon.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(rQAU);
eQ8c.CloseICon.MouseDown += new System.Windows.Input.MouseButtonEventHandler(rQAU);
eQ8c.BtnSettings.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(fQAi);
eQ8c.BtnSettings.MouseDown += new System.Windows.Input.MouseButtonEventHandler(fQAi);
kQG9(Nags.Nag50PerTray.ToString(), AppActions.Show.ToString(), true, true, "", "", kQ8X, "", "");
eQ8c.Activate();
eQ8c.Topmost = true;
// The countdown must start before ShowDialog, because ShowDialog blocks. The lines after it run
// only once the user has dismissed the offer.
XQAu();
eQ8c.ShowDialog();
// The shown counter is read, incremented and stored, so 2 becomes 3. MQAb later compares ozq()
// against 3 to decide whether to schedule again.
int shownCount = vQ4R.ozq();
shownCount = shownCount + 1;
vQ4R.pzC(shownCount);
DeleteScheduleTask(hECL.BECh.EECs(2131299451 ^ 2131328735));
// AQge decides whether another reminder is scheduled after this showing.
if (hQMj.gQMs.AQge) {
MQAb(hECL.BECh.EECs(66614342 ^ 66586338));
}
} else {
MQAb(hECL.BECh.EECs(881368910 << 2 ^ -769519716));
}
}
} else {
DeleteScheduleTask(hECL.BECh.EECs(1240669900 ^ 1240689768));
if (IOR.FOu.aZp.AutoLaunch) {
IOR.FOu.aZp.QWa(hECL.BECh.EECs(-1278293086 + -708055610 ^ -1986416740));
} else {
IOR.FOu.aZp.QWa(hECL.BECh.EECs(-(-390290024) ^ 390200590));
}
}
}
} catch (Exception ex) {
NQ4T.Oc0(hECL.BECh.EECs(-934661261 - -1876099894 ^ 941501705), ex);
}
}
/// <summary>
/// Copies the window, event, message and showNag flag into a TEr9 context, so the deferred cErY
/// call sees these values. The context's action is handed to IQ6v only when eSn() and lQgS are both
/// true; otherwise nothing happens.
/// </summary>
public void dQAI(eTrayNagEvents trayNagEvent, string message, bool showNag = true)
{
TEr9 nagContext = new TEr9();
nagContext.zErt = this;
nagContext.UErl = trayNagEvent;
nagContext.UEr5 = showNag;
nagContext.WErc = message;
try {

if (IOR.FOu.aZp.eSn()) {
if (hQMj.gQMs.lQgS) {
IQ6v(new Action(nagContext.cErY));
}
}
} catch (Exception ex) {
NQ4T.Oc0(hECL.BECh.EECs(1349317165 ^ 1349511565), ex);
}
}
/// <summary>
/// Adjusts kQ86's fonts, widths and margins for the current language from KQUz(), compared in lower
/// case. It needs kQ86 and yQf7() to be non-null. The base layout applies to every language except
/// the one excluded by the outer test. A matching branch overrides parts of that layout, and
/// unmatched languages keep the base. Errors here are swallowed without logging.
/// </summary>
public void NQAk()
{
try {

if (kQ86 != null) {
if (cQUb.MQUf.yQf7() != null) {
if (cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(-1075924626 ^ -1075903590)) {
kQ86.lnkUpgrade.FontSize = 11;
kQ86.txtRecommended.Margin = new System.Windows.Thickness(20, 0, 0, 0);
kQ86.lnkUpgrade.Margin = new System.Windows.Thickness(20, 0, 0, 3);
kQ86.EventsNagHeading.FontSize = 16;
string language = cQUb.MQUf.yQf7().KQUz().ToLower();
if (language == hECL.BECh.EECs(419175247 >> 2 ^ 104602905)) {
kQ86.BtnNagRunScan.FontSize = 12;
} else if (language == hECL.BECh.EECs(~979156240 ^ -979347139)) {
kQ86.BtnNagRunScan.FontSize = 11;
kQ86.BtnNagRunScan.Width = 180;
kQ86.BtnNagRunScan.Margin = new System.Windows.Thickness(0, 0, 5, 0);
} else if (language == hECL.BECh.EECs(1426010200 << 2 ^ 1409185780)) {
kQ86.BtnNagRunScan.FontSize = 13;
} else if (language == hECL.BECh.EECs(400957237 >> 3 ^ 50321468)) {
kQ86.BtnNagRunScan.FontSize = 12;
kQ86.BtnNagRunScan.Width = 180;
kQ86.BtnNagRunScan.Margin = new System.Windows.Thickness(0, 0, 5, 0);
} else if (language == hECL.BECh.EECs(-581889995 ^ -581825577)) {
kQ86.txtRecommended.Margin = new System.Windows.Thickness(20, 9, 0, 0);
kQ86.lnkUpgrade.Margin = new System.Windows.Thickness(20, 0, 0, 10);
} else if (language == hECL.BECh.EECs(2131299451 ^ 2131367825)) {
kQ86.BtnNagRunScan.FontSize = 12;
kQ86.lnkUpgrade.FontSize = 11;
kQ86.txtRecommended.Margin = new System.Windows.Thickness(20, 9, 0, 0);
kQ86.lnkUpgrade.Margin = new System.Windows.Thickness(20, 0, 0, 10);
} else if (language == hECL.BECh.EECs(-1441914217 << 5 ^ 1103397314)) {
kQ86.BtnNagRunScan.FontSize = 12;
kQ86.txtRecommended.Margin = new System.Windows.Thickness(20, 9, 0, 0);
kQ86.lnkUpgrade.Margin = new System.Windows.Thickness(20, 0, 0, 10);
} else if (language == hECL.BECh.EECs(~-939776427 ^ 939573848)) {
kQ86.BtnNagRunScan.FontSize = 12;
kQ86.BtnNagRunScan.Width = 180;
kQ86.BtnNagRunScan.Margin = new System.Windows.Thickness(0, 0, 5, 0);
} else if (language == hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934876688)) {
kQ86.lnkUpgrade.FontSize = 13;
kQ86.txtRecommended.FontSize = 13;
kQ86.txtRecommended.Margin = new System.Windows.Thickness(20, 9, 0, 0);
kQ86.lnkUpgrade.Margin = new System.Windows.Thickness(20, 0, 0, 10);
} else if (language == hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182487316)) {
kQ86.lnkUpgrade.FontSize = 12;
kQ86.txtRecommended.FontSize = 12;
kQ86.txtRecommended.Margin = new System.Windows.Thickness(20, 2, 0, 0);
kQ86.lnkUpgrade.Margin = new System.Windows.Thickness(20, 0, 0, 3);
kQ86.BtnNagRunScan.FontSize = 13;
kQ86.BtnNagRunScan.Width = 180;
kQ86.BtnNagRunScan.Margin = new System.Windows.Thickness(0, 0, 5, 0);
} else if (language == hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898003436)) {
kQ86.BtnNagRunScan.FontSize = 13;
kQ86.BtnNagRunScan.Width = 180;
kQ86.BtnNagRunScan.Margin = new System.Windows.Thickness(0, 0, 5, 0);
}
}
}
}
} catch (Exception) {
}
}
/// <summary>
/// RQ3b is stopped first, so the handler acts once per start. A pending dQ3M is sent as a startup
/// alert with showNag false, then cleared so it is not sent twice.
/// </summary>
private void sQAw(Object sender, System.Timers.ElapsedEventArgs e)
{
try {

RQ3b.Stop();
if (!string.IsNullOrEmpty(dQ3M)) {
dQAI(eTrayNagEvents.StartupAlert, dQ3M, false);
dQ3M = string.Empty;
}
} catch (Exception ex) {
NQ4T.Oc0(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949658973), ex);
}
}
/// <summary>
/// Nulling kQ86 after Close lets other handlers see that no event prompt is open. Calling this when
/// kQ86 is already null does nothing.
/// </summary>
public void vQAs()
{
try {

if (kQ86 != null) {
kQ86.Close();
kQ86 = null;
}
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(-638836791 ^ -638647361), ex.Message);
}
}
/// <summary>
/// Closes every open window of the three listed types, calling kQ1V(this) after each close.
/// </summary>
public void RQAj()
{
try {

foreach (Window openWindow in Application.Current.Windows) {
if (openWindow is eQ7A.mQ7F) {
((eQ7A.mQ7F)openWindow).Close();
kQ1V(this);
} else if (openWindow is WelteRo.Forms.Settings) {
((WelteRo.Forms.Settings)openWindow).Close();
kQ1V(this);
} else if (openWindow is mQif.aQiU) {
((mQif.aQiU)openWindow).Close();
kQ1V(this);
}
}
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859757495), ex.Message);
}
}
/// <summary>
/// fQ15 and RQAj always run. The scan steps (rQ6K, NQ6w(true) and the run-full-scan log) follow
/// only if kQ86 is still open, so a second click after the prompt has closed starts nothing.
/// </summary>
private void SQAC(object sender, RoutedEventArgs e)
{
try {

fQ15();
RQAj();
if ((kQ86 != null)) {
kQ86.Close();
kQ86 = null;
rQ6K();
NQ6w(true);
kQG9(Nags.NagEvents.ToString(), AppActions.BTN_RUN_FULL_SCAN.ToString(), true, true, "", "", "", "", "");
}
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986419290), ex.Message);
}
}
/// <summary>
/// Close icon of the event prompt: logs the close action only when a prompt was actually open.
/// </summary>
private void VQAq(object sender, System.Windows.Input.MouseButtonEventArgs e)
{
try {

if ((kQ86 != null)) {
kQ86.Close();
kQ86 = null;
kQG9(Nags.NagEvents.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
}
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(1801132821 ^ 1800931305), ex.Message);
}
}
/// <summary>
/// The upgrade action is logged before the prompt closes. The main window is then restored, qQ8p is
/// set, and CQFs takes over.
/// </summary>
private void bQAJ(object sender, RoutedEventArgs e)
{
try {

fQ15();
RQAj();
kQG9(Nags.NagEvents.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", kQ8X, "", "");
if ((kQ86 != null)) {
kQ86.Close();
kQ86 = null;
}
Show();
WindowState = WindowState.Normal;
qQ8p = hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942539034);
CQFs(hECL.BECh.EECs(2109939871 ^ 2109856805));
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(~483723239 ^ -483793512), ex.Message);
}
}
/// <summary>
/// The fErB context holds this window and a remaining time of 59 min plus 59 s (3599 s). Its pEr6
/// method runs on the application dispatcher once per second. Each call replaces kQ8L with a new
/// timer, which oQAv and rQAU stop.
/// </summary>
public void XQAu()
{
try {
fErB timerContext = new fErB();
timerContext.DErO = this;
TimeSpan offerDuration = TimeSpan.FromMinutes(59);
timerContext.XEr1 = offerDuration.Add(TimeSpan.FromSeconds(59));
kQ8L = new System.Windows.Threading.DispatcherTimer(new TimeSpan(00, 00, 01), DispatcherPriority.Normal, new EventHandler(timerContext.pEr6), System.Windows.Application.Current.Dispatcher);
kQ8L.Start();
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(-1240878308 ^ -1240813864), ex.Message);
}
}
/// <summary>
/// vQAs closes the event prompt first. compact gives a 355-high grid with a zero-height row and a
/// collapsed panel; otherwise the grid is 455 high with a 90-high row and a visible panel. hQ6S and
/// QQ6z run before the modal call and kQ1V runs after, so they bracket the dialog. XQ8M is set once
/// the dialog returns.
/// </summary>
public void YQAR(bool compact = false)
{
try {
vQAs();
eQ7A.mQ7F registerWindow = new eQ7A.mQ7F(compact);
registerWindow.Activate();
registerWindow.Owner = this;
if ((compact)) {
registerWindow.gridMain.Height = 355;
registerWindow.registerPnlRD.Height = new System.Windows.GridLength(00);
registerWindow.registerDocPanel.Visibility = Visibility.Collapsed;
} else {
registerWindow.gridMain.Height = 455;
registerWindow.registerPnlRD.Height = new System.Windows.GridLength(90);
registerWindow.registerDocPanel.Visibility = Visibility.Visible;
}
hQ6S();
QQ6z(this);
registerWindow.ShowDialog();
kQ1V(this);
registerWindow = null;
XQ8M = true;
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(376761963 ^ 376959925), ex.Message);
}
}
/// <summary>
/// Fix-now button of the offer: stops the countdown and chooses bQBz. bQBz is FQ6O when SDt.jKg()
/// returns 1, and a fixed string otherwise or when SDt is null.
/// </summary>
private void oQAv(object sender, RoutedEventArgs e)
{
try {

kQ8L.Stop();
zQ8n = Nags.Nag50PerTray.ToString();
if (IQ35.SDt != null) {
UQBx.HQBT.bQBz = IQ35.SDt.jKg() == 1 ? UQBx.HQBT.FQ6O : hECL.BECh.EECs(-1240878308 ^ -1240789514);
} else {
UQBx.HQBT.bQBz = hECL.BECh.EECs(-1240878308 ^ -1240789514);
}
string productInfo = PQ3Z.pPA();
string source = hECL.BECh.EECs(1240669900 ^ 1240575524);
// The build type picks GQBO, QQBF or fQBA to build the target for Process.Start. In each case
// PEw8() picks qQ6V over bQBz. productInfo is used only by the default case.
switch (BQ1s()) {
case O8M.a8b.eBuildType.IPBUILD:
if (hQMj.gQMs.IEwF.PEw8()) {
System.Diagnostics.Process.Start(FQB5.PQBl.GQBO(UQBx.HQBT.qQ6V, source, zQ8n, false, false));
} else {
System.Diagnostics.Process.Start(FQB5.PQBl.GQBO(UQBx.HQBT.bQBz, source, zQ8n, false, false));
}
break;
case O8M.a8b.eBuildType.CMPBUILD:
if (hQMj.gQMs.IEwF.PEw8()) {
System.Diagnostics.Process.Start(FQB5.PQBl.QQBF(UQBx.HQBT.qQ6V, source, zQ8n, false, false));
} else {
System.Diagnostics.Process.Start(FQB5.PQBl.QQBF(UQBx.HQBT.bQBz, source, zQ8n, false, false));
}
break;
default:
if (hQMj.gQMs.IEwF.PEw8()) {
System.Diagnostics.Process.Start(FQB5.PQBl.fQBA(UQBx.HQBT.qQ6V, source, productInfo, zQ8n));
} else {
System.Diagnostics.Process.Start(FQB5.PQBl.fQBA(UQBx.HQBT.bQBz, source, productInfo, zQ8n));
}
break;
}
kQG9(Nags.Nag50PerTray.ToString(), AppActions.BTN_FixNowItems.ToString(), true, true, "", "", kQ8X, "", "");
if (eQ8c == null) {
eQ8c = new RQkh();
}
if (eQ8c != null) {
eQ8c.Close();
eQ8c = null;
}
// After the offer closes, the main window is restored and the full, non-compact registration
// dialog opens.
Show();
WindowState = WindowState.Normal;
YQAR();
zQ8n = Nags.Nag50PerTray.ToString();
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(722169064 ^ 721973998), ex.Message);
}
}
/// <summary>
/// Close icon of the offer: stops the countdown, logs the close and closes the offer window.
/// </summary>
private void rQAU(object sender, System.Windows.Input.MouseButtonEventArgs e)
{
try {

kQ8L.Stop();
kQG9(Nags.Nag50PerTray.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", kQ8X, "", "");
if (eQ8c == null) {
eQ8c = new RQkh();
}
if (eQ8c != null) {
eQ8c.Close();
eQ8c = null;
}
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73418231), ex.Message);
}
}
/// <summary>
/// The next reminder is now plus minutes; for example, 30 at 10:00 gives 10:30.
/// </summary>
public void nQAf(string message, int minutes)
{
try {
XQ4u = DateTime.Now;
XQ4u = DateTime.Now.AddMinutes(minutes);
XQGV(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 605022193), message);
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859756909), ex.Message);
}
}
/// <summary>
/// A nonzero wA6() replaces QZ5 before use. Scheduling means setting XQ4u to now plus QZ5, calling
/// XQGV, then wWi(MAf), then uWo when AutoLaunch is set. A non-numeric CQSE() throws in Convert and
/// lands in the catch.
/// </summary>
public void MQAb(string message)
{
try {
if (IOR.FOu.wA6() != 0) {
IOR.FOu.QZ5 = IOR.FOu.wA6();
}
// Above 2, the reminder is scheduled only while the shown count is below 3: 2 schedules, while 3
// resets the count to 0 so a later call schedules again.
if (Convert.ToInt32(hQMj.gQMs.CQSE()) > 2) {
if ((vQ4R.ozq()) < 3) {
XQ4u = DateTime.Now;
XQ4u = DateTime.Now.AddMinutes(IOR.FOu.QZ5);
XQGV(hECL.BECh.EECs(976093984 ^ 976004328), message);
IOR.FOu.aZp.wWi(IOR.FOu.MAf);
if (IOR.FOu.aZp.AutoLaunch) {
IOR.FOu.aZp.uWo();
}
} else {
vQ4R.pzC(0);
}
} else if ((vQ4R.fzu()) == 0) {
XQ4u = DateTime.Now;
XQ4u = DateTime.Now.AddMinutes(IOR.FOu.QZ5);
XQGV(hECL.BECh.EECs(-581889995 ^ -581716033), message);
IOR.FOu.aZp.wWi(IOR.FOu.MAf);
if (IOR.FOu.aZp.AutoLaunch) {
IOR.FOu.aZp.uWo();
}
} else {
if ((vQ4R.hzj()) < 2) {
XQ4u = DateTime.Now;
XQ4u = DateTime.Now.AddMinutes(IOR.FOu.QZ5);
XQGV(hECL.BECh.EECs(983407257 >> 1 ^ 491547372), message);
IOR.FOu.aZp.wWi(IOR.FOu.MAf);
if (IOR.FOu.aZp.AutoLaunch) {
IOR.FOu.aZp.uWo();
}
} else {
vQ4R.OzR(0);
vQ4R.PzJ(0);
}
}
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(~-840260243 ^ 840320048), ex.Message);
}
}
/// <summary>
/// Setting Topmost to true and then false brings the startup window to the front without keeping it
/// above others. After it closes, the task is removed and MQAb schedules the next reminder. If
/// mQ7f() reports a request, the upgrade is logged and CQFs runs.
/// </summary>
public void QQAM()
{
try {
Show();
WindowState = WindowState.Normal;
TQ8B = new wQ7q();
kQG9(Nags.NagCenterOnStrtup.ToString(), AppActions.Show.ToString(), true, true, "", "", kQ8X, "", "");
TQ8B.NQ7b(false);
TQ8B.Activate();
TQ8B.Owner = this;
TQ8B.Topmost = true;
TQ8B.Topmost = false;
QQ6z(this);
TQ8B.ShowDialog();
kQ1V(this);
DeleteScheduleTask(hECL.BECh.EECs(-1852618802 << 4 ^ 422841924));
MQAb(hECL.BECh.EECs(66614342 ^ 66586338));
if (TQ8B.mQ7f()) {
qQ8p = hECL.BECh.EECs(-121654585 ^ -121852905);
zQ8n = Nags.NagCenterOnStrtup.ToString();
kQG9(Nags.NagCenterOnStrtup.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", kQ8X, "", "");
Show();
WindowState = WindowState.Normal;
CQFs(hECL.BECh.EECs(703877632 ^ 704032442));
}
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(-266048011 ^ -265850097), ex.Message);
}
}
/// <summary>
/// Works like nQAf, but the interval comes from cZc, which a nonzero wA6() overrides.
/// </summary>
public void GQAW(string message)
{
try {
if (IOR.FOu.wA6() != 0) {
IOR.FOu.cZc = IOR.FOu.wA6();
}
XQ4u = DateTime.Now;
XQ4u = DateTime.Now.AddMinutes(IOR.FOu.cZc);
XQGV(hECL.BECh.EECs(-194339393 ^ -194495903), message);
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(-303919300 >> 1 ^ -151889604), ex.Message);
}
}
/// <summary>
/// Closes only the first non-null window, checked in the order jQ8l, hQ85, eQ8c, TQ8B.
/// </summary>
public void yQAS()
{
try {
if (jQ8l != null) {
jQ8l.Close();
} else if (hQ85 != null) {
hQ85.Close();
} else if (eQ8c != null) {
eQ8c.Close();
} else if (TQ8B != null) {
TQ8B.Close();
}
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(-437295454 ^ -437487230), ex.Message);
}
}
/// <summary>
/// Window message hook. Because it is static, it can use only static state such as lQ4U and CQ8R.
/// </summary>
static IntPtr WQA0(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
{
try {
// 33 is WM_MOUSEACTIVATE. Returning 3 (MA_NOACTIVATE) with handled set means a click does not
// activate the window. lQ4U records whether xQgH is zero.
if (msg == 33) {
if (hQMj.gQMs.xQgH == 0) {
lQ4U = true;
} else {
lQ4U = false;
}
handled = true;
return (IntPtr)3;
}
switch (msg) {
// 0x1C is WM_ACTIVATEAPP, and a nonzero wParam means the app is being activated. The tab then
// moves off index 0 to index 1.
case 0x1C:
if (wParam != IntPtr.Zero) {
if (hQMj.gQMs.xQgH == 0) {
lQ4U = true;
} else {
lQ4U = false;
}
if (CQ8R.APCTabControl.SelectedIndex == 0) {
CQ8R.APCTabControl.SelectedIndex = 1;
}
}
break;
// 36 is WM_GETMINMAXINFO. While the root window is minimized, hQAT handles it and the default
// processing is skipped.
case 36:
HwndSource source = HwndSource.FromHwnd(hwnd);
Window rootWindow = (Window)source.RootVisual;
WindowState state = rootWindow.WindowState;
switch (state) {
case WindowState.Minimized:
hQAT(hwnd, lParam);
handled = true;
break;
}
break;
default:
break;
}
} catch (Exception ex) {
u1n.l12.b1X(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564599488) + ex.Message);
}
return IntPtr.Zero;
}
/// <summary>
/// A maximized window is returned to Normal. Whenever the resulting state is Normal, yQAS closes
/// one open prompt.
/// </summary>
protected override void OnStateChanged(EventArgs e)
{
try {
if (WindowState == WindowState.Maximized) {
WindowState = WindowState.Normal;
} else if (WindowState == WindowState.Maximized) {
base.OnStateChanged(e);
}
if (WindowState == WindowState.Normal) {
yQAS();
}
} catch (Exception ex) {
NQ4T.HcS(hECL.BECh.EECs(358271008 >> 3 ^ 44582554), ex.Message);
}
}
}
}
