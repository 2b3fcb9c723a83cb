/*
 * Lists installed programs read from registry uninstall entries and lets the user remove one. On
 * load, the layout is tuned to the UI language and a scan starts on _BgScanStartup, with handlers
 * belonging to aQ6A.BQ6F.CQ8R. UninstallationSetup fills InstalledPrograms through
 * LoadInstalledPrograms, then binds and counts it on the UI thread. A remove click finds the row's
 * SoftwareInfo, asks for confirmation and hands the command to _BgExecCmd. StartUninstallationCmd
 * and UninstallationCmdCompleted exchange the command, the exit code and the outcome through
 * StrUninstallCmd, nProcessStatus and bSuccessRemoval. A finished removal drops the entry and
 * triggers a fresh scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace DrariVo.Pages
{
	public partial class DrariVo : UserControl
	{
		/// <summary>
		/// Receives error text from the UI handlers through HcS, tagged with a label for the method
		/// that failed.
		/// </summary>
		public lcM.Ucb Log;

		/// <summary>
		/// Stays null until LoadInstalledPrograms builds it. BindInstalledPrograms then swaps in a
		/// sorted copy and binds that same list, so later removals act on the bound list.
		/// </summary>
		private List<DrariVo.SoftwareInfo> InstalledPrograms;

		/// <summary>
		/// Owner window for the message boxes. It is assigned after InitializeComponent and
		/// ApplyUserSelection, so it stays null if either of them throws.
		/// </summary>
		private Window _MainWindowInstance;

		/// <summary>
		/// Set by StartUninstall just before the worker starts and read by StartUninstallationCmd
		/// on the worker thread. Being static, it is shared by every instance.
		/// </summary>
		public static string StrUninstallCmd = null;

		private BackgroundWorker _BgExecCmd;

		/// <summary>
		/// Taken from the clicked element's Tag. It becomes the worker argument and fills the
		/// message shown when the uninstall fails.
		/// </summary>
		public static string strUninstallSoftwareName = string.Empty;

		private BackgroundWorker _BgScanStartup;

		private List<string> _StrFetchlistSubName;

		/// <summary>
		/// Exit code of the last command. It is reset to 0 before each run and is only updated on
		/// the path that waits for the process, so a command started without waiting reads as 0.
		/// </summary>
		public static int nProcessStatus = 0;

		/// <summary>
		/// Set by the worker when no exception escaped. It is read and then cleared in the
		/// completion handler's finally block.
		/// </summary>
		private bool bSuccessRemoval;

		/// <summary>
		/// The row chosen in SVBtn_Click. The completion handler removes this same object from
		/// InstalledPrograms.
		/// </summary>
		private DrariVo.SoftwareInfo _SelectedInstalledPrograms;

		/// <summary>
		/// True means the next click on the column sorts ascending. All three flags start false, so
		/// the first click sorts descending.
		/// </summary>
		private bool bSortProgram;

		private bool bSortCompany;

		private bool bSortSize;

		/// <summary>
		/// Shlwapi formats a byte count as short text in kilobytes, megabytes and so on, and writes
		/// it into the buffer up to bufferSize characters.
		/// </summary>
		[DllImport("Shlwapi.dll", EntryPoint = "StrFormatByteSize", CharSet = CharSet.Auto)]
		public static extern long StrFormatByteSize(long fileSize, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, int bufferSize);

		/// <summary>
		/// bSortCompany and bSortSize are not assigned here and keep their default of false. Any
		/// exception from building the UI is logged instead of thrown, which can leave the control
		/// partly set up.
		/// </summary>
		public DrariVo(Window _mainInstance)
		{
			this.Log = new lcM.Ucb();
			this.InstalledPrograms = null;
			this._MainWindowInstance = null;
			this._BgExecCmd = new BackgroundWorker();
			this._BgScanStartup = new BackgroundWorker();
			this._StrFetchlistSubName = null;
			this.bSuccessRemoval = false;
			this._SelectedInstalledPrograms = null;
			this.bSortProgram = false;
			try
			{
				this.InitializeComponent();
				this.ApplyUserSelection();
				this._MainWindowInstance = _mainInstance;
			}
			catch (Exception ex)
			{
				this.Log.HcS("DrariVo", ex.Message);
			}
		}

		/// <summary>
		/// Starts a scan only when the list view shows no items. RefreshBtn_Click clears
		/// ItemsSource first so that this check passes.
		/// </summary>
		private void StartProgramScan()
		{
			try
			{
				bool flag = this.UninstallListView.Items.Count == 0;
				if (flag)
				{
					// Each handler is removed before it is added, so repeated calls leave exactly
					// one copy attached. Removing a handler that is not attached does nothing.
					this._BgScanStartup.DoWork -= aQ6A.BQ6F.CQ8R.YQZA;
					this._BgScanStartup.RunWorkerCompleted -= aQ6A.BQ6F.CQ8R.YQZF;
					this._BgScanStartup.DoWork += aQ6A.BQ6F.CQ8R.YQZA;
					this._BgScanStartup.RunWorkerCompleted += aQ6A.BQ6F.CQ8R.YQZF;
					// The variable holds the negation of IsBusy, so the worker is started only
					// when it is idle. A call made while a scan is running is dropped.
					bool isBusy = !this._BgScanStartup.IsBusy;
					if (isBusy)
					{
						this._BgScanStartup.RunWorkerAsync();
					}
				}
			}
			catch (Exception ex)
			{
				this.Log.HcS(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942584814), ex.Message);
			}
		}

		/// <summary>
		/// Labels are filled from the localized resource in order. The first failure stops the
		/// rest, and those labels keep their XAML text.
		/// </summary>
		private void ApplyUserSelection()
		{
			try
			{
				this.TxtAppHeading.Text = HQb2.uQbp.LoadString("_AppHeading");
				this.TxtAppHeading2.Text = HQb2.uQbp.LoadString("_AppHeading2");
				this.txtProgram.Text = HQb2.uQbp.LoadString("_Program");
				this.txtCompany.Text = HQb2.uQbp.LoadString("_Company");
				this.txtSize.Text = HQb2.uQbp.LoadString("_Size");
				this.txtAction.Text = HQb2.uQbp.LoadString("_Action");
				this.txtSearch.Header = HQb2.uQbp.LoadString("_Search");
				this.RefreshNowText.Text = HQb2.uQbp.LoadString("_RefreshNow");
			}
			catch (Exception ex)
			{
				this.Log.HcS("ApplyUserSelection", ex.Message);
			}
		}

		/// <summary>
		/// Invoke is synchronous: the caller waits until the UI thread has run the action. When
		/// called from the UI thread, the action runs immediately.
		/// </summary>
		public static void RunOnDispatcher(Action p)
		{
			Application.Current.Dispatcher.Invoke(p);
		}

		/// <summary>
		/// While loading, the spinner is shown and the refresh button is disabled. The work is
		/// marshalled so that worker threads may call it.
		/// </summary>
		private void ShowLoading(bool b)
		{
			DrariVo.RunOnDispatcher(delegate
			{
				bool show = b;
				if (show)
				{
					this.scanLoading.Visibility = Visibility.Visible;
					this.StartupRefreshBtn.IsEnabled = false;
				}
				else
				{
					this.scanLoading.Visibility = Visibility.Collapsed;
					this.StartupRefreshBtn.IsEnabled = true;
				}
			});
		}

		/// <summary>
		/// Launches the command without waiting for it, and returns true once Process.Start
		/// succeeds. It returns false on empty input or when no file name results; start failures
		/// are logged and return false.
		/// </summary>
		public bool ExecCommand(string _SzCmd)
		{
			bool result;
			try
			{
				bool flag = string.IsNullOrEmpty(_SzCmd);
				if (flag)
				{
					result = false;
				}
				else
				{
					// Removes the literal two-character text backslash-zero wherever it appears.
					_SzCmd = _SzCmd.Replace("\\0", "");
					string szCommand = string.Empty;
					string szFinalCMD = null;
					// A command with no quotes and no "MsiExec.exe" is split after ".exe " into file
					// name and arguments, unless the whole text is an existing file.
					bool flag2 = !_SzCmd.Contains("\"") && !_SzCmd.Contains("MsiExec.exe");
					if (flag2)
					{
						int exeEnd = _SzCmd.IndexOf(".exe ", StringComparison.OrdinalIgnoreCase);
						if (exeEnd > 0 && !File.Exists(_SzCmd))
						{
							szFinalCMD = _SzCmd.Substring(0, exeEnd + 4);
							szCommand = _SzCmd.Substring(exeEnd + 5);
						}
						else
						{
							szFinalCMD = _SzCmd;
						}
					}
					else
					{
						string[] arr = _SzCmd.Split(new string[]
						{
							"\" ",
							"\""
						}, StringSplitOptions.RemoveEmptyEntries);
						bool flag3 = arr.Count<string>() > 1;
						if (flag3)
						{
							for (int i = 1; i < arr.Count<string>(); i++)
							{
								szCommand = szCommand + " " + arr[i];
							}
						}
						szFinalCMD = arr[0];
					}
					bool flag4 = !string.IsNullOrEmpty(szFinalCMD);
					if (flag4)
					{
						Process process = new Process();
						process.StartInfo = new ProcessStartInfo();
						process.StartInfo.FileName = szFinalCMD;
						process.StartInfo.Arguments = szCommand;
						process.Start();
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				this.Log.HcS("ExecCommand", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// The parameter decides whether the registry is read again. With false, the existing list
		/// is only rebound and recounted. Loading runs on the calling thread and binding runs on
		/// the UI thread. The count is stored in hQMj.gQMs.UQgt before UpdateInstalledCount reads
		/// it.
		/// </summary>
		public void UninstallationSetup(bool _ShowLoading = true)
		{
			try
			{
				this.ShowLoading(true);
				bool flag = _ShowLoading;
				if (flag)
				{
					this.LoadInstalledPrograms();
				}
				DrariVo.RunOnDispatcher(new Action(this.BindInstalledPrograms));
				hQMj.gQMs.UQgt = this.InstalledPrograms.Count;
				DrariVo.RunOnDispatcher(new Action(this.UpdateInstalledCount));
				this.ShowLoading(false);
			}
			catch (Exception ex)
			{
				this.Log.HcS("UninstallationSetup", ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds the name list on every call, so old names never carry over. If the key is
		/// absent, the list stays empty. The finally block logs the count on every path, including
		/// 0.
		/// </summary>
		private void FetchRegistrySubKeyNames()
		{
			this._StrFetchlistSubName = new List<string>();
			try
			{
				try
				{
					RegistryKey key = Registry.LocalMachine.OpenSubKey(hECL.BECh.EECs(~-1002102642 ^ 1001935417));
					bool flag = key != null;
					if (flag)
					{
						string[] names = key.GetSubKeyNames();
						for (int i = 0; i < names.Length; i++)
						{
							string name = names[i];
							this._StrFetchlistSubName.Add(name);
						}
					}
					key = null;
				}
				catch (Exception ex)
				{
					u1n.l12.b1X("GetRegSoftware: " + ex.Message);
				}
			}
			finally
			{
				u1n.l12.b1X(hECL.BECh.EECs(419175247 >> 2 ^ 104696029) + this._StrFetchlistSubName.Count);
			}
		}

		/// <summary>
		/// For each root key from HQ9s.aQ9w.FQYO, the same relative path is opened and each subkey
		/// under it becomes a SoftwareInfo. A subkey must pass CanAddSoftware, must carry the value
		/// read into UniqueSUpgradeCode, and must end with a non-empty UninstallString. A failing
		/// subkey is logged and skipped. A failure at root level logs and returns, keeping whatever
		/// entries earlier roots added.
		/// </summary>
		public void LoadInstalledPrograms()
		{
			try
			{
				u1n.l12.b1X(hECL.BECh.EECs(-918912688 ^ -918998192));
				this.FetchRegistrySubKeyNames();
				HQ9s.aQ9w regDebugHandler = new HQ9s.aQ9w();
				List<HQ9s.aQ9w.wE8r> lstRegKeys = regDebugHandler.FQYO();
				regDebugHandler = null;
				string DefaultPathInformation = hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88933453);
				this.InstalledPrograms = new List<DrariVo.SoftwareInfo>();
				foreach (HQ9s.aQ9w.wE8r entry in lstRegKeys)
				{
					bool flag = entry == null;
					if (!flag)
					{
						RegistryKey RootRegKey = entry.rE8e();
						string VendorIconName = string.Empty;
						try
						{
							bool flag2 = RootRegKey == null;
							if (flag2)
							{
								// Skips a root key that could not be opened. The continue leaves
								// the try block without reaching the catch.
								continue;
							}
							using (RegistryKey _RegUninstallParentPath = RootRegKey.OpenSubKey(DefaultPathInformation))
							{
								bool flag3 = _RegUninstallParentPath != null && _RegUninstallParentPath.SubKeyCount > 0;
								if (flag3)
								{
									string[] subkeyNames = _RegUninstallParentPath.GetSubKeyNames();
									for (int i = 0; i < subkeyNames.Length; i++)
									{
										string str = subkeyNames[i];
										try
										{
											using (RegistryKey regItemInfo = _RegUninstallParentPath.OpenSubKey(str))
											{
												bool canAddSoftware = DrariVo.CanAddSoftware(regItemInfo);
												if (canAddSoftware)
												{
													object UniqueSUpgradeCode = regItemInfo.GetValue(hECL.BECh.EECs(~-840260243 ^ 840309172));
													bool flag4 = UniqueSUpgradeCode != null;
													if (flag4)
													{
														DrariVo.SoftwareInfo _swInfo = new DrariVo.SoftwareInfo();
														_swInfo.SoftwareName = Convert.ToString(regItemInfo.GetValue(hECL.BECh.EECs(1152919668 ^ 1153133394)));
														_swInfo.Version = Convert.ToString(regItemInfo.GetValue(hECL.BECh.EECs(1152919668 ^ 1153133364)));
														string date = Convert.ToString(regItemInfo.GetValue(hECL.BECh.EECs(2131299451 ^ 2131410487)));
														// Only an 8-character date goes through ParseExact.
														// If it does not match the format, ParseExact throws
														// and the per-entry catch skips the whole program.
														bool flag5 = !string.IsNullOrEmpty(date) && date.Length == 8;
														if (flag5)
														{
															_swInfo.InstallDate = new DateTime?(DateTime.ParseExact(date, hECL.BECh.EECs(-764505011 << 4 ^ 652932790), CultureInfo.InvariantCulture));
														}
														else
														{
															// Otherwise the date comes from XQK9.RQKy.tQK5
															// applied to the key's full path, cut to the day and
															// set to noon. The check against 1/1/0001 compares
															// with the current culture's text form of the date,
															// and a match sets the date to null.
															_swInfo.InstallDate = new DateTime?(XQK9.RQKy.tQK5(regItemInfo.ToString()).Date.AddHours(12.0));
															bool flag6 = _swInfo.InstallDate.ToString().Contains("1/1/0001");
															if (flag6)
															{
																_swInfo.InstallDate = null;
															}
														}
														_swInfo.PublisherName = Convert.ToString(regItemInfo.GetValue(hECL.BECh.EECs(-509315241 ^ -509135817)));
														bool flag7 = string.IsNullOrEmpty(_swInfo.PublisherName);
														if (flag7)
														{
															_swInfo.PublisherName = hECL.BECh.EECs(1617951909 ^ 1617949001);
														}
														// Convert.ToInt64 gives 0 for a missing value, so a
														// missing or zero value gets fixed text. Otherwise
														// the size value is taken as kilobytes, so 2048
														// becomes 2,097,152 bytes before formatting.
														bool flag8 = Convert.ToInt64(regItemInfo.GetValue(hECL.BECh.EECs(1717021237 ^ 1716787379))) == 0L;
														if (flag8)
														{
															_swInfo.Size = hECL.BECh.EECs(2109939871 ^ 2109943155);
														}
														else
														{
															_swInfo.Size = DrariVo.GetBytesReadable(Convert.ToInt64(regItemInfo.GetValue(hECL.BECh.EECs(-905931215 << 5 ^ 1074885798))) * 1024L);
														}
														string uninstallCommand = Convert.ToString(regItemInfo.GetValue(hECL.BECh.EECs(1315733187 << 2 ^ 967985576)));
														bool flag9 = !string.IsNullOrEmpty(uninstallCommand);
														if (flag9)
														{
															_swInfo.UninstallString = uninstallCommand;
														}
														else
														{
															// Used only when no uninstall command is stored. If
															// this value equals the fixed text, a command is
															// built from a fixed prefix plus the subkey name
															// str. Otherwise the command stays empty and the
															// entry is dropped below.
															string dispNameVal = Convert.ToString(regItemInfo.GetValue(hECL.BECh.EECs(1580054642 ^ 1580075700)));
															bool flag10 = dispNameVal == hECL.BECh.EECs(-1484225169 ^ -1484206297);
															if (flag10)
															{
																_swInfo.UninstallString = hECL.BECh.EECs(421240864 ^ 421008074) + str;
															}
															else
															{
																_swInfo.UninstallString = string.Empty;
															}
														}
														uninstallCommand = null;
														// VendorIconName here is empty for the first subkey
														// and null after it. Because of that,
														// GetProgramIcon's vendor-folder search is not
														// reached from this call.
														Icon _Icon = this.GetProgramIcon(regItemInfo, VendorIconName, _swInfo.SoftwareName, _swInfo.UninstallString);
														_swInfo.Icon = this.ToImageSource(_Icon);
														_swInfo.Source = entry.qE8K();
														bool flag11 = !string.IsNullOrEmpty(_swInfo.UninstallString);
														if (flag11)
														{
															this.InstalledPrograms.Add(_swInfo);
														}
														_swInfo = null;
													}
													UniqueSUpgradeCode = null;
												}
												VendorIconName = null;
											}
										}
										catch (Exception exEntry)
										{
											u1n.l12.b1X(hECL.BECh.EECs(1801452870 ^ 1801211468) + exEntry.Message);
										}
									}
								}
							}
						}
						catch (Exception ex)
						{
							// Formats the control itself and the error text, then abandons the
							// remaining root keys.
							u1n.l12.b1X(string.Format(hECL.BECh.EECs(1311654094 << 3 ^ 1903277562), this, ex.Message));
							return;
						}
					}
				}
				lstRegKeys = null;
			}
			catch (Exception ex2)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-918912688 ^ -918998348) + ex2.Message);
			}
		}

		/// <summary>
		/// First it tries the icon value, keeping the text before the first comma, so
		/// C:\App\app.exe,0 becomes C:\App\app.exe. Without that value it looks the icon up by
		/// program name. The fallbacks in the catch run only when these calls throw, not when they
		/// return null.
		/// </summary>
		public Icon GetProgramIcon(RegistryKey _RegItemInfo, string _vendorname, string _SoftwareName, string _UninstallString)
		{
			uQyR.oQyu icoExt = new uQyR.oQyu();
			Icon _icon;
			try
			{
				bool flag = _RegItemInfo.GetValue(hECL.BECh.EECs(-194339393 ^ -194434581)) != null;
				if (flag)
				{
					string strDecodeIconValueExpandString = Convert.ToString(_RegItemInfo.GetValue(hECL.BECh.EECs(-1502959142 ^ -1503060594)));
					strDecodeIconValueExpandString = strDecodeIconValueExpandString.Split(new char[]
					{
						','
					})[0];
					_icon = icoExt.uQyf(strDecodeIconValueExpandString);
					strDecodeIconValueExpandString = null;
				}
				else
				{
					_icon = icoExt.RQyb(_SoftwareName);
				}
			}
			catch (Exception)
			{
				_icon = null;
				bool flag2 = !string.IsNullOrEmpty(_vendorname);
				if (flag2)
				{
					bool flag3 = Directory.Exists(_vendorname);
					if (flag3)
					{
						// Looks for files named after the program with a fixed pattern, then for
						// any file matching a second pattern, and stops at the first one that
						// gives an icon.
						string[] allIconNames = Directory.GetFiles(_vendorname, _SoftwareName + hECL.BECh.EECs(~-1963404881 ^ 1963235902));
						bool flag4 = allIconNames == null || allIconNames.Count<string>() <= 0;
						if (flag4)
						{
							allIconNames = Directory.GetFiles(_vendorname, hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859730811));
						}
						string[] array = allIconNames;
						for (int i = 0; i < array.Length; i++)
						{
							string singleIco = array[i];
							string strSearchFile = Path.Combine(_vendorname, singleIco);
							_icon = icoExt.uQyf(strSearchFile);
							bool flag5 = _icon != null;
							if (flag5)
							{
								break;
							}
						}
						allIconNames = null;
					}
				}
				else
				{
					bool flag6 = !string.IsNullOrEmpty(_UninstallString);
					if (flag6)
					{
						string strFilePath = _UninstallString;
						// Strips the uninstall command down to the text between the first two
						// delimiters, such as a quoted path. The associated icon is taken only if
						// that path exists as a file.
						strFilePath = this.GetSubstringBetweenRepeated(strFilePath, hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064609662), hECL.BECh.EECs(1372389571 ^ 1372429811));
						bool flag7 = File.Exists(strFilePath);
						if (flag7)
						{
							_icon = Icon.ExtractAssociatedIcon(strFilePath);
						}
						strFilePath = null;
					}
				}
			}
			icoExt = null;
			Icon iconRetVal = _icon;
			return iconRetVal;
		}

		/// <summary>
		/// The start is the first occurrence of _fromString and the end is the last occurrence of
		/// _toString. For example, ("a[b]c]", "[", "]") gives s=1, e=5, start=2, so the result is
		/// b]c. A missing marker or an end at or before the start returns an empty string. A null
		/// argument throws, which is caught and returns empty.
		/// </summary>
		public string GetSubstringBetween(string _fullpath, string _fromString, string _toString)
		{
			string result;
			try
			{
				int s = _fullpath.IndexOf(_fromString);
				int e = _fullpath.LastIndexOf(_toString);
				bool flag = s == -1;
				if (flag)
				{
					result = "";
				}
				else
				{
					bool flag2 = e == -1;
					if (flag2)
					{
						result = "";
					}
					else
					{
						int start = s + _fromString.Length;
						bool flag3 = start >= e;
						if (flag3)
						{
							result = "";
						}
						else
						{
							result = _fullpath.Substring(start, e - start);
						}
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(1035437447 ^ 1035219451) + ex.Message);
				result = string.Empty;
			}
			return result;
		}

		public string GetSubstringBetweenRepeated(string _fullpath, string _fromString, string _toString)
		{
			string result;
			try
			{
				int s = _fullpath.IndexOf(_fromString);
				int e = _fullpath.IndexOf(_fromString, _fullpath.IndexOf(_fromString) + 1);
				bool flag = s == -1;
				if (flag)
				{
					result = _fullpath;
				}
				else
				{
					bool flag2 = e == -1;
					if (flag2)
					{
						result = _fullpath;
					}
					else
					{
						int start = s + _fromString.Length;
						bool flag3 = start >= e;
						if (flag3)
						{
							result = _fullpath;
						}
						else
						{
							result = _fullpath.Substring(start, e - start);
						}
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-1572253437 ^ -1572149837) + ex.Message);
				result = string.Empty;
			}
			return result;
		}

		/// <summary>
		/// Accepts an entry only when the value read into dispName is non-empty, the values read
		/// into parentDisplayName and str are empty, and the value read into release is absent or
		/// zero. A non-string value in a string cast, or a non-numeric value for release, throws,
		/// so the entry is rejected.
		/// </summary>
		private static bool CanAddSoftware(RegistryKey regItemInfo)
		{
			bool result;
			try
			{
				string dispName = (string)regItemInfo.GetValue(hECL.BECh.EECs(~-1002102642 ^ 1002019927));
				string parentDisplayName = (string)regItemInfo.GetValue(hECL.BECh.EECs(1216175568 ^ 1216223638));
				object release = regItemInfo.GetValue(hECL.BECh.EECs(1315733187 << 2 ^ 968015724));
				string str = (string)regItemInfo.GetValue(hECL.BECh.EECs(-984449870 ^ -984532944));
				bool flag = !string.IsNullOrEmpty(dispName) && string.IsNullOrEmpty(parentDisplayName) && string.IsNullOrEmpty(str) && (release == null || Convert.ToInt32(release) == 0);
				bool canAddSW = flag;
				release = null;
				str = null;
				dispName = null;
				parentDisplayName = null;
				result = canAddSW;
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(~-1002102642 ^ 1002019801) + ex.Message);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Formats into the shared StringBuilder hQMj.gQMs.LQ0c and copies it out at once. The next
		/// call overwrites the same buffer, so calls must not overlap.
		/// </summary>
		public static string GetBytesReadable(long iSuccessSize)
		{
			DrariVo.StrFormatByteSize(iSuccessSize, hQMj.gQMs.LQ0c, hQMj.gQMs.LQ0c.Capacity);
			string result = hQMj.gQMs.LQ0c.ToString();
			return result;
		}

		/// <summary>
		/// Converts the icon to a bitmap, encodes it as PNG in memory and decodes it as a WPF
		/// image. Position is reset to 0 so that decoding starts at the beginning of the stream. A
		/// null icon or any failure gives null.
		/// </summary>
		private ImageSource ToImageSource(Icon bitmap)
		{
			ImageSource source = null;
			try
			{
				bool flag = bitmap != null;
				if (flag)
				{
					using (Bitmap bitmap2 = bitmap.ToBitmap())
					{
						MemoryStream memstream = new MemoryStream();
						bitmap2.Save(memstream, ImageFormat.Png);
						memstream.Position = 0;
						source = BitmapFrame.Create(memstream);
						memstream = null;
					}
				}
			}
			catch (Exception ex)
			{
				this.Log.HcS("ToImageSource", ex.Message);
			}
			return source;
		}

		/// <summary>
		/// Same PNG round trip as ToImageSource, for a bitmap the caller keeps ownership of.
		/// </summary>
		private ImageSource BitmapToImageSource(Bitmap bitmap)
		{
			ImageSource source = null;
			try
			{
				bool flag = bitmap != null;
				if (flag)
				{
					MemoryStream memstream = new MemoryStream();
					bitmap.Save(memstream, ImageFormat.Png);
					memstream.Position = 0;
					source = BitmapFrame.Create(memstream);
					memstream = null;
				}
			}
			catch (Exception ex)
			{
				this.Log.HcS("TBitmapFrame.Create", ex.Message);
			}
			return source;
		}

		/// <summary>
		/// Reads the UI language code from cQUb.MQUf.yQf7().KQUz(), lowercased, and skips the code
		/// txt. Matching codes adjust only the margins and font sizes of the refresh header, search
		/// box and heading. Any other code keeps the XAML layout.
		/// </summary>
		private void UpdateRefreshHeaderLayout()
		{
			try
			{
				bool flag = cQUb.MQUf.yQf7() != null;
				if (flag)
				{
					bool flag2 = cQUb.MQUf.yQf7().KQUz().ToLower() != "txt";
					if (flag2)
					{
						string text = cQUb.MQUf.yQf7().KQUz().ToLower();
						switch (text)
						{
						case "hu":
							this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 17.0;
							this.txtSearch.FontSize = 13.0;
							break;
						case "nl":
							this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 16.0;
							break;
						case "pl":
							this.RefreshNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 18.0;
							break;
						case "zh-CN":
							this.RefreshNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 20.0;
							this.txtSearch.FontSize = 11.0;
							break;
						case "th":
							this.RefreshNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 18.0;
							this.txtSearch.FontSize = 11.0;
							this.TxtAppHeading2.FontSize = 13.0;
							break;
						case "cs":
							this.RefreshNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 18.0;
							break;
						case "de":
							this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 14.0;
							break;
						case "es":
							this.RefreshNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 20.0;
							this.txtSearch.FontSize = 12.0;
							break;
						case "pt-PT":
							this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 16.0;
							break;
						case "it":
							this.RefreshNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 18.0;
							break;
						case "en":
							this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
							this.RescanIcon.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
							this.RefreshNowText.FontSize = 12.0;
							this.txtSearch.FontSize = 10.0;
							this.TxtAppHeading2.FontSize = 14.0;
							break;
						default:
							if (text == hECL.BECh.EECs(-178894402 >> 5 ^ -5661443))
							{
								this.RefreshNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
								this.RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
								this.RefreshNowText.FontSize = 18.0;
							}
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.Log.HcS("UpdateRescaleStartupHeader", ex.Message);
			}
		}

		/// <summary>
		/// The handlers are rewired the same way as in StartProgramScan. If a removal is already
		/// running, the new request is ignored. The command must be stored in the static field
		/// before RunWorkerAsync, because the worker reads it from there.
		/// </summary>
		private void StartUninstall(string _CmdUninstall)
		{
			try
			{
				this._BgExecCmd.DoWork -= this.StartUninstallationCmd;
				this._BgExecCmd.RunWorkerCompleted -= this.UninstallationCmdCompleted;
				this._BgExecCmd.DoWork += this.StartUninstallationCmd;
				this._BgExecCmd.RunWorkerCompleted += this.UninstallationCmdCompleted;
				bool isBusy = !this._BgExecCmd.IsBusy;
				if (isBusy)
				{
					DrariVo.StrUninstallCmd = null;
					DrariVo.StrUninstallCmd = _CmdUninstall;
					this._BgExecCmd.RunWorkerAsync(DrariVo.strUninstallSoftwareName);
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-638836791 ^ -638604861) + ex.Message);
			}
		}

		/// <summary>
		/// Runs on the worker thread. For a command that starts with MsiExec.exe (case-sensitive),
		/// it runs a fixed program with arguments built from the text between two markers in the
		/// command, waits, and stores the exit code. Any other command goes to ExecCommand, which
		/// does not wait, and its result is not checked. An empty command still counts as success.
		/// </summary>
		private void StartUninstallationCmd(object sender, DoWorkEventArgs e)
		{
			string softwareName = Convert.ToString(e.Argument);
			try
			{
				bool flag = !string.IsNullOrEmpty(DrariVo.StrUninstallCmd);
				if (flag)
				{
					DrariVo.nProcessStatus = 0;
					Process cProcess = new Process();
					bool flag2 = DrariVo.StrUninstallCmd.StartsWith("MsiExec.exe");
					if (flag2)
					{
						cProcess.StartInfo.FileName = hECL.BECh.EECs(2110526742 ^ 2110759794);
						string _packageName = hECL.BECh.EECs(1426010200 << 2 ^ 1409045542) + this.GetSubstringBetween(DrariVo.StrUninstallCmd, hECL.BECh.EECs(-1075924626 ^ -1075960792), hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810806894)) + hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1800995694);
						cProcess.StartInfo.Arguments = hECL.BECh.EECs(-1502959142 ^ -1503060060) + _packageName + hECL.BECh.EECs(-730138224 ^ -730247416);
						cProcess.Start();
						cProcess.WaitForExit();
						DrariVo.nProcessStatus = cProcess.ExitCode;
						_packageName = null;
					}
					else
					{
						this.ExecCommand(DrariVo.StrUninstallCmd);
					}
				}
				this.bSuccessRemoval = true;
			}
			catch (Exception ex)
			{
				this.bSuccessRemoval = false;
				// The error box needs the UI thread, so it is sent through the dispatcher, using
				// the name passed as the worker argument.
				DrariVo.RunOnDispatcher(delegate
				{
					MessageBoxResult mySingleInstance = LQqO.iQq1.EQq2(this._MainWindowInstance, string.Format(HQb2.uQbp.LoadString("_UninstallError_Canceled"), softwareName), FQB5.PQBl.xQBw, MessageBoxButton.OK);
				});
				u1n.l12.b1X(hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503824334) + ex.Message);
			}
		}

		/// <summary>
		/// Acts only when the worker finished without an exception. Exit code 0 removes the
		/// selected row and updates the shared count; any other code shows it to the user. In both
		/// cases the list is cleared and a refresh is started. Clearing makes the list view empty
		/// so that StartProgramScan runs.
		/// </summary>
		private void UninstallationCmdCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				try
				{
					bool flag = this.bSuccessRemoval;
					if (flag)
					{
						bool flag2 = DrariVo.nProcessStatus == 0;
						if (flag2)
						{
							bool flag3 = this._SelectedInstalledPrograms != null && this.InstalledPrograms != null;
							if (flag3)
							{
								this.InstalledPrograms.Remove(this._SelectedInstalledPrograms);
							}
							hQMj.gQMs.UQgt = this.InstalledPrograms.Count;
						}
						else
						{
							string errorMessage = string.Format(HQb2.uQbp.LoadString("_UninstallError_Exit"), DrariVo.nProcessStatus);
							DrariVo.RunOnDispatcher(delegate
							{
								LQqO.iQq1.EQq2(this._MainWindowInstance, errorMessage, FQB5.PQBl.xQBw, MessageBoxButton.OK);
							});
						}
						DrariVo.RunOnDispatcher(new Action(this.ResetSearchAndList));
						this.RefreshBtn_Click(null, null);
					}
				}
				catch (Exception ex)
				{
					u1n.l12.b1X("PostExecWorker: " + ex.Message);
				}
			}
			finally
			{
				this.bSuccessRemoval = false;
			}
		}

		/// <summary>
		/// Calls aQ6A.BQ6F.CQ8R.hQ6S and clears the list so the empty-view check in
		/// StartProgramScan passes. It then starts the scan on a new named thread and reports the
		/// refresh button action through hQMj.gQMs.KQWF.
		/// </summary>
		private void RefreshBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				aQ6A.BQ6F.CQ8R.hQ6S();
				this.UninstallListView.ItemsSource = null;
				this.txtNoItemfound.Visibility = Visibility.Collapsed;
				Thread thread = new Thread(new ThreadStart(this.ScanThreadProc));
				thread.Name = hECL.BECh.EECs(608453493 ^ -296661541 ^ -904480482);
				thread.Start();
				string id = hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037782386);
				object[] args = new object[]
				{
					qmW.GmM.eUTM_BTN_TYPE.btnStartupRefreshNow.ToString(),
					hECL.BECh.EECs(1617951909 ^ 1617709937)
				};
				hQMj.gQMs.KQWF(id, args);
			}
			catch (Exception ex)
			{
				this.Log.HcS("RefreshBtn_Click", ex.Message);
			}
		}

		/// <summary>
		/// Marks the event handled so the click does not reach the row. The selection is reset
		/// first, so an unmatched row leaves nothing selected and no prompt appears. Only a Yes
		/// answer starts the uninstall.
		/// </summary>
		private void SVBtn_Click(object sender, MouseButtonEventArgs e)
		{
			try
			{
				e.Handled = true;
				this._SelectedInstalledPrograms = null;
				string id = hECL.BECh.EECs(2131299451 ^ 2131470683);
				object[] args = new object[]
				{
					qmW.GmM.eUTM_BTN_TYPE.btnStartupDelete.ToString(),
					hECL.BECh.EECs(1216175568 ^ 1216276996)
				};
				hQMj.gQMs.KQWF(id, args);
				// Tag holds the program name for the prompt; the row chosen is the clicked one's
				// own item, so of duplicate names the one clicked is taken.
				string tag = Convert.ToString(((FrameworkElement)sender).Tag);
				foreach (DrariVo.SoftwareInfo x in this.InstalledPrograms)
				{
					// The match is by reference, since DataContext is an object and SoftwareInfo
					// is a class.
					bool flag = x == ((FrameworkElement)sender).DataContext;
					if (flag)
					{
						this._SelectedInstalledPrograms = x;
						break;
					}
				}
				bool flag2 = this._SelectedInstalledPrograms != null;
				if (flag2)
				{
					DrariVo.strUninstallSoftwareName = tag;
					string szMessageBox_msg = string.Format(HQb2.uQbp.LoadString("_UninstallPasscode"), tag);
					bool flag3 = LQqO.iQq1.VQqX(this._MainWindowInstance, szMessageBox_msg, FQB5.PQBl.xQBw, MessageBoxButton.YesNo, LQqO.iQq1.MessageBoxImage.Question, false) == MessageBoxResult.Yes;
					if (flag3)
					{
						this.StartUninstall(this._SelectedInstalledPrograms.UninstallString);
					}
				}
			}
			catch (Exception ex)
			{
				this.Log.HcS(hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087663264), ex.Message);
			}
		}

		/// <summary>
		/// The layout is tuned before the first scan starts.
		/// </summary>
		private void DrariVo_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				this.UpdateRefreshHeaderLayout();
				this.StartProgramScan();
			}
			catch (Exception ex)
			{
				this.Log.HcS(hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941526621), ex.Message);
			}
		}

		/// <summary>
		/// Clears earlier sort rules so that only one column is sorted at a time. It then flips the
		/// caller's flag through ref, so the next click reverses the direction. Errors, for example
		/// while no list is bound, are logged.
		/// </summary>
		private void SortColumn(ref bool boolval, string _columnName)
		{
			try
			{
				ICollectionView dataView = CollectionViewSource.GetDefaultView(this.UninstallListView.ItemsSource);
				dataView.SortDescriptions.Clear();
				bool flag = boolval;
				if (flag)
				{
					dataView.SortDescriptions.Add(new SortDescription(_columnName, ListSortDirection.Ascending));
					boolval = false;
				}
				else
				{
					dataView.SortDescriptions.Add(new SortDescription(_columnName, ListSortDirection.Descending));
					boolval = true;
				}
				dataView.Refresh();
			}
			catch (Exception ex)
			{
				this.Log.HcS("RefreshBtn_Click", ex.Message);
			}
		}

		private void txtProgram_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// Each header handler passes its own flag and the property name to sort by, so the
				// columns toggle independently.
				this.SortColumn(ref this.bSortProgram, hECL.BECh.EECs(1035437447 ^ 1035222227));
			}
			catch (Exception ex)
			{
				this.Log.HcS("txtProgram_PreviewMouseLeftButtonDown", ex.Message);
			}
		}

		private void txtCompany_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				this.SortColumn(ref this.bSortCompany, hECL.BECh.EECs(1801132821 ^ 1800970995));
			}
			catch (Exception ex)
			{
				this.Log.HcS(hECL.BECh.EECs(-1182414675 ^ -1182371363), ex.Message);
			}
		}

		private void txtSize_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				this.SortColumn(ref this.bSortSize, hECL.BECh.EECs(~-2067873774 ^ 2067870327));
			}
			catch (Exception ex)
			{
				this.Log.HcS(hECL.BECh.EECs(-1690912978 ^ -1691021730), ex.Message);
			}
		}

		/// <summary>
		/// Must run on the UI thread. It sorts by SoftwareName ascending with the default string
		/// comparer, and the sorted copy holds the same objects, so _SelectedInstalledPrograms
		/// still matches. With more than 10 items, for example 11, the fourth column gets a minimum
		/// width of 155.
		/// </summary>
		private void BindInstalledPrograms()
		{
			this.UninstallListView.ItemsSource = null;
			List<DrariVo.SoftwareInfo> _tmpOrderedItems = (from s in this.InstalledPrograms
			orderby s.SoftwareName
			select s).ToList<DrariVo.SoftwareInfo>();
			this.InstalledPrograms = _tmpOrderedItems;
			this.UninstallListView.ItemsSource = this.InstalledPrograms;
			bool flag = this.InstalledPrograms.Count > 10;
			if (flag)
			{
				this.UninstallListView.Columns[3].MinWidth = 155.0;
			}
		}

		/// <summary>
		/// Reads the count that hQMj.gQMs.UQgt must already hold, shows it with the localized
		/// format, and also stores it in the Tag of CQ8R.TbUninstall.
		/// </summary>
		private void UpdateInstalledCount()
		{
			this.txtInstalledApps.Text = string.Format(HQb2.uQbp.LoadString("UniqueItemFoundCount"), hQMj.gQMs.UQgt);
			aQ6A.BQ6F.CQ8R.TbUninstall.Tag = hQMj.gQMs.UQgt;
		}

		/// <summary>
		/// Restores the search box header and unbinds the list, which makes the next
		/// StartProgramScan call go ahead.
		/// </summary>
		private void ResetSearchAndList()
		{
			this.txtSearch.Header = HQb2.uQbp.LoadString("_Search");
			this.UninstallListView.ItemsSource = null;
		}

		/// <summary>
		/// Entry point for the refresh thread. The scan itself still runs on _BgScanStartup.
		/// </summary>
		private void ScanThreadProc()
		{
			this.StartProgramScan();
		}

		/// <summary>
		/// One row of the list. Sorting refers to these properties by name, so renaming one also
		/// means changing the name passed to SortColumn.
		/// </summary>
		public class SoftwareInfo
		{
			public ImageSource Icon { get; set; }

			public string SoftwareName { get; set; }

			public string PublisherName { get; set; }

			public string Size { get; set; }

			public string Action { get; set; }

			public string Version { get; set; }

			public string Source { get; set; }

			public string UninstallString { get; set; }

			/// <summary>
			/// Null when no date could be read, which happens when the fallback gives the minimum
			/// date.
			/// </summary>
			public DateTime? InstallDate { get; set; }
		}
	}
}
