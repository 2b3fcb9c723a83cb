/*
 * Builds and wires the result, About and category-detail panels of the main window, and routes
 * their buttons into scan, clean, restart and purchase paths. Most routing checks a per-category
 * counter on QP1b against the shared limit gPkG.GPkA.rPcn, together with the registration checks
 * on gPkG.GPkA.NEDg. Panels that are cached (cP11, SPOL) or reused keep their handlers across
 * calls, so every wiring step removes a handler before adding it to avoid double firing. lPBX
 * increments gPkG.GPkA.MPcl before calling IPBZ, which reads that counter. Most members catch
 * exceptions and pass the message with a label to IP12.gek instead of rethrowing.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using GPp0;
using hPGs;
using KPpa;
using OqG;

namespace UP29
{
	public partial class vP2g : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Builds a fresh result panel for the category key in uididefined and returns it. For
		/// "Temp", "SC" and "RB", the rescan control gets the category's own handler while its QP1b
		/// counter is below rPcn, and JPvR at or above it. "OCC" uses JPvR only when all four
		/// counters have reached the limit. "ASP" and "OCC" switch to the restart layout when
		/// either AVo.gVH flag is set. An unknown key wires only the unlock button. On an exception
		/// the panel is still returned, possibly only partly wired.
		/// </summary>
		public CP02.PP0C lPB0(string uididefined, string backgroundImage)
		{
			try
			{
				// yPOl is replaced on every call, so the handler removals below have nothing to
				// detach here but keep the pattern uniform.
				this.yPOl = new CP02.PP0C(backgroundImage, uididefined);
				this.yPOl.btnUnlockPro.Click -= this.TPB9;
				this.yPOl.btnUnlockPro.Click += this.TPB9;
				switch (uididefined)
				{
					case "Temp":
						if (this.QP1b.wPPQ() < gPkG.GPkA.rPcn)
						{
							this.yPOl.UcRescanNow.MouseDown -= this.KPBG;
							this.yPOl.UcRescanNow.MouseDown += this.KPBG;
						}
						else
						{
							this.yPOl.UcRescanNow.MouseDown -= this.JPvR;
							this.yPOl.UcRescanNow.MouseDown += this.JPvR;
						}
						break;
					case "SC":
						if (this.QP1b.tPPf() < gPkG.GPkA.rPcn)
						{
							this.yPOl.UcRescanNow.MouseDown -= this.LPBN;
							this.yPOl.UcRescanNow.MouseDown += this.LPBN;
						}
						else
						{
							this.yPOl.UcRescanNow.MouseDown -= this.JPvR;
							this.yPOl.UcRescanNow.MouseDown += this.JPvR;
						}
						break;
					case "ASP":
						// In this branch the rescan control is hidden and the restart button and
						// cancel label take its place. rPBK starts the timer that IPBp later
						// stops.
						if (AVo.gVH.gvj || AVo.gVH.jvs)
						{
							this.yPOl.UcRescanNow.Visibility = Visibility.Hidden;
							this.yPOl.btnUnlockProText.Visibility = Visibility.Hidden;
							this.yPOl.ReStartPCBtn.Visibility = Visibility.Visible;
							this.yPOl.lblCancelNotRecomm.Visibility = Visibility.Visible;
							this.yPOl.ReStartPCText.Text = BPGj.LoadString("IDS_MSG_RESULT_RESTART_YOUR_PC");
							this.yPOl.lblCancelNotRecomm.Text = BPGj.LoadString("IDS_MSG_RESULT_CANCEL_NOTRECOMMENDED");
							this.rPBK("Repair");
							this.yPOl.ReStartPCBtn.Click -= this.YPBF;
							this.yPOl.ReStartPCBtn.Click += this.YPBF;
							this.yPOl.lblCancelNotRecomm.MouseDown -= this.IPBp;
							this.yPOl.lblCancelNotRecomm.MouseDown += this.IPBp;
							this.zP8O(vP2g.Nags.NagResultRestartNowCall.ToString(), vP2g.AppActions.Show.ToString(), true, true, "", "", "", "", "");
						}
						else
						{
							this.yPOl.UcRescanNow.MouseDown -= this.PPvO;
							this.yPOl.UcRescanNow.MouseDown += this.PPvO;
						}
						break;
					case "RCP":
						this.yPOl.UcRescanNow.MouseDown -= this.EPvJ;
						this.yPOl.UcRescanNow.MouseDown += this.EPvJ;
						break;
					case "AIP":
						this.yPOl.UcRescanNow.MouseDown -= this.PPvO;
						this.yPOl.UcRescanNow.MouseDown += this.PPvO;
						break;
					case "RB":
						if (this.QP1b.GPPX() < gPkG.GPkA.rPcn)
						{
							// LPv2 is wired here only while the GPPX counter is below the limit.
							// Reaching it falls back to JPvR, as in the other capped categories.
							this.yPOl.UcRescanNow.MouseDown -= this.LPv2;
							this.yPOl.UcRescanNow.MouseDown += this.LPv2;
						}
						else
						{
							this.yPOl.UcRescanNow.MouseDown -= this.JPvR;
							this.yPOl.UcRescanNow.MouseDown += this.JPvR;
						}
						break;
					case "OCC":
						if (this.QP1b.zPPA() >= gPkG.GPkA.rPcn && this.QP1b.wPPQ() >= gPkG.GPkA.rPcn && this.QP1b.tPPf() >= gPkG.GPkA.rPcn && this.QP1b.GPPX() >= gPkG.GPkA.rPcn)
						{
							this.yPOl.UcRescanNow.MouseDown -= this.JPvR;
							this.yPOl.UcRescanNow.MouseDown += this.JPvR;
						}
						else
						{
							this.yPOl.UcRescanNow.MouseDown -= this.LPqY;
							this.yPOl.UcRescanNow.MouseDown += this.LPqY;
						}
						if (AVo.gVH.gvj || AVo.gVH.jvs)
						{
							this.yPOl.UcRescanNow.Visibility = Visibility.Hidden;
							this.yPOl.btnUnlockProText.Visibility = Visibility.Hidden;
							this.yPOl.ReStartPCBtn.Visibility = Visibility.Visible;
							this.yPOl.lblCancelNotRecomm.Visibility = Visibility.Visible;
							this.yPOl.ReStartPCText.Text = BPGj.LoadString("IDS_MSG_RESULT_RESTART_YOUR_PC");
							this.yPOl.lblCancelNotRecomm.Text = BPGj.LoadString("IDS_MSG_RESULT_CANCEL_NOTRECOMMENDED");
							this.rPBK("Repair");
							this.yPOl.ReStartPCBtn.Click -= this.YPBF;
							this.yPOl.ReStartPCBtn.Click += this.YPBF;
							this.yPOl.lblCancelNotRecomm.MouseDown -= this.IPBp;
							this.yPOl.lblCancelNotRecomm.MouseDown += this.IPBp;
							this.zP8O(vP2g.Nags.NagResultRestartNowCall.ToString(), vP2g.AppActions.Show.ToString(), true, true, "", "", "", "", "");
						}
						break;
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("MainWindows|LoadCleanCompletedControl() | ", ex.Message);
			}
			return this.yPOl;
		}

		/// <summary>
		/// Runs a one-second DispatcherTimer whose tick handler jE9b lives on a helper object. That
		/// object holds a two-minute span and, through sEgz, the restart argument and this window.
		/// </summary>
		public void rPBK(string restart)
		{
			vP2g.sEgz timerOwner = new vP2g.sEgz();
			timerOwner.VE9W = restart;
			timerOwner.QE9P = this;
			try
			{
				vP2g.tE9E timerTick = new vP2g.tE9E();
				timerTick.LE9y = timerOwner;
				timerTick.eE95 = TimeSpan.FromMinutes(2.0).Add(TimeSpan.FromSeconds(0.0));
				// Only one timer may run at a time. A second call stops the previous timer before
				// replacing it, so two countdowns never tick in parallel.
				if (this.sP1a != null)
				{
					this.sP1a.Stop();
				}
				// The timer is bound to the application dispatcher, so ticks run on the UI thread
				// and may touch controls directly.
				this.sP1a = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, new EventHandler(timerTick.jE9b), Application.Current.Dispatcher);
				this.sP1a.Start();
			}
			catch (Exception ex)
			{
				this.IP12.gek("showRestartPCTimer()", ex.Message);
			}
		}

		/// <summary>
		/// Restart-now handler. It passes 1 to QP1b.PPWI, reports BTN_RestartNow for the restart
		/// nag, calls IP12.nef with a rebooting message, then calls YPJj.DKz(6).
		/// </summary>
		private void YPBF(object sender, RoutedEventArgs Srea)
		{
			try
			{
				this.QP1b.PPWI(1L);
				this.zP8O(vP2g.Nags.NagResultRestartNowCall.ToString(), vP2g.AppActions.BTN_RestartNow.ToString(), true, true, "", "", "", "", "");
				this.IP12.nef("SPC Malware Scan - Rebooting System");
				this.YPJj.DKz(6);
			}
			catch (Exception ex)
			{
				this.IP12.gek("ReStartPCBtn_Click() ", ex.Message);
			}
		}

		/// <summary>
		/// Cancel-restart handler. It needs sP1a to be set, which holds because this handler is
		/// wired only in the branch that also calls rPBK.
		/// </summary>
		private void IPBp(object sender, MouseButtonEventArgs MBEA)
		{
			try
			{
				this.sP1a.Stop();
				this.spMainTabControl.Visibility = Visibility.Visible;
				this.dpFullScreen.Visibility = Visibility.Hidden;
				// NPmy is queued at Render priority, so it runs after this handler returns and the
				// visibility changes above are processed.
				Application.Current.Dispatcher.BeginInvoke(new Action(this.NPmy), DispatcherPriority.Render, null);
				this.pPvu("TbSystemStatus", true, true);
				this.zP8O(vP2g.Nags.NagResultRestartNowCall.ToString(), vP2g.AppActions.BTN_CancelLink.ToString(), true, true, "", "", "", "", "");
			}
			catch (Exception ex)
			{
				this.IP12.gek("lblCancelNotRecomm_MouseDown() ", ex.Message);
			}
		}

		private void zPBg(object sender, RoutedEventArgs Srea)
		{
			try
			{
				this.spMainTabControl.Visibility = Visibility.Visible;
				this.dpFullScreen.Visibility = Visibility.Hidden;
				this.bPBI(null, null);
			}
			catch (Exception ex)
			{
				this.IP12.gek("MainWindows|UcCleanRescanNowLink_Click() ", ex.Message);
			}
		}

		/// <summary>
		/// The purchase path runs when the registration check fails, the inverse of the test vPBj
		/// uses to show pnlIsRegister. Otherwise the user is returned to the TbSystemStatus tab.
		/// </summary>
		private void TPB9(object sender, RoutedEventArgs Srea)
		{
			try
			{
				if (!gPkG.GPkA.NEDg.oED9() || gPkG.GPkA.NEDg.rEDl())
				{
					this.spMainTabControl.Visibility = Visibility.Visible;
					this.dpFullScreen.Visibility = Visibility.Hidden;
					this.zP8O(vP2g.Nags.NagRegistration.ToString(), vP2g.AppActions.BTN_BuyNow.ToString(), true, true, "", "", "", "", "");
					this.gPBz(vP2g.sP1S, vP2g.DP1D);
					this.IP8b(false);
				}
				else
				{
					this.spMainTabControl.Visibility = Visibility.Visible;
					this.dpFullScreen.Visibility = Visibility.Hidden;
					this.pPvu("TbSystemStatus", true, true);
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("MainWindows|btnUnlockPro_Click() ", ex.Message);
			}
		}

		/// <summary>
		/// Returns the About panel, creating it only when cP11 is null. Because the instance may be
		/// reused, each handler is removed before being added. The database version label is
		/// refreshed from AVo.gVH.P8V on every call.
		/// </summary>
		public WPjb.IPjE cPBn()
		{
			try
			{
				if (this.cP11 == null)
				{
					this.cP11 = new WPjb.IPjE();
				}
				this.cP11.btnBack.MouseDown -= this.tPBs;
				this.cP11.btnBack.MouseDown += this.tPBs;
				this.cP11.ABOUT_EULALink.Click -= this.VPB4;
				this.cP11.ABOUT_EULALink.Click += this.VPB4;
				this.cP11.ABOUT_PPLink.Click -= this.pPBa;
				this.cP11.ABOUT_PPLink.Click += this.pPBa;
				this.cP11.ABOUT_CancelLink.Click -= this.HPBl;
				this.cP11.ABOUT_CancelLink.Click += this.HPBl;
				this.cP11.ABOUT_InstallInsLink.Click -= this.FPB6;
				this.cP11.ABOUT_InstallInsLink.Click += this.FPB6;
				this.cP11.lblDatabaseVersionText.Text = hPGs.BPGj.LoadString("IDS_DATABASE_VERSION") + ":";
				this.cP11.lblDatabaseVersion.Text = AVo.gVH.P8V.ToString();
				this.UP8g();
			}
			catch (Exception ex)
			{
				this.IP12.gek("LoadAboutUsControl() ", ex.Message);
			}
			return this.cP11;
		}

		/// <summary>
		/// Closes the About view and picks the header panel. pnlIsRegister is shown when the
		/// registration check passes, or for the FullTrial and NL_ONE_TIME_EMAIL_REGISTER setup
		/// types. Every other case shows pnlNotRegister.
		/// </summary>
		private void vPBj()
		{
			try
			{
				this.pnlTitleHeader.Visibility = Visibility.Visible;
				this.gridlefttop.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#2D2D2D"));
				if (gPkG.GPkA.NEDg.oED9() && !gPkG.GPkA.NEDg.rEDl())
				{
					this.pnlIsRegister.Visibility = Visibility.Visible;
				}
				else
				{
					H1A.M1t.eSetupType b = gPkG.GPkA.uPf9();
					if (b == H1A.M1t.eSetupType.FullTrial)
					{
						this.pnlIsRegister.Visibility = Visibility.Visible;
					}
					else if (b == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
					{
						this.pnlIsRegister.Visibility = Visibility.Visible;
					}
					else
					{
						this.pnlNotRegister.Visibility = Visibility.Visible;
					}
				}
				// Clearing cP11 makes the next cPBn call build a new About panel.
				this.cP11 = null;
				this.spMainTabControl.Visibility = Visibility.Visible;
				this.dpFullScreen.Visibility = Visibility.Hidden;
			}
			catch (Exception ex)
			{
				this.IP12.gek("CloseAboutForm()", ex.Message);
			}
		}

		private void tPBs(object sender, MouseButtonEventArgs MBEA)
		{
			try
			{
				// Only a left click closes the About view. Other buttons are ignored.
				if (MBEA.ChangedButton == MouseButton.Left)
				{
					this.zP8O(p6u.m6y.eUTM_BTN_TYPE.btnBackAboutUs.ToString(), vP2g.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
					this.vPBj();
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("btnBack_MouseDown()", ex.Message);
			}
		}

		private void VPB4(object sender, RoutedEventArgs RARE)
		{
			try
			{
				this.zP8O(p6u.m6y.eUTM_BTN_TYPE.LinkEULAAboutUs.ToString(), vP2g.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
				// Opens whatever nPVP returns for this link key through Process.Start. A failure
				// there is caught and passed to IP12.gek.
				Process.Start(this.nPVP(KP2B.BP22.mP2w, null, false, false));
			}
			catch (Exception ex)
			{
				this.IP12.gek("ABOUT_EULALink_Click()", ex.Message);
			}
		}

		private void pPBa(object sender, RoutedEventArgs RARE)
		{
			try
			{
				this.zP8O(p6u.m6y.eUTM_BTN_TYPE.LinkPrivacyPolicyAboutUs.ToString(), vP2g.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
				Process.Start(this.nPVP(KP2B.BP22.NP28, null, false, false));
			}
			catch (Exception ex)
			{
				this.IP12.gek("ABOUT_PPLink_Click()", ex.Message);
			}
		}

		private void HPBl(object sender, RoutedEventArgs RARE)
		{
			try
			{
				this.zP8O(p6u.m6y.eUTM_BTN_TYPE.LinkRefundPolicyAboutUs.ToString(), vP2g.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
				Process.Start(this.nPVP(KP2B.BP22.zP2q, null, false, false));
			}
			catch (Exception ex)
			{
				this.IP12.gek("ABOUT_CancelLink_Click()", ex.Message);
			}
		}

		private void FPB6(object sender, RoutedEventArgs RARE)
		{
			try
			{
				this.zP8O(p6u.m6y.eUTM_BTN_TYPE.LinkUnInstallInstructionAboutUs.ToString(), vP2g.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
				Process.Start(this.nPVP(KP2B.BP22.VP2v, null, false, false));
			}
			catch (Exception ex)
			{
				this.IP12.gek("ABOUT_InstallInsLink_Click()", ex.Message);
			}
		}

		private void WPBS(object sender, RoutedEventArgs Srea)
		{
			// Both fix-all buttons share mPBD and differ only in the position they pass.
			this.mPBD(vP2g.BtnFixAllItemPos.Bottom);
		}

		private void APBL(object sender, RoutedEventArgs Srea)
		{
			this.mPBD(vP2g.BtnFixAllItemPos.Top);
		}

		private void mPBD(vP2g.BtnFixAllItemPos position)
		{
			try
			{
				this.rPBr();
				string key;
				// Any position other than Bottom reports the Top key.
				if (position != vP2g.BtnFixAllItemPos.Bottom)
				{
					key = p6u.m6y.eUTM_BTN_TYPE.BtnFixAllItemsFromScannerTabTop.ToString();
				}
				else
				{
					key = p6u.m6y.eUTM_BTN_TYPE.BtnFixAllItemsFromScannerTabBottom.ToString();
				}
				this.zP8O(key, vP2g.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
				this.jPBP();
			}
			catch (Exception ex)
			{
				this.IP12.gek("btnFixallItem_Click() ", ex.Message);
			}
		}

		/// <summary>
		/// Computes a count into OE9B and hands it, with the enable flags captured in nE9u, to
		/// uE92, which rPB5 runs. When the registration check passes, the count is 6 with no
		/// deductions. Otherwise it starts at 6 for FullTrial, 5 for NL_ONE_TIME_EMAIL_REGISTER and
		/// 4 for other types, and loses one for each category counter at or above rPcn.
		/// </summary>
		public void YPBx(bool enable, bool userNotRegistered = false)
		{
			vP2g.nE9u tabState = new vP2g.nE9u();
			tabState.BE9T = enable;
			tabState.gE9I = userNotRegistered;
			tabState.tE9r = this;
			try
			{
				vP2g.SE9C tabCounter = new vP2g.SE9C();
				tabCounter.NE9R = tabState;
				tabCounter.QE9V = gPkG.GPkA.uPf9();
				tabCounter.OE9B = 4;
				if (gPkG.GPkA.NEDg.oED9() && !gPkG.GPkA.NEDg.rEDl())
				{
					tabCounter.OE9B = 6;
				}
				else
				{
					if (tabCounter.QE9V == H1A.M1t.eSetupType.FullTrial)
					{
						tabCounter.OE9B = 6;
					}
					else if (tabCounter.QE9V == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
					{
						tabCounter.OE9B = 5;
					}
					else
					{
						tabCounter.OE9B = 4;
					}
					if (this.QP1b.GPPX() >= gPkG.GPkA.rPcn)
					{
						tabCounter.OE9B--;
					}
					if (this.QP1b.zPPA() >= gPkG.GPkA.rPcn)
					{
						tabCounter.OE9B--;
					}
					if (this.QP1b.wPPQ() >= gPkG.GPkA.rPcn)
					{
						tabCounter.OE9B--;
					}
					if (this.QP1b.tPPf() >= gPkG.GPkA.rPcn)
					{
						tabCounter.OE9B--;
					}
					// Only FullTrial also deducts for xPEW and hPEb, and
					// NL_ONE_TIME_EMAIL_REGISTER only for xPEW. For example, a FullTrial setup
					// with GPPX and xPEW at the limit gives 6 - 2 = 4.
					if (tabCounter.QE9V == H1A.M1t.eSetupType.FullTrial)
					{
						if (this.QP1b.xPEW() >= gPkG.GPkA.rPcn)
						{
							tabCounter.OE9B--;
						}
						if (this.QP1b.hPEb() >= gPkG.GPkA.rPcn)
						{
							tabCounter.OE9B--;
						}
					}
					else if (tabCounter.QE9V == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER && this.QP1b.xPEW() >= gPkG.GPkA.rPcn)
					{
						tabCounter.OE9B--;
					}
					// Floors the count at zero so uE92 never receives a negative value.
					if (tabCounter.OE9B < 0)
					{
						tabCounter.OE9B = 0;
					}
				}
				this.rPB5(new Action(tabCounter.uE92));
			}
			catch (Exception ex)
			{
				this.IP12.gek("enableDisableTabs() ", ex.Message);
			}
		}

		/// <summary>
		/// Schedules DPmu through rPB5 only while MPcl is positive. Zero or a negative value is
		/// reset to 0 and nothing is scheduled. The two parameters are not read here.
		/// </summary>
		public void IPBZ(bool enable, bool userNotRegistered = false)
		{
			try
			{
				if (gPkG.GPkA.MPcl > 0)
				{
					this.rPB5(new Action(this.DPmu));
				}
				else
				{
					gPkG.GPkA.MPcl = 0;
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("enableDisable_IndividualScan() ", ex.Message);
			}
		}

		/// <summary>
		/// Builds or reuses the registry-category detail panel and marks RCP as the current
		/// category in tPOh. aPqr runs before the list is bound to lPV8().
		/// </summary>
		private fPp4 aPBd()
		{
			try
			{
				this.tPOh = vP2g.eScannerCategory.RCP;
				this.zP8O(p6u.m6y.eUTM_BTN_TYPE.btnRegistrtyViewDetails.ToString(), vP2g.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
				if (this.SPOL == null)
				{
					this.SPOL = new fPp4();
				}
				this.SPOL.RCPResultListView.MouseRightButtonUp -= this.UPq7;
				this.SPOL.RCPResultListView.MouseRightButtonUp += this.UPq7;
				this.aPqr();
				this.SPOL.RCPResultListView.ItemsSource = this.lPV8();
				// With more than ten rows, column 3 gets a 205-pixel minimum width.
				if (this.SPOL.RCPResultListView.Items.Count > 10)
				{
					this.SPOL.RCPResultListView.Columns[3].MinWidth = 205.0;
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("CategoryDetailsBtnRCP_Click() ", ex.Message);
			}
			return this.SPOL;
		}

		/// <summary>
		/// Unlike the other detail panels, the junk panel is rebuilt on every call and bound
		/// directly to MPJt. Its labels, counts and handlers are set from scratch each time.
		/// </summary>
		private iPpM GPBH()
		{
			try
			{
				this.tPOh = vP2g.eScannerCategory.Junk;
				this.zP8O(p6u.m6y.eUTM_BTN_TYPE.btnJunkPrivacyViewDetails.ToString(), vP2g.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
				this.pPOx = new iPpM();
				this.pPOx.TxtAppHeading.Text = BPGj.LoadString("IDS_STR_JC_HEADING");
				this.pPOx.JunkDetails_Desc.Text = BPGj.LoadString("IDS_STR_SCAN_JUNK_DESC");
				this.pPOx.JunkResultListView.ItemsSource = this.MPJt;
				this.pPOx.txtJunkEntries.Inlines.Clear();
				// The count is written as a coloured number followed by a space, then the plural
				// string when the count exceeds one. Zero and one both use the singular string.
				this.pPOx.txtJunkEntries.Inlines.Add(new Run(this.MPJt.Count.ToString() + " ")
				{
					Foreground = this.GP1o
				});
				if (this.MPJt.Count > 1)
				{
					this.pPOx.txtJunkEntries.Inlines.Add(new Run(BPGj.LoadString("string22")));
				}
				else
				{
					this.pPOx.txtJunkEntries.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_Item")));
				}
				// Cleaning is allowed only when at least one junk entry exists.
				if (this.MPJt.Count > 0)
				{
					this.pPOx.JunkCleanBtn.IsEnabled = true;
				}
				else
				{
					this.pPOx.JunkCleanBtn.IsEnabled = false;
				}
				this.pPOx.tbJunkTotalSize.Text = PqA.rm8(gPkG.GPkA.zPQW);
				this.pPOx.tbRecoverspace.Text = BPGj.LoadString("IDS_STR_RECOVERABLE_SPACE") + " : ";
				this.pPOx.JunkRescanNowText.Text = BPGj.LoadString("IDS_STR_SCAN_RESCAN");
				this.pPOx.JunkCleanNowText.Text = BPGj.LoadString("IDS_MSG_Clean_Now");
				this.pPOx.JunkStopScanText.Text = BPGj.LoadString("IDS_MSG_Cancel_Scan");
				if (this.MPJt.Count > 10)
				{
					this.pPOx.JunkResultListView.Columns[3].MinWidth = 128.0;
				}
				this.pPOx.txtFileType.Text = BPGj.LoadString("IDS_Reg_FileTypes");
				this.pPOx.txtName.Text = BPGj.LoadString("IDS_NAME");
				this.pPOx.txtSize.Text = BPGj.LoadString("IDS_UNINSTALL_COL_SIZE");
				this.pPOx.JunkStopScanBtn.Visibility = Visibility.Hidden;
				this.pPOx.JunkResultListView.MouseRightButtonUp -= this.UPq7;
				this.pPOx.JunkResultListView.MouseRightButtonUp += this.UPq7;
				// LPBN takes RoutedEventArgs, so the same method can serve both this Click event
				// and the MouseDown event wired in lPB0, because MouseButtonEventArgs derives from
				// RoutedEventArgs.
				this.pPOx.JunkRescanBtn.Click -= this.LPBN;
				this.pPOx.JunkRescanBtn.Click += this.LPBN;
				this.pPOx.JunkCleanBtn.Click -= this.UPB7;
				this.pPOx.JunkCleanBtn.Click += this.UPB7;
				this.pPOx.JunkStopScanBtn.Click -= this.GPBo;
				this.pPOx.JunkStopScanBtn.Click += this.GPBo;
				this.tPqT();
			}
			catch (Exception ex)
			{
				this.IP12.gek("CategoryDetailsBtnJunk_Click() ", ex.Message);
			}
			return this.pPOx;
		}

		private void GPBo(object sender, RoutedEventArgs Srea)
		{
			try
			{
				this.TPVT();
			}
			catch (Exception ex)
			{
				this.IP12.gek("TempStopScanBtn_Click()", ex.Message);
			}
		}

		/// <summary>
		/// Junk rescan gate. When NEDg.rEDl() is true, the FreeTrialOver nag is shown. Otherwise,
		/// when LPC3.uP2E is set, cww() is not "1" and IsServerInformedForFreeCleaning is not 1,
		/// IP8b(true) is called. In every other case lPBX runs the scan.
		/// </summary>
		private void LPBN(object sender, RoutedEventArgs Srea)
		{
			try
			{
				if (!gPkG.GPkA.NEDg.rEDl())
				{
					if (gPCY.LPC3.uP2E)
					{
						if (AVo.gVH.cww() != "1" && gPkG.GPkA.APcA.IsServerInformedForFreeCleaning != 1)
						{
							this.IP8b(true);
						}
						else
						{
							this.lPBX();
						}
					}
					else
					{
						this.lPBX();
					}
				}
				else
				{
					this.BPvw(vP2g.eTrialNag.FreeTrialOver);
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("JunkRescan_Click() ", ex.Message);
			}
		}

		/// <summary>
		/// Shows the FreeTrialOverJunk nag once the tPPf counter has reached rPcn. Otherwise it
		/// puts the junk panel into its scanning state and starts the scan.
		/// </summary>
		private void lPBX()
		{
			if (this.QP1b.tPPf() >= gPkG.GPkA.rPcn)
			{
				this.BPvw(vP2g.eTrialNag.FreeTrialOverJunk);
			}
			else
			{
				if (this.pPOx == null)
				{
					this.pPOx = new iPpM();
				}
				// MPcl must be incremented before IPBZ, which schedules DPmu only while that
				// counter is positive.
				gPkG.GPkA.MPcl++;
				this.IPBZ(false, false);
				this.pPOx.txtNoItemfound.Visibility = Visibility.Hidden;
				this.pPOx.JunkStopScanBtn.Visibility = Visibility.Visible;
				this.pPOx.JunkRescanBtn.Visibility = Visibility.Hidden;
				// Cleaning stays disabled and the old results are unbound until the new scan
				// repopulates them.
				this.pPOx.JunkCleanBtn.IsEnabled = false;
				gPkG.GPkA.UPQR = false;
				this.pPOx.JunkResultListView.ItemsSource = null;
				this.TbJunkCleaner.Content = this.pPOx;
				// Marks SCScan as the current action before qPpg and FPvb(true) start the scan.
				vP2g.MPJk = vP2g.APCAction.SCScan;
				this.pPOx.qPpg();
				this.FPvb(true);
			}
		}

		/// <summary>
		/// Same gate as LPBN, but a passing check clears wPQw and calls jPqg(true, false) to clean
		/// instead of rescanning.
		/// </summary>
		private void UPB7(object sender, RoutedEventArgs Srea)
		{
			try
			{
				if (!gPkG.GPkA.NEDg.rEDl())
				{
					if (gPCY.LPC3.uP2E)
					{
						if (AVo.gVH.cww() != "1" && gPkG.GPkA.APcA.IsServerInformedForFreeCleaning != 1)
						{
							this.IP8b(true);
						}
						else
						{
							gPkG.GPkA.wPQw = false;
							this.jPqg(true, false);
						}
					}
					else
					{
						gPkG.GPkA.wPQw = false;
						this.jPqg(true, false);
					}
				}
				else
				{
					this.BPvw(vP2g.eTrialNag.FreeTrialOver);
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("JunkCleanBtn_Click() ", ex.Message);
			}
		}
	}
}
