/*
 * Shows the machine's startup items in a list view, each with an icon, name, company, area and a
 * scan status that appears as text, a glyph string and a color string. loadStartupList is meant to
 * run off the UI thread. It sends every UI change through InvokeOnUIThread, builds StartupListInfo
 * rows with GetStartupItemsList, binds them, and stores the row count in gPkG.GPkA.aPcR.
 * GetStartupItemsList keeps the raw, scanned items in the startupItems field, and the delete
 * handler later searches that field by name, so a delete only finds its item after a load has run.
 * A successful delete reloads the list on a new thread. The refresh button clears the view so that
 * getRunningonStartupList starts a BackgroundWorker, and clicks on the column headers toggle the
 * sort order through one flag per column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Threading;
using gPCY;
using hPGs;
using ieA;
namespace DrariVo.UserControls
{
	/// <summary>
	/// Interaction logic for ucStartup.xaml
	/// </summary>
	public partial class ucStartup : UserControl
	{
		#region Declaration
		/// <summary>
		/// Sort flags for the area, company and name columns: true means the next click sorts
		/// ascending. They start false, so the first click on a column sorts descending and each
		/// later click flips the direction.
		/// </summary>
		private bool sortAreaAscending;
		private bool sortCompanyAscending;
		/// <summary>
		/// Logger used by the instance methods. The static GetStartupItemsList_ForEvents cannot
		/// reach it and logs through KPeD.zPeL.BPeA instead.
		/// </summary>
		public ieA.yet objLogger = new ieA.yet();
		/// <summary>
		/// Raw items from the last GetStartupItemsList call, as they are after the scan. It stays
		/// null until the first load, so a delete click before that throws inside the foreach, and
		/// the handler logs it.
		/// </summary>
		private List<WPyl.LPya.fEOe> startupItems = null;
		/// <summary>
		/// Owner window passed to the delete confirmation dialog.
		/// </summary>
		private Window mainWindow = null;
		private bool sortNameAscending = false;
		#endregion Declaration

		#region Constructor 
		/// <summary>
		/// Sets the count text from whatever gPkG.GPkA.aPcR holds at construction, before any load
		/// has run. An exception is logged and leaves the control built only as far as it got.
		/// </summary>
		public ucStartup(Window _mainWindow)
		{
			try
			{
				InitializeComponent();
				StartupItemsCount.Text = string.Format(BPGj.LoadString("IDS_StartupManager_Colon"), gPkG.GPkA.aPcR);
				mainWindow = _mainWindow;
			}
			catch (Exception ex)
			{
				objLogger.gek("UcStartup | UcStartup() | Exception - ", ex.Message);
			}
		}
		#endregion Constructor

		#region Public Methods
		/// <summary>
		/// Dispatcher.Invoke is synchronous: the calling thread waits until the action has finished
		/// on the UI thread, and a call made from the UI thread itself runs the action directly.
		/// </summary>
		public static void InvokeOnUIThread(Action action)
		{
			Application.Current.Dispatcher.Invoke(action);
		}
		public void MethodDelegate_ShowProgressBar()
		{
			InvokeOnUIThread(UiDelegateShowProgressBar);
		}

		public void MethodDelegate_HideProgressBar()
		{
			InvokeOnUIThread(UiDelegateHideProgressBar);
		}

		/// <summary>
		/// Intended for a worker thread, such as the one started through loadupdatedStartup after a
		/// delete. The steps run in this order: set the texts, show the loading indicator, build
		/// the rows on the calling thread, bind them, then update the count.
		/// </summary>
		public void loadStartupList()
		{
			try
			{
				System.Collections.ArrayList startupItemsList = null;
				InvokeOnUIThread(SetLanguageTexts);
				MethodDelegate_ShowProgressBar();
				// Runs on the calling thread, so the file scan inside it does not block the UI
				// when the caller is a worker thread.
				startupItemsList = GetStartupItemsList();
				InvokeOnUIThread(() => StartupListView.ItemsSource = startupItemsList);
				// This shared count is read by UpdateStartupItemsCount and by the constructor.
				gPkG.GPkA.aPcR = startupItemsList.Count;
				InvokeOnUIThread(UpdateStartupItemsCount);
				startupItemsList = null;
				MethodDelegate_HideProgressBar();
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartupManager | loadStartupList() | Exception - ", ex.Message);
			}
		}

		///<summary>This function is show the data on startup manager form</summary> 
		public System.Collections.ArrayList GetStartupItemsList()
		{
			// Never returns null: on an exception it returns whatever rows were added before the
			// failure, which may be none.
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			try
			{
				// gPkG.GPkA.fPit is set before the hPuc object is created. updateStartupProgram
				// sets the same field to Registry.CurrentUser before it creates its own hPuc.
				gPkG.GPkA.fPit = Jvx.rvD.zq0(null);
				bPuQ.hPuc StartupManagerObj = new bPuQ.hPuc();
				startupItems = new List<WPyl.LPya.fEOe>(StartupManagerObj.WPUy());
				JE5.dEb.nET<WPyl.LPya.fEOe, string>(startupItems, x => x.Item);
				// BELVELIO.AHB.yAh is set only for the duration of the scan. ScanStartUpItems catches
				// its own exceptions, so the reset below always runs.
				BELVELIO.AHB.yAh = true;
				// The scan changes statuses in place on this same list, so the rows built below
				// read the statuses after the scan. When AVo.gVH.P8V is 0 the scan does nothing,
				// and the statuses stay as WPUy returned them.
				ScanStartUpItems(ref startupItems);
				BELVELIO.AHB.yAh = false;
				// The manager is disposed only after the scan, but the items stay in startupItems
				// for the delete handler.
				StartupManagerObj.Dispose();
				StartupManagerObj = null;

				foreach (WPyl.LPya.fEOe tempStup in startupItems)
				{
					StartupListInfo info = new StartupListInfo();
					// A null icon gives a null image, and so does a zero-size icon once it reaches
					// the converter.
					if (tempStup.Icon != null)
					{
						info.imageSource = ConvertIcoToImageSource(tempStup.Icon);
					}
					else
					{
						info.imageSource = null;
					}

					info.name = tempStup.Item;
					// The same WEOm() status feeds all three status columns. For example, Infected
					// gives glyph "V", color "#FC3833" and the IDS_STARTUP_STATUS_UNSAFE text.
					info.scanStatusImg = getStartupScanStatusImage(tempStup.WEOm());
					info.scanStatusImgColor = getStartupScanStatusColor(tempStup.WEOm());
					info.scanStatus = getStartupScanStatus(tempStup.WEOm());
					info.company = tempStup.Publisher;
					info.area = getStartupArea(tempStup.DEOj());
					al.Add(info);
					info = null;
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartupManager|GetStartupItemsList()|error:", ex.Message);
			}
			return al;
		}

		/// <summary>
		/// Static variant that uses JP5v.uP58.dP5M() instead of hPuc. It does no scan, builds no
		/// icons and leaves the startupItems field untouched; each row holds only name and company.
		/// It returns an empty list on failure.
		/// </summary>
		public static System.Collections.ArrayList GetStartupItemsList_ForEvents()
		{
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			try
			{
				gPkG.GPkA.fPit = Jvx.rvD.zq0(null);
				JP5v.uP58 StartupManagerObj = new JP5v.uP58();
				List<WPyl.LPya.fEOe> StartupList = new List<WPyl.LPya.fEOe>(StartupManagerObj.dP5M());
				JE5.dEb.nET<WPyl.LPya.fEOe, string>(StartupList, x => x.Item);
				StartupManagerObj.Dispose();
				StartupManagerObj = null;
				foreach (WPyl.LPya.fEOe tempStup in StartupList)
				{
					StartupListView_ForEvents_Info info = new StartupListView_ForEvents_Info();

					info.name = tempStup.Item;
					info.company = tempStup.Publisher;
					al.Add(info);
					info = null;
				}
				StartupList = null;
			}
			catch (Exception ex)
			{
				KPeD.zPeL.BPeA.gek("ucStartupManager|GetStartupItemsList_ForEvents()|error:", ex.Message);
			}
			return al;
		}

		///<summary>This function is used to get Specified area of the startup manager items</summary> 
		#region getStartupArea
		private string getStartupArea(WPyl.LPya.eScheduleLocation startUpObj)
		{
			// Any location other than the four listed falls through the switch and returns the
			// empty string.
			string stupLoc = string.Empty;

			try
			{
				switch (startUpObj)
				{
					case WPyl.LPya.eScheduleLocation.Unknown:
						stupLoc = BPGj.LoadString("IDS_STARTUP_LOCATION_UNKNOWN");
						break;

					case WPyl.LPya.eScheduleLocation.Registry:
						stupLoc = BPGj.LoadString("IDS_STARTUP_LOCATION_REGISTRY");
						break;

					case WPyl.LPya.eScheduleLocation.TaskScheduler:
						stupLoc = BPGj.LoadString("IDS_STARTUP_LOCATION_TASKSCHEDULER");
						break;

					case WPyl.LPya.eScheduleLocation.Path:
						stupLoc = BPGj.LoadString("IDS_STARTUP_LOCATION_PATH");
						break;
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartupManager|getStartupArea()|error:", ex.Message);
			}
			return stupLoc;
		}
		#endregion

		///<summary>This function is used to get Status of the startup manager items</summary> 
		#region getStartupScanStatus

		private string getStartupScanStatus(WPyl.LPya.eScanStatus eScanStatus)
		{
			// Any status other than the three listed returns the empty string.
			string stupLoc = string.Empty;
			try
			{
				switch (eScanStatus)
				{
					case WPyl.LPya.eScanStatus.NotScanned:
						// AVo.gVH.P8V is the same flag that makes ScanStartUpItems skip scanning.
						// When it is 0, unscanned items read as not scanned; otherwise an item
						// left NotScanned by an active scan reads as invalid.
						if (AVo.gVH.P8V == 0)
						{
							stupLoc = BPGj.LoadString("IDS_STARTUP_STATUS_NOTSCANNED");
						}
						else
						{
							stupLoc = BPGj.LoadString("IDS_STARTUP_STATUS_INVALID");
						}
						break;

					case WPyl.LPya.eScanStatus.Infected:
						stupLoc = BPGj.LoadString("IDS_STARTUP_STATUS_UNSAFE");
						break;

					case WPyl.LPya.eScanStatus.Clean:
						stupLoc = BPGj.LoadString("IDS_STARTUP_STATUS_SAFE");
						break;
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartupManager|getStartupScanStatus()|error:", ex.Message);
			}
			return stupLoc;
		}

		#endregion

		///<summary>This function is used to get status images of the startup manager items</summary> 
		#region getStartupScanStatusImage

		private string getStartupScanStatusImage(WPyl.LPya.eScanStatus eScanStatus)
		{
			// NotScanned and Infected share the glyph "V" and Clean gets "U". Any other status
			// returns null.
			string stupLoc = null;
			try
			{
				switch (eScanStatus)
				{
					case WPyl.LPya.eScanStatus.NotScanned:
						stupLoc = "V";
						break;

					case WPyl.LPya.eScanStatus.Infected:
						stupLoc = "V";
						break;

					case WPyl.LPya.eScanStatus.Clean:
						stupLoc = "U";
						break;
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartupManager|getStartupScanStatus()|error:", ex.Message);
			}
			return stupLoc;
		}

		#endregion

		///<summary>This function is used to get status color of the startup manager items</summary> 
		#region getStartupScanStatusColor

		private string getStartupScanStatusColor(WPyl.LPya.eScanStatus eScanStatus)
		{
			// Returns hex color strings for binding: "#A0A1A6", "#FC3833" or "#60F18A" for
			// NotScanned, Infected and Clean. Any other status returns null.
			string stupLoc = null;
			try
			{
				switch (eScanStatus)
				{
					case WPyl.LPya.eScanStatus.NotScanned:
						stupLoc = "#A0A1A6";
						break;

					case WPyl.LPya.eScanStatus.Infected:
						stupLoc = "#FC3833";
						break;

					case WPyl.LPya.eScanStatus.Clean:
						stupLoc = "#60F18A";
						break;
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartupManager|getStartupScanStatus()|error:", ex.Message);
			}
			return stupLoc;
		}

		#endregion

		///<summary>This function is used to Convert Icon Ico to Image Source</summary> 
		#region ConvertIcoToImageSource

		private ImageSource ConvertIcoToImageSource(System.Drawing.Icon ico)
		{
			// A null icon, or one with zero width or height, yields null. Otherwise the icon is
			// converted to a Bitmap and saved as PNG to memory, because a WPF BitmapFrame cannot
			// be built from a System.Drawing.Icon directly.
			ImageSource bitmapImage = null;

			try
			{
				if ((ico != null) && (ico.Width != 0) && (ico.Height != 0))
				{
					using (var bmp = ico.ToBitmap())
					{
						System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
						bmp.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
						// Save leaves the stream position at the end, so it is rewound; without
						// this the decoder would find no data and throw, and the icon would be
						// logged and left null.
						memoryStream.Position = 0;
						bitmapImage = BitmapFrame.Create(memoryStream);
						memoryStream = null;
						return bitmapImage;
					}
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartup - 1|convertIcoToImageSource()|error:", ex.Message);
			}
			return bitmapImage;
		}

		/// <summary>
		/// Overload for a Bitmap that does the same PNG round trip but rejects only null, with no
		/// size check.
		/// </summary>
		private ImageSource ConvertIcoToImageSource(System.Drawing.Bitmap bmp)
		{
			ImageSource bitmapImage = null;

			try
			{
				if ((bmp != null))
				{
					System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
					bmp.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
					memoryStream.Position = 0;
					bitmapImage = BitmapFrame.Create(memoryStream);
					memoryStream = null;
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartup|convertIcoToImageSource()|error:", ex.Message);
			}
			return bitmapImage;
		}

		#endregion
		/// <summary>
		/// Adjusts margins and font sizes of the refresh text and icon, search box and heading for
		/// the language code from IPAP.LPAW.iPAd().VPAI(), compared in lower case. English and
		/// codes not listed keep their XAML values. It is called from the Loaded handler.
		/// </summary>
		private void AllLanguageBasedUIChange_Startup()
		{
			try
			{
				// iPAd() is called again for each use; the null check keeps VPAI() from running on
				// a null result of the first call.
				if (IPAP.LPAW.iPAd() != null && IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
				{
					switch (IPAP.LPAW.iPAd().VPAI().ToLower())
					{
						case "cn":
							break;
						case "cs":
							break;
						case "da":
							RefreshNowText.Margin = new Thickness(15, 0, 0, 0);
							RescanIcon.Margin = new Thickness(15, 0, 0, 0);
							RefreshNowText.FontSize = 18;
							break;
						case "de":
							RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
							RescanIcon.Margin = new Thickness(5, 0, 0, 0);
							RefreshNowText.FontSize = 15;
							break;
						case "fi":
							RefreshNowText.Margin = new Thickness(10, 0, 0, 0);
							RescanIcon.Margin = new Thickness(10, 0, 0, 0);
							RefreshNowText.FontSize = 20;
							txtSearch.FontSize = 12;
							break;
						case "fr":
							RefreshNowText.Margin = new Thickness(10, 0, 0, 0);
							RescanIcon.Margin = new Thickness(15, 0, 0, 0);
							RefreshNowText.FontSize = 18;
							txtSearch.FontSize = 11;
							StartupItemsHeading.FontSize = 12;
							break;
						case "it":
							RefreshNowText.Margin = new Thickness(10, 0, 0, 0);
							RescanIcon.Margin = new Thickness(10, 0, 0, 0);
							RefreshNowText.FontSize = 18;
							break;
						case "ja":
							RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
							RescanIcon.Margin = new Thickness(5, 0, 0, 0);
							RefreshNowText.FontSize = 12;
							txtSearch.FontSize = 10;
							StartupItemsHeading.FontSize = 13;
							break;
						case "no":
							RefreshNowText.Margin = new Thickness(10, 0, 0, 0);
							RescanIcon.Margin = new Thickness(10, 0, 0, 0);
							RefreshNowText.FontSize = 18;
							break;
						case "nl":
							RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
							RescanIcon.Margin = new Thickness(10, 0, 0, 0);
							RefreshNowText.FontSize = 16;
							break;
						case "pl":
							break;
						case "pt":
							break;
						case "ptbr":
							RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
							RescanIcon.Margin = new Thickness(10, 0, 0, 0);
							RefreshNowText.FontSize = 17;
							txtSearch.FontSize = 13;
							break;
						case "ru":
							RefreshNowText.Margin = new Thickness(15, 0, 0, 0);
							RescanIcon.Margin = new Thickness(15, 0, 0, 0);
							RefreshNowText.FontSize = 20;
							txtSearch.FontSize = 11;
							break;
						case "es":
							RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
							RescanIcon.Margin = new Thickness(10, 0, 0, 0);
							RefreshNowText.FontSize = 16;
							StartupItemsHeading.FontSize = 13;
							txtSearch.FontSize = 13;
							break;
						case "sv":
							RefreshNowText.Margin = new Thickness(7, 0, 0, 0);
							RescanIcon.Margin = new Thickness(10, 0, 0, 0);
							RefreshNowText.FontSize = 18;
							break;
						default:
							break;
					}
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("win_Registration |AllLanguageBasedUIChange()", ex.Message);
			}
		}

		/// <summary>
		/// A second per-language table with different values. It first sets the heading font to 13
		/// for every language except English, and the "ja" case then lowers it to 12. For "da" and
		/// "de", the refresh text gets a left margin of 65 and a bottom margin of 5, and the button
		/// and text fonts become 13.
		/// </summary>
		private void OtherLangChanges_Startup()
		{
			try
			{
				if (IPAP.LPAW.iPAd() != null && IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
				{
					StartupItemsHeading.FontSize = 13;
					switch (IPAP.LPAW.iPAd().VPAI().ToLower())
					{
						case "cn":
							break;
						case "cs":
							break;
						case "da":
						case "de":
							RefreshNowText.Margin = new Thickness(65, 0, 0, 5);
							StartupRefreshBtn.FontSize = 13;
							RefreshNowText.FontSize = 13;
							break;
						case "fi":
						case "fr":
							StartupRefreshBtn.FontSize = 14;
							RefreshNowText.FontSize = 14;
							break;
						case "ja":
							RefreshNowText.Margin = new Thickness(60, 9, 0, 0);
							StartupRefreshBtn.FontSize = 10;
							RefreshNowText.FontSize = 9;
							StartupItemsHeading.FontSize = 12;
							txtSearch.FontSize = 10;
							break;
						case "ko":
							break;
						case "pl":
							break;
						case "pt":
							break;
						case "it":
						case "no":
						case "nl":
						case "ptbr":
						case "es":
						case "sv":
							RefreshNowText.Margin = new Thickness(60, 0, 0, 5);
							RefreshNowText.FontSize = 14;
							break;
						case "ru":
							StartupRefreshBtn.FontSize = 15;
							break;
						default:
							break;
					}
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartup|OtherLangChanges_Startup()|error:", ex.Message);
			}
		}

		/// <summary>
		/// Runs only when AVo.gVH.P8V is not 0. The scanner calls run in this order: HHO, jHM and
		/// dHK before any ScanFile, KoC after all files are queued, then the Koo() results are
		/// read, and dHj is called last. An exception skips the remaining calls and is logged.
		/// </summary>
		public void ScanStartUpItems(ref List<WPyl.LPya.fEOe> scanItems)
		{
			try
			{
				if (AVo.gVH.P8V != 0)
				{
					BELVELIO.AHB objScanner = new BELVELIO.AHB();
					objScanner.HHO();
					objScanner.jHM();
					objScanner.dHK();
					for (int i = 0; i < scanItems.Count; i++)
					{
						// Only items whose PEOo() is false are scanned. They are marked Clean
						// before scanning, and a detection below overwrites that with Infected;
						// items with PEOo() true keep their earlier status.
						if (!scanItems[i].PEOo())
						{
							scanItems[i].uEOO(WPyl.LPya.eScanStatus.Clean);
							objScanner.ScanFile(new System.IO.FileInfo(scanItems[i].FilePath), string.Empty);
						}
					}

					objScanner.KoC();
					// Each Koo() entry has a Key, which is stored on the matched item through
					// aEO3, and a Value holding files whose nSU is a path.
					if (objScanner.Koo().Count > 0)
					{
						foreach (var dir in objScanner.Koo())
						{
							foreach (var file in dir.Value)
							{
								// Paths are compared in lower case, and every item sharing the
								// detected file path is collected, because one file can be
								// registered in several places.
								var objListStartupItems = scanItems.Where(x => x.FilePath.ToLower() == file.nSU.ToLower()).ToList();
								foreach (var objInfectedStartupItems in objListStartupItems)
								{
									// Each match is found again by path, DEOj() location and
									// vEOa() together, and FindIndex returns only the first hit.
									// So two items equal on all three keys both lead to the first
									// one being marked.
									int index = scanItems.FindIndex(x => x.FilePath.ToLower() == objInfectedStartupItems.FilePath.ToLower() && x.DEOj() == objInfectedStartupItems.DEOj() && x.vEOa() == objInfectedStartupItems.vEOa());
									if (index > -1)
									{
										scanItems[index].uEOO(WPyl.LPya.eScanStatus.Infected);
										scanItems[index].aEO3(dir.Key);
									}
								}
							}
						}
					}
					objScanner.dHj();
					objScanner = null;
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("ucStartupManager|ScanStartUpItems()|error:", ex.Message);
			}
		}

		#endregion Public Methods

		#region Event Handles
		/// <summary>
		/// Clearing ItemsSource makes StartupListView.Items.Count 0, which is the condition
		/// getRunningonStartupList checks before it starts a load; without the clear the refresh
		/// would do nothing. The new thread only hops back to the UI thread.
		/// </summary>
		private void StartupRefreshBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				UP29.vP2g.tPJb.rPBr();
				txtNoItemfound.Visibility = Visibility.Collapsed;
				StartupListView.ItemsSource = null;
				Thread objThread = new Thread(new ThreadStart(refreshStartupList));
				objThread.Name = "getRunningonStartupList";
				objThread.Start();
				// Records the button name followed by "-Click" through gPkG.GPkA.LPfY.
				gPkG.GPkA.LPfY("{0}{1}", p6u.m6y.eUTM_BTN_TYPE.btnStartupRefreshNow.ToString(), "-Click");
			}
			catch (Exception ex)
			{
				objLogger.gek("Exception | StartupRefreshBtn_Click() |", ex.Message);
			}
		}

		private void StartupRefreshBtn_MouseDown(object sender, RoutedEventArgs e)
		{
		}

		private void deleteImg_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// Marking the event handled stops it from bubbling further up the list item.
				e.Handled = true;
				gPkG.GPkA.LPfY("{0}{1}", p6u.m6y.eUTM_BTN_TYPE.btnStartupDelete.ToString(), "-Click");
				// The row's Tag holds the item name, and the first startupItems entry with the
				// same Item is used. If none matches, the dialog still appears, but
				// updateStartupProgram receives null and does nothing.
				string name = Convert.ToString(((FrameworkElement)sender).Tag);
				WPyl.LPya.fEOe objStartUpItem = null;
				foreach (WPyl.LPya.fEOe item in startupItems)
				{
					if (item.Item == name)
					{
						objStartUpItem = item;
						break;
					}
				}
				string sureDel = string.Format(BPGj.LoadString("IDS_STARTUP_SURE_TO_DELETE"), name);
				// Only for English, an item named "securityhealth" in any letter case gets a
				// different warning text.
				if (IPAP.LPAW.iPAd().VPAI().ToLower() == "en" && objStartUpItem != null && !string.IsNullOrEmpty(objStartUpItem.Item) && objStartUpItem.Item.ToLower() == "securityhealth")
				{
					sureDel = string.Format(BPGj.LoadString("IDS_STARTUP_SURE_TO_DELETE_MICROSOFT"), name);
				}
				if (LPH3.EPHJ.aPHa(mainWindow, sureDel, gPCY.LPC3.dPCc, MessageBoxButton.YesNo, LPH3.EPHJ.MessageBoxImage.Question, false) == MessageBoxResult.Yes)
				{
					updateStartupProgram(objStartUpItem, "Delete");
					// Runs after any confirmed delete attempt, whether or not it succeeded. The
					// name is compared case-sensitively against AVo.gVH.HwN, CwX and Vw7, and a
					// match calls fvJ.Nk9(false, false).
					var m = (objStartUpItem != null && objStartUpItem.Item != null && (objStartUpItem.Item == AVo.gVH.HwN || objStartUpItem.Item == AVo.gVH.CwX || objStartUpItem.Item == AVo.gVH.Vw7));
					if (m)
					{
						AVo.gVH.fvJ.Nk9(false, false);
					}
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("Exception | ImageButton_MouseLeftButtonDown() |", ex.Message);
			}
		}

		/// <summary>
		/// The action string is "Enable", "Disable" or "Delete", and the result starts as FAIL.
		/// Only the "Delete" case can set SUCCESS, which happens when RemoveItem returns true. A
		/// null item returns without any action.
		/// </summary>
		public void updateStartupProgram(WPyl.LPya.fEOe objStartUpItem, string action)
		{
			bPuQ.hPuc objStartupManager = null;
			try
			{
				if (objStartUpItem != null)
				{
					objStartupManager = new bPuQ.hPuc();
					WPyl.LPya.eResult result = WPyl.LPya.eResult.FAIL;
					gPkG.GPkA.fPit = Registry.CurrentUser;
					switch (action)
					{
						case "Enable":
							break;

						case "Disable":
							break;

						case "Delete":
							{
								if (objStartupManager.RemoveItem(objStartUpItem))
									result = WPyl.LPya.eResult.SUCCESS;
							}
							break;
					}
					#region Update scheduleItemPath for path Item
					// For items whose location is Path, "Disable" points the item through JEOl at
					// WPyl.LPya.IPuP. That target sits under the common startup path when vEOa()
					// contains it, and under CommonApplicationData otherwise. "Enable" sets it to
					// Jvx.rvD.iq3() for common-startup items.
					if (result == WPyl.LPya.eResult.SUCCESS)
					{
						if (objStartUpItem.DEOj() == WPyl.LPya.eScheduleLocation.Path)
						{
							var commonStartupPath = Jvx.rvD.wqq();
							switch (action)
							{
								case "Disable":
									if (objStartUpItem.vEOa().Contains(commonStartupPath))
										objStartUpItem.JEOl(System.IO.Path.Combine(commonStartupPath, WPyl.LPya.IPuP));
									else
										objStartUpItem.JEOl(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), WPyl.LPya.IPuP));
									break;
								case "Enable":
									if (objStartUpItem.vEOa().Contains(commonStartupPath))
										objStartUpItem.JEOl(Jvx.rvD.iq3());
									break;
							}
						}
					}
					#endregion
					// On success the list is reloaded on a new thread, because loadStartupList
					// waits on Dispatcher.Invoke calls. ITEMRUNNING sets FE1U on the item, and any
					// other result is written through YBY.OB3.cBM with the name, action, result
					// and path.
					if (result == WPyl.LPya.eResult.SUCCESS)
					{
						Thread objThread = new Thread(new ThreadStart(loadupdatedStartup));
						objThread.Name = "loadupdatedStartup";
						objThread.Start();
					}
					else if (result == WPyl.LPya.eResult.ITEMRUNNING)
					{
						objStartUpItem.FE1U = true;
					}
					else
					{
						YBY.OB3.cBM("StartUpProgram : " + objStartUpItem.Item + " .Error occurred | Action :" + action + " Result : " + result + " | StartUpProgram.SchedulePath : " + objStartUpItem.vEOa());
					}
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("Exception | updateStartupProgram() |", ex.Message);
			}
			finally
			{
				objStartupManager = null;
			}
		}

		private void StartupListView_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				// Moving the mouse with either button pressed calls the same UP29.vP2g.tPJb.rPBr()
				// as the refresh click.
				if (e.LeftButton == MouseButtonState.Pressed || e.RightButton == MouseButtonState.Pressed)
				{
					UP29.vP2g.tPJb.rPBr();
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("Exception | StartupListView_MouseMove() |", ex.Message);
			}
		}

		//This method loads the startup list in the background.
		private void getRunningonStartupList()
		{
			try
			{
				// Loads only when the list view is empty, so an already populated list is not
				// reloaded. The loading work itself is done by the NPvp and LPvF handlers on
				// UP29.vP2g.tPJb.
				if (StartupListView.Items.Count == 0)
				{
					BackgroundWorker startupWorker = new BackgroundWorker();
					// Removing each handler before adding it leaves exactly one subscription of
					// NPvp and LPvF on this worker.
					startupWorker.DoWork -= new DoWorkEventHandler(UP29.vP2g.tPJb.NPvp);
					startupWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(UP29.vP2g.tPJb.LPvF);
					startupWorker.DoWork += new DoWorkEventHandler(UP29.vP2g.tPJb.NPvp);
					startupWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UP29.vP2g.tPJb.LPvF);
					if (!startupWorker.IsBusy)
					{
						startupWorker.RunWorkerAsync();
					}
				}
			}
			catch (Exception ex)
			{
				objLogger.gek("Exception | getRunningonStartupList() |", ex.Message);
			}
		}

		private void StartupManager_UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// The language layout is applied before the load starts. Loaded can fire again
				// when the control re-enters the visual tree, and the empty-list check then stops
				// a second load.
				AllLanguageBasedUIChange_Startup();
				getRunningonStartupList();
			}
			catch (Exception ex)
			{
				objLogger.gek("Exception | UserControl_Loaded() |", ex.Message);
			}
		}

		//This method will sort ListView data on clicking TextBlock.
		private void SortingListView(ref bool sortOrd, string strName)
		{
			try
			{
				// Sorts the default view of the bound list. If ItemsSource is null, GetDefaultView
				// returns null, and the resulting exception is logged.
				ICollectionView dataView = CollectionViewSource.GetDefaultView(StartupListView.ItemsSource);
				// Clearing first means only one column sorts at a time. strName must match a
				// StartupListInfo property name such as "name", "company" or "area".
				dataView.SortDescriptions.Clear();
				// Trace: with the flag false the view sorts descending and the flag becomes true,
				// so the next click sorts ascending and sets it back to false.
				if (sortOrd)
				{
					dataView.SortDescriptions.Add(new SortDescription(strName, ListSortDirection.Ascending));
					sortOrd = false;
				}
				else
				{
					dataView.SortDescriptions.Add(new SortDescription(strName, ListSortDirection.Descending));
					sortOrd = true;
				}
				dataView.Refresh();
			}
			catch (Exception ex)
			{
				objLogger.gek("UCOldDownloads | SortingListView() | Exception - ", ex.Message);
			}
		}

		private void txtStartupItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				SortingListView(ref sortNameAscending, "name");
			}
			catch (Exception ex)
			{
				objLogger.gek("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
			}
		}

		private void txtCompany_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				SortingListView(ref sortCompanyAscending, "company");
			}
			catch (Exception ex)
			{
				objLogger.gek("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
			}
		}

		private void txtArea_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				SortingListView(ref sortAreaAscending, "area");
			}
			catch (Exception ex)
			{
				objLogger.gek("Exception | txtArea_PreviewMouseLeftButtonDown() |", ex.Message);
			}
		}

		#region UI Delegate Methods

		/// <summary>
		/// Touches UI elements, so it must run on the UI thread; the MethodDelegate_ wrappers make
		/// sure it does.
		/// </summary>
		public void UiDelegateShowProgressBar()
		{
			scanLoading.Visibility = Visibility.Visible;
		}

		public void UiDelegateHideProgressBar()
		{
			scanLoading.Visibility = Visibility.Collapsed;
		}
		#endregion

		#region
		/// <summary>
		/// Loads the localized texts for the headings, column titles, search box header, refresh
		/// text and footer through BPGj.LoadString.
		/// </summary>
		private void SetLanguageTexts()
		{
			StartupItemsHeading.Text = BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES8_DESC");
			txtStartupItem.Text = BPGj.LoadString("IDS_STR_STARTUP_STARTUPITEM");
			txtArea.Text = BPGj.LoadString("IDS_STR_STARTUP_AREA");
			txtCompany.Text = BPGj.LoadString("IDS_STR_STARTUP_COMPANY");
			txtAction.Text = BPGj.LoadString("IDS_STR_STARTUP_ACTION");
			txtSearch.Header = BPGj.LoadString("IDS_STR_MSG_TYPE_HERE_TO_SEARCH");
			RefreshNowText.Text = BPGj.LoadString("IDS_STR_WP_REFRESH_NOW");
			StartupFooterTxt.Text = BPGj.LoadString("IDS_StartupManager_Heading");
		}
		private void UpdateStartupItemsCount()
		{
			// The count is also copied into the Tag of UP29.vP2g.tPJb.TbStartup. With more than 10
			// items, for example 11, the fifth column (index 4) gets MinWidth 179, and this is not
			// undone when the count drops.
			StartupItemsCount.Text = string.Format(BPGj.LoadString("IDS_StartupManager_Colon"), gPkG.GPkA.aPcR);
			UP29.vP2g.tPJb.TbStartup.Tag = gPkG.GPkA.aPcR;
			if (gPkG.GPkA.aPcR > 10)
			{
				StartupListView.Columns[4].MinWidth = 179;
			}
		}
		/// <summary>
		/// Thread entry for the refresh button. getRunningonStartupList reads the list view, so it
		/// is sent back to the UI thread.
		/// </summary>
		private void refreshStartupList()
		{
			InvokeOnUIThread(getRunningonStartupList);
		}
		/// <summary>
		/// Thread entry for the reload after a successful delete.
		/// </summary>
		private void loadupdatedStartup()
		{
			loadStartupList();
		}
		#endregion
		#endregion Event Handles

		/// <summary>
		/// Row bound to the list view. Its property names are the ones the sort descriptions use,
		/// and it has no change notification, so a change after binding shows only when the view is
		/// rebuilt or refreshed.
		/// </summary>
		public class StartupListInfo
		{
			private ImageSource _imageSource;
			private string _name;
			private string _scanStatus;
			private string _company;
			private string _area;
			private string _path;
			private string _scanStatusImg;
			private string _scanStatusImgColor;
			public ImageSource imageSource { get { return _imageSource; } set { _imageSource = value; } }
			public string name { get { return _name; } set { _name = value; } }
			public string scanStatus { get { return _scanStatus; } set { _scanStatus = value; } }
			public string company { get { return _company; } set { _company = value; } }
			public string area { get { return _area; } set { _area = value; } }
			public string path { get { return _path; } set { _path = value; } }
			public string scanStatusImg { get { return _scanStatusImg; } set { _scanStatusImg = value; } }
			public string scanStatusImgColor { get { return _scanStatusImgColor; } set { _scanStatusImgColor = value; } }
		}

		/// <summary>
		/// Row for the list built by GetStartupItemsList_ForEvents, holding only name and company.
		/// </summary>
		public class StartupListView_ForEvents_Info
		{
			private string _name;
			private string _company;
			public string name { get { return _name; } set { _name = value; } }
			public string company { get { return _company; } set { _company = value; } }
		}
	}
}
