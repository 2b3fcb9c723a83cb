using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.Windows.Controls;

namespace kPpe
{
	public class FPpr : System.Windows.Controls.UserControl, IComponentConnector
	{
		public System.Windows.Controls.TextBlock TxtAppHeading;
		internal System.Windows.Controls.TextBlock TxtAppHeading2;
		internal FontAwesome.WPF.ImageAwesome scanLoading;
		internal System.Windows.Controls.TextBlock txtNoItemfound;
		internal System.Windows.Controls.TextBlock txtLocation;
		internal System.Windows.Controls.TextBlock txtItemDetail;
		internal System.Windows.Controls.TextBlock txtScanArea;
		internal Microsoft.Windows.Controls.DataGrid MalwareResultListView1;
		internal System.Windows.Controls.ListView MalwareResultListView;
		public System.Windows.Controls.TextBlock txtMalEntries;
		internal System.Windows.Controls.TextBlock tbCategoriesScanned;
		internal System.Windows.Controls.TextBlock tbMalCategories;
		internal System.Windows.Controls.Button MalRescanBtn;
		internal System.Windows.Controls.Image RescanIcon;
		internal System.Windows.Controls.TextBlock MalRescanNowText;
		internal System.Windows.Controls.Button MalStopScanBtn;
		internal System.Windows.Controls.Image StopIcon;
		internal System.Windows.Controls.TextBlock MalStopScanText;
		internal System.Windows.Controls.Button MalCleanBtn;
		internal System.Windows.Controls.Image DeleteIcon;
		internal System.Windows.Controls.TextBlock MalCleanNowText;

		private bool _contentLoaded;

		public FPpr()
		{
			this.InitializeComponent();
			wPpC();
		}

		public void wPpC()
		{
			try
			{
				TxtAppHeading.Text = hPGs.BPGj.LoadString("IDS_MSG_Malware_Scan");
				TxtAppHeading2.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES4_DESC");
				txtLocation.Text = hPGs.BPGj.LoadString("IDS_LOC");
				txtItemDetail.Text = hPGs.BPGj.LoadString("IDS_STR_ASP_ITEMDETAILS");
				txtScanArea.Text = hPGs.BPGj.LoadString("IDS_SCAN_AREA");
				MalRescanNowText.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_RESCAN");
				MalCleanNowText.Text = hPGs.BPGj.LoadString("IDS_MSG_Clean_Now");
				MalStopScanText.Text = hPGs.BPGj.LoadString("IDS_MSG_Cancel_Scan");
			}
			catch (Exception)
			{
			}
		}

		public static void ePp2(Action action)
		{
			Application.Current.Dispatcher.Invoke(action);
		}

		public void PPpB(bool blnVisibility = true)
		{
			ePp2(() =>
			{
				if (blnVisibility)
				{
					scanLoading.Visibility = Visibility.Visible;
				}
				else
				{
					scanLoading.Visibility = Visibility.Collapsed;
				}
			});
		}

		public void RPpV(bool block)
		{
			try
			{
				ePp2(() =>
				{
					MalCleanBtn.IsEnabled = block;
					if (block)
					{
						MalStopScanBtn.Visibility = Visibility.Collapsed;
						MalRescanBtn.Visibility = Visibility.Visible;
					}
					else
					{
						MalStopScanBtn.Visibility = Visibility.Visible;
						MalRescanBtn.Visibility = Visibility.Collapsed;
					}
				});
			}
			catch (Exception)
			{
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Application.LoadComponent(this, new Uri("/DrariVo;component/usercontrols/ucresults_malware.xaml", UriKind.Relative));
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					TxtAppHeading = (System.Windows.Controls.TextBlock)target;
					break;
				case 2:
					TxtAppHeading2 = (System.Windows.Controls.TextBlock)target;
					break;
				case 3:
					scanLoading = (FontAwesome.WPF.ImageAwesome)target;
					break;
				case 4:
					txtNoItemfound = (System.Windows.Controls.TextBlock)target;
					break;
				case 5:
					txtLocation = (System.Windows.Controls.TextBlock)target;
					break;
				case 6:
					txtItemDetail = (System.Windows.Controls.TextBlock)target;
					break;
				case 7:
					txtScanArea = (System.Windows.Controls.TextBlock)target;
					break;
				case 8:
					MalwareResultListView1 = (Microsoft.Windows.Controls.DataGrid)target;
					break;
				case 9:
					MalwareResultListView = (System.Windows.Controls.ListView)target;
					break;
				case 10:
					txtMalEntries = (System.Windows.Controls.TextBlock)target;
					break;
				case 11:
					tbCategoriesScanned = (System.Windows.Controls.TextBlock)target;
					break;
				case 12:
					tbMalCategories = (System.Windows.Controls.TextBlock)target;
					break;
				case 13:
					MalRescanBtn = (System.Windows.Controls.Button)target;
					break;
				case 14:
					RescanIcon = (System.Windows.Controls.Image)target;
					break;
				case 15:
					MalRescanNowText = (System.Windows.Controls.TextBlock)target;
					break;
				case 16:
					MalStopScanBtn = (System.Windows.Controls.Button)target;
					break;
				case 17:
					StopIcon = (System.Windows.Controls.Image)target;
					break;
				case 18:
					MalStopScanText = (System.Windows.Controls.TextBlock)target;
					break;
				case 19:
					MalCleanBtn = (System.Windows.Controls.Button)target;
					break;
				case 20:
					DeleteIcon = (System.Windows.Controls.Image)target;
					break;
				case 21:
					MalCleanNowText = (System.Windows.Controls.TextBlock)target;
					break;
				default:
					_contentLoaded = true;
					break;
			}
		}
	}
}
