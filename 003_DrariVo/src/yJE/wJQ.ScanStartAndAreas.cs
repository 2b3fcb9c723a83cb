/*
 * Runs one scan session for the partial wJQ class. tJ9 may apply a pending update file and set
 * lMH, which every later database load receives. aJl builds and sorts the ignore lists. jJ5 then
 * resets state, loads the IfS threat table and runs each enabled area in a fixed order. Each area
 * loads its database through the same three-call pattern (m2T, then es5, then h2v), scans, and
 * releases the data. Progress reaches listeners through IJY and the qbh callback, and every loop
 * polls the AMy stop flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ScanDll;

#pragma warning disable 1591
namespace yJE
{
	public partial class wJQ
	{
		/// <summary>
		/// Returns true if a matches either of the first two patterns built around c or either of
		/// the last two built around d. An invalid pattern or a null argument makes Regex.IsMatch
		/// throw, which is logged and reported as no match.
		/// </summary>
		public bool cJy(string a,string c,string d)
		{
			try
			{
				return Regex.IsMatch(a, string.Format(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390155868),c)) || Regex.IsMatch(a, string.Format(hECL.BECh.EECs(-1240878308 ^ -1240750248),c)) || Regex.IsMatch(a, string.Format(hECL.BECh.EECs(1029432289 ^ 1029306325),d)) ||
				       Regex.IsMatch(a, string.Format(hECL.BECh.EECs(1660997191 ^ 1661131267),d));
			}
			catch (Exception ex)
			{
				// The log entry carries the instance, all three inputs and the exception message.
				Wfm.APH(string.Format(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421813120),this,a,c,d,ex.Message));
				return false;
			}

		}
		public bool tJ9()
		{
			// Cleared first, so lMH is true only when this call applies the file below, and every
			// later m2T call sees that result.
			lMH = false;
			// The file is looked up beside the application, not in the working directory.
			string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, hECL.BECh.EECs(1240669900 ^ 1240533628));
			string pat = Wfm.CPP();
			bool flag = xbZ == null;
			if (flag)
			{
				xbZ = new ojC.ljj();
			}
			xbZ.ojf(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391186726)));
			xbZ.njx(true);
			xbZ.FjW(DateTime.Now);
			bool flag2 = File.Exists(fileName);
			bool result;
			if (flag2)
			{
				bool flag3 = this.qbh != null;
				if (flag3)
				{
					xbZ.ojf(HQb2.uQbp.LoadString(hECL.BECh.EECs(~1706490082 ^ -1706355741)));
					qbh(xbZ);
				}
				// The file is removed only when Lrh succeeds, so a failed attempt leaves it in
				// place to be tried again.
				bool flag4 = bfw.Lrh(fileName, pat,tb6);
				if (flag4)
				{
					File.Delete(fileName);
					lMH = true;
					JfD.Bsi(pat);
					
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				// A missing file is not an error: nothing needs applying, so the check passes.
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Fills the shared status object xbZ, creates it on first use and raises qbh. Any
		/// exception, including one thrown by a listener, is swallowed, so progress reporting can
		/// never stop a scan.
		/// </summary>
		public void IJY(string text, bool heading, string additionalInfo, qmW.GmM.eScanArea curScanArea,int ifiles)
		{
			try
			{
				bool flag = xbZ == null;
				if (flag)
				{
					xbZ = new ojC.ljj();
				}
				xbZ.ojf(text);
				xbZ.njx(heading);
				xbZ.FjR(additionalInfo);
				xbZ.LCH(ifiles);
				xbZ.ScanArea = curScanArea;
				hQMj.gQMs.KQgW = MuD();
				// KQgW is always refreshed from MuD, but gQgu only while the static UbJ flag is
				// false.
				bool flag2 = !wJQ.UbJ;
				if (flag2)
				{
					hQMj.gQMs.gQgu = MuD();
				}
				bool flag3 = this.qbh != null;
				if (flag3)
				{
					this.qbh(xbZ);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Tasks the status.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="heading">if set to <c>true</c> [heading].</param>
		public void gJt(string text, bool heading, string additionalInfo,int ifiles)
		{
			// Shortcut for messages that belong to no scan area.
			IJY(text, heading, additionalInfo, qmW.GmM.eScanArea.None,ifiles);
		}

		/// <summary>
		/// Prepares this instance.
		/// </summary>
		/// <returns></returns>
		public bool aJl()
		{
			try
			{
				// With no scan type there is nothing to prepare, so zJ3 runs and preparation
				// counts as successful.
				if (vbu == qmW.GmM.eScanType.None)
				{
					zJ3();
					return true;
				}
				mMX = nuY(qmW.GmM.eIgnoreListType.Spyware);
				UMP = nuY(qmW.GmM.eIgnoreListType.Files);
				xMN = nuY(qmW.GmM.eIgnoreListType.Folder);
				
								
				// The lists must be sorted because DJh looks up xMN with BinarySearch, which gives
				// wrong answers on unsorted data.
				mMX.Sort();
				UMP.Sort();
				xMN.Sort();
				
				
				// When BQxT fails, two status headings are posted and preparation stops with
				// false. An exception in the steps above is only logged, and the method still
				// returns true.
				if (!LQxe.yQx7.BQxT())
				{
					gJt(string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1852618802<<4^422996420)),IOR.FOu.MZ3.ToString().Replace(hECL.BECh.EECs(-121654585 ^ -121663007), hECL.BECh.EECs(-1872507336 ^ -1872505402))), true, string.Empty,0);
					gJt(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810638408)), true, string.Empty,0);
					return false;
				}
				gJt(HQb2.uQbp.LoadString(hECL.BECh.EECs(1315733187<<2^967842370)), true, string.Empty,0);
			}
			catch (Exception ex)
			{
				Wfm.APH(hECL.BECh.EECs(2131299451 ^ 2131433781) + ex.Message);
			}
			return true;
		}

		/// <summary>
		/// Scans the system.
		/// </summary>
		/// <returns></returns>
		public bool jJ5()
		{
			try
			{
				// Areas run in this order: cookies, path fixes, signature scan, registry, file
				// system, then hJc. Each runs only if its flag is set and AMy is still false. A
				// failed database load returns false before XbG fires, so DM2 stays at
				// Scan_In_Progress.
				if (YbA != null)
				{
					YbA(true);
				}
				if (AMy)
				{
					return false;
				}
				RJ8();
				DM2 = qmW.GmM.eCurrentAction.Scan_In_Progress;
				iim.YiD timer = new iim.YiD();
				timer.liT();
				// Loads the threat table that the area scans use.
				VJ1();
				
				if (Ybf && !AMy)
				{
					if (!PJO())
					{
						return false;
					}
				}
				if (PbM && !AMy)
				{
					QJB();
				}
				if (VbU && !AMy)
				{
					if (!iJF())
					{
						return false;
					}
					
					// DJ4 frees the signatures straight after the first signature pass. This is
					// why the file-system stage below calls iJF again: with both flags set, the
					// databases load twice.
					CJZ();
					DJ4();
				}
				if (Kbv && !AMy)
				{
					TJL();
				}
				if (tbR && !AMy)
				{
					if (!iJF())
					{
						return false;
					}
					
					DJh();
				}
				if (zbb && !AMy)
				{
					hJc();
				}
				// Runs again so the signatures are freed even when only the file-system stage
				// loaded them.
				DJ4();
				if (IfS != null)
				{
					IfS.Clear();
				}
				IfS=null;
				
				try
				{
					jEFX worker = new jEFX();
					worker.PEFo = this;
					if (AMy)
					{
						return false;
					}
					string text = Path.Combine(pXU.mXv.rP8(), hECL.BECh.EECs(-730138224 ^ -730166624));
					
					// A failure to delete the directory is logged, and the worker still starts.
					if (Directory.Exists(text))
					{
						try
						{
							Directory.Delete(text, true);
						}
						catch (Exception deleteEx)
						{
							Wfm.APH(hECL.BECh.EECs(1580054642 ^ 1580182798) + deleteEx.Message);
						}
					}
					if (AMy)
					{
						return false;
					}
					worker.tEFN = Wfm.PPp();
					
					// The worker runs on its own thread and is not joined. It may still be running
					// when XbG fires and DM2 is set to Scan_Finished.
					new Thread(new ThreadStart(worker.HEFP)).Start();
				}
				catch (Exception ex)
				{
					Wfm.APH(hECL.BECh.EECs(1580054642 ^ 1580182798) + ex.Message);
				}


				bool flag3 = XbG != null;
				if (flag3)
				{
					XbG(true);
				}
				DM2 = qmW.GmM.eCurrentAction.Scan_Finished;
			}
			catch (Exception ex)
			{
				Wfm.APH(hECL.BECh.EECs(1617951909 ^ 1617815839) + ex.Message);
			}
			return true;
		}
		
		private bool hJc()
		{
			try
			{
				GC.Collect();
				if (AMy)
				{
					return true;
				}
				// mMX holds lowercased ignore entries. If DzG is listed, the area is skipped but
				// still counts as a success.
				if (mMX.Contains(TzF.pzO.DzG.ToLower()))
				{
					return true;
				}
				TzF.pzO.dzA();
				GfJ.ScanRegistry();
			}
			catch (Exception ex)
			{
				Wfm.APH(hECL.BECh.EECs(-193532184 ^ 1439023018 ^ -1582218074) + ex.Message);
			}
			return true;
		}

		private bool QJB()
		{
			try
			{
				GC.Collect();
				if (AMy)
				{
					return true;
				}
				// Same loading pattern as the other areas: try m2T; if it fails, es5 must succeed
				// or the area is abandoned, and h2v then receives the loaded collection. OfM is
				// not released afterwards.
				if (!Nfs.m2T(ref OfM, qmW.GmM.eDbType.FilePathFIX, lMH))
				{
					if (!JfD.es5<string>(ref OfM, qmW.GmM.eDbType.FilePathFIX))
					{
						return false;
					}
					
					Nfs.h2v(ref OfM, qmW.GmM.eDbType.FilePathFIX);
				}
				
				GJ6();
			}
			catch (Exception ex)
			{
				Wfm.APH(hECL.BECh.EECs(1240669900 ^ 1240533800) + ex.Message);
			}
			return true;
		}

		public void GJ6()
		{
			try
			{
				// Uuo does the per-path work for each location and its variants.
				Action<string, LsM.tsf<string>> action = new Action<string, LsM.tsf<string>>(this.Uuo);
				IEnumerator<LsM.tsf<string>> enumerator = OfM.GetEnumerator();
				while (enumerator.MoveNext())
				{
					try
					{
						// Waits while AvC reports true, checking every 200 ms. The AMy check here
						// leaves only the outer loop, while the one inside the item loop returns
						// from the method.
						while (AvC())
						{
							Thread.Sleep(200);
						}
						if (AMy)
						{
							break;
						}

						LsM.tsf<string> current = enumerator.Current;
						// Copies the entry's items into a list before processing them.
						List<string> list = (from x in enumerator.Current.Js0()
							select x).ToList<string>();
						foreach (string item in list)
						{
							string expath;
							try
							{
								expath = Environment.ExpandEnvironmentVariables(item);
								while (AvC())
								{
									Thread.Sleep(200);
								}
								if (AMy)
								{
									return;
								}
								
								// WbY counts the item and each extra variant, so a milestone can
								// be skipped. For example, at WbY = 998 an item with one variant
								// takes WbY to 999 and then 1000. The next item makes it 1001, so
								// no status is sent for 1000.
								WbY++;
								if (WbY % 1000 == 0)
								{
									IJY(expath, false, expath, fu6(), 0);
								}
								if (WbY % 5000 == 0)
								{
									GC.Collect();
								}

								action(expath, current);
								// On X64, a second path is built from the raw item, not the
								// expanded one. The matched text is replaced by an environment
								// variable value.
								if (item.IndexOf(hECL.BECh.EECs(-1542796188 ^ -1542817622)) > -1 && LQxe.yQx7.xQzd() == qmW.GmM.Platform.X64)
								{
									WbY++;
									string text = item.Replace(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -197111609), Environment.GetEnvironmentVariable(hECL.BECh.EECs(1029432289 ^ 1029389233)));
									
									action(text, current);
								}
								// On X64, the same expanded path is checked a second time between
								// tQzP and CQzN.
								if (item.IndexOf(hECL.BECh.EECs(-581889995 ^ -581761511)) > -1 && LQxe.yQx7.xQzd() == qmW.GmM.Platform.X64)
								{
									WbY++;
									LQxe.yQx7.tQzP();
									action(expath, current);
									LQxe.yQx7.CQzN();
								}
								// This variant substitutes the common desktop folder.
								if (item.IndexOf(hECL.BECh.EECs(~-939776427 ^ 939642878)) > -1)
								{
									WbY++;
									string text2 = item.Replace(hECL.BECh.EECs(2144439853 ^ 2144573561), LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY));
									
									action(text2, current);
								}
							}
							catch (Exception ex)
							{
								// A failing item is logged and the loop moves on to the next item.
								Wfm.APH(hECL.BECh.EECs(2131299451 ^ 2131433991) + ex.Message);
							}
						}
					}
					catch (Exception ex)
					{
					Wfm.APH(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810643936) + ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
			Wfm.APH(hECL.BECh.EECs(~1635110988 ^ -1635239777) + ex.Message);
			}
		}

		public void VJ1()
		
		{
			try
			{
				// Reuses the collections when they exist, so no entries remain from an earlier
				// scan.
				if(cMe == null)
				{
					cMe = new Dictionary<string, fEFY>();
				}
				else {
					cMe.Clear();
				}
				if (IfS == null)
				{
					IfS = new List<ckU.pkv>();
				}
				else
				{
					IfS.Clear();
				}
				kfq.YDc(HIZ.pIG.zI8(qmW.GmM.eDbType.Spyware), true, false);
				
				DataSet dataSet = kfq.GDp(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113671605));
				
				// Each row becomes a pkv built from four columns. A value that cannot be converted
				// aborts the rest of the load, but rows added before it stay in IfS.
				for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++) 
				{
					ckU.pkv item = new ckU.pkv();
						
					item.WkS(Convert.ToUInt32(dataSet.Tables[0].Rows[i][hECL.BECh.EECs(~-2067873774 ^ 2067831861)]));
					item.ThreatLevel = Convert.ToInt16(dataSet.Tables[0].Rows[i][hECL.BECh.EECs(-193532184 ^ 1439023018 ^ -1582106288)]);
					item.Category = Convert.ToInt16(dataSet.Tables[0].Rows[i][hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978579773)]);
					item.wkb(Wfm.tPK(Convert.ToString(dataSet.Tables[0].Rows[i][hECL.BECh.EECs(-1478573388 ^ -1478530388)])));
					IfS.Add(item);
				}
				dataSet.Clear();
				dataSet.Dispose();
			}
			catch (Exception ex)
			{
				Wfm.APH(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801159104) + ex.Message);
			}
		}

		/// <summary>
		/// Gets the cookie.
		/// </summary>
		/// <returns></returns>
		public bool PJO()
		{
			// A failed cookie database load makes the caller abandon the whole scan.
			if (!Nfs.m2T(ref cff, qmW.GmM.eDbType.Cookies, lMH))
			{
				if (!JfD.es5<string>(ref cff, qmW.GmM.eDbType.Cookies))
				{
					return false;
				}

				Nfs.h2v(ref cff, qmW.GmM.eDbType.Cookies);
			}
			
			ScanCookies();
			// Releases the cookie data as soon as the cookie scan has finished.
			cff.Clear();
			cff = null;
			GC.Collect();
		
			return true;
		}

		public bool iJF()
		{
			// All four required databases must load, or the method returns false.
			if (!Nfs.m2T(ref yfu, qmW.GmM.eDbType.FilePaths, lMH))
			{
				if (!JfD.es5<ulong>(ref yfu, qmW.GmM.eDbType.FilePaths))
				{
					return false;
				}
				
				Nfs.h2v(ref yfu, qmW.GmM.eDbType.FilePaths);
			}
			if (!Nfs.m2T(ref tfU, qmW.GmM.eDbType.Folders, lMH))
			{
				if (!JfD.es5<ulong>(ref tfU, qmW.GmM.eDbType.Folders))
				{
					return false;
				}
				
				Nfs.h2v(ref tfU, qmW.GmM.eDbType.Folders);
			}
		
			if (!Nfs.m2T(ref afR, qmW.GmM.eDbType.Md5, lMH))
			{
				if (!JfD.es5<ulong>(ref afR, qmW.GmM.eDbType.Md5))
				{
					return false;
				}
				
				Nfs.h2v(ref afR, qmW.GmM.eDbType.Md5);
			}
		
			if (!Nfs.m2T(ref hfv, qmW.GmM.eDbType.FileSignature, lMH))
			{
				if (!JfD.es5<ulong>(ref hfv, qmW.GmM.eDbType.FileSignature))
				{
					return false;
				}
				
				Nfs.h2v(ref hfv, qmW.GmM.eDbType.FileSignature);
			}
			
			// These three loads are optional: qJA's result is ignored, and a failure leaves the
			// field as it was.
			this.qJA<ulong>(qmW.GmM.eDbType.DigSign, ref Jfg);
			this.qJA<ulong>(qmW.GmM.eDbType.SetupSign, ref Rf0);
			this.qJA<string>(qmW.GmM.eDbType.StrSetupSign, ref ffT);
			
			
			
			// cGlobal receives references to the same lists as Rf0 and ffT, not copies. Clearing
			// either one empties both.
			cGlobal.lsSetupSignatures = Rf0;
			cGlobal.lsSetupStrings = ffT;
			cGlobal.nMaxFileSize = IOR.FOu.sZ8;
			cGlobal.LogPath = IOR.FOu.NGE;
			cGlobal.UnpackerExePath = Path.Combine(pXU.mXv.rP8(), hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033453944));
			cGlobal.ExtractionPath = Wfm.PPp();
			// The extraction folder is created if it does not exist.
			if (!Directory.Exists(cGlobal.ExtractionPath))
			{
				Directory.CreateDirectory(cGlobal.ExtractionPath);
			}
			GC.Collect();
			return true;
		}

		
		/// <summary>
		/// Loads one database into a temporary collection and copies the items of its first entry
		/// into a new list. If the collection is empty, FirstOrDefault returns null and Js0 throws.
		/// The error is logged, false is returned and lsSig keeps its old value.
		/// </summary>
		public bool qJA<PJG>(qmW.GmM.eDbType curType, ref List<PJG> lsSig)
		{
			bool result = false;
			try
			{
				ICollection<LsM.tsf<PJG>> collection = null;
				if (!Nfs.m2T(ref collection, curType, lMH))
				{
					if (!JfD.es5<PJG>(ref collection, curType))
					{
						return false;
					}


					Nfs.h2v(ref collection, curType);
				
					
					lsSig = new List<PJG>(collection.FirstOrDefault().Js0());

				}
				else
				{
					lsSig = new List<PJG>(collection.FirstOrDefault().Js0());
				}



				collection = null;
				result = true;
			}
			catch (Exception ex)
			{
				Wfm.APH(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421812084) + ex.Message);
			}
			
			return result;
		}
		
		public bool CJZ()
		{
			GC.Collect();
		
			// Runs eJo unless a stop was requested. The result is true either way.
			if (!AMy)
			{
				eJo();
				
			}
			else
			{
				return true;
			}
			return true;
		}

		public bool DJh()
		{
			bool result;
			try
			{
				bool bol = false;
				GC.Collect();
				if (AMy)
				{
					result = true;
				}
				else
				{
					
					this.IJY(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801162426)), true, string.Empty, qmW.GmM.eScanArea.FileSystem, 0);

					int i = 0;
					// The loop does not check AMy itself, so a stop request only takes effect
					// inside WJs or ScanFile.
					while (i < this.wMn.Length)
					{
						string excludeItem = LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_SYSTEM).ToLower();
						bol = false;
						// Paths under the system folder are scanned between tQzP and CQzN. The bol
						// flag records whether CQzN must run after this entry.
						if (this.wMn[i].StartsWith(excludeItem))
						{
							bol = LQxe.yQx7.tQzP();
						}
						
						string excludefile1 = hECL.BECh.EECs(1349317165 ^ 1349318447);
						string excludeFile2 = hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978479141);
						// One trailing character is removed when the path ends with the first
						// string but not the second. The change is written back into wMn.
						if (wMn[i].EndsWith(excludefile1) && !wMn[i].EndsWith(excludeFile2))
						{
							this.wMn[i] = this.wMn[i].Substring(0, this.wMn[i].Length - 1);
						}
						
						// An entry is skipped if it appears in the folder ignore list or in pMK.
						// Both are searched with lowercase keys.
						if (this.xMN.BinarySearch(this.wMn[i].ToLower()) <= -1 && this.pMK.BinarySearch(this.wMn[i].ToLower()) <= -1)
						{
							// A custom scan logs each entry and skips it if lJj returns true.
							// Otherwise it decides between a recursive folder scan and a
							// single-file scan. A single-file scan always uses ScanFile, a
							// context-menu scan decides the same way as a custom scan, and any
							// other type walks the entry as a folder.
							if (this.vbu == qmW.GmM.eScanType.CustomScan)
							{
								Wfm.APH(Convert.ToString(this.wMn[i]));
								if (!this.lJj(this.wMn[i]))
								{
									if (Wfm.nNy(this.wMn[i]))
									{
										this.WJs(new DirectoryInfo(this.wMn[i]), string.Empty, true);
									}
									else
									{
										this.ScanFile(new FileInfo(this.wMn[i]), string.Empty);
									}
								}
							}
							else if (this.vbu == qmW.GmM.eScanType.SingleFileScan)
							{
								
								this.ScanFile(new FileInfo(this.wMn[i]), string.Empty);
							}
							else if (this.vbu == qmW.GmM.eScanType.ContextMenuScan)
							{
								if (Wfm.nNy(this.wMn[i]))
								{
									this.WJs(new DirectoryInfo(this.wMn[i]), string.Empty, true);
								}
								else
								{
									
									this.ScanFile(new FileInfo(this.wMn[i]), string.Empty);
								}
							}
							else
							{
								this.WJs(new DirectoryInfo(this.wMn[i]), string.Empty, true);
							}
							excludeItem = null;
						}
						if (bol)
						{
							LQxe.yQx7.CQzN();
						}
						i++;
					}


					if (!this.AMy)
					{
						this.IJY(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1677025593 ^ -1677162885)), false, string.Empty, qmW.GmM.eScanArea.FileSystem, 0);
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				// Errors are logged, but the stage still reports success.
				Wfm.APH(hECL.BECh.EECs(2142345303 ^ 2142470331) + ex.Message);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Scan the registry for existing SpywareAgent.
		/// </summary>
		/// <returns></returns>
		public bool TJL()
		{
		
			GC.Collect();
			if (!AMy)
			{
				IJY(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1754425009 >> 4 ^ -109788994)), true, string.Empty, qmW.GmM.eScanArea.Registry, 0);
				// Returns false only when the registry database cannot be loaded. A stop request
				// makes the method skip the stage and return true.
				if (!Nfs.m2T(ref ffb, qmW.GmM.eDbType.Registry, lMH))
				{
					if (!JfD.es5<string>(ref ffb, qmW.GmM.eDbType.Registry))
					{
						return false;
					}

					Nfs.h2v(ref ffb, qmW.GmM.eDbType.Registry);
				}
				bJv();
				if (!AMy)
				{
					IJY(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942605588)), true, string.Empty, qmW.GmM.eScanArea.Registry, 0);
				}
				
				ffb.Clear();
				ffb = null;
				GC.Collect();
			}
			return true;
		}

		/// <summary>
		/// Clears and releases every signature collection, including the shared cGlobal lists and
		/// IOR.FOu.RGg. The calls are null-checked, so it is safe to call more than once.
		/// </summary>
		public void DJ4()
		{
			if (yfu != null)
			{
				yfu.Clear();
			}
			if (afR != null)
			{
				afR.Clear();
			}
			if (hfv != null)
			{
				hfv.Clear();
			}
			if (tfU != null)
			{
				tfU.Clear();
			}
			this.yfu = null;
			this.afR = null;
			this.hfv = null;
			this.tfU = null;
			if (Jfg != null)
			{
				Jfg.Clear();
			}
			if (Rf0 != null)
			{
				Rf0.Clear();
			}
			if (ffT != null)
			{
				ffT.Clear();
			}
			this.Jfg = null;
			this.Rf0 = null;
			this.ffT = null;
			if (IOR.FOu.RGg != null)
			{
				IOR.FOu.RGg.Clear();
			}
			IOR.FOu.RGg = null;
			if (cGlobal.lsSetupSignatures != null)
			{
				cGlobal.lsSetupSignatures.Clear();
			}
			if (cGlobal.lsSetupStrings != null)
			{
				cGlobal.lsSetupStrings.Clear();
			}
			cGlobal.lsSetupStrings = null;
			cGlobal.lsSetupSignatures = null;
			GC.Collect();
		}

		/// <summary>
		/// Clears the result collections and resets the counters before a scan. GC.Collect in the
		/// finally block runs even if the clearing throws.
		/// </summary>
		public void RJ8()
		{
			try
			{
				try
				{
					if (Vfx != null)
					{
						Vfx.Clear();
					}
					if (Efz != null)
					{
						Efz.Clear();
					}
					if (vbV != null)
					{
						vbV.Clear();
					}
					if (IbQ != null)
					{
						IbQ.Clear();
					}
					if (MbE != null)
					{
						MbE.Clear();
					}
					if (Tbd != null)
					{
						Tbd.Clear();
					}
					if (eui() != null)
					{
						eui().Clear();
					}
					if (TzF.pzO.Wzh != null)
					{
						TzF.pzO.Wzh.Clear();
					}
					if (TzF.pzO.UzL != null)
					{
						TzF.pzO.UzL.Clear();
					}
					this.Vfx = null;
					this.Efz = null;
					this.vbV = null;
					this.IbQ = null;
					this.MbE = null;
					this.Tbd = null;
					mu7(null);
					bum(0);
					WbY = 0;
					obt = 0;
					Jbl = 0;
					Ub5 = 0;
					cbc = 0;
					ObB = 0;
				}
				catch (Exception ex)
				{
					Wfm.APH(hECL.BECh.EECs(-984449870 ^ -984586808) + ex.Message);
				}
			}
			finally
			{
				GC.Collect();
			}
		}
	}
}
