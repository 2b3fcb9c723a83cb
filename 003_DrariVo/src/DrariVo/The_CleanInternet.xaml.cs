/*
 * Opens help, support and account web pages, either in the default browser or on an in-app loading
 * page, and tallies scan results into health text for display. Each link method reads the build
 * type from GetBuildType and passes the page to the matching comApiWrapper builder:
 * ReplaceWin81ForumLink for IPBUILD, ClassStruct for CMPBUILD, and a third builder or a format
 * template for any other type. The four shared counters EQ3V, bQ8z, IQ3Q and RQ3E are raised by
 * UpdateDamageCounters and read by the level methods, so the overall health reflects only items
 * passed in before the call. Two background workers, DQ3a and zQ3r, are suspended and resumed in
 * pairs, and CheckScheduledScan turns off a scheduled scan recorded in a local SQLite database.
 * Most methods log the exception message through NQ4T.SaveToFile and return normally, so callers
 * are not told of a failure.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FixedFrameworklogics;
using Util.Services;
using Utils;
using System.Data.SQLite;
using System.Runtime.Versioning;

namespace DrariVo
{
    public partial class CleanWindow : Window
    {
        /// <summary>
        /// Launches a support page for the current build type. PageLinks.Forum is reassigned first,
        /// and because it is shared state, later readers see the new value as well.
        /// </summary>
        public void LoadMySupportPage(string ProductVersion = null, string ProductType = null)
        {
            try
            {
                // The null check is evaluated first, so ProType is never called when ScanClient is
                // null. If ProType returns 1, Forum takes the FullTime link; otherwise it is
                // loaded from the string table.
                bool Eu3636bool = IQ35.ScanClient != null;
                if (Eu3636bool && IQ35.ScanClient.ProType() == 1)
                    PageLinks.Forum = PageLinks.FullTime;

                else
                    PageLinks.Forum = StringTable.Get(1311654094 << 3 ^ 1903212698);

                // link404err is passed only by the default branch below.
                string link404err = PQ3Z.GetDetectionProduct();
                BuildInfo.eBuildType machine_code = GetBuildType();

                // Every branch uses the same base link rule: PageLinks.Forum when IsLogicsID_10
                // returns false, and PageLinks.Client when it returns true. Only the link builder
                // differs from branch to branch.
                switch (machine_code)
                {
                    case BuildInfo.eBuildType.IPBUILD:

                        if (!AppGlobals.OsInfo.IsLogicsID_10())
                        {
                            // Process.Start receives the finished link string and hands it to the
                            // system to open.
                            Process.Start(comApiWrapper.comApiWrapper_instance.ReplaceWin81ForumLink(PageLinks.Forum, ProductVersion, ProductType, false, false));
                        }
                        else
                        {
                            Process.Start(comApiWrapper.comApiWrapper_instance.ReplaceWin81ForumLink(PageLinks.Client, ProductVersion, ProductType, false, false));
                        }
                        break;
                    case BuildInfo.eBuildType.CMPBUILD:
                        {

                            if (!AppGlobals.OsInfo.IsLogicsID_10())
                            {
                                Process.Start(comApiWrapper.comApiWrapper_instance.ClassStruct(PageLinks.Forum, ProductVersion, ProductType, false, false));
                            }
                            else
                            {
                                Process.Start(comApiWrapper.comApiWrapper_instance.ClassStruct(PageLinks.Client, ProductVersion, ProductType, false, false));
                            }
                        }
                        break;
                    // The default builder, ClassEnum, takes link404err in third place and
                    // ProductType in fourth, a different order from the other two builders.
                    default:
                        if (!AppGlobals.OsInfo.IsLogicsID_10())
                        {
                            Process.Start(comApiWrapper.comApiWrapper_instance.ClassEnum(PageLinks.Forum, ProductVersion, link404err, ProductType));
                        }
                        else
                        {
                            Process.Start(comApiWrapper.comApiWrapper_instance.ClassEnum(PageLinks.Client, ProductVersion, link404err, ProductType));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is only logged here, and nothing is opened once an exception is
                // thrown.
                NQ4T.SaveToFile("Error [CleanWindow]", ex.Message);
            }
        }

        /// <summary>
        /// Builds and returns a link for the given page instead of launching it, so the caller
        /// decides how to open it. The hash and architecture flags are passed straight through to
        /// the builder.
        /// </summary>
        public string WebLoadMyClientPage(string link, string ProductVersion = null, bool checkHash = false, bool checkArch = false)
        {
            string MyPage = string.Empty;
            try
            {
                string link404err = PQ3Z.GetDetectionProduct();
                BuildInfo.eBuildType machine_code = GetBuildType();

                switch (machine_code)
                {
                    case BuildInfo.eBuildType.IPBUILD:
                        {
                            // Both arms of this check make the same call with the same arguments,
                            // so the OS check does not change the result here, and the same is
                            // true for CMPBUILD.
                            if (AppGlobals.OsInfo.IsLogicsID_10())
                            {
                                MyPage = comApiWrapper.comApiWrapper_instance.ReplaceWin81ForumLink(link, ProductVersion, null, checkHash, checkArch);
                            }
                            else
                            {
                                MyPage = comApiWrapper.comApiWrapper_instance.ReplaceWin81ForumLink(link, ProductVersion, null, checkHash, checkArch);
                            }
                        }
                        break;
                    case BuildInfo.eBuildType.CMPBUILD:
                        {
                            if (AppGlobals.OsInfo.IsLogicsID_10())
                            {
                                MyPage = comApiWrapper.comApiWrapper_instance.ClassStruct(link, ProductVersion, null, checkHash, checkArch);
                            }
                            else
                            {
                                MyPage = comApiWrapper.comApiWrapper_instance.ClassStruct(link, ProductVersion, null, checkHash, checkArch);
                            }
                        }
                        break;
                    default:
                        {
                            // ProductVersion and link404err are passed in second and third place,
                            // and null is passed in the place the other builders use for the
                            // product type.
                            MyPage = comApiWrapper.comApiWrapper_instance.BuildClientLink(link, ProductVersion, link404err, null, checkHash, checkArch);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                NQ4T.SaveToFile("Error [WebLoadMyClientPage]", ex.Message);
            }
            // Returns an empty string if an exception was thrown before MyPage was assigned.
            return MyPage;
        }

        /// <summary>
        /// Opens the account page: the registered page when the user is authorized and a key
        /// exists, otherwise the regular page. Afterwards it records a tracking id and an install
        /// time in the registry.
        /// </summary>
        public void LiveUpdateHandler(string ProductType = null)
        {
            try
            {
                string strWebLocation = "";
                // The method treats only the exact string "1" as authorized. Any other value,
                // including null or empty, takes the non-authorized route.
                string authorizationStatus = comApiWrapper.comApiWrapper_instance.ReadRegistryValue("AuthorizationStatus");
                BuildInfo.eBuildType machine_code = GetBuildType();

                switch (machine_code)
                {
                    case BuildInfo.eBuildType.IPBUILD:
                        // Both conditions must hold for the registered page to be chosen: the
                        // status must be "1" and vQ4R must return a non-empty key.
                        if (authorizationStatus == "1" && vQ4R.GetRegisteredKey() != "")
                        {
                            strWebLocation = comApiWrapper.comApiWrapper_instance.ReplaceWin81ForumLink(PageLinks.RegisteredPage, StringTable.Get(-730138224 ^ -730323302), null, false, false);
                        }
                        else
                        {
                            strWebLocation = comApiWrapper.comApiWrapper_instance.ReplaceWin81ForumLink(PageLinks.MyPage, StringTable.Get(unchecked(-207905666 + 494406522) ^ 286357746), null, false, false);
                        }
                        break;
                    case BuildInfo.eBuildType.CMPBUILD:
                        if (authorizationStatus == "1" && vQ4R.GetRegisteredKey() != "")
                        {
                            strWebLocation = comApiWrapper.comApiWrapper_instance.ClassStruct(PageLinks.RegisteredPage, StringTable.Get(unchecked(-815676369 - 1069636734) ^ -1885161285), null, false, false);
                        }
                        else
                        {
                            strWebLocation = comApiWrapper.comApiWrapper_instance.ClassStruct(PageLinks.MyPage, StringTable.Get(-1690912978 ^ -1691064284), null, false, false);
                        }
                        break;
                    default:
                        if (authorizationStatus == "1" && vQ4R.GetRegisteredKey() != "")
                        {
                            // The template receives ten arguments in this order: the page, four
                            // registry values, three string-table values, the UID and the current
                            // theme. The placeholder indexes in the template must match this
                            // order.
                            strWebLocation = string.Format(StringTable.Get(-1240878308 ^ -1240765382),
                                new object[] { PageLinks.RegisteredPage, AppGlobals.GetRegistryValue(StringTable.Get(unchecked(1984771549 - 891640157) ^ 1093118584)),
                                AppGlobals.GetRegistryValue(StringTable.Get(-2128544891 ^ -2128573095)),
                                AppGlobals.GetRegistryValue(StringTable.Get(-918912688 ^ -918882752)),
                                AppGlobals.GetRegistryValue(StringTable.Get(~-1963404881 ^ 1963415700)),
                                StringTable.Get(-746689843 ^ -746801721), StringTable.Get(-1409255214 ^ -1409101860),
                                StringTable.Get(~-840260243 ^ 840415878),
                                AppGlobals.getUID(), comApiWrapper.comApiWrapper_instance.GetCurrentTheme() });
                        }
                        else
                        {
                            // Same argument layout as the authorized branch, but built on
                            // PageLinks.MyPage with its own template and keys.
                            strWebLocation = string.Format(StringTable.Get(2142345303 ^ 2142455665),
                                new object[] { PageLinks.MyPage, AppGlobals.GetRegistryValue(StringTable.Get(1527180256 - 1480616643 ^ 46594021)),
                                AppGlobals.GetRegistryValue(StringTable.Get(unchecked(1733858519 + 1626168627) ^ -934968106)),
                                AppGlobals.GetRegistryValue(StringTable.Get(-143771532 + -1136448815 ^ -1280240555)),
                                AppGlobals.GetRegistryValue(StringTable.Get(-568599570 ^ -568611542)),
                                StringTable.Get(978155497 << 5 ^ 1236017706), StringTable.Get(~979156240 ^ -979241503),
                                StringTable.Get(703877632 ^ 704033300),
                                AppGlobals.getUID(), comApiWrapper.comApiWrapper_instance.GetCurrentTheme() });
                        }
                        break;
                }
                // Each space is replaced with a string-table value before launch, so the final
                // link contains no literal spaces. The Contains check only skips Replace when
                // there are no spaces to change.
                bool Eu3535bool = strWebLocation.Contains(" ");
                if (Eu3535bool)
                {
                    strWebLocation = strWebLocation.Replace(" ", StringTable.Get(~-1545980779 ^ 1545974604));
                }
                // The choice of where to open depends on the status alone and not on the key. An
                // authorized user with no key gets MyPage shown in the in-app loading page.
                bool AndFqLogBool = authorizationStatus == "1";
                if (AndFqLogBool)
                {
                    DisplayLoadingPage(strWebLocation, true);
                }
                else
                {
                    System.Diagnostics.Process.Start(strWebLocation);
                }
                // UtcNow.Ticks is a non-negative long, so converting it to UInt64 cannot overflow.
                // It is stored as a decimal string; for example, 638000000000000000 ticks becomes
                // "638000000000000000".
                UInt64 objStartTrackingId = Convert.ToUInt64(DateTime.UtcNow.Ticks);
                RegistrySettings.SetStartTrackingId(objStartTrackingId.ToString());

                // The install time is written in local time using the current culture's format,
                // unlike the UTC ticks above. If the page launch throws, neither registry write
                // happens.
                vQ4R.SetInstallTime(System.DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                NQ4T.SaveToFile("Error [LiveUpdateHandler]", ex.Message);
            }
        }

        /// <summary>
        /// Follows the same route as LiveUpdateHandler, but opens PageLinks.SupportPage for every
        /// authorization state. Only the way the page is opened depends on the status.
        /// </summary>
        public void LoadOnlineSupportPage(string ProductType = null)
        {
            try
            {
                string strWebLocation = string.Empty;
                // Here the registry value name comes from the string table, whereas
                // LiveUpdateHandler passes it as a literal.
                string authorizationStatus = comApiWrapper.comApiWrapper_instance.ReadRegistryValue(StringTable.Get(1029432289 ^ 1029243847));
                BuildInfo.eBuildType machine_code = GetBuildType();

                switch (machine_code)
                {
                    case BuildInfo.eBuildType.IPBUILD:
                        strWebLocation = comApiWrapper.comApiWrapper_instance.ReplaceWin81ForumLink(PageLinks.SupportPage, StringTable.Get(unchecked(586025064 + 1263120576) ^ 1848989970), null, false, false);
                        break;
                    case BuildInfo.eBuildType.CMPBUILD:
                        strWebLocation = comApiWrapper.comApiWrapper_instance.ClassStruct(PageLinks.SupportPage, StringTable.Get(unchecked(-(1864417120)) ^ -1864523622), null, false, false);
                        break;
                    default:
                        {
                            // SystemDirectory is never assigned after this line, so the second
                            // format argument is always an empty string.
                            string SystemDirectory = string.Empty;
                            // The template takes ten arguments: the page, the empty string, four
                            // registry values, three string-table values, the UID and the theme.
                            strWebLocation = string.Format(StringTable.Get(-984449870 ^ -984572698),
                                new object[] { PageLinks.SupportPage, SystemDirectory,
                                AppGlobals.GetRegistryValue(StringTable.Get(-(1858141968) ^ -1858111992)),
                                AppGlobals.GetRegistryValue(StringTable.Get(-1373106295 ^ -1373079211)),
                                AppGlobals.GetRegistryValue(StringTable.Get(1349317165 ^ 1349289277)),
                                AppGlobals.GetRegistryValue(StringTable.Get(-(1858141968) ^ -1858111948)),
                                StringTable.Get(400957237 >> 3 ^ 50207980), StringTable.Get(-(-88984879) ^ 89094689),
                                StringTable.Get(2076698684 ^ 2076510248),
                                AppGlobals.getUID(), comApiWrapper.comApiWrapper_instance.GetCurrentTheme() });
                        }
                        break;
                }
                if (strWebLocation.Contains(" "))
                {
                    strWebLocation = strWebLocation.Replace(" ", StringTable.Get(1868497485 >> 6 ^ 29164591));
                }
                // Same routing as in LiveUpdateHandler: "1" shows the page in-app, and anything
                // else opens it externally.
                if (authorizationStatus == "1")
                {
                    DisplayLoadingPage(strWebLocation, true);
                }
                else
                {
                    System.Diagnostics.Process.Start(strWebLocation);
                }
            }
            catch (Exception ie)
            {
                // The log label is loaded from the string table, while the other link methods
                // write a literal label.
                NQ4T.SaveToFile(StringTable.Get(-1422680504 ^ -1422819574), ie.Message);
            }
        }

        /// <summary>
        /// Calls Resume on DQ3a when it exists, and it is paired with SuspendLiveHandler, which
        /// suspends the same worker. Before DQ3a is assigned, the call does nothing.
        /// </summary>
        private void SuspendLiveUpdate()
        {
            try
            {
                if (DQ3a != null)
                {
                    // Any exception raised by Resume is logged rather than passed up to the
                    // caller.
                    DQ3a.Resume();
                }
            }
            catch (Exception EntireExceptionErr)
            {
                NQ4T.SaveToFile(StringTable.Get(-1754425009 >> 4 ^ -109823772), EntireExceptionErr.Message);
            }
        }

        /// <summary>
        /// Resumes the zQ3r worker and is paired with SuspendOnComplete. A null worker makes the
        /// call do nothing.
        /// </summary>
        private void OnCompleteHandler()
        {
            try
            {
                if (zQ3r != null)
                {
                    zQ3r.Resume();
                }
            }
            catch (Exception EntireExceptionErr)
            {
                NQ4T.SaveToFile(StringTable.Get(976093984 ^ 976020158), EntireExceptionErr.Message);
            }

        }



        /// <summary>
        /// Suspends zQ3r when it exists, and OnCompleteHandler later resumes it.
        /// </summary>
        private void SuspendOnComplete()
        {
            try
            {
                if (zQ3r != null)
                {
                    zQ3r.Suspend();
                }
            }
            catch (Exception EntireExceptionErr)
            {
                NQ4T.SaveToFile(StringTable.Get(1216175568 ^ 1216330754), EntireExceptionErr.Message);
            }

        }

        /// <summary>
        /// Suspends DQ3a when it exists, and SuspendLiveUpdate later resumes it.
        /// </summary>
        private void SuspendLiveHandler()
        {
            try
            {
                if (DQ3a != null)
                {
                    DQ3a.Suspend();
                }
            }
            catch (Exception EntireExceptionErr)
            {
                NQ4T.SaveToFile(StringTable.Get(~483723239 ^ -483911152), EntireExceptionErr.Message);
            }
        }

        /// <summary>
        /// Records the upgrade click in the registry and raises the global LiveUpdateRequested
        /// flag. When iQ33 is false, it also starts UpdateService, and in every successful path it
        /// then refreshes JQ4m.
        /// </summary>
        private void UpgradeNowEvent()
        {
            try
            {

                // This write happens first, so the click is recorded even if a later step throws.
                comApiWrapper.comApiWrapper_instance.Registry_key_set_value("LiveupdateButtonHasClicked", "1", RegistryValueKind.String);

                AppGlobals.LiveUpdateRequested = true;
                if (!iQ33)
                {
                    // The second registry flag is written only when PendingItems holds at least
                    // one entry, and it is written before UpdateService.Run starts.
                    if (AppGlobals.PendingItems.Count > 0)
                    {
                        comApiWrapper.comApiWrapper_instance.Registry_key_set_value(StringTable.Get(-1373106295 ^ -1372928399), "1", RegistryValueKind.String);
                    }
                    UpdateService.Run();
                }
                // This refresh runs whether or not the update service was started above.
                JQ4m.Refresh(true);
            }

            catch (Exception ox)
            {
                NQ4T.SaveToFile(StringTable.Get(unchecked(-(564397374)) ^ -564586246), ox.Message);
            }
        }

        /// <summary>
        /// Looks for a scheduled-scan row in the local database. If any row's second column equals
        /// 1, it removes the scheduled task, turns the setting off and runs a statement against a
        /// second table.
        /// </summary>
        public void CheckScheduledScan()
        {
            try
            {
                Logics logics = new Logics();
                SQLiteHelper database = new SQLiteHelper();
                int scheduleValue = 0;
                bool scheduleFound = false;
                // The database path comes from Logics, and the other open arguments are passed as
                // given.
                database.Open(logics.GetDatabasePath(), StringTable.Get(-1269234395 ^ -1269095507), false, true);
                // If the table is missing, nothing is read or changed, and the method goes
                // straight to closing the connection.
                if (database.TableExists(StringTable.Get(-1182414675 ^ -1182323969)))
                {
                    string query = StringTable.Get(1660997191 ^ 1661086763);
                    SQLiteDataReader reader = database.ExecuteReader(query);
                    while (reader.Read())
                    {
                        // Column index 1 is the second column of each row, and rows holding null
                        // or DBNull there are skipped.
                        if (reader[1] != null && !(reader[1] is DBNull))
                        {
                            scheduleValue = Convert.ToInt32(reader[1]);
                            // Only the value 1 sets the flag. A single matching row is enough, but
                            // the loop still reads every row.
                            switch (scheduleValue)
                            {
                                case 1:
                                    scheduleFound = true;
                                    break;
                            }
                        }
                    }
                    // The reader is closed before ExecuteNonQuery runs further down on the same
                    // database.
                    reader.Close();
                    if (scheduleFound)
                    {
                        ScheduleHelper scheduleHelper = new ScheduleHelper();
                        // The task name comes from AppGlobals.GetTaskName, so the removal targets
                        // that name only.
                        scheduleHelper.Remove(AppGlobals.GetTaskName());
                        WelteRo.Forms.Settings.ScheduleEnabled = false;
                        // The second table is checked on its own, so the statement below runs only
                        // if that table exists.
                        if (database.TableExists(StringTable.Get(unchecked(-76904745 - -358314260) ^ 281482681)))
                        {
                            database.ExecuteNonQuery(StringTable.Get(unchecked(-(1864417120)) ^ -1864523262));
                        }
                    }
                }
                // Reached on the normal path whether or not the first table existed.
                database.Connection.Close();
            }
            catch (Exception ex)
            {
                NQ4T.SaveToFile(StringTable.Get(1580054642 ^ 1580161702), ex.Message);
            }
        }

        /// <summary>
        /// Raises exactly one of four counters based on the item type and returns the health text
        /// for that counter's new level. The four groups of item types do not overlap.
        /// </summary>
        private string UpdateDamageCounters(int itemType)
        {
            // The Low text is the default, so it is returned when the type matches no group or an
            // exception is thrown.
            string retResult = ResourceStrings.LoadString("RCP_PCHealthText_Low");
            try
            {
                // Types 1–13 and 16–23 count toward EQ3V. For example, if EQ3V is 10, type 5
                // raises it to 11, which gives MEDIUM and the Medium text.
                if ((itemType >= 1 && itemType <= 13) || (itemType >= 16 && itemType <= 23))
                {
                    EQ3V = EQ3V + 1;
                    retResult = GetDamageLevelText(SetInternetDamageLevel());
                }
                // Types 14–15, 24–26 and 43 count toward bQ8z.
                if ((itemType >= 14 && itemType <= 15) || (itemType >= 24 && itemType <= 26) || itemType == 24 || itemType == 43)
                {
                    bQ8z = bQ8z + 1;
                    retResult = GetDamageLevelText(GetMemoryDamageLevel());
                }
                // Types 27–33, 35, 38 and 44 count toward IQ3Q.
                if ((itemType >= 27 && itemType <= 33) || itemType == 35 || itemType == 38 || itemType == 44)
                {
                    IQ3Q = IQ3Q + 1;
                    retResult = GetDamageLevelText(SetMiscDamageLevel());
                }
                // Types 36–37 and 39–42 count toward RQ3E. Types 0, 34 and anything above 44 match
                // no group and leave every counter unchanged.
                if ((itemType >= 39 && itemType <= 42) || itemType == 36 || itemType == 37)
                {
                    RQ3E = RQ3E + 1;
                    retResult = GetDamageLevelText(SetSystemDamageLevel());
                }
            }
            catch (Exception)
            { }
            return retResult;
        }

        /// <summary>
        /// Maps a level to its resource text. NOERRORS and any unlisted value get the same Low text
        /// as LOW, and an empty string is returned only if LoadString throws.
        /// </summary>
        private string GetDamageLevelText(RCPDamageLevel level)
        {
            string retResult = string.Empty;
            try
            {
                if (level == RCPDamageLevel.DAMAGE_LEVEL_HIGH)
                {
                    retResult = ResourceStrings.LoadString("RCP_PCHealthText_High");
                }
                else if (level == RCPDamageLevel.DAMAGE_LEVEL_MEDIUM)
                {
                    retResult = ResourceStrings.LoadString("RCP_PCHealthText_Medium");
                }
                else if (level == RCPDamageLevel.DAMAGE_LEVEL_LOW)
                {
                    retResult = ResourceStrings.LoadString("RCP_PCHealthText_Low");
                }
                else
                {
                    retResult = ResourceStrings.LoadString("RCP_PCHealthText_Low");
                }
            }
            catch (Exception)
            { }
            return retResult;
        }

        /// <summary>
        /// Uses the same thresholds as the other three level methods: 0–10 is LOW, 11–50 is MEDIUM
        /// and above 50 is HIGH. For example, a counter of 0 still gives LOW, and 51 gives HIGH.
        /// NOERRORS is returned only for a negative counter.
        /// </summary>
        private RCPDamageLevel GetMemoryDamageLevel()
        {
            RCPDamageLevel temp_MemoryDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;

            try
            {
                if (bQ8z >= 0 && bQ8z <= 10)
                {
                    temp_MemoryDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_LOW;
                }
                else if (bQ8z > 10 && bQ8z <= 50)
                {
                    temp_MemoryDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
                }
                else if (bQ8z > 50)
                {
                    temp_MemoryDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_HIGH;
                }
                else
                {
                    temp_MemoryDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
                }
            }
            catch (Exception ex)
            { }
            return temp_MemoryDamageLevel;
        }

        /// <summary>
        /// Applies the shared thresholds to RQ3E, the counter raised for item types 36–37 and
        /// 39–42.
        /// </summary>
        private RCPDamageLevel SetSystemDamageLevel()
        {
            RCPDamageLevel temp_SystemDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;

            try
            {
                if (RQ3E >= 0 && RQ3E <= 10)
                {
                    temp_SystemDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_LOW;
                }
                else if (RQ3E > 10 && RQ3E <= 50)
                {
                    temp_SystemDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
                }
                else if (RQ3E > 50)
                {
                    temp_SystemDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_HIGH;
                }
                else
                {
                    temp_SystemDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
                }
            }
            catch (Exception ex)
            { }

            return temp_SystemDamageLevel;
        }

        /// <summary>
        /// Applies the shared thresholds to IQ3Q, the counter raised for item types 27–33, 35, 38
        /// and 44.
        /// </summary>
        private RCPDamageLevel SetMiscDamageLevel()
        {
            RCPDamageLevel temp_MiscDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;

            try
            {
                if (IQ3Q >= 0 && IQ3Q <= 10)
                {
                    temp_MiscDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_LOW;
                }
                else if (IQ3Q > 10 && IQ3Q <= 50)
                {
                    temp_MiscDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
                }
                else if (IQ3Q > 50)
                {
                    temp_MiscDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_HIGH;
                }
                else
                {
                    temp_MiscDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
                }
            }
            catch (Exception ex)
            { }

            return temp_MiscDamageLevel;
        }

        /// <summary>
        /// Applies the shared thresholds to EQ3V, the counter raised for item types 1–13 and 16–23.
        /// </summary>
        private RCPDamageLevel SetInternetDamageLevel()
        {
            RCPDamageLevel temp_InternetDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;

            try
            {
                if (EQ3V >= 0 && EQ3V <= 10)
                {
                    temp_InternetDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_LOW;
                }
                else if (EQ3V > 10 && EQ3V <= 50)
                {
                    temp_InternetDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
                }
                else if (EQ3V > 50)
                {
                    temp_InternetDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_HIGH;
                }
                else
                {
                    temp_InternetDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
                }
            }
            catch (Exception ex)
            { }

            return temp_InternetDamageLevel;
        }

        /// <summary>
        /// Returns the worst of the four category levels. For example, EQ3V at 12 with the other
        /// counters at 0 gives MEDIUM, and with all four at 0 the result is LOW.
        /// </summary>
        private RCPDamageLevel CalculateOverallPCHealth()
        {
            RCPDamageLevel temp_OverallPCHealthDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;

            try
            {
                // The level methods only read the counters, so calling them again in each
                // condition gives the same answers within one evaluation.
                if (SetSystemDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_HIGH ||
                    SetInternetDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_HIGH ||
                    GetMemoryDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_HIGH ||
                    SetMiscDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_HIGH)
                {
                    temp_OverallPCHealthDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_HIGH;
                }
                else if (SetSystemDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_MEDIUM ||
                   SetInternetDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_MEDIUM ||
                   GetMemoryDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_MEDIUM ||
                   SetMiscDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_MEDIUM)
                {
                    temp_OverallPCHealthDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
                }
                else if (SetSystemDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_LOW ||
                  SetInternetDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_LOW ||
                  GetMemoryDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_LOW ||
                  SetMiscDamageLevel() == RCPDamageLevel.DAMAGE_LEVEL_LOW)
                {
                    temp_OverallPCHealthDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_LOW;
                }
                else
                {
                    temp_OverallPCHealthDamageLevel = RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
                }
            }
            catch (Exception ex)
            { }

            return temp_OverallPCHealthDamageLevel;
        }

        /// <summary>
        /// Turns the overall level into display text, with NOERRORS shown as Low just as
        /// GetDamageLevelText does. It returns an empty string only if an exception is logged.
        /// </summary>
        private string CalculateOverallPCHealthStatus()
        {
            string retResult = "";
            RCPDamageLevel currentlevel;
            try
            {
                currentlevel = CalculateOverallPCHealth();
                if (currentlevel == RCPDamageLevel.DAMAGE_LEVEL_HIGH)
                {
                    retResult = ResourceStrings.LoadString("RCP_PCHealthText_High");
                }
                else if (currentlevel == RCPDamageLevel.DAMAGE_LEVEL_MEDIUM)
                {
                    retResult = ResourceStrings.LoadString("RCP_PCHealthText_Medium");
                }
                else if (currentlevel == RCPDamageLevel.DAMAGE_LEVEL_LOW)
                {
                    retResult = ResourceStrings.LoadString("RCP_PCHealthText_Low");
                }
                else
                {
                    retResult = ResourceStrings.LoadString("RCP_PCHealthText_Low");
                }
            }
            catch (Exception ex)
            {
                NQ4T.SaveToFile(StringTable.Get(-918912688 ^ -919051690), ex.Message);
            }

            return retResult;
        }
    }
}
