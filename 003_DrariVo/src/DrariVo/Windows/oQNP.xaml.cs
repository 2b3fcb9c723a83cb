using WelteRo.Properties;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ghW;
using lcM;

namespace DrariVo.Windows
{
	public class RecycleBinControl : UserControl, System.Windows.Markup.IComponentConnector
	{
		public Ucb Log = new Ucb();

		public Window ParentWindow;

		private static SolidColorBrush AccentBrush = (SolidColorBrush)new BrushConverter().ConvertFrom(hECL.BECh.EECs(1029432289 ^ 1029207993));

		private System.Windows.Media.Brush countBrush = AccentBrush;

		public List<RecycleBinItem> RecycleBinItems = null;

		public TextBlock TxtAppHeading;

		internal TextBlock TxtAppHeading2;

		internal FontAwesome.WPF.ImageAwesome scanLoading;

		internal TextBlock txtNoItemfound;

		internal TextBlock txtName;

		internal TextBlock txtDateModified;

		internal TextBlock txtSize;

		internal Microsoft.Windows.Controls.DataGrid RecycleBinListView;

		public TextBlock txtRBItems;

		internal TextBlock tbRecoverspace;

		internal TextBlock tbRBTotalSize;

		internal Button RBRescanBtn;

		internal Image RescanIcon;

		internal TextBlock RCPRescanNowText;

		internal Button RBCleanBtn;

		internal Image DeleteIcon;

		internal TextBlock RCPCleanNowText;

		private bool _contentLoaded;

		[DllImport("shell32.dll", EntryPoint = "SHEmptyRecycleBin")]
		private static extern int SHEmptyRecycleBin(IntPtr hwnd, string pszRootPath, RecycleFlag dwFlags);

		public RecycleBinControl(Window parentWindow)
		{
			try
			{
				InitializeComponent();
				hQMj.gQMs.TQgI = 0L;
				LoadLanguageStrings();
				ParentWindow = parentWindow;
			}
			catch (Exception ex)
			{
				Log.ucg(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604955629) + ex.Message);
			}
		}

		public void LoadLanguageStrings()
		{
			try
			{
				TxtAppHeading.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1092932312));
				TxtAppHeading2.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1315733187 << 2 ^ 968011014));
				RCPRescanNowText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(376761963 ^ 376845375));
				RCPCleanNowText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1075924626 ^ -1076073712));
				txtName.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1422680504 ^ -1422782344));
				txtDateModified.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949609855));
				txtSize.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1572253437 ^ -1572107273));
				AdjustLayoutForLanguage();
			}
			catch (Exception ex)
			{
				Log.ucg(hECL.BECh.EECs(-194339393 ^ -194443027) + ex.Message);
			}
		}

		public void AdjustLayoutForLanguage()
		{
			try
			{
				if (cQUb.MQUf.yQf7() != null && cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(unchecked(-(564397374)) ^ -564508618))
				{
					string language = cQUb.MQUf.yQf7().KQUz().ToLower();
					if (language == hECL.BECh.EECs(1035437447 ^ 1035247189))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
						RescanIcon.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 16.0;
						RCPRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
						RCPRescanNowText.Width = 165.0;
					}
					else if (language == hECL.BECh.EECs(-1409255214 ^ -1409063720))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RescanIcon.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 15.0;
						RCPCleanNowText.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
						RCPCleanNowText.FontSize = 20.0;
						DeleteIcon.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
					}
					else if (language == hECL.BECh.EECs(1349317165 ^ 1349508253))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RescanIcon.Margin = new System.Windows.Thickness(8.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 14.0;
					}
					else if (language == hECL.BECh.EECs(1617951909 ^ 1617748135))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RescanIcon.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 15.0;
						RCPCleanNowText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RCPCleanNowText.FontSize = 20.0;
						DeleteIcon.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
					}
					else if (language == hECL.BECh.EECs(~-1002102642 ^ 1001941477))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
						RescanIcon.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 18.0;
						RCPRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
						RCPRescanNowText.Width = 120.0;
						RCPCleanNowText.Margin = new System.Windows.Thickness(8.0, 0.0, 0.0, 0.0);
						RCPCleanNowText.FontSize = 20.0;
						DeleteIcon.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
					}
					else if (language == hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114239318))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RescanIcon.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 18.0;
					}
					else if (language == hECL.BECh.EECs(-1409255214 ^ -1409064168))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 16.0;
						RescanIcon.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
						RCPCleanNowText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RCPCleanNowText.FontSize = 15.0;
						DeleteIcon.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
					}
					else if (language == hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941501787))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RescanIcon.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 15.0;
					}
					else if (language == hECL.BECh.EECs(-1373106295 ^ -1372908445))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 18.0;
						RescanIcon.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
						RCPCleanNowText.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
						RCPCleanNowText.FontSize = 18.0;
						DeleteIcon.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
					}
					else if (language == hECL.BECh.EECs(703877632 ^ 704072154))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 15.0;
						RescanIcon.Margin = new System.Windows.Thickness(8.0, 0.0, 0.0, 0.0);
					}
					else if (language == hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323461935))
					{
						RCPRescanNowText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RCPRescanNowText.FontSize = 15.0;
						RescanIcon.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
						RCPCleanNowText.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
						RCPCleanNowText.FontSize = 18.0;
						DeleteIcon.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
					}
					else if (language == hECL.BECh.EECs(1240669900 ^ 1240466734))
					{
						RCPRescanNowText.FontSize = 18.0;
						RCPRescanNowText.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
						RescanIcon.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
					}
				}
			}
			catch (Exception ex)
			{
				Log.HcS(hECL.BECh.EECs(-1378006452 << 2 ^ -1216967964), ex.Message);
			}
		}

		public void ScanRecycleBin(bool updateProgress = false)
		{
			try
			{
				hQMj.gQMs.XQ0E = 0;
				hQMj.gQMs.TQgI = 0L;
				RecycleBinItems = new List<RecycleBinItem>();
				Shell32.Folder folder = GetShellFolder(10);
				Shell32.FolderItems folderItems = folder.Items();
				_ = folderItems.Count;
				foreach (Shell32.FolderItem2 item in folderItems)
				{
					ulong num = (ulong)item.ExtendedProperty(hECL.BECh.EECs(-1373106295 ^ -1373109741));
					hQMj.gQMs.XQ0E++;
					RecycleBinItem entry = new RecycleBinItem();
					entry.sFName = item.Name;
					entry.sFSize = nhM.ELZ(Convert.ToInt64(num));
					entry.sFTime = item.ModifyDate;
					entry.IsFolder = item.IsFolder;
					if (item.IsFolder)
					{
						entry.icon = ToImageSource(Resources.folder);
					}
					else
					{
						entry.icon = ToImageSource(Resources.temp_file);
					}
					RecycleBinItems.Add(entry);
					hQMj.gQMs.TQgI += Convert.ToInt64(num);
					if (updateProgress && hQMj.gQMs.XQ0E % 5 == 0 && ParentWindow != null)
					{
						((aQ6A.BQ6F)(object)ParentWindow).lQZP();
						((aQ6A.BQ6F)(object)ParentWindow).XQF4();
					}
				}
				if (updateProgress && ParentWindow != null)
				{
					((aQ6A.BQ6F)(object)ParentWindow).lQZP();
				}
				if (RecycleBinItems != null)
				{
					FQB5.PQBl.LQBc(hECL.BECh.EECs(1989783208 ^ 1989894896), RecycleBinItems.Count, Microsoft.Win32.RegistryValueKind.String);
				}
				else
				{
					FQB5.PQBl.LQBc(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564578662), 0, Microsoft.Win32.RegistryValueKind.String);
				}
				FQB5.PQBl.LQBc(hECL.BECh.EECs(1035437447 ^ 1035291065), hQMj.gQMs.TQgI, Microsoft.Win32.RegistryValueKind.String);
			}
			catch (Exception ex)
			{
				Log.ucg(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896576645) + ex.Message);
			}
		}

		private ImageSource ToImageSource(System.Drawing.Bitmap bitmap)
		{
			ImageSource result = null;
			try
			{
				if (bitmap != null)
				{
					MemoryStream memoryStream = new MemoryStream();
					bitmap.Save(memoryStream, ImageFormat.Png);
					memoryStream.Position = 0;
					result = BitmapFrame.Create(memoryStream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
					result.Freeze();
				}
			}
			catch (Exception ex)
			{
				Log.HcS(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949685535), ex.Message);
			}
			return result;
		}

		public Shell32.Folder GetShellFolder(object folderId)
		{
			Type typeFromProgID = Type.GetTypeFromProgID(hECL.BECh.EECs(-1240878308 ^ -1240917154));
			object instance = Activator.CreateInstance(typeFromProgID);
			return (Shell32.Folder)instance.GetType().InvokeMember(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391092564), BindingFlags.InvokeMethod, null, instance, new object[1] { folderId });
		}

		public static void InvokeOnUi(Action action)
		{
			Application.Current.Dispatcher.Invoke(action);
		}

		private void ShowLoading()
		{
			InvokeOnUi(SetLoadingVisible);
		}

		private void HideLoading()
		{
			InvokeOnUi(SetLoadingCollapsed);
		}

		public void LoadRecycleBin(bool updateProgress = false)
		{
			try
			{
				ShowLoading();
				ScanRecycleBin(updateProgress);
				InvokeOnUi(BindItems);
				hQMj.gQMs.XQ0E = RecycleBinItems.Count;
				InvokeOnUi(UpdateSummary);
				HideLoading();
			}
			catch (Exception ex)
			{
				Log.HcS(hECL.BECh.EECs(1311654094 << 3 ^ 1903272628), ex.Message);
			}
		}

		public void SetButtonsEnabled(bool enabled)
		{
			try
			{
				InvokeOnUi(delegate
				{
					RBRescanBtn.IsEnabled = enabled;
					RBCleanBtn.IsEnabled = enabled;
					if (enabled)
					{
						if (hQMj.gQMs.XQ0E > 0)
						{
							RBCleanBtn.IsEnabled = true;
						}
						else
						{
							RBCleanBtn.IsEnabled = false;
						}
					}
				});
			}
			catch (Exception ex)
			{
				Log.HcS(hECL.BECh.EECs(639307425 ^ 639124485), ex.Message);
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Application.LoadComponent(this, new Uri(hECL.BECh.EECs(0 - 121654585 ^ -121890831), UriKind.Relative));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				TxtAppHeading = (TextBlock)target;
				break;
			case 2:
				TxtAppHeading2 = (TextBlock)target;
				break;
			case 3:
				scanLoading = (FontAwesome.WPF.ImageAwesome)target;
				break;
			case 4:
				txtNoItemfound = (TextBlock)target;
				break;
			case 5:
				txtName = (TextBlock)target;
				break;
			case 6:
				txtDateModified = (TextBlock)target;
				break;
			case 7:
				txtSize = (TextBlock)target;
				break;
			case 8:
				RecycleBinListView = (Microsoft.Windows.Controls.DataGrid)target;
				break;
			case 9:
				txtRBItems = (TextBlock)target;
				break;
			case 10:
				tbRecoverspace = (TextBlock)target;
				break;
			case 11:
				tbRBTotalSize = (TextBlock)target;
				break;
			case 12:
				RBRescanBtn = (Button)target;
				break;
			case 13:
				RescanIcon = (Image)target;
				break;
			case 14:
				RCPRescanNowText = (TextBlock)target;
				break;
			case 15:
				RBCleanBtn = (Button)target;
				break;
			case 16:
				DeleteIcon = (Image)target;
				break;
			case 17:
				RCPCleanNowText = (TextBlock)target;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}

		private void SetLoadingVisible()
		{
			scanLoading.Visibility = Visibility.Visible;
		}

		private void SetLoadingCollapsed()
		{
			scanLoading.Visibility = Visibility.Collapsed;
		}

		private void BindItems()
		{
			RecycleBinListView.ItemsSource = RecycleBinItems;
		}

		private void UpdateSummary()
		{
			txtRBItems.Inlines.Clear();
			txtRBItems.Inlines.Add(new Run(hQMj.gQMs.XQ0E + hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281406485))
			{
				Foreground = countBrush
			});
			if (hQMj.gQMs.XQ0E <= 1)
			{
				txtRBItems.Inlines.Add(new Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(-730138224 ^ -730324876))));
			}
			else
			{
				txtRBItems.Inlines.Add(new Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(-918912688 ^ -919053488))));
			}
			if (hQMj.gQMs.XQ0E > 0)
			{
				RBCleanBtn.IsEnabled = true;
			}
			else
			{
				RBCleanBtn.IsEnabled = false;
			}
			tbRecoverspace.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2144439853 ^ 2144556089)) + hECL.BECh.EECs(976093984 ^ 976017770);
			tbRBTotalSize.Text = nhM.ELZ(hQMj.gQMs.TQgI);
			if (RecycleBinItems.Count > 10)
			{
				RecycleBinListView.Columns[2].MinWidth = 222.0;
			}
		}

		public class RecycleBinItem
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private ImageSource _icon;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _name;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private DateTime _time;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _size;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _isFolder;

			public ImageSource icon
			{
				get
				{
					return _icon;
				}
				set
				{
					_icon = value;
				}
			}

			public string sFName
			{
				get
				{
					return _name;
				}
				set
				{
					_name = value;
				}
			}

			public DateTime sFTime
			{
				get
				{
					return _time;
				}
				set
				{
					_time = value;
				}
			}

			public string sFSize
			{
				get
				{
					return _size;
				}
				set
				{
					_size = value;
				}
			}

			public bool IsFolder
			{
				get
				{
					return _isFolder;
				}
				set
				{
					_isFolder = value;
				}
			}
		}

		private enum RecycleFlag : int
		{
			SHERB_NOCONFIRMATION = 0x00000001,
			SHERB_NOPROGRESSUI = 0x00000002,
			SHERB_NOSOUND = 0x00000004
		}
	}
}
