/*
 * Runs a background scan from this window and then builds report files from its results.
 * backWorker_DoWork checks the scan target and acts on the action passed in: start, stop or abort.
 * backWorker_RunWorkerCompleted counts the threats with CreateThreats only when the worker
 * returned true, then calls ScanComplete, which stops the timer, updates statistics, resets the
 * scan flags and re-enables the controls. CreateReport and CreateThreats both read the shared
 * dictionary JQ4m.dictDataGridViewData. CreateReport sorts that dictionary, serializes it, writes
 * statistics, and then writes a second report in XML or JSON, depending on the configured format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.Xml;

namespace DrariVo
{
    public partial class MainUI : Window, IComponentConnector, IStyleConnector
    {

		/// <summary>
		/// Every exception is caught and ignored, so a failure partway leaves whatever files were
		/// already written and logs nothing.
		/// </summary>
		public static void CreateReport(string action)
		{
			try
			{
          		Json infectedReport = new Json();
				string filePath;
				// Rebuilds the dictionary with keys ordered by how many items each holds, smallest
				// first; OrderBy is stable, so keys with equal counts keep their previous relative
				// order.
				JQ4m.dictDataGridViewData = JQ4m.dictDataGridViewData.AsEnumerable().OrderBy(xx => xx.Value.Count).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
				// The name is kept in static MainUI.SQ3B; Serialize below receives this bare name,
				// not the folder-and-extension form built into filePath.
				MainUI.SQ3B = Strings.MALFORMED + DateTime.Now.ToString(Strings.DATE_FORMAT);
				filePath = MainUI.SQ3B;
				// A name without Strings.SLASH is treated as a bare file name and placed in the
				// log folder; a name containing it is used as given.
				if (!filePath.Contains(Strings.SLASH))
				{
					filePath = Path.Combine(ApplicationPath.GetLogPath(), MainUI.SQ3B);
				}
				// Path.GetExtension looks at the text after the last dot, so any dot in the name
				// counts as an extension and no suffix is added.
				if(string.IsNullOrEmpty(Path.GetExtension(filePath)))
				{
					filePath = filePath + CommonConstants.JSON_FILE_EXTENSION;
				}
				infectedReport.Serialize(JQ4m.dictDataGridViewData, MainUI.SQ3B);
				ApplicationPath.ApplicationUtility.WriteStatisticalInformation(filePath, LogFileGenerator.CommonUIVariables.GetScanTime(), 0, ApplicationPath.OSVersion.GetWin32OSVersion(), 3, JQ4m.GetRebootStatus(), MainUI.IQ36);
				// The XML check comes first, so when both formats report true only the XML branch
				// runs; when neither does, no second report is written.
				if (JQ4m.LogGenerationFormatIsXML())
                {
					string filePath1 = JQ4m.SystemInfoReportFormatFilePath();
					if (string.IsNullOrEmpty(Path.GetExtension(filePath1)))
					{
						filePath1 = filePath1 + CommonConstants.XML_FILE_EXTENSION;
					}
					// The copy overwrites the target and is then loaded as XML, so the copied file
					// must be well-formed XML; otherwise Load throws, the outer catch swallows it,
					// and the raw copy stays on disk.
					File.Copy(filePath, filePath1, true);
					var LogReportContents = string.Empty;
					XmlDocument xmlDoc = new XmlDocument();
					// With no resolver, Load does not fetch external DTDs or entities.
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(filePath1);
					// Only the root element is kept, so any XML declaration is dropped from what
					// is written back.
					LogReportContents = xmlDoc.DocumentElement.OuterXml;
					xmlDoc = null;
					LogReportContents = OuterThread.SortAndDataPack(LogReportContents, false);
					File.WriteAllText(filePath1, LogReportContents);
				}
				else if (JQ4m.LogGenerationFormatIsJson())
				{
					// The OS version is filled through the ref argument and serialized so it can
					// be embedded as the OSDetails value.
					OuterThread.OSVersionInfo osVersion = new OuterThread.OSVersionInfo();
					OuterThread.GetWin32OSVersion(false, ref osVersion);
					string osVersionCusrrent = JsonHelper.SerializeToString(osVersion);
					OuterThread.PackData();

					// Despite its name, this variable holds the report file path.
					string LogFileExtension = JQ4m.SystemInfoReportFile();
					if (string.IsNullOrEmpty(Path.GetExtension(LogFileExtension)))
					{
						LogFileExtension = LogFileExtension + CommonConstants.JSON_FILE_EXTENSION;
					}
					string encDetailsTxt = JsonHelper.SerializeToString(JQ4m.dictDataGridViewData);
					// Removing the first and last characters strips the outer braces of the
					// serialized object, so {"a":[...]} becomes "a":[...]; an empty dictionary
					// "{}" becomes an empty string and takes the else branch.
					encDetailsTxt = encDetailsTxt.Remove(0, 1);
					encDetailsTxt = encDetailsTxt.Remove(encDetailsTxt.Length - 1, 1);
					string strInfo = null;
					if (!string.IsNullOrEmpty(encDetailsTxt))
					{
						// Doubled braces are literal braces in string.Format; the members are put
						// back in braces so DetailsInfo holds them as one object.
						strInfo = string.Format("{{\"OSDetails\":{0},\"DetailsInfo\": {{{1}}} }}", osVersionCusrrent, encDetailsTxt);
					}
					else
					{
						strInfo = string.Format("{{\"OSDetails\":{0} }}", osVersionCusrrent);
					}
					File.WriteAllText(LogFileExtension, strInfo);
				}
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        ///     This method is Background thread
        /// </summary>
        private void backWorker_DoWork(object a, DoWorkEventArgs c)
        {
            // Errors are logged rather than rethrown, so the worker ends normally with Result
            // unset, and the completed handler treats that as a failed scan.
            try
            {
                if (CommonVariables.IsAbortClicked)
                {
                    return;
                }

                // This pair of checks rejects null, empty and whitespace-only values alike.
                if (!String.IsNullOrEmpty(YQ3t) && YQ3t.Trim()!= string.Empty)
                {

                    if (XQ4N != null)
                    {
                        XQ4N.SetScanningState(true);
                        XQ4N.EnableControls(false);
                    }

                    if (c != null)
                    {
                        // Records the worker thread in zQ3r while the scan runs.
                        zQ3r = Thread.CurrentThread;
                        // Setting Cancel makes the completed handler see Cancelled, skip counting
                        // and dispose NQ3F.
                        if (GQ3O.CancellationPending)
                        {
                            c.Cancel = true;
                            GQ3O.CancelAsync();
                            if (NQ3F != null)
                            {
                                NQ3F.Cancel();
                            }

                        }
                        else
                        {
                            lQ4D = ScanTypeArea.ASP;
                            // The drive root of the target must be ready; if it is not, rQ3L is
                            // set and, when qQ32 is true, the abort button method is marshalled to
                            // the UI thread.
                            if (DriveHelper.IsDriveReady(Directory.GetDirectoryRoot(PQ3Z.GetScanTargetPath())))
                            {
                                rQ3L = false;
                                // The argument must be a boxed eASPAction; any other type throws
                                // here and the error is only logged.
                                ScanEvents.eASPAction uiEvent_Action = (ScanEvents.eASPAction)c.Argument;
                                switch (uiEvent_Action)
                                {
                                    // START is the only case that sets Result to true, and so the
                                    // only path on which the completed handler counts threats.
                                    case ScanEvents.eASPAction.ASP_START:
                                        {
                                            HQ3l = true;
                                            this.StartScanning();
                                            c.Result = true;
                                            break;
                                        }

                                    // PAUSE and RESUME leave Result null, which the completed
                                    // handler handles like a stop.
                                    case ScanEvents.eASPAction.ASP_PAUSE:
                                        {
                                            break;
                                        }

                                    case ScanEvents.eASPAction.ASP_STOP:
                                        {
                                            this.StopScanning();
                                            c.Result = false;
                                            break;
                                        }

                                    case ScanEvents.eASPAction.ASP_RESUME:
                                        {
                                            break;
                                        }

                                    case ScanEvents.eASPAction.ASP_ABORT:
                                        {
                                            this.AbortScanning("User Abort", false);
                                            XQ3G = true;
                                            c.Result = false;
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                rQ3L = true;
                                if (qQ32 == true)
                                {
                                    InvokeUI(new Action(CallUIAbortButtonMethod));
                                }

                            }

                        }

                    }
                }
                
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("Error Occured while scan searching Infected Files.", ex.Message);
            }
        }


		private void backWorker_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs c)
        {
            try
            {
                // This state is set even for aborted scans, which return right after.
                oQ3m = APCAction.ASPScanComplete;
                // An aborted scan returns without disposing NQ3F or running ScanComplete.
                if (CommonVariables.IsScanAborted == true)
                {
                    return;
                }

                if (c != null)
                {
                    // If the worker ended with an error, reading c.Result throws; the catch logs
                    // it and ScanComplete is skipped. A null Result short-circuits before the
                    // cast.
                    if (!c.Cancelled && c.Result != null && (bool)c.Result == true)
                    {
                        // Threats are counted only when QQ39 is set; NQ3F is disposed and cleared
                        // on both branches.
                        if (QQ39)
                        {
                            CreateThreats();

                        }
                        if (NQ3F != null)
                        {
                            NQ3F.Dispose();
                            NQ3F = null;
                        }
                    }
                    else
                    {
                        if (NQ3F != null)
                        {
                            NQ3F.Dispose();
                            NQ3F = null;
                        }
                    }

                }

                // Runs even when the event arguments are null.
                this.ScanComplete();
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("Error Occured processing scan result", ex.Message);
            }
        }

		
		private void ScanComplete()
        {
			try
			{
				// The report parameters are refreshed on the UI thread before the timer is
				// stopped.
				InvokeUI(new Action(ReportParameterUpdate));

				JQ8D.Stop();
                TimeSpan ts = JQ8D.Elapsed;
                // Convert.ToInt32 rounds half to even, so 12.5 seconds gives 12 and 13.5 gives 14.
                MainUI.XQ8m = Convert.ToInt32(ts.TotalSeconds);

                // The scan count also increases for cancelled or stopped scans that reach this
                // point.
                vQ4R.NoOfScan = vQ4R.NoOfScan + 1;
                updateStatistics(true, false);
                NQ4T.WriteLog(Strings.APP_FILE_INFECTION_LOGGER, CommonConstants.SCAN_IS_DONE);

                if (qQ32)
                {
                    CommonVariables.PendingScans = CommonVariables.PendingScans - 1;
                    stopMaliciousFilesScan(true, false);
                }

                // The no-infections message appears only when the count is below one and qQ32 is
                // true.
                if (CommonVariables.InfectedFileCount < 1)
                {
                    if (qQ32 == true)
                    {
                        if (XQ4N != null)
                        {
                            XQ4N.txtNoItemfound.Text = ResourceLoader.LoadString(Strings.APP_UI_NO_INFECTIONS_MSG);
                            XQ4N.txtNoItemfound.Visibility = Visibility.Visible;
                        }
                    }
                }

                // The scan flags are cleared before abort handling so later checks see the scan as
                // over.
                gQ34 = false;
                HQ3l = false;
                if (CommonVariables.IsAbortClicked)
                {
                    HandleAbortedScan();
                }
                else
                {
                    // The saved offset is refreshed only for scans that were not aborted.
                    ScanSettings settings = ApplicationPath.ApplicationUtility.GetScanSettings();
                    tQ4M = settings.GetSaveOffset();
                }

                if (XQ4N != null)
                {
                    XQ4N.SetScanningState(false);
                    XQ4N.EnableControls(true);
                }

                // Called last, after the controls are enabled again.
                OnScanFinished();
                
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("Error Occured while processing scan complete.", ex.Message);
            }
        }


        public void CreateThreats()
        {
			try
			{
				
                // Each entry is classified by a substring of its lowercased Action. An action
                // containing several keywords counts toward each matching total, and "quarantin"
                // matches both "quarantine" and "quarantined". A null Action throws, and any
                // counts not yet assigned keep their old values.
                if (JQ4m != null && JQ4m.dictDataGridViewData != null)
                {    
                    // Number of threats
                    JQ4m.NoOfThreat = JQ4m.dictDataGridViewData.AsEnumerable().Sum(x => x.Value.Count);

                    // Number of Active
                    JQ4m.NoOfActive = JQ4m.dictDataGridViewData.AsEnumerable().Sum(x => x.Value.Where(f => f.Action.ToLower().Contains("detected")).Count());

                    // Number of Clean
                    JQ4m.NoOfClean = JQ4m.dictDataGridViewData.AsEnumerable().Sum(x => x.Value.Where(f => f.Action.ToLower().Contains("deleted")).Count());

                    // Number of quarantined                   
					JQ4m.NoOfQuarantine = JQ4m.dictDataGridViewData.AsEnumerable().Sum(x => x.Value.Where(f => f.Action.ToLower().Contains("quarantin")).Count());       
                    
                    // Number of skipped
                    LogFileGenerator.CommonUIVariables.NoOfSkip = JQ4m.dictDataGridViewData.AsEnumerable().Sum(x => x.Value.Where(f => f.Action.ToLower().Contains("skipped")).Count());
                    
                }
			}
			catch (Exception ex)
			{
				NQ4T.WriteLog("Error while adding infected file ", ex.Message);
			}
		}

        /// <summary>
        /// This function is called when any update has to be made to the UI
        /// </summary>
        public void UI_MethodCallBack(UIMessage a)
        {
            try
            {
                string message = a.GetText();
                // EQ3p is set only when the text equals the localized completed message; this
                // method never clears it, so every later callback also sleeps.
                if (message == ResourceLoader.LoadString(Strings.APP_SCAN_COMPLETED_MSG))
                {
                    EQ3p = true;
                }
                InvokeUI(new Action(RefreshScanStatus));
                if (EQ3p)
                {
					// Blocks the calling thread for six seconds after the refresh has been queued
					// to the UI.
					Thread.Sleep(6000);
                }
            }
            catch (Exception ex)
            {
				PQ3Z.WriteLog("Error in UI Update" + ex.Message);
            }

        }
    }
}
