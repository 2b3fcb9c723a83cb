/*
 * Runs a console scan through shared static objects: a scan engine, an updater and a log helper,
 * all of which must be assigned before any method here runs. InitializeScanParams takes
 * command-line arguments and works through argument parsing, an optional signature update,
 * database and prerequisite loading, and the scan itself. It then reloads and summarizes the last
 * result. The scan-start and scan-finish handlers time the scan with a shared stopwatch, and that
 * timing later feeds the log headers. The string overload of buildLastResultDisplaySummary saves
 * the results, then writes an XML log wrapped by AppendHeaderInXML or a JSON log headed by a
 * LogHeader from HeaderInfo.
 */
using System;

using System.IO;
using System.Xml;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;




namespace B0O
{
    /// <summary>
    /// All state is static, so every instance shares it; the instance methods only act on those
    /// static fields.
    /// </summary>
    public class cASPHelper : IDisposable
    {
        #region Public Declarations
        /// <summary>
        /// Dereferenced without a null check everywhere except the bool overload of
        /// buildLastResultDisplaySummary; Dispose resets it to null.
        /// </summary>
        public static AI.oScanEngine pScanEngine = null;

        public static UpdateManager oUpdator = null;

        public static LogTextHelper objLogTxt = null;

        /// <summary>
        /// Read by InitializeScanParams right after the scan is started; nothing in this class
        /// assigns it.
        /// </summary>
        public static bool IsScanFinished { get; set; }
        #endregion //Public Declarations

        #region public

        /// <summary>
        /// Returns true only when the arguments were parsed successfully and, on the last-result
        /// path, results were found. When IsRightScan is true no arguments are parsed and the
        /// result stays false. Exceptions are traced and the value reached so far is returned.
        /// </summary>
        public bool InitializeScanParams(string[] clArgvs)
        {
            bool bRetVal = false;
            try
            {
                if (!pScanEngine.IsRightScan())
                {
                    if (!pScanEngine.MenageCommandLineArgument(clArgvs))
                    {
                        objLogTxt.WriteTraceLog("Invalid Parameters Specified Aborting...");
                        // Steps below still run if ShutDown returns here.
                        pScanEngine.ShutDown(true);
                        bRetVal = false;
                    }
                    else
                    {
                        bRetVal = true;
                    }
                }

                // The update check runs whether or not arguments were parsed; IsUPXUpdate is set
                // only for a real scan type and before UpdateSignatures runs.
                if (pScanEngine.bIsUpdateUPX())
                {
                    if (pScanEngine.ScanType != EnumCollection.eScanType.None)
                        IsUPXUpdate = true;

                    UpdateSignatures();
                }

                if (!pScanEngine.IsRightScan())
                {
                    if (!pScanEngine.LoadDataBase())
                    {
                        Console.WriteLine("Error Loading Complete database Aborting...");
                        pScanEngine.ShutDown(true);
                    }
                }

                // A database version of 0 counts as no definitions installed for any scan type
                // other than None.
                if (pScanEngine.ScanType != EnumCollection.eScanType.None && Settings.DatabaseVersion == 0)
                {
                    Console.WriteLine("Database definitions not found. Please run /update command for downloading updates");
                    pScanEngine.ShutDown(true);
                }

                if (!pScanEngine.IsRightScan())
                {
                    if (pScanEngine.LoadPrerequisites())
                    {
                        if (pScanEngine.ShowSummaryBeforeScan())
                        {
                            if (pScanEngine.ScanType != EnumCollection.eScanType.None)
                            {
                                pScanEngine.ShowScanStarted();
                                // Forces a collection once the scan start has been shown.
                                GC.Collect();

                                // The flag is read immediately after ShowScanStarted, so the
                                // quarantine summary here appears only if the scan already
                                // reported completion.
                                if (IsScanFinished)
                                {
                                    if (pScanEngine.Quarantine_ignore_All() || pScanEngine.Ishlp())
                                    {
                                        // An unregistered copy with cleaning restricted gets the
                                        // register message instead of the summary.
                                        if (!Settings.RegisterProperty.GetRegisterStatus() && Settings.RegisterProperty.IsCleanRestricted())
                                        {
                                            LogEvent1("Register now clean all infections.", false);
                                        }
                                        else
                                        {
                                            pScanEngine.ShowScanQuarintinSummary(false);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (pScanEngine.IsRightScan())
                                {
                                    if (pScanEngine.ScanType != EnumCollection.eScanType.None)
                                    {
                                        pScanEngine.ShowScanStarted();
                                    }
                                }
                            }
                        }
                    }
                    else
                        Console.WriteLine("oScanEngine.LoadPrerequisites():failed");
                }

                // Last-result path: the bool overload reloads results from the last summary's log
                // path, dropping items already quarantined or ignored.
                if (pScanEngine.Quarantine_ignore_All() || pScanEngine.Ishlp())
                {
                    buildLastResultDisplaySummary(false);

                    // An empty list makes the method return false, but the summary steps below
                    // still run.
                    if (pScanEngine.GetScanresultList().Count <= 0)
                    {
                        Console.WriteLine("Unable to load last result scan data.");
                        bRetVal = false;
                    }
                    if (!Settings.RegisterProperty.GetRegisterStatus() && Settings.RegisterProperty.IsCleanRestricted())
                    {
                        LogEvent1("Register now clean all infections.", false);
                    }
                    else
                    {
                        if (pScanEngine.Ishlp())
                        {
                            // The action register holds result keys separated by '|'. With "A|B"
                            // and result keys A, B and C, every item under A and B becomes
                            // NoActionTaken and every item under C becomes Skipped. A blank or
                            // whitespace-only register leaves all items unchanged.
                            if (!string.IsNullOrEmpty(pScanEngine.GetAllAction().Trim()))
                            {
                                var action_List = pScanEngine.GetAllAction().Split('|');
                                if (action_List != null && action_List.Length > 0)
                                {
                                    foreach (KeyValuePair<string, List<ScanResultItem>> kvp in pScanEngine.GetScanresultList())
                                    {
                                        if (action_List.Contains(kvp.Key))
                                            kvp.Value.ForEach(x => x.ThreatActionTaken = EnumCollection.eActionType.NoActionTaken);
                                        else
                                            kvp.Value.ForEach(x => x.ThreatActionTaken = EnumCollection.eActionType.Skipped);
                                    }
                                }
                            }
                        }

                        pScanEngine.ShowScanQuarintinSummary(false);
                        // Clear this register 
                        pScanEngine.SetAllAction(string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                objLogTxt.WriteTraceLog(string.Format("{0}|InitializeScanParams()|Error:{1}", "cASPHelper", ex.Message));
            }

            return bRetVal;
        }

        public void ShutDownTheScanEngine()
        {
            pScanEngine.ShutDown(true);
        }

        #endregion // public

		#region Private Events

		/// <summary>
		/// Stops the shared stopwatch and formats hours, minutes and seconds; days are not
		/// included, so 25h 3m 4s becomes "01:03:04". If the stopwatch is null (after Dispose),
		/// mStrElapsedTime keeps its previous value.
		/// </summary>
		public static void oScanEngine_oShowScanFinishedEvent(bool bCancel)
         {
             try
             {
                 if (sw != null)
                 {
                     sw.Stop();

                     TimeSpan ts = sw.Elapsed;

                     mStrElapsedTime = String.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
                 }
             }
             catch (Exception ex)
             {
                 ProgrameControl.GlobalObject.WriteDebugLogs($"oScanEngine_oShowScanFinishedEvent | Error | {ex.Message}");
             }
         }
        /// <summary>
        /// Creates the stopwatch when Dispose has cleared it, and calls Reset before Start so a
        /// reused stopwatch counts from zero. mStartDateTime becomes the date that HeaderInfo
        /// writes.
        /// </summary>
        public static void oScanEngine_oScanStartingEvent(bool bCancel)
        {
            try
            {
                if (sw == null)
                {
                    sw = new Stopwatch();
                }

                sw.Reset();
                sw.Start();
                mStartDateTime = DateTime.Now;
            }
            catch (Exception)
            {
            }

        }

		public static void LogEvent1(string msg, bool blnIsDetectionLog = false)
		{
		}

		/// <summary>
		/// Builds one detection line per result with the timestamp first ("MM-dd-yyyy:hh:mm:ffff",
		/// a 12-hour clock with no seconds) and passes it on as a detection log.
		/// </summary>
		private static void oScanEngine_oResultFoundEvent(ScanResultItem UninstallerKeys)
		{
			if (UninstallerKeys.ItemType == EnumCollection.eDbType.Registry)
			{
				// Registry hits join path, Md5 field and signature with backslashes instead of
				// labelled fields.
				LogEvent1(string.Format("{5}\t detected:{4}\t\t{0}:\t{1}\\{2}\\{3}", UninstallerKeys.ItemType,
					UninstallerKeys.ItemPath,
					UninstallerKeys.ItemMd5,
					UninstallerKeys.ItemSignature,
					UninstallerKeys.ThreatName, DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff")), true);
			}
			else if (UninstallerKeys.ItemType == EnumCollection.eDbType.Folders ||
				UninstallerKeys.ItemType == EnumCollection.eDbType.FileSignature ||
				UninstallerKeys.ItemType == EnumCollection.eDbType.Md5)
			{
				// For items found inside a zip the archive path is reported in place of the item
				// path.
				if (UninstallerKeys.PackedType == EnumCollection.ePackedType.CompressedZip)
				{
					LogEvent1(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", "File",
															  UninstallerKeys.ArchivePath,
															  UninstallerKeys.ItemMd5,
															  UninstallerKeys.ItemSignature,
						UninstallerKeys.ThreatName,
						DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"), UninstallerKeys.FileHash), true);
				}
				else
				{
					LogEvent1(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", "File",
															  UninstallerKeys.ItemPath,
															  UninstallerKeys.ItemMd5,
					UninstallerKeys.ItemSignature,
					UninstallerKeys.ThreatName,
					DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"), UninstallerKeys.FileHash), true);
				}
			}
			else
			{
				// Any other item type uses its enum name as the label instead of "File".
				if (UninstallerKeys.PackedType == EnumCollection.ePackedType.CompressedZip)
				{
					LogEvent1(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", UninstallerKeys.ItemType,
															  UninstallerKeys.ArchivePath,
															  UninstallerKeys.ItemMd5,
															  UninstallerKeys.ItemSignature,
															  UninstallerKeys.ThreatName, DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"), UninstallerKeys.FileHash), true);
				}
				else
				{
					LogEvent1(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", UninstallerKeys.ItemType,
															  UninstallerKeys.ItemPath,
															  UninstallerKeys.ItemMd5,
															  UninstallerKeys.ItemSignature,
															  UninstallerKeys.ThreatName, DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"), UninstallerKeys.FileHash), true);
				}
			}
		}

		private static void oScanEngine_oShowPostLogEvent(UpdateEventItem ue)
		{
			do_ueVirusinfo(ue);

			string strItem = ue.GetUploadString();
		}
		/// <summary>
		/// Reads the event's upload string and counts the events; any exception goes to the console
		/// and is not rethrown.
		/// </summary>
		private static void do_ueVirusinfo(UpdateEventItem ue)
		{
			try
			{
				string strItem = ue.GetUploadString();

				m_event_counter++;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Emits one three-line block per item, using ArchivePath as the item; an empty list
		/// produces a single "No Items Found" line.
		/// </summary>
		private static void oScanEngine_oScanResultEvent(List<ScanResultItem> lstItems)
		{
			if (lstItems.Count > 0)
			{
				for (int i = 0; i < lstItems.Count; i++)
				{
					LogEvent1(string.Format("spywarename : {0}" + Environment.NewLine +
						"type : {1}" + Environment.NewLine +
						"Item : {2}",
						lstItems[i].ThreatName,
						lstItems[i].ItemType.ToString().ToLower(),
						lstItems[i].ArchivePath), pScanEngine.IsDetectionLog());
				}
			}
			else
				LogEvent1(string.Format("No Items Found{0}", Environment.NewLine), pScanEngine.IsDetectionLog());
		}

		private static void oScanEngine_oScanResultEvent(string strLogPath)
		{
			LogEvent1(strLogPath, true);
		}

		private static void oScanEngine_oShow_UpdaterEvent(UpdateEventItem ue)
		{
			do_ueVirusinfo(ue);
		}


		/// <summary>
		/// The parameter's value is always replaced, so the incoming path has no effect. The
		/// results are first reordered by the ThreatLevel of each key's first item; a key with an
		/// empty list throws there, and the exception is caught below.
		/// </summary>
		public static void buildLastResultDisplaySummary(string strLogPath)
		{
			try
			{
				ApphelperSettings currAppHelperSettings = new ApphelperSettings();

                pScanEngine.SetWorkingData(pScanEngine.GetScanresultList().OrderBy(x => x.Value[0].ThreatLevel).ToDictionary(o => o.Key, o => o.Value));

                // The name is "log_" plus day-month-year and a 12-hour hh-mm-ss time. It holds no
                // backslash and no dot, so the path is always placed in the log folder and always
                // gets ".xml".
                LogFileName = "log_" + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss");
                strLogPath = LogFileName;
                if (!strLogPath.Contains(@"\"))
                {
                    strLogPath = Path.Combine(objLogTxt.mpsGetLogfileWriteLocation(), LogFileName);
                }
                if (String.IsNullOrEmpty(Path.GetExtension(strLogPath)))
                {
                    strLogPath = strLogPath + ".xml";
                }

                // writeScanResult receives the bare name, while the post-log summary below
                // receives the full path with its extension.
                currAppHelperSettings.writeScanResult(pScanEngine.GetScanresultList(), LogFileName);

                Settings.PostLogHelper.LogScansummary(strLogPath, AI.oScanEngine.lScanSummary(), 0,
                    Settings.RegisterProperty.GetRegisterStatus(), 3, pScanEngine.GetScanLocation(), mStrElapsedTime);

                if (pScanEngine.IsEnableUploadLog())
                {
                    // The copy path gets an ".xml" suffix when it has no extension; the log is
                    // copied there and then reloaded from the same path.
                    string logPath = pScanEngine.strCopyLogFile();
                    string headerappended = String.Empty;
                    if (String.IsNullOrEmpty(Path.GetExtension(logPath)))
                    {
                        logPath = logPath + ".xml";
                    }
                    File.Copy(strLogPath, logPath, true);
                    XmlDocument xdoc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the copied file
                    // are not fetched during Load.
                    xdoc.XmlResolver = null;
                    xdoc.Load(logPath);
                    // Only the root element's markup is kept, dropping the XML declaration so the
                    // content can be embedded raw under the new header.
                    headerappended = xdoc.DocumentElement.OuterXml;
                    xdoc = null;
                    headerappended = AppendHeaderInXML(headerappended, false);
                    // Overwrites the copied file with the header-wrapped version.
                    objLogTxt.WriteXMLLog(headerappended, logPath, true, false);
                }
                else if (pScanEngine.IsUploadEnableToProcess())
                {
                    LogHeader uheader = new LogHeader();
                    HeaderInfo(false, ref uheader);
                    string serializeddata = JsonHelper.Serialize(uheader);
                    LoadStringsFromIni();

                    string path = pScanEngine.strJsonLogFile();
                    if (String.IsNullOrEmpty(Path.GetExtension(path)))
                    {
                        path = path + ".json";
                    }
                    string serializeddatascanresult = JsonHelper.Serialize(pScanEngine.GetScanresultList());
                    // Strips the serialized dictionary's outer braces so its entries can follow
                    // the header inside one array. An empty dictionary "{}" becomes "", which
                    // selects the header-only form "[header]".
                    serializeddatascanresult = serializeddatascanresult.Remove(0, 1);
                    serializeddatascanresult = serializeddatascanresult.Remove(serializeddatascanresult.Length - 1, 1);

                    string serilizedlog = null;
                    if (!string.IsNullOrEmpty(serializeddatascanresult))
                    {
                        serilizedlog = String.Format("[{0},{1}]", serializeddata, serializeddatascanresult);
                    }
                    else
                    {
                        serilizedlog = String.Format("[{0}]", serializeddata);
                    }

                    objLogTxt.WriteXMLLog(serilizedlog, path, true, false);

                    path = string.Empty;
                    serializeddatascanresult = string.Empty;
                    serilizedlog = string.Empty;
                    serializeddata = string.Empty;
                }
			}
			catch (Exception ex)
			{
				// Failures anywhere above, including the file copy or the XML load, end up here
				// and are not rethrown.
				objLogTxt.WriteTraceLog(string.Format("oScanEngine_oScanResultLoadCompleteEvent()|Error:{0}", ex.ToString()));
			}
		}

		/// <summary>
		/// Wraps Log as &lt;info&gt;&lt;loginfo&gt;…&lt;/loginfo&gt;Log&lt;/info&gt;. Log is
		/// written raw, without escaping, so it must already be well-formed markup. On any
		/// exception the original Log is returned unchanged.
		/// </summary>
		public static string AppendHeaderInXML(string Log, bool Iscancel)
		{
			string returnmessage;
			try
			{
				string SysID = objLogTxt.mpsGetComputerID();
				string key = Settings.RegisterProperty.Key;
				Encoding enc = new UTF8Encoding(false);
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = enc;
				string message = string.Empty;
				using (var memoryStream = new MemoryStream())
				{
					using (var writerEx = XmlWriter.Create(memoryStream, settings))
					{
						// Writes a standalone declaration; the XmlWriter settings give UTF-8
						// without a byte order mark.
						writerEx.WriteStartDocument(true);
						var log = Settings.PostLogHelper.GetScanSummary();
						writerEx.WriteStartElement("info");
						writerEx.WriteStartElement("loginfo");
						writerEx.WriteElementString("date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
						writerEx.WriteElementString("key", key);
						// Stores the negation of the register status, so a registered copy writes
						// "False".
						writerEx.WriteElementString("istrial", (!Settings.RegisterProperty.GetRegisterStatus()).ToString());
						writerEx.WriteElementString("system", SysID);
						// Any platform other than X64 is reported as 32 bit.
						writerEx.WriteElementString("os", string.Format("{0} {1} Bit, Version : {2}", OSInfo.Current.Name, PlatformInfo.Current.GetPlatform() != EnumCollection.Platform.X64 ? "32" : "64", System.Environment.OSVersion.VersionString));

						writerEx.WriteElementString("dbversion", Settings.DatabaseVersion.ToString());
						writerEx.WriteElementString("scantype", Settings.ScanProperty.ScanType.ToString());
						writerEx.WriteElementString("time", log.TimeElapsed);
						writerEx.WriteElementString("objectscanned", log.ObjectScanned.ToString());
						writerEx.WriteElementString("objectfound", log.GetObjectFoundCount().ToString());
						writerEx.WriteElementString("cultureinfo", System.Globalization.CultureInfo.CurrentCulture.EnglishName);
						// Convert.ToInt16 on a bool yields 1 or 0, so this element holds "1" or
						// "0".
						writerEx.WriteElementString("Aborted", System.Convert.ToInt16(Iscancel).ToString());
						writerEx.WriteElementString("pname", Settings.GetProductName());
						writerEx.WriteElementString("company", Settings.GetCompany());
						writerEx.WriteElementString("version", Settings.GetVersion());

						// Antivirus entries are written only when enabled, each with its name and
						// its state as an integer.
						if (Settings.IsAVInfoEnabled)
						{
							AVManagement obj = new AVManagement();
							var lavprop = obj.GetAntivirusList();
							writerEx.WriteStartElement("avinfo");
							lavprop.ForEach(x =>
							{
								writerEx.WriteStartElement("avitem");
								writerEx.WriteElementString("name", x.GetName());
								writerEx.WriteElementString("state", ((int)x.GetState()).ToString());
								writerEx.WriteEndElement();
							});
							writerEx.WriteEndElement();
							obj = null;
							lavprop.Clear();
							lavprop = null;
						}

						// Closes loginfo before the raw log, so the scan result sits beside it
						// inside info.
						writerEx.WriteEndElement();

						writerEx.WriteRaw(Log);
						writerEx.WriteEndElement();
						log = null;
					}
					// The stream holds UTF-8 without a byte order mark and is decoded with the
					// same encoding.
					message = enc.GetString(memoryStream.ToArray());
				}
				returnmessage = message;

			}
			catch (Exception ex)
			{
				objLogTxt.WriteTraceLog(string.Format("AppendHeaderInXML()|Error:{0}", ex.Message));
				returnmessage = Log;
			}

			return returnmessage;
		}

		/// <summary>
		/// Fills the JSON header with the same fields as the XML header, except that there is no
		/// key. The date is the scan start time from mStartDateTime instead of the current time.
		/// avinfo stays unset when AV info is disabled, and an exception leaves the header partly
		/// filled.
		/// </summary>
		public static void HeaderInfo(bool Iscancel, ref LogHeader header)
		{
			try
			{
				string SysID = objLogTxt.mpsGetComputerID();
				string key = Settings.RegisterProperty.Key;
				var log = Settings.PostLogHelper.GetScanSummary();

				header.date = mStartDateTime.ToString("yyyy-MM-dd HH:mm:ss");
				header.istrial = (!Settings.RegisterProperty.GetRegisterStatus()).ToString();
				header.system = SysID;
				header.os = string.Format("{0} {1} Bit, Version : {2}", OSInfo.Current.Name, PlatformInfo.Current.GetPlatform() != EnumCollection.Platform.X64 ? "32" : "64", System.Environment.OSVersion.VersionString);

				header.dbversion = Settings.DatabaseVersion.ToString();
				header.scantype = Settings.ScanProperty.ScanType.ToString();

				header.time = log.TimeElapsed;
				header.objectscanned = log.ObjectScanned.ToString();
				header.objectfound = log.GetObjectFoundCount().ToString();
				header.cultureinfo = System.Globalization.CultureInfo.CurrentCulture.EnglishName;
				header.Aborted = System.Convert.ToInt16(Iscancel).ToString();
				header.pname = Settings.GetProductName();
				header.company = Settings.GetCompany();
				header.version = Settings.GetVersion();

				if (Settings.IsAVInfoEnabled)
				{
					AVManagement obj = new AVManagement();
					header.avinfo = obj.GetAntivirusList();

					obj = null;
				}
			}
			catch (Exception ex)
			{
				objLogTxt.WriteTraceLog(string.Format("HeaderInfo()|Error:{0}", ex.Message));
			}
		}
		#region STRING Load Nodes

		/// <summary>
		/// Reads categories.ini from the application folder and adds each value that contains '|'
		/// to the category dictionary. The value is split at the first bar, so "a|b|c" becomes
		/// ("a", "b|c"). Values without a bar are skipped. The method returns true even when
		/// loading fails.
		/// </summary>
		public static bool LoadStringsFromIni()
		{
			try
			{
				ConfigParser oLoadStrings = new ConfigParser(Path.Combine(Application.StartupPath, "categories.ini"));
				string[] SectionNames = oLoadStrings.GetSectionNames();
				foreach (string sectionname in SectionNames)
				{
					List<KeyValuePair<string, string>> elementsvalues = oLoadStrings.GetSectionValues(sectionname);
					elementsvalues.ForEach(x =>
					{
						if (x.Value.IndexOf("|") != -1)
							Settings.CategoryDictionary.Add(x.Key, new KeyValuePair<string, string>(x.Value.Substring(0, x.Value.IndexOf("|")), x.Value.Substring(x.Value.IndexOf("|") + 1)));
					});
				}
			}
			catch (Exception ex)
			{
				objLogTxt.WriteTraceLog(string.Format("LoadStringsFromIni()|Error:{0}", ex.Message));
			}
			return true;
		}
		#endregion
		#region NOT USED
		private static void oScanEngine_oQTNItem_Detected(int count, ref ScanResultItem rmsg, ulong q3w)
		{
		}
		private static void oScanEngine_oQTNItem_Analysing(int count, ref ScanResultItem rmsg, ulong q3w)
		{
		}

		private static void oScanEngine_oAnalysisEvent(int mtype, ref ScanResultItem msn, string Name)
		{
		}
		private static void oScanEngine_oShowCleanUpResult(UpdateEventItem ue)
		{
		}

		private static void oScanEngine_oShowQuarintinFinished(bool bCancel)
		{
			LogEvent1("Quarantine Finished", true);
		}


		/// <summary>
		/// Returns the stored MsgBox result, or false if reading it throws.
		/// </summary>
		static bool YesNoMessage(string Message)
		{
			try
			{
				return MsgBox.MsgResult;
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion //NOT USED

		private static void oScanEngine_oShowScanRestoreResult(UpdateEventItem ue)
		{
		}

		private static void oScanEngine_oShowScanDeleteFinished(bool bCancel)
		{
			LogEvent1("Delete Finished", true);
		}

		private static void oScanEngine_oShow_LiveCaptureEvent(string message)
		{
			LogEvent1(message, pScanEngine.IsDetectionLog());
		}

		private static void oScanEngine_oScanResultLoadCriteriaEvent(List<string> strFileProcessList)
		{
			strFileProcessList.ForEach(x =>
				LogEvent1(x, pScanEngine.IsDetectionLog())
			);
			// The count line follows the listed entries and is preceded by a blank line.
			LogEvent1(string.Format("{1}{0} Items found", strFileProcessList.Count, Environment.NewLine), pScanEngine.IsDetectionLog());
		}

		private static void oScanEngine_oShow_foundFilesEventHandaler(string data)
		{ }

		private static void oScanEngine_oShow_UpdateProgress(UpdateEventItem ue)
		{ }

		private static void oScanEngine_oShowUpdateCompletedEvent(string CompletedInfo)
		{
		}

		private static void oScanEngine_oShowReceivingFileListEvent(string FileName)
		{ }

		private static void oScanEngine_oShowUpdateEvent(UpdateEventItem ue)
		{
		}

		private static void oScanEngine_oShowOfflineScanFinishedEvents(string data)
		{
		}

		/// <summary>
		/// Wraps an updater status string in an event item so it follows the same path as engine
		/// update events.
		/// </summary>
		private static void oUpdator_oShowUpdateStatusEvent(string UpdateStatus, bool bComplete)
		{
			UpdateEventItem ue = new UpdateEventItem();
			ue.SetUploadString(UpdateStatus);
			ue.SetCompleted(bComplete);
			do_ueVirusinfo(ue);
			ue = null;
		}

		/// <summary>
		/// The item is always marked not completed, whatever bComplete says.
		/// </summary>
		private static void oUpdator_oShowUpdateInstallEvent(string UpdateStatus, bool bComplete)
		{
			try
			{
				UpdateEventItem ue = new UpdateEventItem();
				ue.SetUploadString(UpdateStatus);
				ue.SetCompleted(false);
				do_ueVirusinfo(ue);
			}
			catch (Exception ex)
			{
				objLogTxt.WriteTraceLog(string.Format("{0}|oUpdator_oShowUpdateInstallEvent()|Error:{1}", "program", ex.Message));
			}
		}

		/// <summary>
		/// Clears the shared static fields, which affects every instance. Methods that dereference
		/// pScanEngine or objLogTxt afterwards fail until those fields are reassigned, and the next
		/// scan-start event creates a new stopwatch.
		/// </summary>
		public void Dispose()
		{
			objLogTxt = null;

			pScanEngine = null;

			oUpdator = null;

			sw = null;
		}

		/// <summary>
		/// Blocks the calling thread, checking every 200 ms, until the updater stops. It then
		/// clears the update flag and detaches the owner. Only non-UPX updates are forwarded as
		/// events. It finally raises IsUpdateFinished.
		/// </summary>
		private static void oUpdator_oShowUpdateFinishedEvent(string UpdateStatus, bool bComplete, bool bShowMessage)
		{
			try
			{

				while (oUpdator.IsUpdating())
					System.Threading.Thread.Sleep(200);

				Settings.IsUpdateorDatabase = false;

				oUpdator.UpdateOwner = null;

				if (!oUpdator.IsUPXUpdate())
				{
					UpdateEventItem ue = new UpdateEventItem();
					ue.SetUploadString(UpdateStatus);
					ue.SetCompleted(bComplete);
					do_ueVirusinfo(ue);
				}

				IsUpdateFinished = true;
			}
			catch (Exception ex)
			{
				objLogTxt.WriteTraceLog(string.Format("{0}|oUpdator_oShowUpdateFinishedEvent()|Error:{1}", "program", ex.Message));
			}
		}

		private static void oUpdator_oShowUpdateInitializedEvent(string UpdateStatus, bool bComplete)
		{
			try
			{
				UpdateEventItem ue = new UpdateEventItem();
				ue.SetUploadString(UpdateStatus);
				ue.SetCompleted(bComplete);
				do_ueVirusinfo(ue);
			}
			catch (Exception ex)
			{
				objLogTxt.WriteTraceLog(string.Format("{0}|oUpdator_oShowUpdateInitializedEvent()|Error:{1}", "program", ex.Message));
			}
		}

		private static void oScanEngine_oShowUpdateProgress(UpdateEventItem ue)
		{
			try
			{
				do_ueVirusinfo(ue);
			}
			catch (Exception ex)
			{
				objLogTxt.WriteTraceLog(String.Format("{0}|oScanEngine_oShowUpdateProgress()|Error:{1}", "program", ex.Message));
			}
		}

		private static void oUpdator_oShowUpdateInstallEvent(UpdateEventItem ue, bool v)
		{
			do_ueVirusinfo(ue);
		}

		private static void oScanEngine_oShowUpdateFinished(UpdateEventItem ue)
		{
			do_ueVirusinfo(ue);
		}

		/// <summary>
		/// Turns off the automatic UPX update and downloads updates. The open-browser status asks
		/// for confirmation in console mode and otherwise proceeds. The two "available" statuses
		/// start the updater directly, and any other status starts nothing. Returns true unless an
		/// exception occurs.
		/// </summary>
		public static bool UpdateSignatures()
		{
			bool bresult = false;

			try
			{
				oUpdator.SetAutoUPXupdate(false);

				EnumCollection.eUpdateStatus eUpdateResult = EnumCollection.eUpdateStatus.None;
				eUpdateResult = oUpdator.DownloadUpdates(true);

				if (eUpdateResult == EnumCollection.eUpdateStatus.NewAppUpDateOpenBrowser)
				{
					bool ShowUpdateMessage = false;

					if (Settings.IsConsoleMode)
					{
						// This branch only runs for the open-browser status, so the app-update
						// string is the one chosen; "{0}" becomes the update type with underscores
						// turned into spaces.
						string strMsg = "\n{0}. " + StringResources.LoadString(eUpdateResult == EnumCollection.eUpdateStatus.NewUpdateAvailable ? "IDS_UPDATER_NEWUPDATE" : "IDS_UPDATER_APP_NEWUPDATE") + " (Y/N)";
						var cstxUpdateType = pScanEngine.DetermineUpdateType();
						ShowUpdateMessage = YesNoMessage(string.Format(strMsg, cstxUpdateType.ToString().Replace("_", " ")));
					}
					else
					{
						ShowUpdateMessage = true;
					}

					if (ShowUpdateMessage)
					{
						oUpdator.StartUpdator();
					}
					else
					{
						// Declining runs the finish handler directly, so IsUpdateFinished is still
						// set.
						oUpdator_oShowUpdateFinishedEvent(string.Empty, true, true);
					}
				}
				else if (eUpdateResult == EnumCollection.eUpdateStatus.NewUpdateAvailable || eUpdateResult == EnumCollection.eUpdateStatus.NewAppUpdateAvailable)
				{
					oUpdator.StartUpdator();
				}

				bresult = true;
			}
			catch (Exception ex)
			{
				objLogTxt.WriteTraceLog(String.Format("{0}|UpdateSignatures()|Error:{1}", "program", ex.Message));
				bresult = false;
			}

			return bresult;
		}

		/// <summary>
		/// Reloads results from the log path stored in the last scan summary; if that path is
		/// empty, nothing changes. Exceptions are swallowed.
		/// </summary>
		public static void buildLastResultDisplaySummary(bool Iscancel, bool Log = false)
		{
			bool read = false;
			ApphelperSettings readlastresult = null;
			try
			{
				readlastresult = new ApphelperSettings();
				var OAS = Settings.PostLogHelper.GetScanSummary();
				if (!String.IsNullOrEmpty(OAS.LogPath))
				{
					LogFileName = OAS.LogPath;
					Dictionary<string, List<ScanResultItem>> ResultList = new Dictionary<string, List<ScanResultItem>>();

					read = readlastresult.readScanResult(ref ResultList, OAS.LogPath);
					if (ResultList.Count > 0 && pScanEngine != null)
					{
						// Items already quarantined or ignored are removed from each key's list
						// before the keys left empty are dropped.
						pScanEngine.SetWorkingData(ResultList.ToDictionary(o => o.Key, o => o.Value.Where(item => item.ThreatActionTaken != EnumCollection.eActionType.Quarantine && item.ThreatActionTaken != EnumCollection.eActionType.Ignored).ToList()));

						pScanEngine.SetWorkingData(pScanEngine.GetScanresultList().Where(x => x.Value.Count > 0).ToDictionary(o => o.Key, o => o.Value));

						// All is used only to visit entries: the lambda returns true, so every key
						// is processed. Each item's threat name is set to its key, and
						// Windows-settings items are reset to NoActionTaken.
						pScanEngine.GetScanresultList().All(x =>
						{
							x.Value.ForEach(Item =>
							{
								Item.ThreatName = x.Key;
								if (Item.ScanArea == EnumCollection.eScanArea.WindowsSettings)
									Item.ThreatActionTaken = EnumCollection.eActionType.NoActionTaken;
							});
							return true;
						});

						// Sorting comes after empty keys are removed, so each remaining list has
						// an item at index 0 to read ThreatLevel from.
						pScanEngine.SetWorkingData(pScanEngine.GetScanresultList().OrderBy(x => x.Value[0].ThreatLevel).ToDictionary(o => o.Key, o => o.Value));
						ResultList.Clear();
					}
					ResultList = null;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				readlastresult = null;
			}
		}




        public static void oScanEngine_oScanPerformCompleted()
        {

        }

		#endregion //Private Events

		#region Header Data

		/// <summary>
		/// Serialized as the first element of the JSON log; the property names match the XML
		/// header's element names.
		/// </summary>
		public class LogHeader
		{
			public string date { get; set; }
			public string istrial { get; set; }
			public string system { get; set; }
			public string os { get; set; }
			public string dbversion { get; set; }
			public string scantype { get; set; }
			public string time { get; set; }
			public string objectscanned { get; set; }
			public string objectfound { get; set; }
			public string cultureinfo { get; set; }
			public string Aborted { get; set; }
			public string pname { get; set; }
			public string company { get; set; }
			public string version { get; set; }
			public List<AVManagement.AntivirusItem> avinfo { get; set; }
		}

		#endregion //Header Data

		#region private Declarations

		private static bool _isUpdateFinished = false;
		public static bool IsUpdateFinished
		{
			get { return _isUpdateFinished; }
			set { _isUpdateFinished = value; }
		}
		// Is upx Update Or not
		public static bool IsUPXUpdate { get; set; }
		/// <summary>
		/// Stays empty until a scan-finish event has formatted the stopwatch time.
		/// </summary>
		public static string mStrElapsedTime = String.Empty;
		public static Stopwatch sw = new Stopwatch();
		/// <summary>
		/// Holds the type's initialization time until a scan-start event replaces it.
		/// </summary>
		public static DateTime mStartDateTime = DateTime.Now;
	    /// <summary>
	    /// Set by both overloads of buildLastResultDisplaySummary: to a new name when writing, and
	    /// to the summary's log path when reloading.
	    /// </summary>
	    public static string LogFileName = string.Empty;
		/// <summary>
		/// Counted by do_ueVirusinfo for every forwarded event.
		/// </summary>
		private static int m_event_counter = 0;

		#endregion //private Declarations
	}
}
