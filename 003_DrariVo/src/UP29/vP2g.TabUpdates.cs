/*
 * Refreshes the main window's result tabs and cards after scans, and runs the prompt that starts
 * an application update. Counts and sizes come from the shared gPkG.GPkA object and the static
 * zPeL.tPei. They are written into each view as a count Run coloured with GP1o, followed by a
 * localized label. Each tab's Tag is set to the count, or to null when the count is zero. Scanning
 * animations and the stop, rescan and clean buttons are switched to match. Static flags such as
 * yPJZ, mPJD, aPJx and mPJH decide whether a finished scan decrements MPcl and shows the "no item
 * found" text.
 */
using IPAP;
using LPH3;
using sPpA;
using OPjk;
using rP9z;
using hPGs;
using KPeD;
using OqG;
using QPzH;
using RPa2;
using FontAwesome.WPF;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Threading;
using System.ServiceProcess;
using YBY;

namespace UP29
{
	public partial class vP2g : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// Creates tPOp if needed and shows its details image instead of the animation. It then
		/// builds a new junk view with GPBH, makes it the TbJunkCleaner content and calls kPp9 on
		/// it before filling in the fPcz count and the zPQW size formatted by PqA.rm8.
		/// </summary>
		private void XPmK()
		{
			if (this.tPOp == null)
			{
				this.tPOp = new lPpt();
			}
			this.tPOp.ScanningGif.Visibility = Visibility.Hidden;
			this.tPOp.ItemDetailsImage.Visibility = Visibility.Visible;
			if (this.tPOp != null)
			{
				// pPOx is replaced on each call, so nPmX and PPmQ afterwards act on this new view.
				this.pPOx = this.GPBH();
				this.TbJunkCleaner.Content = this.pPOx;
				this.pPOx.kPp9();
				if (gPkG.GPkA.fPcz > 1L)
				{
					// The inlines are cleared first so that repeated refreshes replace the text
					// instead of appending to it. The coloured count Run is followed by a label
					// chosen by fPcz > 1: for example, 3 gives "3 " plus the "string22" text, and
					// 1 gives "1 " plus IDS_STR_Item.
					this.pPOx.txtJunkEntries.Inlines.Clear();
					this.pPOx.txtJunkEntries.Inlines.Add(new Run(Convert.ToString(gPkG.GPkA.fPcz) + " ")
					{
						Foreground = this.GP1o
					});
					if (gPkG.GPkA.fPcz > 1L)
					{
						this.pPOx.txtJunkEntries.Inlines.Add(new Run(BPGj.LoadString("string22")));
					}
					else
					{
						this.pPOx.txtJunkEntries.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_Item")));
					}
					this.pPOx.tbJunkTotalSize.Text = PqA.rm8(gPkG.GPkA.zPQW);
					this.pPOx.tbRecoverspace.Text = BPGj.LoadString("IDS_STR_RECOVERABLE_SPACE") + " : ";
					return;
				}
				this.pPOx.txtJunkEntries.Inlines.Clear();
				this.pPOx.txtJunkEntries.Inlines.Add(new Run(Convert.ToString(gPkG.GPkA.fPcz) + " ")
				{
					Foreground = this.GP1o
				});
				if (gPkG.GPkA.fPcz > 1L)
				{
					this.pPOx.txtJunkEntries.Inlines.Add(new Run(BPGj.LoadString("string22")));
				}
				else
				{
					this.pPOx.txtJunkEntries.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_Item")));
				}
				this.pPOx.tbJunkTotalSize.Text = PqA.rm8(gPkG.GPkA.zPQW);
				this.pPOx.tbRecoverspace.Text = BPGj.LoadString("IDS_STR_RECOVERABLE_SPACE") + " : ";
			}
		}

		/// <summary>
		/// Does the same as XPmK for the temp-files tab. It uses pPOg, builds the view with MPBt,
		/// calls NPp1, shows the nPQu count and the UPQU size, and places the view in TbTempFiles.
		/// </summary>
		private void aPmF()
		{
			if (this.pPOg == null)
			{
				this.pPOg = new lPpt();
			}
			this.pPOg.ScanningGif.Visibility = Visibility.Hidden;
			this.pPOg.ItemDetailsImage.Visibility = Visibility.Visible;
			if (this.pPOg != null)
			{
				this.uPOZ = this.MPBt();
				this.TbTempFiles.Content = this.uPOZ;
				this.uPOZ.NPp1();
				if (gPkG.GPkA.nPQu > 1L)
				{
					this.uPOZ.txtTempEntries.Inlines.Clear();
					this.uPOZ.txtTempEntries.Inlines.Add(new Run(gPkG.GPkA.nPQu + " ")
					{
						Foreground = this.GP1o
					});
					if (gPkG.GPkA.nPQu > 1L)
					{
						this.uPOZ.txtTempEntries.Inlines.Add(new Run(BPGj.LoadString("string22")));
					}
					else
					{
						this.uPOZ.txtTempEntries.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_Item")));
					}
					this.uPOZ.tbTempTotalSize.Text = PqA.rm8(gPkG.GPkA.UPQU);
					this.uPOZ.tbRecoverspaceTemp.Text = BPGj.LoadString("IDS_STR_RECOVERABLE_SPACE") + " : ";
					return;
				}
				this.uPOZ.txtTempEntries.Inlines.Clear();
				this.uPOZ.txtTempEntries.Inlines.Add(new Run(gPkG.GPkA.nPQu + " ")
				{
					Foreground = this.GP1o
				});
				if (gPkG.GPkA.nPQu > 1L)
				{
					this.uPOZ.txtTempEntries.Inlines.Add(new Run(BPGj.LoadString("string22")));
				}
				else
				{
					this.uPOZ.txtTempEntries.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_Item")));
				}
				this.uPOZ.tbTempTotalSize.Text = PqA.rm8(gPkG.GPkA.UPQU);
				this.uPOZ.tbRecoverspaceTemp.Text = BPGj.LoadString("IDS_STR_RECOVERABLE_SPACE") + " : ";
			}
		}

		/// <summary>
		/// Fills the registry result card CPOn. The plural message template is used only when tPei
		/// &gt; 1, otherwise the singular one, with tPei placed into the template. The tab Tag is
		/// null when tPei is 0. For example, tPei 0 gives the singular template with 0 and a null
		/// Tag. xPvT runs even when CPOn is null.
		/// </summary>
		private void PPmp()
		{
			if (this.CPOn != null)
			{
				if (zPeL.tPei > 1L)
				{
					this.CPOn.ItemViewDetails.Text = string.Format(BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), zPeL.tPei);
					this.OPvc(this.CPOn, zPeL.tPei);
					this.TbInvalidRegistry.Tag = zPeL.tPei;
				}
				else
				{
					this.CPOn.ItemViewDetails.Text = string.Format(BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), zPeL.tPei);
					this.OPvc(this.CPOn, zPeL.tPei);
					if (zPeL.tPei == 0L)
					{
						this.TbInvalidRegistry.Tag = null;
					}
					else
					{
						this.TbInvalidRegistry.Tag = zPeL.tPei;
					}
				}
			}
			this.xPvT();
		}

		private void gPmg()
		{
			if (this.CPOn != null)
			{
				this.CPOn.ScanningGif.Visibility = Visibility.Hidden;
			}
		}

		/// <summary>
		/// Swaps the registry stop button for rescan after a scan, enabling clean only when tPei is
		/// above zero.
		/// </summary>
		private void cPm9()
		{
			this.SPOL.RCPStopBtn.Visibility = Visibility.Hidden;
			this.SPOL.RCPRescanBtn.Visibility = Visibility.Visible;
			if (zPeL.tPei > 0L)
			{
				this.SPOL.RCPCleanBtn.IsEnabled = true;
				return;
			}
			this.SPOL.RCPCleanBtn.IsEnabled = false;
		}

		/// <summary>
		/// When tPei &lt; 1 and yPJZ is set, the "no item found" text is shown and yPJZ is cleared.
		/// It appears again only after other code sets the flag.
		/// </summary>
		private void PPmn()
		{
			this.SPOL.RCPStopBtn.Visibility = Visibility.Hidden;
			this.SPOL.RCPRescanBtn.Visibility = Visibility.Visible;
			if (zPeL.tPei > 0L)
			{
				this.SPOL.RCPCleanBtn.IsEnabled = true;
			}
			else
			{
				this.SPOL.RCPCleanBtn.IsEnabled = false;
			}
			if (zPeL.tPei < 1L && vP2g.yPJZ)
			{
				this.SPOL.txtNoItemfound.Text = BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
				this.SPOL.txtNoItemfound.Visibility = Visibility.Visible;
				vP2g.yPJZ = false;
			}
		}

		private void HPmj()
		{
			if (this.CPOn != null)
			{
				this.CPOn.ScanningGif.Visibility = Visibility.Hidden;
			}
		}

		/// <summary>
		/// Resets the registry tab, with no Tag and content built by lPB0 from "RCP" and "0 bytes".
		/// </summary>
		private void iPms()
		{
			this.TbInvalidRegistry.Tag = null;
			this.TbInvalidRegistry.Content = this.lPB0("RCP", "0 bytes");
		}

		/// <summary>
		/// Shows the installing loader on the TP1w card and disables the install links on all four
		/// cards, HP1V, FP1R, TP1w and qP18. mPma does the same for the FP1R card.
		/// </summary>
		private void DPm4()
		{
			this.TP1w.UKP_LinkInstallNow.Visibility = Visibility.Hidden;
			this.TP1w.UK_Install_Loader.Visibility = Visibility.Visible;
			this.TP1w.UK_Install_Loader.Text = BPGj.LoadString("IDS_UK_PRD_INSTALLING");
			this.HP1V.UKP_LinkInstallNow.IsEnabled = false;
			this.FP1R.UKP_LinkInstallNow.IsEnabled = false;
			this.TP1w.UKP_LinkInstallNow.IsEnabled = false;
			this.qP18.UKP_LinkInstallNow.IsEnabled = false;
		}

		private void mPma()
		{
			this.FP1R.UKP_LinkInstallNow.Visibility = Visibility.Hidden;
			this.FP1R.UK_Install_Loader.Visibility = Visibility.Visible;
			this.FP1R.UK_Install_Loader.Text = BPGj.LoadString("IDS_UK_PRD_INSTALLING");
			this.HP1V.UKP_LinkInstallNow.IsEnabled = false;
			this.FP1R.UKP_LinkInstallNow.IsEnabled = false;
			this.TP1w.UKP_LinkInstallNow.IsEnabled = false;
			this.qP18.UKP_LinkInstallNow.IsEnabled = false;
		}

		/// <summary>
		/// If the window is minimized, it is shown and restored. Setting Topmost to true and then
		/// false brings the window to the front without leaving it pinned.
		/// </summary>
		private void lPml()
		{
			if (base.WindowState == WindowState.Minimized)
			{
				if (!base.IsVisible)
				{
					base.Show();
				}
				base.WindowState = WindowState.Normal;
				base.Activate();
				base.Topmost = true;
				base.Topmost = false;
				base.Focus();
			}
			// If a settings window, an EPHJ message box, an SPaC dialog, fP4Y.tP43 or CPsg.OPsp is
			// already open, the update prompt is skipped entirely.
			foreach (object window in Application.Current.Windows)
			{
				if (window is WelteRo.Forms.Settings || window is EPHJ || window is SPaC || window is fP4Y.tP43 || window is CPsg.OPsp)
				{
					return;
				}
			}
			if (EPHJ.aPHa(this, BPGj.LoadString("IDS_UPDATER_APP_NEWUPDATE"), gPkG.GPkA.KPfb(), MessageBoxButton.YesNo, EPHJ.MessageBoxImage.Question, false) == MessageBoxResult.Yes)
			{
				// When CPzd.sEWM returns false, rPB5 runs kPm6, which shows the not-connected
				// message. When tP1W is still busy, the Yes answer does nothing.
				if (CPzd.sEWM())
				{
					if (!this.tP1W.IsBusy)
					{
						this.uPBV(this);
						this.wP16 = new SPaC();
						this.wP16.Owner = this;
						this.wP16.Activate();
						// If LPAW.iPAd() returns null, the version label keeps its default text.
						// Otherwise IDS_BC_VERSION is used for any language other than "en", and
						// IDS_MSG_NEW_APP_VERSION for "en", each with vPcL.
						if (LPAW.iPAd() != null)
						{
							if (LPAW.iPAd().VPAI().ToLower() != "en")
							{
								this.wP16.lblNewAppVersion.Text = string.Format(BPGj.LoadString("IDS_BC_VERSION"), gPkG.GPkA.vPcL);
							}
							else
							{
								this.wP16.lblNewAppVersion.Text = string.Format(BPGj.LoadString("IDS_MSG_NEW_APP_VERSION"), gPkG.GPkA.vPcL);
							}
						}
						this.wP16.btnUpdateClose.Visibility = Visibility.Visible;
						// SPwD is unhooked before being hooked, so the close button never holds
						// the handler twice.
						this.wP16.btnUpdateClose.MouseDown -= this.SPwD;
						this.wP16.btnUpdateClose.MouseDown += this.SPwD;
						vP2g.xP3y = false;
						this.tP1W.WorkerReportsProgress = true;
						this.tP1W.DoWork += this.bPwx;
						this.tP1W.RunWorkerCompleted += this.wPwZ;
						// The worker is started before ShowDialog, because ShowDialog blocks this
						// method until the SPaC dialog closes while bPwx runs in the background.
						this.tP1W.RunWorkerAsync();
						this.wP16.ShowDialog();
						return;
					}
				}
				else
				{
					this.rPB5(new Action(this.kPm6));
				}
			}
		}

		private void kPm6()
		{
			EPHJ.aPHa(this, BPGj.LoadString("IDS_UK_INTERNETNOTCONNECTED"), gPkG.GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk, false);
		}

		/// <summary>
		/// Shows the same not-connected box as kPm6 and MPmZ, and also logs the window Name with a
		/// pipe-separated tag through OB3.cBM.
		/// </summary>
		private void fPmS()
		{
			EPHJ.aPHa(this, BPGj.LoadString("IDS_UK_INTERNETNOTCONNECTED"), gPkG.GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk, false);
			OB3.cBM(base.Name + "|oBgCheckForUpdate_DoWork()|Inner: Application Up-to Date");
		}

		/// <summary>
		/// yPmL and UPmD show the same up-to-date message box with hPiD.
		/// </summary>
		private void yPmL()
		{
			EPHJ.aPHa(this, BPGj.LoadString("IDS_ALLUPTODATE_DEFINITION"), gPkG.GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk, false);
		}

		private void UPmD()
		{
			EPHJ.aPHa(this, BPGj.LoadString("IDS_ALLUPTODATE_DEFINITION"), gPkG.GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk, false);
		}

		private void hPmx()
		{
			this.AP24();
		}

		private void MPmZ()
		{
			EPHJ.aPHa(this, BPGj.LoadString("IDS_UK_INTERNETNOTCONNECTED"), gPkG.GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk, false);
		}

		/// <summary>
		/// ePQ5 is cleared before AP24 runs, so AP24 sees it as false. hPmx calls AP24 without
		/// touching the flag.
		/// </summary>
		private void xPmd()
		{
			gPkG.GPkA.ePQ5 = false;
			this.AP24();
		}

		/// <summary>
		/// Returns true when no item in DP3v has the same dEK1 as entry, so an empty DP3v always
		/// yields true. YPmo makes the same test against wP38.
		/// </summary>
		private bool ePmH(vP2g.iEKV entry)
		{
			return !this.DP3v.Any((vP2g.iEKV other) => other.dEK1 == entry.dEK1);
		}

		private bool YPmo(vP2g.iEKV entry)
		{
			return !this.wP38.Any((vP2g.iEKV other) => other.dEK1 == entry.dEK1);
		}

		/// <summary>
		/// tPOp must already be set, for example by XPmK, because there is no null check here.
		/// </summary>
		private void kPmN()
		{
			this.tPOp.ScanningGif.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Ends a junk scan on the buttons. Clean is enabled regardless of fPcz.
		/// </summary>
		private void nPmX()
		{
			this.pPOx.JunkStopScanBtn.Visibility = Visibility.Hidden;
			this.pPOx.JunkRescanBtn.Visibility = Visibility.Visible;
			this.pPOx.JunkCleanBtn.IsEnabled = true;
		}

		/// <summary>
		/// Writes tPei into the SPOL invalid-registry text with a plural or singular label. The Tag
		/// is updated even when SPOL is null: it holds the count, or null only when tPei is 0. For
		/// example, tPei 1 gives "1 " plus IDS_STR_Item and Tag 1.
		/// </summary>
		private void OPm7()
		{
			if (zPeL.tPei > 1L)
			{
				if (this.SPOL != null)
				{
					this.SPOL.txtInvalidRegEntries.Inlines.Clear();
					this.SPOL.txtInvalidRegEntries.Inlines.Add(new Run(zPeL.tPei + " ")
					{
						Foreground = this.GP1o
					});
					if (zPeL.tPei > 1L)
					{
						this.SPOL.txtInvalidRegEntries.Inlines.Add(new Run(BPGj.LoadString("string22")));
					}
					else
					{
						this.SPOL.txtInvalidRegEntries.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_Item")));
					}
				}
				this.TbInvalidRegistry.Tag = zPeL.tPei;
				return;
			}
			if (this.SPOL != null)
			{
				this.SPOL.txtInvalidRegEntries.Inlines.Clear();
				this.SPOL.txtInvalidRegEntries.Inlines.Add(new Run(zPeL.tPei + " ")
				{
					Foreground = this.GP1o
				});
				if (zPeL.tPei > 1L)
				{
					this.SPOL.txtInvalidRegEntries.Inlines.Add(new Run(BPGj.LoadString("string22")));
				}
				else
				{
					this.SPOL.txtInvalidRegEntries.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_Item")));
				}
			}
			if (zPeL.tPei == 0L)
			{
				this.TbInvalidRegistry.Tag = null;
				return;
			}
			this.TbInvalidRegistry.Tag = zPeL.tPei;
		}

		/// <summary>
		/// The recycle-bin animation is shown only when SPQC is above zero. APOE shows it without
		/// that check.
		/// </summary>
		private void bPmt()
		{
			if (this.OPO9 != null && gPkG.GPkA.SPQC > 0)
			{
				this.OPO9.ScanningGif.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Resets the recycle-bin tab with a label built from JPc9 minus HPcX. For example, 5000
		/// minus 2000 is formatted from 3000.
		/// </summary>
		private void zPmA()
		{
			this.TbRecycleBin.Tag = null;
			this.TbRecycleBin.Content = this.lPB0("RB", Convert.ToString(PqA.rm8(gPkG.GPkA.JPc9 - gPkG.GPkA.HPcX)));
			if (this.OPO9 != null)
			{
				this.OPO9.ScanningGif.Visibility = Visibility.Hidden;
			}
		}

		private void nPmG()
		{
			if (this.uPOs != null && gPkG.GPkA.oPcc > 0L)
			{
				this.uPOs.ScanningGif.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Puts jPOD back in the recycle-bin tab. The Tag holds the HPcX size as formatted text, or
		/// null when HPcX is zero.
		/// </summary>
		private void dPmk()
		{
			this.TbRecycleBin.Content = this.jPOD;
			if (gPkG.GPkA.HPcX == 0L)
			{
				this.TbRecycleBin.Tag = null;
				return;
			}
			this.TbRecycleBin.Tag = Convert.ToString(PqA.rm8(gPkG.GPkA.HPcX));
		}

		/// <summary>
		/// The old-downloads tab Tag holds CPco, or null when it is zero.
		/// </summary>
		private void zPmf()
		{
			this.TbOldDownloadedFiles.Content = this.HPOS;
			if (gPkG.GPkA.CPco == 0)
			{
				this.TbOldDownloadedFiles.Tag = null;
				return;
			}
			this.TbOldDownloadedFiles.Tag = gPkG.GPkA.CPco;
		}

		/// <summary>
		/// Refreshes xPOX through CPjB before it becomes the TbStartup content. The "no item found"
		/// text is shown when aPcR is below 1, which covers zero and negative values.
		/// </summary>
		private void GPmi()
		{
			this.xPOX.CPjB();
			if (gPkG.GPkA.aPcR == 0L)
			{
				this.TbStartup.Tag = null;
			}
			else
			{
				this.TbStartup.Tag = gPkG.GPkA.aPcR;
			}
			this.TbStartup.Content = this.xPOX;
			if (gPkG.GPkA.aPcR < 1L)
			{
				this.xPOX.txtNoItemfound.Text = BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
				this.xPOX.txtNoItemfound.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Does the same for the uninstall tab using rPc8 and HPO6, without a refresh call on the
		/// view.
		/// </summary>
		private void dPmc()
		{
			this.TbUninstall.Content = this.HPO6;
			if (gPkG.GPkA.rPc8 == 0L)
			{
				this.TbUninstall.Tag = null;
			}
			else
			{
				this.TbUninstall.Tag = gPkG.GPkA.rPc8;
			}
			if (gPkG.GPkA.rPc8 < 1L)
			{
				this.HPO6.txtNoItemfound.Text = BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
				this.HPO6.txtNoItemfound.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// When mPJD is set, MPcl is decremented and IPBZ(true, false) is called. The "no item
		/// found" text also needs mPJD and fPcz below 1. Unlike PPmn, this method leaves the flag
		/// set.
		/// </summary>
		private void PPmQ()
		{
			this.pPOx.JunkStopScanBtn.Visibility = Visibility.Hidden;
			this.pPOx.JunkRescanBtn.Visibility = Visibility.Visible;
			this.pPOx.JunkCleanBtn.IsEnabled = true;
			if (vP2g.mPJD)
			{
				gPkG.GPkA.MPcl = gPkG.GPkA.MPcl - 1;
				this.IPBZ(true, false);
			}
			if (gPkG.GPkA.fPcz < 1L && vP2g.mPJD && this.pPOx != null)
			{
				this.pPOx.txtNoItemfound.Text = BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
				this.pPOx.txtNoItemfound.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// APmh and pPOP toggle the pPOg animation with no null check, so pPOg must already exist,
		/// for example from aPmF.
		/// </summary>
		private void APmh()
		{
			this.pPOg.ScanningGif.Visibility = Visibility.Visible;
		}

		private void wPmz()
		{
			this.uPOZ.TempStopScanBtn.Visibility = Visibility.Hidden;
			this.uPOZ.TempRescanBtn.Visibility = Visibility.Visible;
			this.uPOZ.TempCleanBtn.IsEnabled = true;
		}

		/// <summary>
		/// The temp-files counterpart of PPmQ, gated by aPJx and nPQu.
		/// </summary>
		private void OPOW()
		{
			this.uPOZ.TempStopScanBtn.Visibility = Visibility.Hidden;
			this.uPOZ.TempRescanBtn.Visibility = Visibility.Visible;
			this.uPOZ.TempCleanBtn.IsEnabled = true;
			if (vP2g.aPJx)
			{
				gPkG.GPkA.MPcl = gPkG.GPkA.MPcl - 1;
				this.IPBZ(true, false);
			}
			if (gPkG.GPkA.nPQu < 1L && vP2g.aPJx && this.uPOZ != null)
			{
				this.uPOZ.txtNoItemfound.Text = BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
				this.uPOZ.txtNoItemfound.Visibility = Visibility.Visible;
			}
		}

		private void pPOP()
		{
			this.pPOg.ScanningGif.Visibility = Visibility.Hidden;
		}

		private void APOE()
		{
			this.OPO9.ScanningGif.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Calls pPvZ, passes the recycle-bin card and HPcX to OPvc, then hides the card's
		/// animation.
		/// </summary>
		private void jPOb()
		{
			this.pPvZ();
			this.OPvc(this.OPO9, gPkG.GPkA.HPcX);
			this.OPO9.ScanningGif.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// The plural template is chosen only when SPQC &gt; 1. The Tag is the formatted HPcX size,
		/// or null at zero. OPvc is called even when OPO9 is null.
		/// </summary>
		private void bPO5()
		{
			if (this.OPO9 != null)
			{
				if (gPkG.GPkA.SPQC > 1)
				{
					this.OPO9.ItemViewDetails.Text = string.Format(BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), Convert.ToString(gPkG.GPkA.SPQC));
				}
				else
				{
					this.OPO9.ItemViewDetails.Text = string.Format(BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), Convert.ToString(gPkG.GPkA.SPQC));
				}
				this.OPO9.ItemSize.Text = PqA.rm8(gPkG.GPkA.HPcX);
			}
			if (gPkG.GPkA.HPcX == 0L)
			{
				this.TbRecycleBin.Tag = null;
			}
			else
			{
				this.TbRecycleBin.Tag = PqA.rm8(gPkG.GPkA.HPcX);
			}
			this.OPvc(this.OPO9, gPkG.GPkA.HPcX);
		}

		/// <summary>
		/// Calls gPgW on NPOH and starts the fPOj animation. dPOU makes the same two calls in the
		/// opposite order.
		/// </summary>
		private void YPOy()
		{
			if (this.NPOH != null)
			{
				this.NPOH.gPgW();
			}
			if (this.fPOj != null)
			{
				this.fPOj.ScanningGif.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Calls FPgP on NPOH. When mPJH is set, MPcl is decremented and IPBZ is called, and the
		/// "no item found" text appears if RPQ2 is below 1. FPOT does the same without the
		/// decrement.
		/// </summary>
		private void APOu()
		{
			if (this.NPOH != null)
			{
				this.NPOH.FPgP();
			}
			if (vP2g.mPJH)
			{
				gPkG.GPkA.MPcl = gPkG.GPkA.MPcl - 1;
				this.IPBZ(true, false);
			}
			if (gPkG.GPkA.RPQ2 < 1 && vP2g.mPJH && this.NPOH != null)
			{
				this.NPOH.txtNoItemfound.Text = BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
				this.NPOH.txtNoItemfound.Visibility = Visibility.Visible;
			}
		}

		private void dPOU()
		{
			if (this.fPOj != null)
			{
				this.fPOj.ScanningGif.Visibility = Visibility.Visible;
			}
			if (this.NPOH != null)
			{
				this.NPOH.gPgW();
			}
		}

		private void FPOT()
		{
			if (this.NPOH != null)
			{
				this.NPOH.FPgP();
			}
			if (gPkG.GPkA.RPQ2 < 1 && vP2g.mPJH && this.NPOH != null)
			{
				this.NPOH.txtNoItemfound.Visibility = Visibility.Visible;
				this.NPOH.txtNoItemfound.Text = BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
			}
		}

		/// <summary>
		/// Hides the fPOj animation and calls iPpc. Clean is enabled when gPcp is above zero but is
		/// never disabled here. Stop is then swapped for rescan.
		/// </summary>
		private void pPOI()
		{
			if (this.fPOj != null)
			{
				this.fPOj.ScanningGif.Visibility = Visibility.Hidden;
			}
			if (this.NPOH != null)
			{
				this.NPOH.iPpc();
				if (gPkG.GPkA.gPcp > 0L)
				{
					this.NPOH.AIPCleanBtn.IsEnabled = true;
				}
				this.NPOH.AIPStopScanBtn.Visibility = Visibility.Hidden;
				this.NPOH.AIPRescanBtn.Visibility = Visibility.Visible;
			}
		}

		private void DPOr()
		{
			this.PPvH(true);
		}

		/// <summary>
		/// The fPOj animation is shown only when RPQ2 is above zero. fPOC hides it unconditionally.
		/// </summary>
		private void oPOe()
		{
			if (this.fPOj != null && gPkG.GPkA.RPQ2 > 0)
			{
				this.fPOj.ScanningGif.Visibility = Visibility.Visible;
			}
		}

		private void fPOC()
		{
			if (this.fPOj != null)
			{
				this.fPOj.ScanningGif.Visibility = Visibility.Hidden;
			}
		}
	}
}
