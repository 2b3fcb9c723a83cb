/*
 * Handles the main window's About panel, the scanner's Fix All buttons, the enabling of tabs
 * during scans, the export of scan counts to registry values, and the junk results view. Click
 * handlers log the click through b6Bl and then either open a link, close the About panel or start
 * a clean. enableDisable_IndividualScan hands work to W6XH, which leads to enableDisableTabs, then
 * bEnableDisableTabs and a ScanStateUpdate. The counts and sizes held on cGlobal.pqVB are read by
 * UpdateCountInReg and loadJunkResultView, and loadJunkResultView assigns the junk count there.
 * Exceptions are caught inside the methods and passed to U62d.wV9 instead of reaching callers.
 */
using SizeText;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using mT7;
using pee;
using s6WG;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using JunkResults;
using y6kj;
using WpfAnimatedGif;
using MessageBox = System.Windows.MessageBox;
using vqdk;
using Xceed.Compression;
using Xceed.FileSystem;
using Xceed.Zip;
using System.Security.Cryptography;
using System.ServiceProcess;
using ProcessPrivileges;
using eUTM_BTN_TYPE = pee.pex.eUTM_BTN_TYPE;
using eSetupType = wbp.NbF.eSetupType;

namespace i6kl
{
  public partial class MainWindow : Window
  {
    /// <summary>
    /// Leaves the About view by restoring the header colour and the register panel, then shows the
    /// main tab control again and collapses dpFullScreen.
    /// </summary>
    private void CloseAboutForm()
    {

      try
      {

        // The header brush depends on the selected tab: index 1 gets one colour and every other
        // index, including -1 when nothing is selected, gets the other.
        if (APCTabControl.SelectedIndex == 1)
        {
          this.MainHeader.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#2C3245"));
        }
        else
        {
          this.MainHeader.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#323950"));
        }

        // All three branches below set pnlIsRegister to Visible, so neither the D6XU() result nor
        // the setup type changes what this block leaves on screen.
        bool flag = D6XU();

        if (flag)
          this.pnlIsRegister.Visibility = Visibility.Visible;
        else
        {
          eSetupType setupType = cGlobal.pqVB.EqVz();
          if (setupType == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
          {
            this.pnlIsRegister.Visibility = Visibility.Visible;
          }
          else
          {

            this.pnlIsRegister.Visibility = Visibility.Visible;
          }
        }
        // Releases the reference held in ucAboutUs before the main tabs are shown again.
        this.ucAboutUs = null;
        // The main tabs are made visible before dpFullScreen is collapsed, and both happen only if
        // nothing above throws; an exception leaves the full-screen panel as it was.
        this.spMainTabControl.Visibility = Visibility.Visible;
        dpFullScreen.Visibility = Visibility.Collapsed;
      }
      catch (Exception ex)
      {
        this.U62d.wV9("CloseAboutForm()", ex.Message);
      }
    }

    /// <summary>
    /// Only the left button acts, so a right or middle click on the back button neither logs a
    /// click nor closes the About view.
    /// </summary>
    private void btnBack_MouseDown(object sender, MouseButtonEventArgs e)
    {
      try
      {

        if (e.ChangedButton == MouseButton.Left)
        {
          // The click is logged before CloseAboutForm runs, so it is recorded even if closing then
          // fails inside CloseAboutForm's own handler.
          this.b6Bl(eUTM_BTN_TYPE.btnBackAboutUs.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
          this.CloseAboutForm();
        }
      }
      catch (Exception ex)
      {
        U62d.wV9("btnBack_MouseDown()", ex.Message);
      }
    }

    /// <summary>
    /// The four About link handlers share one pattern: log the click under their own button type,
    /// then pass the text that o6w9 builds from a j6kC value to Process.Start.
    /// </summary>
    private void ABOUT_EULALink_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        this.b6Bl(eUTM_BTN_TYPE.LinkEULAAboutUs.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
        // If Process.Start throws, for example because no handler exists for the text o6w9
        // returns, the click has already been logged and the failure goes to wV9.
        Process.Start(o6w9(y6kj.j6kC.m6kJ, null, false, false));
      }
      catch (Exception ex)
      {
        this.U62d.wV9("ABOUT_EULALink_Click()", ex.Message);
      }
    }

    private void ABOUT_PPLink_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        this.b6Bl(eUTM_BTN_TYPE.LinkPrivacyPolicyAboutUs.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
        Process.Start(o6w9(y6kj.j6kC.PrivacyPolicyUrl, null, false, false));
      }
      catch (Exception ex)
      {
        this.U62d.wV9("ABOUT_PPLink_Click()", ex.Message);
      }
    }

    private void ABOUT_CancelLink_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        this.b6Bl(eUTM_BTN_TYPE.LinkRefundPolicyAboutUs.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
        Process.Start(o6w9(y6kj.j6kC.RefundPolicyUrl, null, false, false));
      }
      catch (Exception ex)
      {
        this.U62d.wV9("ABOUT_CancelLink_Click()", ex.Message);
      }
    }

    private void ABOUT_InstallInsLink_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        this.b6Bl(eUTM_BTN_TYPE.LinkUnInstallInstructionAboutUs.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
        Process.Start(o6w9(y6kj.j6kC.AfterUninstallUrl, null, false, false));
      }
      catch (Exception ex)
      {
        this.U62d.wV9("ABOUT_InstallInsLink_Click()", ex.Message);
      }
    }

    private void btnFixAllBottom_Click(object sender, RoutedEventArgs e)
    {
      this.btnFixallItem_Click(MainWindow.BtnFixAllItemPos.Bottom);
    }

    private void btnFixAllTop_Click(object sender, RoutedEventArgs e)
    {
      this.btnFixallItem_Click(MainWindow.BtnFixAllItemPos.Top);
    }

    /// <summary>
    /// f_hideRightPanel() runs before the click is logged, and StartCleanPc() runs after it. Any position other than
    /// Bottom is logged as the top button.
    /// </summary>
    private void btnFixallItem_Click(MainWindow.BtnFixAllItemPos position)
    {
      try
      {
        this.f_hideRightPanel();
        bool flag = position != MainWindow.BtnFixAllItemPos.Bottom;
        eUTM_BTN_TYPE eUTM_BTN_TYPE = flag ? eUTM_BTN_TYPE.BtnFixAllItemsFromScannerTabTop : eUTM_BTN_TYPE.BtnFixAllItemsFromScannerTabBottom;
        this.b6Bl(eUTM_BTN_TYPE.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
        this.StartCleanPc();
      }
      catch (Exception ex)
      {
        this.U62d.wV9("btnFixallItem_Click() ", ex.Message);
      }
    }

    /// <summary>
    /// Writes the same value to IsEnabled on eight tab items plus btnShowMenu and menu, so one call
    /// locks or unlocks all ten controls together. If one assignment throws, the controls after it
    /// keep their previous state.
    /// </summary>
    internal void bEnableDisableTabs(bool flag)
    {
      try
      {
        this.TbRescueCentre.IsEnabled = flag;
        this.TbSystemStatus.IsEnabled = flag;
        this.TbJunkCleaner.IsEnabled = flag;
        this.TbTempFiles.IsEnabled = flag;
        this.TbDriverUpdater.IsEnabled = flag;
        this.TbInvalidRegistry.IsEnabled = flag;
        this.btnShowMenu.IsEnabled = flag;
        this.menu.IsEnabled = flag;
        this.TbMalwareProtection.IsEnabled = flag;
        this.TbIdentityProtection.IsEnabled = flag;
      }
      catch (Exception ex)
      {
        this.U62d.wV9("bEnableDisableTabs() - ", ex.Message);
      }
    }

    /// <summary>
    /// A scan or clean starts (flag2 false) or one of its areas has ended (flag2 true; the area
    /// has counted itself first, in n6cK or h6cg); flag tells a clean. Tabs are disabled only when
    /// D6XU() is false and GetCampaign() equals "SC_DU_BLK" exactly, in an ordinal comparison. Then the
    /// state update (ScanStateUpdate) runs, which goes on to the end of the one-click scan or of
    /// its Fix All once every area counted has reported (X62q.OneClickAreas). The work runs
    /// through W6XH.
    /// </summary>
    public void enableDisableTabs(bool flag2, bool flag = false)
    {
      try
      {
        // The setup type is read once here, before any work is queued, and the lambda below uses
        // that captured value.
        eSetupType setupType = cGlobal.pqVB.EqVz();
        ScanStateUpdate update = new ScanStateUpdate();
        update.Context = new ScanStateContext { Finished = flag2, Cleaning = flag, Owner = this };
        // TargetCount comes from OneClickAreas(flag), so a clean and a scan can expect a different
        // number of areas before Apply treats the run as finished.
        update.TargetCount = this.X62q.OneClickAreas(flag);
        // Two actions are handed to W6XH in this order: first the tab toggle, then update.Apply.
        // The tab lambda has its own try block, so a failure there is logged under the same label
        // as the outer handler.
        W6XH(() =>
        {
          try
          {
            // Both arms of the conditional evaluate !D6XU(), so flag3 is true exactly when D6XU()
            // returns false, whatever setupType is.
            bool flag3 = setupType != eSetupType.NL_ONE_TIME_EMAIL_REGISTER ? !D6XU() : !D6XU();
            bool flag4 = flag3;
            if (flag4)
              flag4 = string.Compare(this.GetCampaign(), "SC_DU_BLK") == 0;
            if (flag4)
            {
              this.bEnableDisableTabs(false);
            }
            else
            {
              this.bEnableDisableTabs(true);
            }
          }
          catch (Exception ex)
          {
            this.U62d.wV9("enableDisableTabs() ", ex.Message);
          }
        });
        // Apply is wrapped in an Action and handed over without a try block here, so whether its
        // exceptions are logged depends on W6XH.
        W6XH(new Action(update.Apply));
      }
      catch (Exception ex)
      {
        this.U62d.wV9("enableDisableTabs() ", ex.Message);
      }
    }

    /// <summary>
    /// Copies the current counts and sizes from cGlobal.pqVB into named values through E6Ww.P6WT,
    /// each written as RegistryValueKind.String. Sizes are turned into text by fTp.ATr first.
    /// </summary>
    public void UpdateCountInReg()
    {
      try
      {

        // AllItemCountIPN sums four counters. For example BqW4 = 2, nqWd = 3, LqWw = 4 and QqW7 =
        // 1 write 10, while AllItemCount takes GetTotalCount() instead.
        long num = cGlobal.pqVB.BqW4 + cGlobal.pqVB.nqWd + cGlobal.pqVB.LqWw + cGlobal.pqVB.QqW7;
        E6Ww.SetDriverOutdatedCount(cGlobal.pqVB.QqW7);
        E6Ww.P6WT("AllItemCount", this.GetTotalCount(), RegistryValueKind.String);
        E6Ww.P6WT("AllItemCountIPN", num, RegistryValueKind.String);
        // JunkFoundCount adds nqWd, LqWw and pqWF, so with 3, 4 and 5 it writes 12; each of the
        // three also gets its own value below.
        E6Ww.P6WT("JunkFoundCount", cGlobal.pqVB.nqWd + cGlobal.pqVB.LqWw + cGlobal.pqVB.pqWF, RegistryValueKind.String);
        E6Ww.P6WT("JCount", cGlobal.pqVB.nqWd, RegistryValueKind.String);
        E6Ww.P6WT("TCount", cGlobal.pqVB.LqWw, RegistryValueKind.String);
        E6Ww.P6WT("RBCount", cGlobal.pqVB.pqWF, RegistryValueKind.String);
        E6Ww.P6WT("MalCount", cGlobal.pqVB.BqW4, RegistryValueKind.String);
        E6Ww.P6WT("IdtCount", cGlobal.pqVB.cqWp, RegistryValueKind.String);
        // When fTp.ATr returns exactly "0 bytes" or "1 bytes", the singular text "0 byte" or "1
        // byte" is written instead. Any other formatted size is written as ATr returns it.
        if (Convert.ToString(fTp.ATr(cGlobal.pqVB.SqtX)) == "0 bytes")
        {
          E6Ww.P6WT("JunkFoundSize", "0 byte", RegistryValueKind.String);
        }
        else
        {
          if (Convert.ToString(fTp.ATr(cGlobal.pqVB.SqtX)) == "1 bytes")
          {
            E6Ww.P6WT("JunkFoundSize", "1 byte", RegistryValueKind.String);
          }
          else
          {
            // In this branch the written size is ATr of KqUA() + cqUp(), while the two singular
            // checks above test ATr of SqtX.
            E6Ww.P6WT("JunkFoundSize", Convert.ToString(fTp.ATr(cGlobal.pqVB.KqUA() + cGlobal.pqVB.cqUp())), RegistryValueKind.String);
          }
        }

        // JSize, TSize and RBSize repeat the same singular rule for KqUA(), cqUp() and NqW9 in
        // turn. ATr is called up to three times per value, once per check and once for the write.
        if (Convert.ToString(fTp.ATr(cGlobal.pqVB.KqUA())) == "0 bytes")
        {
          E6Ww.P6WT("JSize", "0 byte", RegistryValueKind.String);
        }
        else
        {
          if (Convert.ToString(fTp.ATr(cGlobal.pqVB.KqUA())) == "1 bytes")
          {
            E6Ww.P6WT("JSize", "1 byte", RegistryValueKind.String);
          }
          else
          {
            E6Ww.P6WT("JSize", Convert.ToString(fTp.ATr(cGlobal.pqVB.KqUA())), RegistryValueKind.String);
          }
        }

        if (Convert.ToString(fTp.ATr(cGlobal.pqVB.cqUp())) == "0 bytes")
        {
          E6Ww.P6WT("TSize", "0 byte", RegistryValueKind.String);
        }
        else
        {
          if (Convert.ToString(fTp.ATr(cGlobal.pqVB.cqUp())) == "1 bytes")
          {
            E6Ww.P6WT("TSize", "1 byte", RegistryValueKind.String);
          }
          else
          {
            E6Ww.P6WT("TSize", Convert.ToString(fTp.ATr(cGlobal.pqVB.cqUp())), RegistryValueKind.String);
          }
        }

        if (Convert.ToString(fTp.ATr(cGlobal.pqVB.NqW9)) == "0 bytes")
        {
          E6Ww.P6WT("RBSize", "0 byte", RegistryValueKind.String);
        }
        else
        {
          if (Convert.ToString(fTp.ATr(cGlobal.pqVB.NqW9)) == "1 bytes")
          {
            E6Ww.P6WT("RBSize", "1 byte", RegistryValueKind.String);
          }
          else
          {
            E6Ww.P6WT("RBSize", Convert.ToString(fTp.ATr(cGlobal.pqVB.NqW9)), RegistryValueKind.String);
          }
        }
      }
      catch (Exception ex)
      {
        this.U62d.wV9("UpdateCountInReg() Exception: ", ex.Message);
      }
    }

    /// <summary>
    /// EnableDisableJunkControl and EnableDisableTempControl share one pattern. flag shows the entries text and enables rescan, but the
    /// clean buttons are turned on only when the count is also above zero. Passing false only
    /// collapses the entries text and disables clean. It never disables rescan.
    /// </summary>
    private void EnableDisableJunkControl(bool flag)
    {
      try
      {
        if (flag)
        {
          if (cGlobal.pqVB.nqWd > 0L)
          {
            this.ucResultsJunk.txtJunkEntries.Visibility = Visibility.Visible;
          }
          this.ucResultsJunk.JunkRescanBtn.IsEnabled = true;
        }
        else
        {
          this.ucResultsJunk.txtJunkEntries.Visibility = Visibility.Collapsed;
        }
        // Worked cases: flag true with nqWd = 5 shows the entries text and enables rescan and both
        // clean buttons. Flag true with nqWd = 0 enables rescan but disables cleaning and leaves
        // the entries text as it was.
        if (cGlobal.pqVB.nqWd == 0L)
        {
          flag = false;
        }
        this.ucResultsJunk.JunkCleanBtn.IsEnabled = flag;
        this.ucResultsJunk.btnCleanNowUpper.IsEnabled = flag;
      }
      catch (Exception ex)
      {
        this.U62d.wV9("EnableDisableJunkControl() ", ex.Message);
      }
    }

    /// <summary>
    /// Same rules as EnableDisableJunkControl, using LqWw as the count and the temp result
    /// controls.
    /// </summary>
    private void EnableDisableTempControl(bool flag)
    {
      try
      {
        if (flag)
        {
          if (cGlobal.pqVB.LqWw > 0L)
          {
            this.ucResultsTemp.txtTempEntries.Visibility = Visibility.Visible;
          }
          // Unlike the junk version, the temp rescan button is also made visible here, not only
          // enabled.
          this.ucResultsTemp.TempRescanBtn.Visibility = Visibility.Visible;
          this.ucResultsTemp.TempRescanBtn.IsEnabled = true;
        }
        else
        {
          this.ucResultsTemp.txtTempEntries.Visibility = Visibility.Collapsed;
        }
        if (cGlobal.pqVB.LqWw == 0L)
        {
          flag = false;
        }
        this.ucResultsTemp.TempCleanBtn.IsEnabled = flag;
        this.ucResultsTemp.btnCleanNowUpper.IsEnabled = flag;
      }
      catch (Exception ex)
      {
        this.U62d.wV9("EnableDisableTempControl() ", ex.Message);
      }
    }

    /// <summary>
    /// Only a true flag does anything: the lambda given to W6XH stamps the current time through
    /// Vqsj, disables controls through EnableControls(false), then picks which enableDisableTabs
    /// call to make. The second parameter is not read.
    /// </summary>
    public void enableDisable_IndividualScan(bool flag, bool bdisable = false)
    {
      try
      {
        W6XH(() =>
        {
          bool flag2 = !flag;
          // For a false flag the lambda has no statements, so nothing is changed.
          if (flag2)
          {
          }
          else
          {
            // The timestamp is the local DateTime.Now in ticks, taken when the lambda runs rather
            // than when enableDisable_IndividualScan was called.
            cGlobal.pqVB.Vqsj(DateTime.Now.Ticks);
            this.EnableControls(false);
            // enableDisableTabs(true) runs when no process named "antimalwareengine" is running, or when no
            // malware scan has started (E62i). Otherwise enableDisableTabs(false, false) runs.
            bool flag4 = Process.GetProcessesByName("antimalwareengine").Length == 0 || MainWindow.E62i == wbp.NbF.eASPScan.None;
            if (flag4)
            {
              this.enableDisableTabs(true);
            }
            else
            {
              this.enableDisableTabs(false, false);
            }
          }
        });
      }
      catch (Exception ex)
      {
        this.U62d.wV9("enableDisable_IndividualScan() ", ex.Message);
      }
    }

    /// <summary>
    /// Builds or reuses the junk results control, syncs the junk count, rebinds the category grid,
    /// sets button states and texts, and returns ucResultsJunk. That can still be null if a step
    /// before its creation throws.
    /// </summary>
    private JunkResults.UCResults_Junk loadJunkResultView(bool flag = false)
    {
      try
      {

        this.scannerCategory = MainWindow.eScannerCategory.Junk;
        this.b6Bl(eUTM_BTN_TYPE.btnJunkPrivacyViewDetails.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
        // The single | evaluates both sides; a new control is made when none exists yet or when
        // flag is true, which drops any state held by the old one.
        if (this.ucResultsJunk == null | flag)
        {
          this.ucResultsJunk = new JunkResults.UCResults_Junk();
        }
        if (MainWindow.junkResultItems.Count > 0)
        {
          // The junk count is taken from junkResultItems here, so it matches the list bound below. When junkResultItems
          // is empty, SetJunkSize(0) runs instead and nqWd is not assigned on this path.
          cGlobal.pqVB.nqWd = junkResultItems.Count;
        }
        else
        {
          cGlobal.pqVB.SetJunkSize(0L);
        }
        // The grid is rebound to the category rows built from the entries, so an empty list
        // leaves it with no rows.
        this.junkCategories = this.UpdateResultsTableWithCategory(junkResultItems);
        this.ucResultsJunk.itemJunkCategory.ItemsSource = this.junkCategories;
        this.setJunkCountOnHeader(cGlobal.pqVB.nqWd);
        // While Iqts is true, both clean buttons and rescan are disabled whatever the results
        // hold. Otherwise controls are enabled only when junkResultItems has entries.
        if (!cGlobal.pqVB.Iqts)
        {
          if (junkResultItems.Count > 0)
          {
            this.EnableDisableJunkControl(true);
          }
          else
          {
            this.EnableDisableJunkControl(false);
          }
        }
        else
        {
          this.EnableDisableJunkControl(false);
          this.ucResultsJunk.JunkRescanBtn.IsEnabled = false;
        }
        // The description fills its format placeholder with the formatted KqUA() size. It is
        // overwritten below when the no-scan-yet case applies.
        this.ucResultsJunk.JunkDetails_Desc.Text = string.Format(IqdW.LoadString("IDS_HEADER_NEW_Junk_DESC"), fTp.ATr(cGlobal.pqVB.KqUA()));
        this.U62d.cV6("Remove Later - loadJunkResultView() | cGlobal.scanCount_SC_SIZE :" + cGlobal.pqVB.KqUA());
        if (!cGlobal.pqVB.Iqts)
        {
          // SetJunkTabItemsValue(false) also runs only while Iqts is false, so the tab item values
          // are left untouched during that state.
          this.SetJunkTabItemsValue(false);
        }
        this.ShowHideNoItemFoundJunk(cGlobal.pqVB.nqWd, false, "");
        // The no-scan-yet layout is chosen only when K6qD.m6qU.f6cE() returns 0 and the list is
        // empty. It hides clean, rescan and the header panel and shows the start-scan button in
        // their place.
        bool flag7 = K6qD.m6qU.f6cE() == 0 && junkResultItems.Count == 0;
        if (flag7)
        {
          this.ucResultsJunk.TxtAppHeading.Text = IqdW.LoadString("IDS_SCAN_STATUS") + ": " + IqdW.LoadString("IDS_STR_HEADER_ACTION_REQUIRED");
          this.ucResultsJunk.JunkDetails_Desc.Text = IqdW.LoadString("IDS_NO_SCAN_PERFORMED_YET_JUNK");
          this.ucResultsJunk.txtNoItemfound.Text = IqdW.LoadString("IDS_NO_SCAN_PERFORMED_YET_JUNK");
          this.ucResultsJunk.txtJunkEntries.Text = IqdW.LoadString("IDS_DU_SCAN_PERFORMED_YET_JUNK_FOOTER");
          this.ucResultsJunk.txtJunkEntries.Visibility = Visibility.Visible;
          this.ucResultsJunk.JunkCleanBtn.Visibility = Visibility.Collapsed;
          this.ucResultsJunk.JunkRescanBtn.Visibility = Visibility.Collapsed;
          this.ucResultsJunk.btnJunkStartScan.Visibility = Visibility.Visible;
          this.ucResultsJunk.stkPnlJunkHeader.Visibility = Visibility.Collapsed;
          this.ucResultsJunk.JunkDetails_Desc.FontWeight = FontWeights.SemiBold;
        }
        else
        {
          this.ucResultsJunk.stkPnlJunkHeader.Visibility = Visibility.Visible;
          this.ucResultsJunk.JunkDetails_Desc.FontWeight = FontWeights.Normal;
        }

      }
      catch (Exception ex)
      {
        this.U62d.wV9("CategoryDetailsBtnJunk_Click() ", ex.Message);
      }


      // The return sits after the catch, so callers get the control even when a later step failed
      // and the view is only partly updated.
      return this.ucResultsJunk;
    }

    /// <summary>
    /// Groups result rows by ItemScanArea into one CategoryRow per area, with the item count and
    /// summed size. Example: "Cache" 10 bytes, "cache" 5 bytes and "Logs" 3 bytes give two rows,
    /// Cache with 2 items and 15 bytes, and Logs with 1 item and 3 bytes.
    /// </summary>
    private List<CategoryRow> UpdateResultsTableWithCategory(ObservableCollection<FileResultRow> master)
    {
      List<CategoryRow> result = null;
      try
      {
        // Keys compare ordinally and ignore case, so areas differing only in case merge, and the
        // row keeps the spelling of the first entry seen.
        Dictionary<string, OfflineCategoryRow> dictionary = new Dictionary<string, OfflineCategoryRow>(StringComparer.OrdinalIgnoreCase);
        result = new List<CategoryRow>();
        foreach (FileResultRow newEntry in master)
        {
          try
          {
            // A null ItemScanArea makes TryGetValue throw ArgumentNullException; the inner catch
            // logs it and that entry is skipped while the loop goes on.
            if (dictionary.TryGetValue(newEntry.ItemScanArea, out OfflineCategoryRow data))
            {
              OfflineCategoryRow tableItem1 = data;
              int num = tableItem1.Count;
              tableItem1.Count = num + 1;
              OfflineCategoryRow tableItem2 = data;
              tableItem2.CategorySize = tableItem2.CategorySize + newEntry.GetSize();
            }
            else
            {
              dictionary[newEntry.ItemScanArea] = new OfflineCategoryRow()
              {
                CategoryName = newEntry.ItemScanArea,
                CategorySize = newEntry.GetSize(),
                Count = 1
              };
            }
          }
          catch (Exception ex)
          {
            this.U62d.wV9("UpdateResultsTableWithCategoryRCP()| Inner 1 ", ex.Message);
          }
        }
        // GqDD is read once, so every row built below starts with the same expanded state.
        bool isExpanded = cGlobal.pqVB.GqDD;
        foreach (OfflineCategoryRow tableItem3 in dictionary.Values)
        {
          try
          {
            result.Add(new CategoryRow()
            {
              ItemSource = this.GetCategoryImage(tableItem3.CategoryName),
              ItemScanArea = tableItem3.CategoryName,
              CategorySize = SizeFormat.FormatSize(tableItem3.CategorySize),
              ItemCount = tableItem3.Count,
              ViewDetails = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS"),
              ManualFix = IqdW.LoadString("IDS_OCC_MANUAL_FIX"),
              IsExpanded = isExpanded
            });
          }
          catch (Exception ex)
          {
            this.U62d.wV9("UpdateResultsTableWithCategory()| Inner 2 ", ex.Message);
          }
        }
      }
      catch (Exception ex)
      {
        this.U62d.wV9("UpdateResultsTableWithCategory() ", ex.Message);
      }
      // Returns an empty list for an empty master. After an exception it returns whatever rows
      // were added before it.
      return result;
    }
  }
}
