using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CleanCompletion
{
	public class UCCleanning_Completed : UserControl, IComponentConnector
	{
		public JdY.RdI Logger;

		public static string CleanModule;

		private BitmapImage successIcon;

		private BitmapImage warningIcon;

		private SolidColorBrush successBrush;

		private SolidColorBrush warningBrush;

		internal TextBlock tbCleanCaption;

		internal TextBlock tbCleanCaption2;

		internal RowDefinition rdNote;

		internal RowDefinition rdResults;

		internal RowDefinition rdFooter;

		internal TextBlock txtSuccessCleaned;

		internal global::System.Windows.Controls.Image scanLoading;

		internal global::System.Windows.Controls.Image imgDUScanStatus;

		internal TextBlock txtDriverCount;

		internal global::System.Windows.Controls.Image imgJunkScanStatus;

		internal TextBlock txtJunkCount;

		internal global::System.Windows.Controls.Image imgTempScanStatus;

		internal TextBlock txtTempCount;

		internal global::System.Windows.Controls.Image imgInvailedRegStatus;

		internal TextBlock txtRCPCount;

		internal global::System.Windows.Controls.Image imgMalStatus;

		internal TextBlock txtSPCount;

		internal global::System.Windows.Controls.Image imgAIPStatus;

		internal TextBlock txtAIPCount;

		internal global::System.Windows.Controls.Image imgSpaceStatus;

		internal TextBlock txtSpaceCount;

		internal StackPanel stkPnlCleanCompletedDUNote;

		internal TextBlock txtCleanCompletedNote;

		internal System.Windows.Controls.Button btnRestartlater;

		internal TextBlock txtRestartLater;

		internal System.Windows.Controls.Button btnDone;

		internal TextBlock txtDone;

		internal RowDefinition identityRD;

		internal TextBlock tbCleaningTitle;

		internal TextBlock tbCleaningCaption;

		internal global::System.Windows.Controls.Image Junkimgicon;

		internal TextBlock tbJunkTitle;

		internal TextBlock tbJunkCaption;

		internal global::System.Windows.Controls.Image mpimgicon;

		internal TextBlock tbMPTitle;

		internal global::System.Windows.Controls.Image mpProIcon;

		internal TextBlock tbMPCaption;

		internal Grid grdIdentity;

		internal global::System.Windows.Controls.Image IPimgIcon;

		internal TextBlock tbIPTitle;

		internal global::System.Windows.Controls.Image IPproIcon;

		internal TextBlock tbIPCaption;

		internal System.Windows.Controls.Button btnUnlockPro;

		internal TextBlock btnUnlockProText;

		internal TextBlock UcRescanNow;

		internal System.Windows.Controls.Button ReStartPCBtn;

		internal StackPanel ReStartPCPnl;

		internal TextBlock ReStartPCText;

		internal TextBlock TimerText;

		internal TextBlock lblCancelNotRecomm;

		private bool _contentLoaded;

		public UCCleanning_Completed(long recoveredBytes, string module)
		{
			oSwT.HSwG.mSjp();
			Logger = new JdY.RdI();
			successIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\yellow-right-mark-success-screen.png", UriKind.Relative));
			warningIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\yellow-cross-mark-success-screen.png", UriKind.Relative));
			successBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#DDAA25");
			warningBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#DDAA25");
			InitializeComponent();
			CleanModule = module;
			LoadResults(recoveredBytes);
			if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
			{
				identityRD.MinHeight = 0.0;
				grdIdentity.Visibility = Visibility.Collapsed;
			}
			else
			{
				identityRD.MinHeight = 95.0;
				grdIdentity.Visibility = Visibility.Visible;
			}
		}

		public string GetSpaceRemainingText(long bytes)
		{
			string result;
			if (bytes == 0)
			{
				result = vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_ALL_RECOVER");
			}
			else
			{
				result = string.Format(vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_REMAINING"), mT7.fTp.ATr(bytes));
			}
			return result;
		}

		public string GetSpaceRecoveredText(long bytes)
		{
			return string.Format(vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_RECOVER"), mT7.fTp.ATr(bytes));
		}

		public string GetItemsCleanedText(long count)
		{
			string result;
			if (count == 0)
			{
				result = GetAllItemsCleanedText();
			}
			else
			{
				result = string.Format(vqdk.IqdW.LoadString("IDS_STR_CLEAN_COMPLETED_ITEMS"), count);
			}
			return result;
		}

		public string GetItemsRemainingText(long count)
		{
			return string.Format(vqdk.IqdW.LoadString("IDS_STR_CLEAN_COMPLETED_ITEMS_REMAIN"), count);
		}

		public string GetAllItemsCleanedText()
		{
			return vqdk.IqdW.LoadString("IDS_STR_CLEAN_COMPLETED_ALL_ITEMS_CLEANED");
		}

		public string GetDriversUpdatedText(long count)
		{
			string result;
			if (cqVA.pqVB.QqW7 == 0)
			{
				result = vqdk.IqdW.LoadString("IDS_STR_CLEAN_COMPLETED_ALL_DRIVERS_UPDATED");
			}
			else if (count == 1)
			{
				result = string.Format(vqdk.IqdW.LoadString("IDS_STR_CLEAN_COMPLETED_DRIVER_UPDATED"), count);
			}
			else
			{
				result = string.Format(vqdk.IqdW.LoadString("IDS_STR_CLEAN_COMPLETED_DRIVERS_UPDATED"), count);
			}
			return result;
		}

		public string GetDriversRemainingText(long count)
		{
			string result;
			if (count == 1)
			{
				result = string.Format(vqdk.IqdW.LoadString("IDS_STR_CLEAN_COMPLETED_DRIVER_REMAINING"), count);
			}
			else
			{
				result = string.Format(vqdk.IqdW.LoadString("IDS_STR_CLEAN_COMPLETED_DRIVERS_REMAINING"), count);
			}
			return result;
		}

		public void LoadResults(long recoveredBytes)
		{
			try
			{
				tbCleaningTitle.Text = vqdk.IqdW.LoadString("IDS_STR_CLEANUPCOMPLETE");
				tbIPTitle.Text = vqdk.IqdW.LoadString("IDS_STR_AIP_HEADING");
				long cleanedCount = cqVA.pqVB.mqtj + cqVA.pqVB.Dqtb + cqVA.pqVB.tqtP + cqVA.pqVB.QqtA + cqVA.pqVB.rqto + cqVA.pqVB.hqtp + cqVA.pqVB.iqtn;
				ResetCleanAll(recoveredBytes);
				switch (CleanModule)
				{
				case "OCC":
					cleanedCount = cqVA.pqVB.mqtj + cqVA.pqVB.Dqtb + cqVA.pqVB.tqtP + cqVA.pqVB.QqtA + cqVA.pqVB.rqto + cqVA.pqVB.hqtp;
					if (cqVA.pqVB.nqWd == cqVA.pqVB.Dqtb)
					{
						txtJunkCount.Text = GetItemsCleanedText(cqVA.pqVB.Dqtb);
						txtJunkCount.Foreground = successBrush;
						imgJunkScanStatus.Source = successIcon;
					}
					if (cqVA.pqVB.LqWw == cqVA.pqVB.mqtj)
					{
						txtTempCount.Text = GetItemsCleanedText(cqVA.pqVB.mqtj);
						txtTempCount.Foreground = successBrush;
						imgTempScanStatus.Source = successIcon;
					}
					if (cqVA.pqVB.BqW4 == cqVA.pqVB.QqtA)
					{
						txtSPCount.Text = GetItemsCleanedText(cqVA.pqVB.QqtA);
						txtSPCount.Foreground = successBrush;
						imgMalStatus.Source = successIcon;
					}
					if (cqVA.pqVB.cqWp == cqVA.pqVB.rqto)
					{
						txtAIPCount.Text = GetItemsCleanedText(cqVA.pqVB.rqto);
						txtAIPCount.Foreground = successBrush;
						imgAIPStatus.Source = successIcon;
					}
					if (cqVA.pqVB.QqW7 == cqVA.pqVB.hqtp)
					{
						txtDriverCount.Text = GetDriversUpdatedText(cqVA.pqVB.hqtp);
						txtDriverCount.Foreground = successBrush;
						imgDUScanStatus.Source = successIcon;
					}
					break;
				case "DU":
					cleanedCount = cqVA.pqVB.hqtp;
					txtDriverCount.Text = GetDriversUpdatedText(cqVA.pqVB.hqtp);
					txtDriverCount.Foreground = successBrush;
					imgDUScanStatus.Source = successIcon;
					break;
				case "ASP":
					txtSPCount.Text = GetItemsCleanedText(cqVA.pqVB.QqtA);
					txtSPCount.Foreground = successBrush;
					imgMalStatus.Source = successIcon;
					break;
				case "AIP":
					cleanedCount = cqVA.pqVB.rqto;
					txtAIPCount.Text = GetItemsCleanedText(cqVA.pqVB.rqto);
					txtAIPCount.Foreground = successBrush;
					imgAIPStatus.Source = successIcon;
					break;
				case "SC":
					cleanedCount = cqVA.pqVB.Dqtb;
					if (recoveredBytes == 0 && cqVA.pqVB.Dqtb > 0)
					{
						txtJunkCount.Text = GetItemsCleanedText(cqVA.pqVB.Dqtb);
						txtJunkCount.Foreground = successBrush;
						imgJunkScanStatus.Source = successIcon;
					}
					else if (recoveredBytes > 0 && cqVA.pqVB.Dqtb > 0)
					{
						txtJunkCount.Text = GetSpaceRecoveredText(recoveredBytes);
						txtJunkCount.Foreground = successBrush;
						imgJunkScanStatus.Source = successIcon;
					}
					else
					{
						txtJunkCount.Text = string.Format(vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_REMAINING"), mT7.fTp.ATr(cqVA.pqVB.KqUA()));
						txtJunkCount.Foreground = warningBrush;
						imgJunkScanStatus.Source = warningIcon;
					}
					break;
				case "Temp":
					cleanedCount = cqVA.pqVB.mqtj;
					if (recoveredBytes == 0 && cqVA.pqVB.mqtj > 0)
					{
						txtTempCount.Text = GetItemsCleanedText(cqVA.pqVB.mqtj);
						txtTempCount.Foreground = successBrush;
						imgTempScanStatus.Source = successIcon;
					}
					else if (recoveredBytes > 0 && cqVA.pqVB.mqtj > 0)
					{
						txtTempCount.Text = GetSpaceRecoveredText(recoveredBytes);
						txtTempCount.Foreground = successBrush;
						imgTempScanStatus.Source = successIcon;
					}
					else
					{
						txtTempCount.Text = string.Format(vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_REMAINING"), mT7.fTp.ATr(cqVA.pqVB.cqUp()));
						txtTempCount.Foreground = warningBrush;
						imgTempScanStatus.Source = warningIcon;
					}
					break;
				case "SpaceManager":
					txtSpaceCount.Text = GetSpaceRecoveredText(recoveredBytes);
					txtSpaceCount.Foreground = successBrush;
					imgSpaceStatus.Source = successIcon;
					break;
				}
				if (cleanedCount == 1)
				{
					if (CleanModule == "DU")
					{
						tbCleanCaption.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_DRIVER_UPDATED");
					}
					else
					{
						tbCleanCaption.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_ITEMS_CLEANED_ONE");
					}
				}
				else if (cleanedCount > 1)
				{
					if (CleanModule == "DU")
					{
						tbCleanCaption.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_DRIVERS_UPDATED");
					}
					else
					{
						tbCleanCaption.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_ITEMS_CLEANED");
					}
				}
				else if (cleanedCount == 0)
				{
					if (CleanModule == "DU")
					{
						tbCleanCaption.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_DRIVER_UPDATED");
					}
					else
					{
						tbCleanCaption.Text = vqdk.IqdW.LoadString("IDS_STR_NO_ITEMS_CLEANED");
					}
				}
				else if (CleanModule == "DU")
				{
					tbCleanCaption.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_DRIVER_UPDATED");
				}
				else
				{
					tbCleanCaption.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_ITEM_CLEANED");
				}
				ApplyLanguageLayout();
			}
			catch (Exception ex)
			{
				Logger.wV9("UCCleanning_Completed|LoadStringInI()", ex.Message);
			}
		}

		private void ResetCleanAll(long recoveredBytes)
		{
			try
			{
				i6kl.MainWindow.W6XH(new Action(() => ShowResetCounts(recoveredBytes)));
			}
			catch (Exception ex)
			{
				Logger.wV9("UCCleanning_Completed|ResetCleanAll()", ex.Message);
			}
		}

		private void ShowResetCounts(long recoveredBytes)
		{
			try
			{
				if (cqVA.pqVB.nqWd > 0)
				{
					if (recoveredBytes == 0 && cqVA.pqVB.Dqtb > 0)
					{
						txtJunkCount.Text = GetItemsCleanedText(cqVA.pqVB.Dqtb);
						txtJunkCount.Foreground = successBrush;
						imgJunkScanStatus.Source = successIcon;
					}
					else if (recoveredBytes > 0 && cqVA.pqVB.Dqtb > 0)
					{
						txtJunkCount.Text = GetSpaceRecoveredText(recoveredBytes);
						txtJunkCount.Foreground = successBrush;
						imgJunkScanStatus.Source = successIcon;
					}
					else
					{
						txtJunkCount.Text = string.Format(vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_REMAINING"), mT7.fTp.ATr(cqVA.pqVB.KqUA()));
						txtJunkCount.Foreground = warningBrush;
						imgJunkScanStatus.Source = warningIcon;
					}
				}
				else
				{
					txtJunkCount.Text = vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_ALL_RECOVER");
					txtJunkCount.Foreground = successBrush;
					imgJunkScanStatus.Source = successIcon;
				}
			}
			catch (Exception ex)
			{
				Logger.wV9("UCCleanning_Completed|ResetCleanAll() | Junk Count: ", ex.Message);
			}
			try
			{
				if (cqVA.pqVB.LqWw > 0)
				{
					if (recoveredBytes == 0 && cqVA.pqVB.mqtj > 0)
					{
						txtTempCount.Text = GetItemsCleanedText(cqVA.pqVB.mqtj);
						txtTempCount.Foreground = successBrush;
						imgTempScanStatus.Source = successIcon;
					}
					else if (recoveredBytes > 0 && cqVA.pqVB.mqtj > 0)
					{
						txtTempCount.Text = GetSpaceRecoveredText(recoveredBytes);
						txtTempCount.Foreground = successBrush;
						imgTempScanStatus.Source = successIcon;
					}
					else
					{
						txtTempCount.Text = string.Format(vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_REMAINING"), mT7.fTp.ATr(cqVA.pqVB.cqUp()));
						txtTempCount.Foreground = warningBrush;
						imgTempScanStatus.Source = warningIcon;
					}
				}
				else
				{
					txtTempCount.Text = vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_ALL_RECOVER");
					txtTempCount.Foreground = successBrush;
					imgTempScanStatus.Source = successIcon;
				}
			}
			catch (Exception ex)
			{
				Logger.wV9("UCCleanning_Completed|ResetCleanAll() | Temp Count: ", ex.Message);
			}
			if (cqVA.pqVB.BqW4 > 0)
			{
				txtSPCount.Text = GetItemsRemainingText(cqVA.pqVB.BqW4);
				txtSPCount.Foreground = warningBrush;
				imgMalStatus.Source = warningIcon;
			}
			else
			{
				txtSPCount.Text = GetAllItemsCleanedText();
				txtSPCount.Foreground = successBrush;
				imgMalStatus.Source = successIcon;
			}
			if (cqVA.pqVB.cqWp > 0 && cqVA.pqVB.rqto == 0)
			{
				txtAIPCount.Text = GetItemsRemainingText(cqVA.pqVB.cqWp);
				txtAIPCount.Foreground = warningBrush;
				imgAIPStatus.Source = warningIcon;
			}
			else
			{
				txtAIPCount.Text = GetAllItemsCleanedText();
				txtAIPCount.Foreground = successBrush;
				imgAIPStatus.Source = successIcon;
			}
			if (cqVA.pqVB.QqW7 > 0)
			{
				txtDriverCount.Text = GetDriversRemainingText(cqVA.pqVB.QqW7);
				txtDriverCount.Foreground = warningBrush;
				imgDUScanStatus.Source = warningIcon;
			}
			else
			{
				txtDriverCount.Text = vqdk.IqdW.LoadString("IDS_STR_CLEAN_COMPLETED_ALL_DRIVERS_UPDATED");
				txtDriverCount.Foreground = successBrush;
				imgDUScanStatus.Source = successIcon;
			}
			if (cqVA.pqVB.lqt1 > 0 || cqVA.pqVB.BqtI > 0)
			{
				txtSpaceCount.Text = GetSpaceRemainingText(cqVA.pqVB.BqtI + cqVA.pqVB.lqt1);
				txtSpaceCount.Foreground = warningBrush;
				imgSpaceStatus.Source = warningIcon;
			}
			else
			{
				txtSpaceCount.Text = vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_SPACE_MANAGER_ALL_RECOVER");
				txtSpaceCount.Foreground = successBrush;
				imgSpaceStatus.Source = successIcon;
			}
		}

		public void LoadJunkSummary(string junkCaption)
		{
			try
			{
				tbCleaningTitle.Text = vqdk.IqdW.LoadString("IDS_STR_CLEANUPCOMPLETE");
				tbIPTitle.Text = vqdk.IqdW.LoadString("IDS_STR_AIP_HEADING");
				long remainingCount = cqVA.pqVB.nqWd + cqVA.pqVB.LqWw + cqVA.pqVB.pqWF;
				long cleanedCount = cqVA.pqVB.mqtj + cqVA.pqVB.Dqtb + cqVA.pqVB.tqtP + cqVA.pqVB.QqtA + cqVA.pqVB.rqto;
				long junkCleanedCount = cqVA.pqVB.mqtj + cqVA.pqVB.Dqtb + cqVA.pqVB.tqtP;
				string module = CleanModule;
				if (module != null)
				{
					if (!(module == "OCC"))
					{
						if (module != "RB")
						{
							if (!(module == "SC"))
							{
								if (module == "Temp")
								{
									junkCleanedCount = cqVA.pqVB.mqtj;
									cleanedCount = cqVA.pqVB.mqtj;
								}
							}
							else
							{
								junkCleanedCount = cqVA.pqVB.Dqtb;
								cleanedCount = cqVA.pqVB.Dqtb;
							}
						}
						else
						{
							junkCleanedCount = cqVA.pqVB.tqtP;
							cleanedCount = cqVA.pqVB.tqtP;
						}
					}
					else
					{
						junkCleanedCount = cqVA.pqVB.mqtj + cqVA.pqVB.Dqtb + cqVA.pqVB.tqtP;
						cleanedCount = cqVA.pqVB.mqtj + cqVA.pqVB.Dqtb + cqVA.pqVB.tqtP + cqVA.pqVB.QqtA + cqVA.pqVB.rqto;
					}
				}
				if (!string.IsNullOrEmpty(junkCaption))
				{
					if (junkCaption.ToLower() == "0 bytes")
					{
						if (remainingCount > 0)
						{
							Junkimgicon.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\warning-icon-2.png", UriKind.Relative));
							junkCaption = ((remainingCount <= 1) ? string.Format(vqdk.IqdW.LoadString("IDS_TRIAL_RESULT_StillRemaining_one"), remainingCount) : string.Format(vqdk.IqdW.LoadString("IDS_TRIAL_RESULT_StillRemaining"), remainingCount));
						}
						else if (junkCleanedCount > 0)
						{
							Junkimgicon.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\green-tick2.png", UriKind.Relative));
							junkCaption = ((junkCleanedCount <= 1) ? (junkCleanedCount + " " + vqdk.IqdW.LoadString("IDS_MSG_SUCCESS_CLEAN_RB_ONE")) : (cleanedCount + " " + vqdk.IqdW.LoadString("IDS_MSG_SUCCESS_CLEAN_RB")));
						}
						else
						{
							Junkimgicon.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\green-tick2.png", UriKind.Relative));
							junkCaption = vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
						}
					}
					else if (junkCleanedCount > 0)
					{
						Junkimgicon.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\green-tick2.png", UriKind.Relative));
						junkCaption = junkCaption + " " + vqdk.IqdW.LoadString("IDS_STR_CLEAN_JUNK_REMOVED_CAPTION");
					}
					else
					{
						Junkimgicon.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\warning-icon-2.png", UriKind.Relative));
						junkCaption = junkCaption + " " + vqdk.IqdW.LoadString("IDS_STR_CLEAN_JUNK_REMAIN_CAPTION");
					}
				}
				tbJunkCaption.Text = junkCaption;
				if (junkCleanedCount == 0)
				{
					tbJunkTitle.Text = vqdk.IqdW.LoadString("IDS_STR_SCAN_JUNK_DETAILS_ITEMS");
				}
				else if (cleanedCount <= 1)
				{
					tbJunkTitle.Text = cleanedCount + " " + vqdk.IqdW.LoadString("IDS_STR_SCAN_JUNK_DETAILS_ITEMS_ONE");
				}
				else
				{
					tbJunkTitle.Text = cleanedCount + " " + vqdk.IqdW.LoadString("IDS_STR_SCAN_JUNK_DETAILS_ITEMS");
				}
				ApplyLanguageLayout();
			}
			catch (Exception ex)
			{
				Logger.wV9("UCCleanning_Completed|LoadStringInI()", ex.Message);
			}
		}

		public void ApplyLanguageLayout()
		{
			try
			{
				if (gqNH.AqN5.rqZp() == null)
				{
					return;
				}
				if (!(gqNH.AqN5.rqZp().YqNf().ToLower() != "en"))
				{
					return;
				}
				string language = gqNH.AqN5.rqZp().YqNf().ToLower();
				switch (language)
				{
				case "ptbr":
					tbIPTitle.FontSize = 22.0;
					tbMPTitle.FontSize = 22.0;
					tbMPTitle.Width = 280.0;
					tbMPCaption.FontSize = 13.0;
					tbIPCaption.FontSize = 14.0;
					mpProIcon.Margin = new Thickness(0.0, 12.0, 0.0, 0.0);
					btnUnlockProText.FontSize = 16.0;
					btnUnlockProText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
					UcRescanNow.FontSize = 12.0;
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					ReStartPCBtn.FontSize = 18.0;
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "es":
					tbCleanCaption.FontSize = 24.0;
					tbJunkTitle.FontSize = 21.0;
					tbIPTitle.FontSize = 22.0;
					tbMPTitle.FontSize = 22.0;
					tbMPTitle.Width = 290.0;
					tbMPCaption.Margin = new Thickness(0.0, 30.0, 0.0, 0.0);
					mpProIcon.Margin = new Thickness(10.0, 12.0, 0.0, 0.0);
					tbMPCaption.FontSize = 14.0;
					tbIPCaption.FontSize = 14.0;
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					btnUnlockProText.FontSize = 16.0;
					btnUnlockProText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "it":
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					btnUnlockProText.Margin = new Thickness(20.0, 0.0, 0.0, 0.0);
					tbCleanCaption.FontSize = 24.0;
					tbJunkTitle.FontSize = 22.0;
					tbMPTitle.FontSize = 22.0;
					tbIPTitle.FontSize = 22.0;
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "ru":
					tbCleanCaption.FontSize = 26.0;
					tbMPTitle.TextWrapping = TextWrapping.Wrap;
					tbMPTitle.Width = 270.0;
					tbMPTitle.Margin = new Thickness(35.0, 0.0, 0.0, 0.0);
					tbMPTitle.FontSize = 22.0;
					tbIPTitle.FontSize = 22.0;
					tbMPCaption.Margin = new Thickness(0.0, 30.0, 0.0, 0.0);
					tbIPCaption.Width = 365.0;
					UcRescanNow.FontSize = 11.0;
					btnUnlockProText.FontSize = 13.0;
					btnUnlockProText.Width = 190.0;
					UcRescanNow.Margin = new Thickness(100.0, 0.0, 0.0, 0.0);
					tbJunkCaption.FontSize = 14.0;
					tbMPCaption.FontSize = 12.0;
					tbIPCaption.FontSize = 12.0;
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "sv":
					bool isFreeSv = !i6kl.MainWindow.D6XU();
					if (isFreeSv)
					{
						tbMPTitle.Width = 330.0;
					}
					else
					{
						tbMPTitle.Width = 330.0;
					}
					tbMPTitle.FontSize = 20.0;
					tbIPTitle.FontSize = 22.0;
					btnUnlockProText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					UcRescanNow.FontSize = 15.0;
					ReStartPCBtn.FontSize = 18.0;
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "fr":
					tbMPTitle.TextWrapping = TextWrapping.Wrap;
					tbMPTitle.Width = 270.0;
					tbMPCaption.Margin = new Thickness(0.0, 30.0, 0.0, 0.0);
					tbMPTitle.Margin = new Thickness(35.0, 0.0, 0.0, 0.0);
					tbMPCaption.Width = 360.0;
					tbMPCaption.FontSize = 12.0;
					tbIPCaption.FontSize = 12.0;
					tbIPTitle.FontSize = 23.0;
					tbMPTitle.FontSize = 23.0;
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					btnUnlockProText.FontSize = 17.0;
					btnUnlockProText.Margin = new Thickness(20.0, 0.0, 0.0, 0.0);
					mpProIcon.Margin = new Thickness(-50.0, 12.0, 0.0, 0.0);
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "da":
					tbIPTitle.FontSize = 20.0;
					tbMPTitle.FontSize = 18.0;
					tbJunkTitle.FontSize = 20.0;
					btnUnlockProText.Margin = new Thickness(30.0, 0.0, 0.0, 0.0);
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "de":
					tbCleanCaption.FontSize = 26.0;
					tbMPCaption.FontSize = 13.0;
					tbIPCaption.FontSize = 13.0;
					tbJunkCaption.FontSize = 13.0;
					tbIPTitle.FontSize = 22.0;
					tbMPTitle.FontSize = 22.0;
					tbJunkTitle.FontSize = 22.0;
					btnUnlockProText.FontSize = 16.0;
					btnUnlockProText.Margin = new Thickness(20.0, 0.0, 0.0, 0.0);
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					ReStartPCBtn.FontSize = 18.0;
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "fi":
					tbMPTitle.Width = 300.0;
					tbMPCaption.FontSize = 13.0;
					tbIPCaption.FontSize = 13.0;
					mpProIcon.Margin = new Thickness(-5.0, 12.0, 0.0, 0.0);
					tbMPTitle.FontSize = 22.0;
					tbIPTitle.FontSize = 22.0;
					tbJunkTitle.FontSize = 23.0;
					btnUnlockProText.FontSize = 15.0;
					btnUnlockProText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
					UcRescanNow.FontSize = 13.0;
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "no":
					tbIPTitle.FontSize = 22.0;
					tbMPTitle.FontSize = 20.0;
					bool isFreeNo = !i6kl.MainWindow.D6XU();
					if (isFreeNo)
					{
						tbMPTitle.FontSize = 20.0;
						tbMPTitle.Width = 270.0;
					}
					else
					{
						tbMPTitle.Width = 270.0;
					}
					tbMPCaption.FontSize = 14.0;
					tbMPCaption.Margin = new Thickness(0.0, 30.0, 0.0, 0.0);
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					btnUnlockProText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
					ReStartPCBtn.FontSize = 18.0;
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "nl":
					tbCleanCaption.FontSize = 26.0;
					tbJunkTitle.FontSize = 22.0;
					tbMPTitle.FontSize = 22.0;
					tbIPTitle.FontSize = 22.0;
					tbJunkCaption.FontSize = 12.0;
					tbMPCaption.FontSize = 12.0;
					tbIPCaption.FontSize = 12.0;
					btnUnlockProText.FontSize = 16.0;
					btnUnlockProText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					UcRescanNow.FontSize = 15.0;
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				case "ja":
					UcRescanNow.Margin = new Thickness(150.0, 0.0, 0.0, 0.0);
					tbCleanCaption.FontSize = 22.0;
					bool isFreeJa = !i6kl.MainWindow.D6XU();
					if (isFreeJa)
					{
						mpProIcon.Margin = new Thickness(-50.0, 12.0, 0.0, 0.0);
						tbMPTitle.Width = 300.0;
					}
					else
					{
						tbMPTitle.Width = 300.0;
					}
					tbMPTitle.FontSize = 22.0;
					tbMPCaption.FontSize = 13.0;
					tbIPCaption.FontSize = 13.0;
					btnUnlockProText.FontSize = 12.0;
					btnUnlockProText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
					tbJunkCaption.FontSize = 13.0;
					txtDone.FontSize = (txtRestartLater.FontSize = 16.0);
					break;
				}
			}
			catch (Exception)
			{
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Uri resourceLocator = new Uri("/DrariVo;component/usercontrols/uccleanning_completed.xaml", UriKind.Relative);
				global::System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId - 1)
			{
			default:
				_contentLoaded = true;
				break;
			case 0:
				tbCleanCaption = (TextBlock)target;
				break;
			case 1:
				tbCleanCaption2 = (TextBlock)target;
				break;
			case 2:
				rdNote = (RowDefinition)target;
				break;
			case 3:
				rdResults = (RowDefinition)target;
				break;
			case 4:
				rdFooter = (RowDefinition)target;
				break;
			case 5:
				txtSuccessCleaned = (TextBlock)target;
				break;
			case 6:
				scanLoading = (global::System.Windows.Controls.Image)target;
				break;
			case 7:
				imgDUScanStatus = (global::System.Windows.Controls.Image)target;
				break;
			case 8:
				txtDriverCount = (TextBlock)target;
				break;
			case 9:
				imgJunkScanStatus = (global::System.Windows.Controls.Image)target;
				break;
			case 10:
				txtJunkCount = (TextBlock)target;
				break;
			case 11:
				imgTempScanStatus = (global::System.Windows.Controls.Image)target;
				break;
			case 12:
				txtTempCount = (TextBlock)target;
				break;
			case 13:
				imgInvailedRegStatus = (global::System.Windows.Controls.Image)target;
				break;
			case 14:
				txtRCPCount = (TextBlock)target;
				break;
			case 15:
				imgMalStatus = (global::System.Windows.Controls.Image)target;
				break;
			case 16:
				txtSPCount = (TextBlock)target;
				break;
			case 17:
				imgAIPStatus = (global::System.Windows.Controls.Image)target;
				break;
			case 18:
				txtAIPCount = (TextBlock)target;
				break;
			case 19:
				imgSpaceStatus = (global::System.Windows.Controls.Image)target;
				break;
			case 20:
				txtSpaceCount = (TextBlock)target;
				break;
			case 21:
				stkPnlCleanCompletedDUNote = (StackPanel)target;
				break;
			case 22:
				txtCleanCompletedNote = (TextBlock)target;
				break;
			case 23:
				btnRestartlater = (System.Windows.Controls.Button)target;
				break;
			case 24:
				txtRestartLater = (TextBlock)target;
				break;
			case 25:
				btnDone = (System.Windows.Controls.Button)target;
				break;
			case 26:
				txtDone = (TextBlock)target;
				break;
			case 27:
				identityRD = (RowDefinition)target;
				break;
			case 28:
				tbCleaningTitle = (TextBlock)target;
				break;
			case 29:
				tbCleaningCaption = (TextBlock)target;
				break;
			case 30:
				Junkimgicon = (global::System.Windows.Controls.Image)target;
				break;
			case 31:
				tbJunkTitle = (TextBlock)target;
				break;
			case 32:
				tbJunkCaption = (TextBlock)target;
				break;
			case 33:
				mpimgicon = (global::System.Windows.Controls.Image)target;
				break;
			case 34:
				tbMPTitle = (TextBlock)target;
				break;
			case 35:
				mpProIcon = (global::System.Windows.Controls.Image)target;
				break;
			case 36:
				tbMPCaption = (TextBlock)target;
				break;
			case 37:
				grdIdentity = (Grid)target;
				break;
			case 38:
				IPimgIcon = (global::System.Windows.Controls.Image)target;
				break;
			case 39:
				tbIPTitle = (TextBlock)target;
				break;
			case 40:
				IPproIcon = (global::System.Windows.Controls.Image)target;
				break;
			case 41:
				tbIPCaption = (TextBlock)target;
				break;
			case 42:
				btnUnlockPro = (System.Windows.Controls.Button)target;
				break;
			case 43:
				btnUnlockProText = (TextBlock)target;
				break;
			case 44:
				UcRescanNow = (TextBlock)target;
				break;
			case 45:
				ReStartPCBtn = (System.Windows.Controls.Button)target;
				break;
			case 46:
				ReStartPCPnl = (StackPanel)target;
				break;
			case 47:
				ReStartPCText = (TextBlock)target;
				break;
			case 48:
				TimerText = (TextBlock)target;
				break;
			case 49:
				lblCancelNotRecomm = (TextBlock)target;
				break;
			}
		}

		static UCCleanning_Completed()
		{
			gSXj.kSXC.BSXE();
			oSwT.HSwG.mSjp();
			CleanModule = string.Empty;
		}
	}
}
