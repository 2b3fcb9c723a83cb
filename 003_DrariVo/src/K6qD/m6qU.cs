/*
 * Keeps the program's settings, counters and flags as named registry values behind properties and
 * get/set methods, each of which hands a value name, a value and a RegistryValueKind to helpers on
 * wkC.gk2 or cqVA.pqVB, or reads one back with a default. Readers mostly convert the raw value
 * with Convert. The get-methods catch errors, pass the exception text to PC0 on the wCA.pCB
 * instance the constructor creates, and fall back to 0 or an empty string; the property getters
 * have no catch, so conversion errors reach the caller. SaveSettings is the one multi-step path:
 * it writes version, limit and install-path values, then either clears or fills the last-scan
 * values, turning the scan time into the 16-byte SYSTEMTIME layout through GetBytes and
 * RawSerialize. The static members and the short-named wrappers at the end let callers reach these
 * values through other names.
 */
namespace K6qD
{
    #region Namespaces

    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Microsoft.Win32 ;
    using cqVA ;

    #endregion

    /// <summary>
    /// Apart from the four auto-properties, no value is cached in the object: every member goes to
    /// the registry helpers on each call, so two reads can differ if another writer changes the
    /// value in between.
    /// </summary>
    public class m6qU
    {
        #region Variable Declaration


        #region extern variables

        /// <summary>
        /// Gets the system time.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern void GetSystemTime(ref SYSTEMTIME systemTime);

        /// <summary>
        /// Sets the system time.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetSystemTime(ref SYSTEMTIME systemTime);

        #endregion
        #endregion

        public m6qU()
        {
            // Every catch block in the instance members passes its message to this object; the
            // static members have no catch and do not use it.
            this.m_oCommunication = new wCA.pCB();
        }

        #region SYSTEMTIME

        /// <summary>
        /// Sequential layout of eight ushorts, 16 bytes with no padding, in the order the Win32
        /// GetSystemTime and SetSystemTime calls use. RawSerialize copies it byte for byte, so Year
        /// lands at offset 0, Hour at 8 and Millisecond at 14.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort Year;
            public ushort Month;
            /// <summary>
            /// Takes the DateTime.DayOfWeek enum value, where Sunday is 0 and Saturday is 6.
            /// </summary>
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Millisecond;
        };

        #endregion


        #region Public Variables

        /// <summary>
        /// Plain in-memory values: unlike the rest of the class, these four are not read from or
        /// written to the registry here.
        /// </summary>
        public String customerId { get; set; }
        public DateTime ScanRegDateTime { get; set; }
        public pee.pex.SCHEDULE_OPTIONS ProScheduleSettings { get; set; }
        public uint MultiScheduleNumber { get; set; }

        wCA.pCB m_oCommunication;
        #endregion

        #region Save Setting

        /// <summary>
        /// Saves the settings.
        /// </summary>
        public void SaveSettings()
        {
            // Each step runs in order inside one try. If any call throws, the later steps are
            // skipped and the ones already done stay written; the exception text goes to PC0 and
            // nothing is rethrown.
            try
            {
                // REGVER and REGVER-UNINSTALL get the same number, nq2m's result converted with
                // Convert.ToInt32. Text that is not an integer in Int32 range throws
                // FormatException or OverflowException and ends the method here.
                wkC.gk2.pkQ("REGVER", Convert.ToInt32(wkC.gk2.Sq21.nq2m()), RegistryValueKind.DWord);
                wkC.gk2.pkQ("REGVER-UNINSTALL", Convert.ToInt32(wkC.gk2.Sq21.nq2m()), RegistryValueKind.DWord);
                wkC.gk2.pkQ("MaxFixLimit", wkC.gk2.Sq21.PqC8(), RegistryValueKind.DWord);
                // Application.StartupPath is the folder of the running executable, so the stored
                // path follows wherever the program was started from.
                wkC.gk2.pkQ("InstalledPath", Application.StartupPath, RegistryValueKind.String);
                // Fetched before the branch on EsQ, so j11 is called even when EsQ is 0 and the
                // result is not used.
                fY7.RYp currentscanresult = wkC.gk2.nwz.j11();
                // Stays at DateTime.MinValue unless TryParse below succeeds, and is only written
                // when parsing works.
                DateTime lastscantime = new DateTime();
                // The four values handed to pkQ above are handed again, with the same names,
                // values and kinds, to Fkv.
                wkC.gk2.Fkv("REGVER", Convert.ToInt32(wkC.gk2.Sq21.nq2m()), RegistryValueKind.DWord);
                wkC.gk2.Fkv("REGVER-UNINSTALL", Convert.ToInt32(wkC.gk2.Sq21.nq2m()), RegistryValueKind.DWord);
                wkC.gk2.Fkv("MaxFixLimit", wkC.gk2.Sq21.PqC8(), RegistryValueKind.DWord);
                wkC.gk2.Fkv("InstalledPath", Application.StartupPath, RegistryValueKind.String);
                // An EsQ of 0 deletes the three last-scan values from the current-user key that
                // ps8 names. Any other value, negative included, writes them from the fetched scan
                // result.
                if (wkC.gk2.EsQ == 0)
                {
                    DeleteUserAppdataRegistryValue("StrLastScanResults");
                    DeleteUserAppdataRegistryValue("StrLastErrorsFixed");
                    DeleteUserAppdataRegistryValue("CurrentScanTime");
                }
                else
                {
                    // If j11 returned null, this call throws NullReferenceException; the catch
                    // logs it and no last-scan value is written.
                    wkC.gk2.Fkv("StrLastScanResults", currentscanresult.yYj(), RegistryValueKind.String);
                    wkC.gk2.Fkv("StrLastErrorsFixed", currentscanresult.yYM(), RegistryValueKind.String);
                    // TryParse uses the current culture. Text in a format it cannot read is
                    // skipped without a log entry, and CurrentScanTime keeps whatever it held
                    // before.
                    if (DateTime.TryParse(currentscanresult.cYP(), out lastscantime))
                    {
                        // Stored as the 16 raw SYSTEMTIME bytes from GetBytes rather than as text.
                        wkC.gk2.Fkv("CurrentScanTime", GetBytes(lastscantime), RegistryValueKind.Binary);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is this object's ToString, the method name and the exception text,
                // joined by '|'.
                m_oCommunication.PC0(string.Format("{0}|SaveSettings()|exception:{1}", this, ex.Message));
            }
        }

        #endregion

        #region Save Scheudle Setting

        /// <summary>
        /// Saves the schedule settings.
        /// </summary>
        public void SaveScheduleSettings()
        {
            try
            {
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|SaveScheduleSettings()|exception:{1}", this, ex.Message));
            }
        }

        #endregion

        #region Delete Reg Vlaue

        /// <summary>
        /// Passing an empty subkey name makes the two-argument overload delete directly under the
        /// ps8 key.
        /// </summary>
        public void DeleteUserAppdataRegistryValue(string RegValueName)
        {
            DeleteUserAppdataRegistryValue(string.Empty, RegValueName);
        }

        /// <summary>
        /// Deletes the user appdata registry value.
        /// </summary>
        /// <param name="RegValueName">Name of the reg value.</param>
        public void DeleteUserAppdataRegistryValue(string RegKeyName, string RegValueName)
        {
            try
            {
                string str32projectkey = wkC.gk2.ps8();
                // With RegKeyName "Sub", a ps8 path A becomes A\Sub; a null or empty RegKeyName
                // leaves the ps8 path as it is.
                if (!string.IsNullOrEmpty(RegKeyName))
                {
                    str32projectkey = str32projectkey + "\\" + RegKeyName;
                }

                // Opened writable through the second argument true. A missing key returns null and
                // the method does nothing; lacking rights raises an exception that the catch logs.
                RegistryKey rk3690 = Registry.CurrentUser.OpenSubKey(str32projectkey, true);
                if (rk3690 != null)
                {
                    // With throwOnMissingValue false, a value that is already absent is not an
                    // error, so a second delete of the same name does nothing.
                    rk3690.DeleteValue(RegValueName, false);
                    rk3690.Close();
                }
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|DeleteUserAppdataRegistryValue()|exception:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Deletes directly under the ps8 key in HKEY_LOCAL_MACHINE, by the same empty-subkey rule
        /// as the user overload.
        /// </summary>
        public void DeleteMachineRegistryValue(string RegValueName)
        {
            DeleteMachineRegistryValue(string.Empty, RegValueName);
        }

        /// <summary>
        /// Deletes the machine registry value.
        /// </summary>
        /// <param name="RegValueName">Name of the reg value.</param>
        public void DeleteMachineRegistryValue(string RegKeyName, string RegValueName)
        {
            try
            {
                string mprojectkey = wkC.gk2.ps8();
                if (!string.IsNullOrEmpty(RegKeyName))
                {
                    mprojectkey = mprojectkey + "\\" + RegKeyName;
                }

                // Same path building as the user overload, but under HKEY_LOCAL_MACHINE, where
                // write access normally needs administrator rights. Without them, OpenSubKey
                // throws and the catch logs it.
                RegistryKey rk3690 = Registry.LocalMachine.OpenSubKey(mprojectkey, true);
                if (rk3690 != null)
                {
                    rk3690.DeleteValue(RegValueName, false);
                    rk3690.Close();
                }
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|DeleteUserAppdataRegistryValue()|exception:{1}", this, ex.Message));
            }
        }

        #endregion

        #region Free Registry keys

        public string FreeAppTrialKey
        {
            get
            {
                // Convert.ToString turns a null from Mkh into an empty string, and the getter
                // turns an empty string into null, so callers see null both for a missing value
                // and for an empty one.
                string regValue = System.Convert.ToString(wkC.gk2.Mkh("FreeAppTrialKey"));
                return string.IsNullOrEmpty(regValue) ? null : regValue;
            }
            set
            {
                wkC.gk2.Fkv("FreeAppTrialKey", value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Gets or sets the is shown nag.
        /// </summary>
        /// <value>The is shown nag.</value>
        public int IsShownNag
        {
            get
            {
                // Read with the default "0" and parsed with Convert.ToByte, so only 0 to 255 is
                // accepted. Text such as "300" or "-1" throws out of the getter, which has no
                // catch.
                string regValue = System.Convert.ToString(cqVA.pqVB.DqVn("IsShownNag", "0"));
                return string.IsNullOrEmpty(regValue) ? 0 : Convert.ToByte(regValue);
            }
            set
            {
                // The int is handed over with RegistryValueKind.String rather than DWord, which
                // fits the getter parsing text.
                cqVA.pqVB.rqV0("IsShownNag", value, RegistryValueKind.String);
            }
        }

        public int IsServerInformedForFreeCleaning
        {
            get
            {
                // An empty value reads as 0; otherwise the same 0 to 255 Convert.ToByte range
                // applies as for IsShownNag.
                string regValue = System.Convert.ToString(wkC.gk2.Mkh("IsServerInformedForFreeCleaning"));
                return string.IsNullOrEmpty(regValue) ? 0 : Convert.ToByte(regValue);
            }
            set
            {
                wkC.gk2.Fkv("IsServerInformedForFreeCleaning", value, RegistryValueKind.DWord);
            }
        }

        public int IsFreeCleanDone
        {
            get
            {
                string regValue = System.Convert.ToString(wkC.gk2.Mkh("IsFreeCleanDone"));
                // Unlike the neighbouring flags, an empty or missing value reads as 1, so this
                // counts as done until another value is written.
                return string.IsNullOrEmpty(regValue) ? 1 : Convert.ToByte(regValue);
            }
            set
            {
                wkC.gk2.Fkv("IsFreeCleanDone", value, RegistryValueKind.DWord);
            }
        }


        public void SetEmailIntoRegistry(string EmailAddress)
        {
            // Written through Fkv only; getEmailFromRegistry reads the same Email name back
            // through LkM.
            wkC.gk2.Fkv("Email", EmailAddress, RegistryValueKind.String);
        }

        public void SetFreeEmailIntoRegistry(string EmailAddress)
        {
            // The same name and value go through both rqV0 and EqVx. With no catch here, an
            // exception from rqV0 means EqVx is never reached.
            cqVA.pqVB.rqV0("FreeEmail", EmailAddress, RegistryValueKind.String);
            cqVA.pqVB.EqVx("FreeEmail", EmailAddress, RegistryValueKind.String);
        }

        public string getEmailFromRegistry()
        {
            string retevalue = string.Empty;
            try
            {
                // LkM gets "" as its default. Any exception leaves retevalue empty and is logged,
                // so callers cannot tell a failure from a missing email.
                retevalue = System.Convert.ToString(wkC.gk2.LkM("Email", ""));
                return retevalue;
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
            }
            return retevalue;
        }

        public void SetFreeAppRegEMailFromRegistry(Int16 retevalue)
        {
            // The Int16 is widened when passed; getFreeAppRegEMailFromRegistry reads the same
            // IsFreeAppReg name back.
            wkC.gk2.Fkv("IsFreeAppReg", retevalue, RegistryValueKind.DWord);
        }

        public Int16 getFreeAppRegEMailFromRegistry()
        {
            Int16 retevalue = (short)0;
            try
            {
                // Convert.ToInt16 throws FormatException for an empty string and OverflowException
                // above 32767. Both end in the catch and give 0, so if LkM returns its "" default
                // for a missing value, the result is 0 plus a PC0 entry.
                retevalue = System.Convert.ToInt16(wkC.gk2.LkM("IsFreeAppReg", ""));
                return retevalue;
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                retevalue = (short)0;
            }
            return retevalue;
        }

        /// <summary>
        /// Gets or sets the trial nag count.
        /// </summary>
        /// <value>The free nag count.</value>
        public int TrialNagCount
        {
            get
            {
                // Read through DqVn with the default "0" and limited to 0 to 255 by
                // Convert.ToByte; the setter keeps the stored count between 0 and 7.
                string regValue = System.Convert.ToString(cqVA.pqVB.DqVn("Nagcount", "0"));
                return string.IsNullOrEmpty(regValue) ? 0 : Convert.ToByte(regValue);
            }
            set
            {
                // 0 resets the count. Any other value, whether 1, 5 or -3, is ignored except as a
                // request to add one to the stored count.
                if (value == 0)
                {
                    cqVA.pqVB.rqV0("Nagcount", "0", RegistryValueKind.String);
                    return ;
                }

                // Read through RqV3, not DqVn as in the getter. Convert.ToInt16 maps a null result
                // to 0, so the first increment stores 1.
                int nagcount = Convert.ToInt16(cqVA.pqVB.RqV3("Nagcount"));
                nagcount++;
                // Wraps at 8: a stored 7 plus one gives 8, which becomes 0, so repeated increments
                // run 1 to 7 and then back to 0.
                if (nagcount >= 8)
                    nagcount = 0;

                cqVA.pqVB.rqV0("Nagcount", Convert.ToString(nagcount), RegistryValueKind.String);
                return ;
            }
        }

        /// <summary>
        /// Gets the build type.
        /// </summary>
        public int getBuildType()
        {
            int ret = 0;
            try
            {
                // Read through ukf and parsed as Int16. A failure is logged and returns 0, so a 0
                // result does not distinguish a stored 0 from a read error.
                ret = Convert.ToInt16(wkC.gk2.ukf("bldtyp"));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|GetBuildTypeRegistry:{1}", this, ex.Message));
                ret = 0;
            }
            return ret;
        }


        /// <summary>
        /// Gets the reg type.
        /// </summary>
        /// <returns></returns>
        public int getRegType()
        {
            int ret = 0;
            try
            {
                // Same pattern as getBuildType, under the name regtyp; SetRegTypeToRegistry writes
                // that name through EqVx rather than through ukf's counterpart.
                ret = Convert.ToInt16(wkC.gk2.ukf("regtyp"));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|GetSetupTypeRegistry:{1}", this, ex.Message));
                ret = 0;
            }
            return ret;
        }

        public static void SetRegTypeToRegistry(int value)
        {
            cqVA.pqVB.EqVx("regtyp", value, RegistryValueKind.DWord);
        }

        public byte[] GetBytes(DateTime _datetime)
        {
            DateTime _systime = _datetime;
            SYSTEMTIME wsystime = new SYSTEMTIME();
            // GetSystemTime fills the struct with the current UTC time, but every field is
            // overwritten below, so the bytes depend only on _datetime.
            GetSystemTime(ref wsystime);
            // Fields are copied as the DateTime holds them, without converting its Kind to UTC, so
            // a local time is stored as local. No cast can overflow, since Year is at most 9999
            // and Millisecond at most 999.
            wsystime.Year = (ushort)_systime.Year;
            wsystime.Month = (ushort)_systime.Month;
            wsystime.DayOfWeek = (ushort)_systime.DayOfWeek;
            wsystime.Day = (ushort)_systime.Day;
            wsystime.Hour = (ushort)_systime.Hour;
            wsystime.Minute = (ushort)_systime.Minute;
            wsystime.Second = (ushort)_systime.Second;
            wsystime.Millisecond = (ushort)_systime.Millisecond;
            // The result is 16 bytes, two per field in struct order. On a little-endian machine,
            // an Hour of 14 appears as 0x0E, 0x00 at offsets 8 and 9.
            byte[] data = RawSerialize(wsystime);
            return data;
        }

        byte[] RawSerialize(SYSTEMTIME anything)
        {
            // SizeOf gives 16 for SYSTEMTIME. StructureToPtr writes the struct to unmanaged
            // memory, Copy moves it into the managed array, and the unmanaged block is freed
            // before the array is returned.
            int rawsize = Marshal.SizeOf(anything);
            byte[] rawdatas = new byte[rawsize];
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(anything, buffer, true);
            Marshal.Copy(buffer, rawdatas, 0, rawsize);
            Marshal.FreeHGlobal(buffer);
            return rawdatas;
        }

        /// <summary>
        /// Gets the fix limit.
        /// </summary>
        /// <returns></returns>
        public int GetFixLimit()
        {
            int ret = 0;
            try
            {
                // SegrattedNagCount is the name SetFixLimit writes. Values outside the Int16 range
                // throw in Convert and come back as 0 after logging.
                ret = Convert.ToInt16(cqVA.pqVB.DqVn("SegrattedNagCount", 0));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                ret = 0;
            }
            return ret;
        }

        public void Set50PerNagCount(int count)
        {
            // 50PerNagCount is shared by this setter and GetFreeFixLimit, which reads it back with
            // 0 as the default.
            cqVA.pqVB.rqV0("50PerNagCount", count, RegistryValueKind.DWord);
        }

        public int GetFreeFixLimit()
        {
            int ret = 0;
            try
            {
                ret = Convert.ToInt16(cqVA.pqVB.DqVn("50PerNagCount", 0));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Sets the fix limit.
        /// </summary>
        /// <param name="count">The count.</param>
        public void SetFixLimit(int count)
        {
            cqVA.pqVB.rqV0("SegrattedNagCount", count, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Gets the first install nag.
        /// </summary>
        /// <returns></returns>
        public int GetFirstInstallNag()
        {
            int ret = 0;
            try
            {
                // FirstInstalledNagCount is the name SetFirstInstallNag writes. Values outside
                // Int16 come back as 0 after logging, like the other nag counts.
                ret = Convert.ToInt16(cqVA.pqVB.DqVn("FirstInstalledNagCount", 0));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Sets the first install nag.
        /// </summary>
        /// <param name="count">The count.</param>
        public void SetFirstInstallNag(int count)
        {
            cqVA.pqVB.rqV0("FirstInstalledNagCount", count, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Gets the total cleaned items.
        /// </summary>
        /// <returns></returns>
        public long GetTotalCleanedItems()
        {
            long ret = 0;
            try
            {
                // Parsed as Int64, but SetTotalCleanedItems hands its long over with
                // RegistryValueKind.DWord, a 32-bit kind.
                ret = Convert.ToInt64(cqVA.pqVB.DqVn("TotalCleanedItems", 0));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Sets the total cleaned items.
        /// </summary>
        /// <param name="count">The count.</param>
        public void SetTotalCleanedItems(long count)
        {
            cqVA.pqVB.rqV0("TotalCleanedItems", count, RegistryValueKind.DWord);
        }

        public long GetSPCRestart()
        {
            long ret = 0;
            try
            {
                // Returns long but parses with Convert.ToInt16, so anything outside -32768 to
                // 32767 throws and returns 0 after logging.
                ret = Convert.ToInt16(cqVA.pqVB.DqVn("SPCRestart", 0));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                ret = 0;
            }
            return ret;
        }

        public void SetSPCRestart(long count)
        {
            cqVA.pqVB.rqV0("SPCRestart", count, RegistryValueKind.DWord);
        }

        public long MalwareItemsCleaned
        {
            get
            {
                // Parsed as Int32 and then widened. With no catch, an unparsable value throws to
                // the caller; the setter hands the long over as a DWord.
                int i = Convert.ToInt32(cqVA.pqVB.DqVn("MalwareItemsCleaned", 0));
                return (long)i;
            }
            set
            {
                cqVA.pqVB.rqV0("MalwareItemsCleaned", value, RegistryValueKind.DWord);
            }
        }

        public long JunkItemsCleaned
        {
            get
            {
                // Same pattern as MalwareItemsCleaned, under its own JunkItemsCleaned name.
                int i = Convert.ToInt32(cqVA.pqVB.DqVn("JunkItemsCleaned", 0));
                return (long)i;
            }
            set
            {
                cqVA.pqVB.rqV0("JunkItemsCleaned", value, RegistryValueKind.DWord);
            }
        }

        public static long macid
        {
            get
            {
                // Passes -1 rather than 0 as the default to DqVn. The setter stores the id as a
                // QWord through both rqV0 and EqVx.
                long i = Convert.ToInt64(cqVA.pqVB.DqVn("macid", -1));
                return i;
            }
            set
            {
                cqVA.pqVB.rqV0("macid", value, RegistryValueKind.QWord);
                cqVA.pqVB.EqVx("macid", value, RegistryValueKind.QWord);
            }
        }

        public static string utcinstalleddate
        {
            get
            {
                // Text read with "" as the default; the setter hands the same text to both rqV0
                // and EqVx, as macid does.
                string i = Convert.ToString(cqVA.pqVB.DqVn("utcinstalleddate", ""));
                return i;
            }
            set
            {
                cqVA.pqVB.rqV0("utcinstalleddate", value, RegistryValueKind.String);
                cqVA.pqVB.EqVx("utcinstalleddate", value, RegistryValueKind.String);
            }
        }

        public static string AppInstallDate
        {
            get
            {
                // Reads the same AppInstallDate name that SetAppInstallDate writes; unlike
                // getAppInstallDate, it has no catch.
                string i = Convert.ToString(cqVA.pqVB.DqVn("AppInstallDate", ""));
                return i;
            }
            set
            {
                cqVA.pqVB.rqV0("additionalparamfromapp", value, RegistryValueKind.String);
                cqVA.pqVB.EqVx("additionalparamfromapp", value, RegistryValueKind.String);
            }
        }


        public string getAppInstallDate()
        {
            string ret = "";
            try
            {
                // Instance counterpart of the static AppInstallDate getter, adding a catch that
                // logs and returns "".
                ret = Convert.ToString(cqVA.pqVB.DqVn("AppInstallDate", ""));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                ret = "";
            }
            return ret;
        }

        public void setAppInstallURLFireDateInReg(string inputtime)
        {
            // Stored as given, with no date check; getAppInstallURLFireDateInReg reads the same
            // AppInstallUrlFireDate name back.
            cqVA.pqVB.rqV0("AppInstallUrlFireDate", inputtime, RegistryValueKind.String);
        }

        public string getAppInstallURLFireDateInReg()
        {
            string ret = "";
            try
            {
                ret = Convert.ToString(cqVA.pqVB.DqVn("AppInstallUrlFireDate", ""));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                ret = "";
            }
            return ret;
        }

        public void SetAppInstallDate(string date)
        {
            cqVA.pqVB.rqV0("AppInstallDate", date, RegistryValueKind.String);
        }

        public void SetFirstInstallDate(string date)
        {
            // getFirstInstallDate reads FirstInstallDate back, returning "" after logging on any
            // exception.
            cqVA.pqVB.rqV0("FirstInstallDate", date, RegistryValueKind.String);
        }

        public string getFirstInstallDate()
        {
            string ret = "";
            try
            {
                ret = Convert.ToString(cqVA.pqVB.DqVn("FirstInstallDate", ""));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                ret = "";
            }
            return ret;
        }

        public string getregisterdate()
        {
            string value = "";
            try
            {
                // The setregisterdate and getregisterdate pair share the registerdate name; a read
                // error gives "" just like a missing value.
                value = Convert.ToString(cqVA.pqVB.DqVn("registerdate", ""));
            }
            catch (Exception ex)
            {
                m_oCommunication.PC0(string.Format("{0}|cRegistrySettings()|exception:{1}", this, ex.Message));
                value = "";
            }
            return value;
        }

        public void setregisterdate(string setdate)
        {
            cqVA.pqVB.rqV0("registerdate", setdate, RegistryValueKind.String);
        }

        public void setPrdMsg(string prdmsg)
        {
            // This class only writes prdmsg; it offers no reader for it.
            cqVA.pqVB.rqV0("prdmsg", prdmsg, RegistryValueKind.String);
        }

        public bool IsTelephoneNumberNotNeed
        {
            get
            {
                // Stored as a DWord 0 or 1. The getter treats only exactly 1 as true, so a 2 or -1
                // left by another writer reads as false.
                int istelnoneeded = Convert.ToInt32(cqVA.pqVB.DqVn("ISTELNONEEDED", 0));
                if (istelnoneeded == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                int setval = 0;
                if (value)
                {
                    setval = 1;
                }
                cqVA.pqVB.rqV0("ISTELNONEEDED", setval, RegistryValueKind.DWord);
            }
        }

        public bool IsNewSetupWithTelephoneNumber
        {
            get
            {
                // Same 0/1 mapping as IsTelephoneNumberNotNeed, under ISSHOWNUMBERINREGVER; P6So
                // is its wrapper.
                int isnumberinreg = Convert.ToInt32(cqVA.pqVB.DqVn("ISSHOWNUMBERINREGVER", 0));
                if (isnumberinreg == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                int setval = 0;
                if (value)
                {
                    setval = 1;
                }
                cqVA.pqVB.rqV0("ISSHOWNUMBERINREGVER", setval, RegistryValueKind.DWord);
            }
        }

        public bool IsNewSetupWithTelephoneNumber_Trial
        {
            get
            {
                // Same 0/1 mapping under ISSHOWNUMBERINTRIALVER, a separate name from the
                // non-trial flag; t6Su is its wrapper.
                int isnumberinreg = Convert.ToInt32(cqVA.pqVB.DqVn("ISSHOWNUMBERINTRIALVER", 0));
                if (isnumberinreg == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                int setval = 0;
                if (value)
                {
                    setval = 1;
                }
                cqVA.pqVB.rqV0("ISSHOWNUMBERINTRIALVER", setval, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// A read/write property despite the Get in its name; TELNO is plain text with "" as the
        /// default.
        /// </summary>
        public string GetTelephoneNumber
        {
            get
            {
                string number = Convert.ToString(cqVA.pqVB.DqVn("TELNO", ""));
                return number;
            }
            set
            {
                cqVA.pqVB.rqV0("TELNO", value, RegistryValueKind.String);
            }
        }

        public bool IsHideImportantInfoNag
        {
            get
            {
                // Same 0/1 mapping under HideImportantInfoNag.
                int isnumberinreg = Convert.ToInt32(cqVA.pqVB.DqVn("HideImportantInfoNag", 0));
                if (isnumberinreg == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                int setval = 0;
                if (value)
                {
                    setval = 1;
                }
                cqVA.pqVB.rqV0("HideImportantInfoNag", setval, RegistryValueKind.DWord);
            }
        }

        public bool IsScanComp
        {
            get
            {
                // Stored under ScntfPer, a name unlike the property's; q6SE is the wrapper that
                // sets it.
                int isnumberinreg = Convert.ToInt32(cqVA.pqVB.DqVn("ScntfPer", 0));
                if (isnumberinreg == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                int setval = 0;
                if (value)
                {
                    setval = 1;
                }
                cqVA.pqVB.rqV0("ScntfPer", setval, RegistryValueKind.DWord);
            }
        }

        public bool IsMal25PerScanDone
        {
            get
            {
                // The four 25Per flags share the 0/1 mapping, each under its own name; l6Sm and
                // j6Sr read the two clean flags.
                int isnumberinreg = Convert.ToInt32(cqVA.pqVB.DqVn("Mal25PerScanDone", 0));
                if (isnumberinreg == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                int setval = 0;
                if (value)
                {
                    setval = 1;
                }
                cqVA.pqVB.rqV0("Mal25PerScanDone", setval, RegistryValueKind.DWord);
            }
        }

        public bool IsJunk25PerScanDone
        {
            get
            {
                int isnumberinreg = Convert.ToInt32(cqVA.pqVB.DqVn("Junk25PerScanDone", 0));
                if (isnumberinreg == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                int setval = 0;
                if (value)
                {
                    setval = 1;
                }
                cqVA.pqVB.rqV0("Junk25PerScanDone", setval, RegistryValueKind.DWord);
            }
        }

        public bool IsMal25PerCleanDone
        {
            get
            {
                int isnumberinreg = Convert.ToInt32(cqVA.pqVB.DqVn("Mal25PerCleanDone", 0));
                if (isnumberinreg == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                int setval = 0;
                if (value)
                {
                    setval = 1;
                }
                cqVA.pqVB.rqV0("Mal25PerCleanDone", setval, RegistryValueKind.DWord);
            }
        }

        public bool IsJunk25PerCleanDone
        {
            get
            {
                int isnumberinreg = Convert.ToInt32(cqVA.pqVB.DqVn("Junk25PerCleanDone", 0));
                if (isnumberinreg == 1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                int setval = 0;
                if (value)
                {
                    setval = 1;
                }
                cqVA.pqVB.rqV0("Junk25PerCleanDone", setval, RegistryValueKind.DWord);
            }
        }

        public string PerCleanDone
        {
            get
            {
                // Read and written through HqVe and rqVi, a different helper pair from the DqVn
                // and rqV0 used by the neighbouring values; APCFCD uses the same pair.
                string perclean = Convert.ToString(cqVA.pqVB.HqVe("25PerCleanDone", ""));
                return perclean;
            }
            set
            {
                cqVA.pqVB.rqVi("25PerCleanDone", value, RegistryValueKind.String);
            }
        }

        public int SPCCleanCount
        {
            get
            {
                // Plain DWord counter with 0 as the default and no cap.
                int value = Convert.ToInt32(cqVA.pqVB.DqVn("spccleancount", 0));
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("spccleancount", value, RegistryValueKind.DWord);
            }
        }

        public int ScanCompletedAllModules
        {
            get
            {
                // The getter applies no cap; only the setter limits what it stores.
                int value = Convert.ToInt32(cqVA.pqVB.DqVn("ScanCompletedAllModules", 0));
                return value;
            }
            set
            {
                // Caps the stored module count. When the copy is not registered or has expired and
                // the setup type is NL_ONE_TIME_EMAIL_REGISTER, the cap is 5; in every other case it
                // is 6. Only the upper bound is enforced, so negative values are written as given.
                if ((cqVA.pqVB.GSUt.iSUW() && !cqVA.pqVB.GSUt.HSUT()) == false)
                {
                    wbp.NbF.eSetupType setuptype = cqVA.pqVB.EqVz();
                    // For example, in the NL_ONE_TIME_EMAIL_REGISTER setup with iSUW false,
                    // writing 7 stores 5. With iSUW true and HSUT false, the outer branch is
                    // skipped and 7 stores 6.
                    if (setuptype == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        if (value > 5)
                        {
                            value = 5;
                        }
                    }
                    else
                    {
                        if (value > 6)
                        {
                            value = 6;
                        }
                    }
                }
                else
                {
                    if (value > 6)
                    {
                        value = 6;
                    }
                }

                cqVA.pqVB.rqV0("ScanCompletedAllModules", value, RegistryValueKind.DWord);
            }
        }

        public int CleanCompletedAllModules
        {
            get
            {
                int value = Convert.ToInt32(cqVA.pqVB.DqVn("CleanCompletedAllModules", 0));
                return value;
            }
            set
            {
                // Same capping as ScanCompletedAllModules: 5 for NL_ONE_TIME_EMAIL_REGISTER when
                // the copy is not registered or has expired, otherwise 6. There is no lower bound.
                if ((cqVA.pqVB.GSUt.iSUW() && !cqVA.pqVB.GSUt.HSUT()) == false)
                {
                    wbp.NbF.eSetupType setuptype = cqVA.pqVB.EqVz();
                    // With the same inputs as the ScanCompletedAllModules example, writing 7
                    // stores 5 or 6; h6cg reads the result back.
                    if (setuptype == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        if (value > 5)
                        {
                            value = 5;
                        }
                    }
                    else
                    {
                        if (value > 6)
                        {
                            value = 6;
                        }
                    }
                }
                else
                {
                    if (value > 6)
                    {
                        value = 6;
                    }
                }

                cqVA.pqVB.rqV0("CleanCompletedAllModules", value, RegistryValueKind.DWord);
            }
        }

        public int CleaningDone
        {
            get
            {
                // Plain DWord counter with 0 as the default; M6cZ and x6cd are its wrappers.
                int value = Convert.ToInt32(cqVA.pqVB.DqVn("CleaningDone", 0));
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("CleaningDone", value, RegistryValueKind.DWord);
            }
        }

        public int scancleancount_rb
        {
            get
            {
                int value = 0;
                // When iSUW is true, the stored value is not read and 0 is returned. The setter
                // writes regardless, so setting 3 and reading back gives 0 in that state.
                if (cqVA.pqVB.GSUt.iSUW() == false)
                {
                    value = Convert.ToInt32(cqVA.pqVB.DqVn("CleanCount_RB", 0));
                }
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("CleanCount_RB", value, RegistryValueKind.DWord);
            }
        }

        public int ScanCleanCount_Junk
        {
            get
            {
                int value = 0;

                // Same iSUW gate as scancleancount_rb: 0 while iSUW is true, the stored
                // CleanCount_Junk otherwise.
                if (cqVA.pqVB.GSUt.iSUW() == false)
                {
                    value = Convert.ToInt32(cqVA.pqVB.DqVn("CleanCount_Junk", 0));
                }
                else
                {
                    value = 0;
                }
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("CleanCount_Junk", value, RegistryValueKind.DWord);
            }
        }

        public int ScanCleanCount_Temp
        {
            get
            {
                int value = 0;
                // Same iSUW gate, under CleanCount_Temp.
                if (cqVA.pqVB.GSUt.iSUW() == false)
                {
                    value = Convert.ToInt32(cqVA.pqVB.DqVn("CleanCount_Temp", 0));
                }
                else
                {
                    value = 0;
                }
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("CleanCount_Temp", value, RegistryValueKind.DWord);
            }
        }

        public int ScanCleanCount_Mal
        {
            get
            {
                int value = 0;
                // Same iSUW gate, under CleanCount_Mal.
                if (cqVA.pqVB.GSUt.iSUW() == false)
                {
                    value = Convert.ToInt32(cqVA.pqVB.DqVn("CleanCount_Mal", 0));
                }
                else
                {
                    value = 0;
                }
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("CleanCount_Mal", value, RegistryValueKind.DWord);
            }
        }

        public int ScanCleanCount_DU
        {
            get
            {
                int value = 0;
                // Same iSUW gate, under CleanCount_DU.
                if (cqVA.pqVB.GSUt.iSUW() == false)
                {
                    value = Convert.ToInt32(cqVA.pqVB.DqVn("CleanCount_DU", 0));
                }
                else
                {
                    value = 0;
                }
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("CleanCount_DU", value, RegistryValueKind.DWord);
            }
        }

        public static int TempGC
        {
            get
            {
                // Defaults to 1 rather than 0, as TempIE and TempMF do; static, with no catch.
                int value = Convert.ToInt32(cqVA.pqVB.DqVn("temp_GC", 1));
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("temp_GC", value, RegistryValueKind.DWord);
            }
        }

        public static int TempIE
        {
            get
            {
                int value = Convert.ToInt32(cqVA.pqVB.DqVn("temp_IE", 1));
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("temp_IE", value, RegistryValueKind.DWord);
            }
        }

        public static int TempMF
        {
            get
            {
                int value = Convert.ToInt32(cqVA.pqVB.DqVn("temp_MF", 1));
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("temp_MF", value, RegistryValueKind.DWord);
            }
        }

        public int ScanCleanCount_IP
        {
            get
            {
                int value = 0;
                // Same iSUW gate, under CleanCount_ip, spelled with a lower-case ip.
                if (cqVA.pqVB.GSUt.iSUW() == false)
                {
                    value = Convert.ToInt32(cqVA.pqVB.DqVn("CleanCount_ip", 0));
                }
                else
                {
                    value = 0;
                }
                return value;
            }
            set
            {
                cqVA.pqVB.rqV0("CleanCount_ip", value, RegistryValueKind.DWord);
            }
        }

        public string APCFCD
        {
            get
            {
                // Uses the HqVe and rqVi pair, as PerCleanDone does; W6cx and i6ce are its
                // wrappers.
                string value = Convert.ToString(cqVA.pqVB.HqVe("apcfcd", ""));
                return value;
            }
            set
            {
                cqVA.pqVB.rqVi("apcfcd", value, RegistryValueKind.String);
            }
        }

        public static int SPCScanCount_DU
        {
            get
            {
                // The static SPC scan counts are read through CqV5 with the text "0" as the
                // default and written through EqVx as DWords. Convert.ToInt32 throws to the caller
                // on non-numeric text.
                int value = Convert.ToInt32(cqVA.pqVB.CqV5("scddu", "0"));
                return value;
            }
            set
            {
                cqVA.pqVB.EqVx("scddu", value, RegistryValueKind.DWord);
            }
        }

        public static int SPCScanCount_Junk
        {
            get
            {
                // scdj is read by f6cE and set by e6cM.
                int value = Convert.ToInt32(cqVA.pqVB.CqV5("scdj", "0"));
                return value;
            }
            set
            {
                cqVA.pqVB.EqVx("scdj", value, RegistryValueKind.DWord);
            }
        }

        public static int SPCScanCount_Junk_Trial
        {
            get
            {
                int value = Convert.ToInt32(cqVA.pqVB.CqV5("scdt", "0"));
                return value;
            }
            set
            {
                cqVA.pqVB.EqVx("scdt", value, RegistryValueKind.DWord);
            }
        }

        public static int SPCScanCount_Mal
        {
            get
            {
                // scdm is read by N6cf and set by g6cQ; the other SPC counts follow the same CqV5
                // and EqVx pattern under their own short names.
                int value = Convert.ToInt32(cqVA.pqVB.CqV5("scdm", "0"));
                return value;
            }
            set
            {
                cqVA.pqVB.EqVx("scdm", value, RegistryValueKind.DWord);
            }
        }

        public static int SPCScanCount_DefInfSpy
        {
            get
            {
                int value = Convert.ToInt32(cqVA.pqVB.CqV5("scdi", "0"));
                return value;
            }
            set
            {
                cqVA.pqVB.EqVx("scdi", value, RegistryValueKind.DWord);
            }
        }

        public static int SPCScanCount_Opt
        {
            get
            {
                int value = Convert.ToInt32(cqVA.pqVB.CqV5("scod", "0"));
                return value;
            }
            set
            {
                cqVA.pqVB.EqVx("scod", value, RegistryValueKind.DWord);
            }
        }

        public static int SPCScanCount_LF
        {
            get
            {
                int value = Convert.ToInt32(cqVA.pqVB.CqV5("sclf", "0"));
                return value;
            }
            set
            {
                cqVA.pqVB.EqVx("sclf", value, RegistryValueKind.DWord);
            }
        }

        #endregion

        #region The names the program's callers use

        /// <summary>
        /// Each one-line wrapper forwards to the member it names with no extra logic, so defaults,
        /// caps and missing catches are those of the target.
        /// </summary>
        public static void r6q7(int value) { SetRegTypeToRegistry(value); }
        public static long y6Sw() { return macid; }
        public static string j6SF() { return utcinstalleddate; }
        public static void o6SA(string value) { utcinstalleddate = value; }
        public static void c6S7(string value) { AppInstallDate = value; }
        public static int y6c5() { return SPCScanCount_DU; }
        public static void p6cH(int value) { SPCScanCount_DU = value; }
        // The junk view reads f6cE and the junk scan sets e6cM ("scdj"); the temp view reads M6cv
        // and the temp scan sets r6cl ("scdt").
        public static int M6cv() { return SPCScanCount_Junk_Trial; }
        public static void e6cM(int value) { SPCScanCount_Junk = value; }
        public static void r6cl(int value) { SPCScanCount_Junk_Trial = value; }
        public static int N6cf() { return SPCScanCount_Mal; }
        public static void g6cQ(int value) { SPCScanCount_Mal = value; }
        public static void M6c1(int value) { SPCScanCount_DefInfSpy = value; }
        public static int f6cE() { return SPCScanCount_Junk; }
        public static void U6cY(int value) { SPCScanCount_Opt = value; }
        public static int k6cO() { return SPCScanCount_LF; }
        public static void T6K6(int value) { SPCScanCount_LF = value; }
        /// <summary>
        /// The instance wrappers need an m6qU object, because their targets are instance members.
        /// </summary>
        public string t6qB() { return getEmailFromRegistry(); }
        public int e6qF() { return getBuildType(); }
        public void I6qH(string value) { setAppInstallURLFireDateInReg(value); }
        public long x6qe() { return GetSPCRestart(); }
        public void z6qi(long value) { SetSPCRestart(value); }
        public void P6St(long value) { MalwareItemsCleaned = value; }
        public void W6SX(long value) { JunkItemsCleaned = value; }
        // The areas of the one-click scan (MainWindow.U6XR) that each report their end once (n6cK):
        // drivers, junk, temporary files, malware and identity, which the NL_ONE_TIME_EMAIL_REGISTER
        // setup does not scan (MainWindow.bgwScanAIP_DoWork). Its Fix All (cleaning, h6cg) cleans these
        // five and the registry, as far as CleanCompletedAllModules counts (5 in that setup unless
        // registered).
        public int OneClickAreas(bool cleaning)
        {
            // The cleaning count also depends on iSUW and HSUT, matching the cap in the
            // CleanCompletedAllModules setter.
            bool emailSetup = cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER;
            if (!cleaning)
            {
                return emailSetup ? 4 : 5;
            }
            // Example: the email setup with iSUW false gives 5, and with iSUW true and HSUT false
            // gives 6. Any other setup gives 6 whatever iSUW and HSUT return.
            return emailSetup && !(cqVA.pqVB.GSUt.iSUW() && !cqVA.pqVB.GSUt.HSUT()) ? 5 : 6;
        }
        // The one-click scan's row of the scan history (LastScanLog, which the home reads back): at
        // the end of the scan what the malware area found (the count the row keeps for the engine's
        // log, read back at the next start), at the end of its Fix All what was fixed, added
        // to the row. The row is the scan's log (MainWindow.r6CR, which the malware area writes); a scan
        // without one gets a new name, which is returned.
        public string SaveScanHistory(string logName, long found, long fixedCount, bool cleaning, int objectsScanned, string timeElapsed)
        {
            // A null or empty name is replaced, so the returned name is never empty.
            if (string.IsNullOrEmpty(logName))
            {
                // Uses local time and hh, the 12-hour clock with no AM/PM marker, so scans at
                // 14:05:09 and at 02:05:09 on the same day both get 02-05-09 as their time part.
                logName = "log_" + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss");
            }
            // found and fixedCount are cast from long to int, and the fifth argument is 3 when
            // found is positive and 0 otherwise; cleaning is passed on unchanged.
            wkC.gk2.nwz.X1Q(logName, (int)found, (int)fixedCount, cleaning, found > 0 ? 3 : 0, objectsScanned, timeElapsed);
            return logName;
        }
        /// <summary>
        /// These go through the capped ScanCompletedAllModules and CleanCompletedAllModules
        /// setters, so y6cL and N6c4 apply the 5 or 6 limit.
        /// </summary>
        public int n6cK() { return ScanCompletedAllModules; }
        public void y6cL(int value) { ScanCompletedAllModules = value; }
        public int h6cg() { return CleanCompletedAllModules; }
        public void N6c4(int value) { CleanCompletedAllModules = value; }
        /// <summary>
        /// The ScanCleanCount getters behind these return 0 while iSUW is true, whatever was last
        /// set.
        /// </summary>
        public int B6cs() { return ScanCleanCount_Temp; }
        public void J6cw(int value) { ScanCleanCount_Temp = value; }
        public int U6cW() { return ScanCleanCount_Junk; }
        public void M6ck(int value) { ScanCleanCount_Junk = value; }
        public int v6cT() { return ScanCleanCount_Mal; }
        public void G6cB(int value) { ScanCleanCount_Mal = value; }
        public int o6c3() { return ScanCleanCount_IP; }
        public void V6cn(int value) { ScanCleanCount_IP = value; }
        public int D6cb() { return ScanCleanCount_DU; }
        public void G6cF(int value) { ScanCleanCount_DU = value; }
        public string W6cx() { return APCFCD; }
        public void i6ce(string value) { APCFCD = value; }
        public void S6qy(string value) { PerCleanDone = value; }
        /// <summary>
        /// Runs the whole SaveSettings sequence, with its catch and PC0 logging.
        /// </summary>
        public void z6qt() { SaveSettings(); }
        public int M6cZ() { return CleaningDone; }
        public void x6cd(int value) { CleaningDone = value; }
        public bool o6SC() { return IsTelephoneNumberNotNeed; }
        public string x6S0() { return GetTelephoneNumber; }
        public bool P6So() { return IsNewSetupWithTelephoneNumber; }
        public bool t6Su() { return IsNewSetupWithTelephoneNumber_Trial; }
        public string G6Sz() { return getregisterdate(); }
        public void d6ql(string value) { setregisterdate(value); }
        public void q6SE(bool value) { IsScanComp = value; }
        public bool l6Sm() { return IsMal25PerCleanDone; }
        public bool j6Sr() { return IsJunk25PerCleanDone; }
        public void d6qA(short value) { SetFreeAppRegEMailFromRegistry(value); }

        // The overview's startup and uninstall figures (MainWindow.SetStartupManagerTabItemsValue, SetUninstallManagerTabItemsValue). What the program kept in
        // them is not in these files: no manager scan runs from here (s6gO, g6S7 false, A6S6 does
        // nothing), the overview is not one manager's alone (i6gm, E6YF false), and the counts are 0,
        // so the figures come from the managers' last scans (JunkScan.JunkScanner.GetManagerScanFigures).
        public bool s6gO() { return false; }
        public bool g6S7() { return false; }
        public void A6S6(i6kl.MainWindow.ScanTypeArea area, out bool canceled) { canceled = false; }
        public bool i6gm() { return false; }
        public bool E6YF() { return false; }
        public long p6SN() { return 0; }
        public long y6Sm() { return 0; }
        public long o6SB() { return 0; }
        public long F6gK() { return 0; }
        public long w6gL() { return 0; }
        public long d6gX() { return 0; }
        public long u6gQ() { return 0; }
        public long l6gq() { return 0; }

        // Two counters that a finished free clean sets back to 0; which values they are is not in
        // these files, so nothing is reset (every free-clean limit stays as it is).
        public void B6SV(int value) { }
        public void y6SL(int value) { }

        #endregion
    }
}
