/*
 * Holds the enumerations MainWindow uses for scan actions, tabs, nags and modules, together with
 * small sealed context classes. Each context class carries the values one callback needs in public
 * fields, usually with a Host or Owner pointing back to the window, and exposes one method that
 * runs a single step: a countdown tick, a tracking call, a browser navigation, a refresh-button
 * update, a results-view update or a list comparison. Callers set the fields before invoking the
 * method, and Host is used without a null check. Several enum members are passed on as their
 * names, so renaming them changes that text.
 */
using ScanResults;
using Microsoft.Win32;
using ScanImpactWindow;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace i6kl
{
	public partial class MainWindow: Window, IComponentConnector, IStyleConnector
	{
		private sealed partial class NagCountdownContext
		{
			/// <summary>
			/// Runs on every timer tick: while the T62b window exists it shows Remaining as M:SS,
			/// and once Remaining is zero it stops the timer, calls DeleteScheduleTask("_PM"),
			/// calls b6Bl with the names of Nag50PerTray and CloseFromTimerElapsed, then closes and
			/// drops the window.
			/// </summary>
			internal void OnCountdownTick(object sender, EventArgs e)
			{
				bool hasClockNag = Owner.T62b != null;
				if (hasClockNag)
				{
					// Only the minutes and seconds components are shown, with seconds padded, so
					// 65 seconds reads "1:05"; whole hours are not part of the text.
					Owner.T62b.tbk_clock.Text = string.Format("{0}:{1:D2}", Remaining.Minutes, Remaining.Seconds);
					// The zero check runs after the text is written, so the closing tick shows
					// "0:00" first.
					bool elapsed = Remaining == TimeSpan.Zero;
					if (elapsed)
					{
						Owner.nagCountdownTimer.Stop();
						Owner.DeleteScheduleTask("_PM");
						MainWindow host = Owner;
						Nags nagPerTray = Nags.Nag50PerTray;
						string text = nagPerTray.ToString();
						AppActions closeFromTimerElapsed = AppActions.CloseFromTimerElapsed;
						host.b6Bl(text, closeFromTimerElapsed.ToString(), true, true, "", "", "", "", "");
						Owner.T62b.Close();
						// Clearing T62b makes any later tick skip the display block.
						Owner.T62b = null;
					}
				}
				// Remaining drops by one second on every tick, also while no window exists.
				Remaining = Remaining.Add(TimeSpan.FromSeconds(-1.0));
			}
		}

		/// <summary>
		/// Sends one tracking request when ShouldTrack is set, using the fields the caller filled
		/// in.
		/// </summary>
		private sealed class NagTrackingContext
		{
			public bool ShouldTrack;

			public MainWindow Host;

			public string TrackingUrl;

			public string Arg1;

			public string Arg2;

			public string Arg3;

			public string Arg4;

			public string Arg5;

			public string Arg6;

			internal void SendTracking()
			{
				bool shouldTrack = ShouldTrack;
				if (shouldTrack)
				{
					MainWindow host = Host;
					string text;
					// A non-empty TrackingUrl is used as is; only when it is null or empty is a
					// URL built by l6Br from the NAG_TRACKING app setting and the six arguments.
					if (string.IsNullOrEmpty(TrackingUrl))
					{
						text = Host.l6Br(Convert.ToString(ConfigurationManager.AppSettings["NAG_TRACKING"]), Arg1, Arg2, Arg3, Arg4, Arg5, Arg6);
					}
					else
					{
						text = TrackingUrl;
					}
					host.LoadUrlForTrackingSilently(text, false);
				}
			}
		}

		private sealed class BrowserNavigationContext
		{
			public bool ShouldReset;

			public MainWindow Host;

			public string Url;

			internal void Navigate()
			{
				bool shouldReset = ShouldReset;
				if (shouldReset)
				{
					cqVA.pqVB.mqVm();
				}
				// A new Windows Forms WebBrowser is made on every call and no reference to it is
				// kept here; when ShouldReset is set, mqVm() has already run.
				System.Windows.Forms.WebBrowser browser = new System.Windows.Forms.WebBrowser();
				// The handler is attached before Navigate so the completion event cannot be
				// missed.
				browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(Host.oBrowser_DocumentCompleted);
				// Script errors on the loaded page are suppressed instead of being shown as
				// dialogs.
				browser.ScriptErrorsSuppressed = true;
				browser.Navigate(Url);
			}
		}

		private sealed class CleanNowNagContext
		{
			public string ItemCountText;

			public MainWindow Host;

			internal void ShowNag()
			{
				ScanImpact obj = new ScanImpact();
				obj.lblTotalItemCount.Text = ItemCountText;
				// Removing before adding keeps the host handler attached exactly once.
				obj.BtnNagCleanNow.Click -= Host.BtnNagCleanNow_Click1;
				obj.BtnNagCleanNow.Click += Host.BtnNagCleanNow_Click1;
				obj.Activate();
				// Topmost is set before Show, so the window opens above other windows.
				obj.Topmost = true;
				obj.Show();
			}
		}

		/// <summary>
		/// Holds two InstalledProgram sequences plus predicates that test a program's name against
		/// them; each predicate scans a whole sequence, so filtering n programs against m costs
		/// about n times m comparisons.
		/// </summary>
		private sealed class ItemListComparer
		{
			public IEnumerable<InstalledProgram> FirstItems;

			public IEnumerable<InstalledProgram> SecondItems;

			internal bool ExistsInFirst(InstalledProgram el2)
			{
				FirstNameMatch match = new FirstNameMatch();
				match.Item = el2;
				// String == is ordinal and case-sensitive, so "Chrome" and "chrome" differ;
				// version and root name are ignored, and an empty FirstItems gives false.
				return FirstItems.Any((InstalledProgram el1) => el1.name == match.Item.name);
			}

			/// <summary>
			/// Negation of ExistsInFirst: an empty FirstItems gives true for every program.
			/// </summary>
			internal bool MissingFromFirst(InstalledProgram el2)
			{
				MissingNameMatch match = new MissingNameMatch();
				match.Item = el2;
				return !FirstItems.Any((InstalledProgram el1) => el1.name == match.Item.name);
			}

			/// <summary>
			/// Same name test against SecondItems instead of FirstItems.
			/// </summary>
			internal bool MissingFromSecond(InstalledProgram el2)
			{
				SecondNameMatch match = new SecondNameMatch();
				match.Item = el2;
				return !SecondItems.Any((InstalledProgram el1) => el1.name == match.Item.name);
			}
		}

		/// <summary>
		/// Predicate for one exact program: name, version and root name must all match.
		/// </summary>
		private sealed class SameItemMatch
		{
			public InstalledProgram Item;

			internal bool Matches(InstalledProgram el1)
			{
				bool matches;
				// GetRootName is only called after name and version already match; the local named
				// size holds a root name.
				if (el1.name == Item.name && el1.version == Item.version)
				{
					string size = el1.GetRootName();
					matches = (size == Item.GetRootName());
				}
				else
				{
					matches = false;
				}
				return matches;
			}
		}

		/// <summary>
		/// Same three-part test as SameItemMatch.
		/// </summary>
		private sealed class SameItemLookup
		{
			public InstalledProgram Item;

			internal bool Matches(InstalledProgram el1)
			{
				bool matches;
				if (el1.name == Item.name && el1.version == Item.version)
				{
					string size = el1.GetRootName();
					matches = (size == Item.GetRootName());
				}
				else
				{
					matches = false;
				}
				return matches;
			}
		}

		/// <summary>
		/// Name-only test, identical in FirstNameMatch, MissingNameMatch and SecondNameMatch.
		/// </summary>
		private sealed class FirstNameMatch
		{
			public InstalledProgram Item;

			internal bool Matches(InstalledProgram el1)
			{
				return el1.name == Item.name;
			}
		}

		private sealed class MissingNameMatch
		{
			public InstalledProgram Item;

			internal bool Matches(InstalledProgram el1)
			{
				return el1.name == Item.name;
			}
		}

		private sealed class SecondNameMatch
		{
			public InstalledProgram Item;

			internal bool Matches(InstalledProgram el1)
			{
				return el1.name == Item.name;
			}
		}

		private sealed class StartupRefreshContext
		{
			public int SelectedIndex;

			public bool IsEnabled;

			public MainWindow Host;

			internal void UpdateRefreshButtons()
			{
				// Index 1 picks the ucStartup view and any other index picks ucUninstall. When the related
				// flag reports busy, the button is forced off, whatever was asked for.
				bool isFirstTab = SelectedIndex == 1;
				bool firstBusy;
				bool secondBusy;
				if (isFirstTab)
				{
					firstBusy = cqVA.pqVB.bqDN;
					if (firstBusy)
					{
						// The field itself is cleared, so this context keeps false for any later
						// call.
						IsEnabled = false;
					}
					Host.ucStartup.StartupRefreshBtn.IsEnabled = IsEnabled;
				}
				else
				{
					secondBusy = cqVA.pqVB.wqDZ;
					if (secondBusy)
					{
						IsEnabled = false;
					}
					Host.ucUninstall.StartupRefreshBtn.IsEnabled = IsEnabled;
				}
				// The ucAppManager view is optional, and it gets the same enabled state as the selected
				// view.
				bool hasThirdView = Host.ucAppManager != null;
				if (hasThirdView)
				{
					Host.ucAppManager.StartupRefreshBtn.IsEnabled = IsEnabled;
				}
			}
		}

		/// <summary>
		/// Sets both refresh buttons of ucStartup to IsEnabled, forcing false while cqVA.pqVB.bqDN
		/// is set, the same flag that guards ucStartup in StartupRefreshContext.
		/// </summary>
		private sealed class FirstStartupRefreshContext
		{
			public bool IsEnabled;

			public MainWindow Host;

			internal void Apply()
			{
				bool busy = cqVA.pqVB.bqDN;
				if (busy)
				{
					IsEnabled = false;
				}
				Button upperButton = Host.ucStartup.StartupRefreshBtnUpper;
				Button lowerButton = Host.ucStartup.StartupRefreshBtn;
				bool enabled = IsEnabled;
				bool upperEnabled = enabled;
				// The upper and lower buttons always end with the same state.
				lowerButton.IsEnabled = enabled;
				upperButton.IsEnabled = upperEnabled;
			}
		}

		/// <summary>
		/// Counterpart for ucUninstall, guarded by cqVA.pqVB.wqDZ and also clearing its own field.
		/// </summary>
		private sealed class SecondStartupRefreshContext
		{
			public bool IsEnabled;

			public MainWindow Host;

			internal void Apply()
			{
				bool busy = cqVA.pqVB.wqDZ;
				if (busy)
				{
					IsEnabled = false;
				}
				Button upperButton = Host.ucUninstall.StartupRefreshBtnUpper;
				Button lowerButton = Host.ucUninstall.StartupRefreshBtn;
				bool enabled = IsEnabled;
				bool upperEnabled = enabled;
				lowerButton.IsEnabled = enabled;
				upperButton.IsEnabled = upperEnabled;
			}
		}

		private sealed class ScanningPathContext
		{
			public MainWindow Host;

			public string Path;

			internal void ShowPath()
			{
				bool hasProgressView = Host.ucScan != null;
				if (hasProgressView)
				{
					// Nothing happens while ucScan is null; Path C:\Temp gives the loaded
					// IDS_MSG_ScanningPath text, a space, then C:\Temp.
					Host.ucScan.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_MSG_ScanningPath") + " " + Path;
				}
			}
		}

		private sealed class TempScanResultContext
		{
			public bool IsInProgress;

			public long ItemCount;

			public MainWindow Host;

			public string CurrentPath;

			/// <summary>
			/// Chooses between the message panel and the results list of ucResultsTemp: the message
			/// shows during a scan, or after it when ItemCount is 0, so IsInProgress false with
			/// ItemCount 5 takes the results branch.
			/// </summary>
			internal void UpdateResultView()
			{
				bool notInProgress = !IsInProgress;
				bool showMessage;
				if (notInProgress)
				{
					long count = ItemCount;
					showMessage = (count == 0L);
				}
				else
				{
					showMessage = true;
				}
				bool messageVisible = showMessage;
				if (messageVisible)
				{
					bool inProgress = IsInProgress;
					if (inProgress)
					{
						// During a scan the message is the IDS_MSG_ItemsFound format filled with
						// ItemCount, with CurrentPath shown below it.
						Host.ucResultsTemp.txtNoItemfound.Text = string.Format(vqdk.IqdW.LoadString("IDS_MSG_ItemsFound"), ItemCount);
						Host.ucResultsTemp.txtScanningPath.Text = CurrentPath;
						Host.ucResultsTemp.txtScanningPath.Visibility = Visibility.Visible;
					}
					else
					{
						Host.ucResultsTemp.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_NO_ITEMS_FOUND_TEMP");
						Host.ucResultsTemp.txtScanningPath.Visibility = Visibility.Collapsed;
					}
					Host.ucResultsTemp.txtNoItemfound.Visibility = Visibility.Visible;
					Host.ucResultsTemp.scanNoItemfound.Visibility = Visibility.Visible;
					Host.ucResultsTemp.btnCleanNowUpper.Visibility = Visibility.Collapsed;
					// In both message states the clean buttons cannot be used and the entry list
					// is hidden.
					Host.ucResultsTemp.TempCleanBtn.IsEnabled = false;
					Host.ucResultsTemp.txtTempEntries.Visibility = Visibility.Collapsed;
				}
				else
				{
					bool canClean;
					// The clean button is enabled only when Iqts is false and T6j9 is
					// TempScanComplete; otherwise its enabled state is left as it was, while the
					// upper button is still shown.
					if (!cqVA.pqVB.Iqts)
					{
						canClean = (MainWindow.T6j9 == MainWindow.APCAction.TempScanComplete);
					}
					else
					{
						canClean = false;
					}
					bool enableClean = canClean;
					if (enableClean)
					{
						Host.ucResultsTemp.TempCleanBtn.IsEnabled = true;
						Host.ucResultsTemp.txtTempEntries.Visibility = Visibility.Visible;
					}
					Host.ucResultsTemp.txtNoItemfound.Visibility = Visibility.Collapsed;
					Host.ucResultsTemp.scanNoItemfound.Visibility = Visibility.Collapsed;
					Host.ucResultsTemp.txtScanningPath.Visibility = Visibility.Collapsed;
					Host.ucResultsTemp.btnCleanNowUpper.Visibility = Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Appends Item to the static tempResultItems list that every MainWindow instance shares.
		/// </summary>
		private sealed class AddItemContext
		{
			public FileResultRow Item;

			internal void AddItem()
			{
				MainWindow.tempResultItems.Add(Item);
			}
		}

		private sealed class AddItemWithSizeContext
		{
			public FileResultRow Item;

			internal void AddItem()
			{
				MainWindow.tempResultItems.Add(Item);
				// Adds this item's size to the stored total: a total of 1000 plus an item of size
				// 200 gives 1200.
				cqVA.pqVB.SetSystemCleanerSize(cqVA.pqVB.cqUp() + Item.GetSize());
			}
		}

		private sealed class SelectedCountContext
		{
			public MainWindow Host;

			public int Count;

			/// <summary>
			/// Shows Count in the details view, refreshes the header and no-items state, stores
			/// Count in cqWp, then updates the status tab and the home count.
			/// </summary>
			internal void Apply()
			{
				bool hasDetailsView = Host.identityScanItem != null;
				if (hasDetailsView)
				{
					Host.identityScanItem.ItemViewDetails.Text = Count.ToString();
				}
				bool hasCountView = Host.ucIdentityProtector != null;
				if (hasCountView)
				{
					// The view is passed the previous value of cqWp, and ShowHideNoItemFoundIdentity also receives it,
					// before it is replaced with the new Count.
					Host.ucIdentityProtector.ShowHeaderCount(cqVA.pqVB.cqWp);
				}
				Host.ShowHideNoItemFoundIdentity(cqVA.pqVB.cqWp, true, "");
				cqVA.pqVB.cqWp = Count;
				// These last two calls run after cqWp holds the new Count.
				Host.SetSystemStatusTabItemsValue(false);
				Host.SetCountOnHome();
			}
		}

		private sealed class ActionContext
		{
			public string Value;

			public MainWindow Host;

			internal void Run()
			{
				// Forwards Value to the host's RemoveItemFromTempList_CatWise.
				Host.RemoveItemFromTempList_CatWise(Value);
			}
		}

		private sealed class KeyMatch
		{
			public string Key;

			/// <summary>
			/// Matches an entry whose key equals Key, or whose text after the first dot equals Key.
			/// </summary>
			internal bool Matches(KeyValuePair<string, List<UiT>> x)
			{
				bool matches;
				if (!(x.Key == Key))
				{
					// "Browser.Cache" matches Key "Cache" and "a.b.c" is compared as "b.c"; a key
					// with no dot gives IndexOf -1, so Substring(0) compares the whole key again.
					matches = (x.Key.Substring(x.Key.IndexOf(".") + 1) == Key);
				}
				else
				{
					matches = true;
				}
				return matches;
			}
		}

		/// <summary>
		/// Scan kinds come first and completed states after, so None is 0, SCScan 1, SCScanComplete
		/// 7 and DAPScanCompleted 24.
		/// </summary>
		public enum APCAction
		{
			None,
			SCScan,
			TempScan,
			RBScan,
			RCPScan,
			AIPScan,
			ASPScan,
			SCScanComplete,
			TempScanComplete,
			RBScanComplete,
			RCPScanComplete,
			AIPScanComplete,
			ASPScanComplete,
			DUScan,
			DUScanCompleted,
			LargeFilesScan,
			LargeFilesScanCompleted,
			OldDownloadsFilesScan,
			OldDownloadsFilesScanCompleted,
			UninstallManagerScan,
			UninstallManagerScanCompleted,
			StartupManagerScan,
			StartupManagerScanCompleted,
			DAPScan,
			DAPScanCompleted
		}

		/// <summary>
		/// CloseFromTimerElapsed reaches b6Bl as its name, so renaming members here changes that
		/// text.
		/// </summary>
		public enum AppActions
		{
			Show,
			BTN_BuyNow,
			BTN_ActivateNow,
			BTN_Back,
			RestartByTimeElapsed,
			BTN_RestartNow,
			BTN_CancelLink,
			BTN_ShowDetails,
			BTN_FinishLink,
			BTN_Close,
			BTN_Finish,
			BTN_RegisterNow,
			BTN_CleanNow,
			BTN_FixNowItems,
			BTN_OkGotIt,
			BTN_ActivateNow_NagFreeRCPCleanDone,
			BTN_ActivateNow_NagReachFreeCleanLimit,
			BTN_ActivateNow_NagRCPZeroOnCleaning,
			BTN_ActivateNow_NagBeforeExit,
			BTN_ActivateNow_PurchaseOnFreeClean,
			CloseFromTimerElapsed,
			BTN_Show,
			BTN_ActivateNowLink,
			BTN_EnterLicenseKey,
			BTN_Click,
			BTN_InstantActivateNow,
			BTN_UpgradeNow,
			BTN_RUN_FULL_SCAN,
			BTN_Unlock_PRO,
			BTN_Settings
		}

		private enum BtnFixAllItemPos
		{
			Top,
			Bottom
		}

		/// <summary>
		/// Sequential layout keeps Item1 to Item5 in declaration order when the struct is
		/// marshaled.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct ItemGroup
		{
			public IntPair Item1;

			public IntPair Item2;

			public IntPair Item3;

			public IntPair Item4;

			public IntPair Item5;
		}

		/// <summary>
		/// Nag50PerTray reaches b6Bl as its name string, so these names act as identifiers in text.
		/// </summary>
		public enum Nags
		{
			NagFreeClean,
			NagRepairSummary,
			NagResult,
			NagResultRestartNowCall,
			NagVIPExclusiveOffer,
			NagFreeCleanRoundOne,
			NagExitFromTray,
			NagRegistration,
			NagCleaningProcess,
			NagUpdateDownloading,
			NagSegratedCountTray,
			NagCountTray,
			Nag50PerTray,
			NagAfterRegister,
			NagFreeRCPCleanDone,
			NagRCPZeroOnCleaning,
			NagBeforeExit,
			NagPaddleInstantActivation,
			NagReachFreeCleanLimit,
			NagPurchaseNowOnFreeClean,
			NagUpgradeNow,
			NagManualCleaningUpgradeDialog,
			NagEvents,
			NagCenterOnStrtup,
			NagFreeTrialOver,
			NagUpgradeToPRO,
			NagEventJunkFound,
			NagEventProgramCrached,
			NagEventNewDeviceAlert,
			NagEventStartupAlert,
			NagEventSoftwareInstallAlert,
			NagEventSoftwareUninstallAlert,
			NagEventSoftwareUpdateAlert
		}

		/// <summary>
		/// Values are distinct powers of two and can be combined with OR: no confirmation plus no
		/// progress UI is 3.
		/// </summary>
		private enum RecycleFlag
		{
			SHERB_NOCONFIRMATION = 1,
			SHERB_NOPROGRESSUI = 2,
			SHERB_NOSOUND = 4
		}

		public enum SCAction
		{
			None,
			Scan,
			Clean
		}

		public enum ScanTypeArea
		{
			None,
			ASP,
			SC,
			RCP,
			Startup,
			AIP,
			TemporaryFiles,
			DriverUpdater,
			OCC,
			Uninstall
		}

		public enum Tabs
		{
			OneClickCare,
			JunkCleaner,
			TemporaryFiles,
			RecycleBin,
			InvalidRegistry,
			StatupManager,
			UninstallApps,
			OldDownloads,
			MalwareProtetion,
			IdentityProtection,
			SettingsPanel
		}

		public enum e25PerScanStatus
		{
			NotScanned,
			Scan,
			Clean,
			Abort
		}

		public enum eAIPScan
		{
			None,
			ScanStarted,
			ScanCompleted
		}

		public enum eFixAllModule
		{
			None,
			Junk,
			Temp,
			InvalidRegistry,
			Identity,
			Malware,
			DU,
			All
		}

		/// <summary>
		/// Numbering starts at 1, so Junk is 1, DAP is 11 and 0 has no name.
		/// </summary>
		public enum eManualFixModule
		{
			Junk = 1,
			Temp,
			InvalidRegistry,
			Identity,
			Malware,
			DU,
			OldDownloads,
			LargeFiles,
			StartupManager,
			UninstallManager,
			DAP
		}

		public enum eRCPScanArea
		{
			Scan,
			Clean
		}

		/// <summary>
		/// WP is fixed at 3, so 2 has no name and Temp to OldDownloads run from 4 to 7.
		/// </summary>
		public enum eScannerCategory
		{
			Malware,
			Junk,
			WP = 3,
			Temp,
			DU,
			LargeFiles,
			OldDownloads
		}

		private enum eSoftwareEvent
		{
			Update,
			Install,
			Uninstall
		}

		/// <summary>
		/// Values are explicit and not contiguous; TbJunk and TbRecycleBin share 6, so a value of 6
		/// cannot tell them apart.
		/// </summary>
		public enum eTab
		{
			TbSystemStatus = 1,
			TbOneClickCare = 2,
			TbDriverUpdater = 3,
			TbJunk = 6,
			TbRecycleBin = 6,
			TbTemp = 7,
			TbInvalidRegistry = 8,
			TbIdentity = 5,
			TbMalware = 4,
			TbStartup = 11,
			TbUninstall = 12,
			TbSpaceManager = 13,
			TbDAP = 17,
			TbRescueCentre = 18
		}

		/// <summary>
		/// None is 0 and RecycleBinAlert is 1, so the alerts run from 1 to 7.
		/// </summary>
		public enum eTrayNagEvents
		{
			None,
			RecycleBinAlert = 1,
			CrashProgramAlert,
			NewDeviceAlert,
			StartupAlert,
			SoftwareInstallAlert,
			SoftwareUninstallAlert,
			SoftwareUpdateAlert
		}

		public enum eTrialNag
		{
			FreeTrialOver,
			BeforeExit,
			UnlockProVersion,
			FreeTrialOverJunk,
			FreeTrialOverTemp,
			FreeTrialOverRCP,
			FreeTrialOverRB,
			FreeTrialOverMalware,
			FreeTrialOverIdentity,
			PlanExpired
		}
	}
}
