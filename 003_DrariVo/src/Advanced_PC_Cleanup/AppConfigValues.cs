/*
 * Holds shared settings and helpers that prepare and control a companion notifier program. It
 * writes a settings INI file for the notifier, records system details in the registry, and creates
 * or removes the notifier's scheduled tasks. The task names are static fields built from the
 * product name when the type loads, and the task, registry and INI helpers all read them.
 * UpdateOtherProductNotificationSettings turns notifications on or off: it runs RunHelperApp and,
 * only when that succeeds, CheckBaseUID. TriggerNotifierReloadEventOnLogon later stores an event
 * code in the registry and starts the trigger task on demand.
 */
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;

namespace Advanced_PC_Cleanup
{
    /// <summary>
    /// Static class, so the DefaultValueFromRegistry extension methods declared inside it work on
    /// any RegistryKey. All other members are shared static state and helpers.
    /// </summary>
    public static class AppConfigValues
    {
        /// <summary>
        /// When true, getActualData decodes its input with getPlaintText. With the default false,
        /// getActualData returns text unchanged.
        /// </summary>
        public static bool verbose = false;

        public static bool isDebugLoggingEnabled = true;

        /// <summary>
        /// Section name under which CreateNotifierPriconfigIni writes every key of the INI file.
        /// </summary>
        public static string rootDirRegKeyName = "notifierStrings";
        /// <summary>
        /// Must stay above the three names below, because static field initializers run in textual
        /// order; declared after them, it would still be null and be left out of the names. It is
        /// also the name of the registry subkey that holds the notifier values.
        /// </summary>
        public static string notifierProductFolderExeName = "Notifier";

        public static ProductInfoHelper productInfoHelper = new ProductInfoHelper();

        /// <summary>
        /// Task names are the product name plus Notifier, with a suffix on two of them. For a
        /// product named X they are XNotifier, XNotifier_startup and XNotifier_trigger.
        /// </summary>
        public static string notifierHelperApp = string.Format("{0}{1}", ProductInfo.GetProductName(), notifierProductFolderExeName);
        public static string startupTaskName = string.Format("{0}{1}{2}", ProductInfo.GetProductName(), notifierProductFolderExeName, "_startup");
        public static string eventTriggeredTaskName = string.Format("{0}{1}{2}", ProductInfo.GetProductName(), notifierProductFolderExeName, "_trigger");

        /// <summary>
        /// Reasons for starting the notifier. TriggerNotifierReloadEventOnLogon stores the chosen
        /// value plus one in the registry. FirstRun and FirstInstall have the same value 4, so they
        /// store the same number.
        /// </summary>
        public enum EventSource
        {
            WhenEverYouCanStart = 0,
            Restart = 1,
            Daily = 2,
            FirstRun = 4,
            FirstInstall = 4,
            AfterScanCompleted = 8,
            AppLaunch = 16,
            Unlock = 32,
            AfterUpdateInstall = 64,
            AppCrashEventTrigger = 128,
            AfterClean = 256,
        }

        /// <summary>
        /// Rebuilds notifier.ini in the product data folder, then records system details in the
        /// registry. Any failure is logged, skips the remaining writes and is not thrown.
        /// </summary>
        public static void CreateNotifierPriconfigIni()
        {
            try
            {
                string notifierpriconfigfile = PathHelper.Combine(productInfoHelper.GetProductDataStorageFolder(), "notifier.ini");
                // The old file is deleted first so keys from an earlier run do not linger. If the
                // delete fails, the error is ignored and writing continues against the existing
                // file.
                if (File.Exists(notifierpriconfigfile))
                {
                    try
                    {
                        File.Delete(notifierpriconfigfile);
                    }
                    catch (Exception ex)
                    { }
                }

                if (!Directory.Exists(Path.GetDirectoryName(notifierpriconfigfile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(notifierpriconfigfile));

                IISPropertyHelper MyIni = new IISPropertyHelper(notifierpriconfigfile);

                // lang_code below asks the language data for the selected language, so the
                // language data is created and loaded here when no instance exists yet.
                if (AppLanguagesData.Instance == null)
                {
                    AppLanguagesData.Instance = new AppLanguagesData();
                    AppLanguagesData.Instance.LoadLanguages();
                }

                // Boolean flags are stored as the strings 1 and 0. utm_term is always empty and
                // ntrialdaysremains is always 0.
                Dictionary<string, string> keyValueToAdd = new Dictionary<string, string>() {
                {"utm_source",LicenceValue.utm_source}, {"utm_medium",LicenceValue.utm_medium},{"utm_campaign",LicenceValue.utm_campaign},{"affiliateid",LicenceValue.affid},
                {"x-at",LicenceValue.x_at},
                {"isreg",ProductInfo.AppData.IsCouponApplied==true?"1":"0"},{"isexpired",ProductInfo.AppData.IsTrialExpired==true?"1":"0"},
                {"utm_term", ""},   {"utm_updt",ProductInfo.GetLastUpdatedDate()},{"utm_updatedate",ProductInfo.GetUpdatedDate()},
                {"utm_days",ProductInfo.GetTrialPeriod()},{"utm_nagdays",ProductInfo.GetDaysLeftForTrialExpired()},
                {"lang_code",AppLanguagesData.Instance.GetSelectedLanguage()},{"macid",string.Concat(MiscFunction.GetStrHash())},
                {"tid",ProductInfo.tid.ToString()},{"ec",ProductInfo.ec},
                {"productid",ProductInfo.pid.ToString()},{"productname",ProductInfo.GetProductName()},
                {"FINALPARAMS",Convert.ToString(ProductInfo.DefaultStringFromRegistry("additionalparamfromapp",""))},
                {"RegPathWithoutHive",ProductInfo.GetProductRootKeyWithoutHive()},
                {"RegHive",Registry.CurrentUser.ToString()},
                {"FirstInstallDate",ProductInfo.CustomInstallAppData.GetFirstInstallDate()},
                {"registerdate",ProductInfo.CustomInstallAppData.GetRegisterDate()},
                { "ntrialdaysremains","0"}
            };

                var setupType = ProductInfo.GetSetupType();
                // Only this setup type adds a regtype entry; for other setup types the key is
                // absent from the file.
                if (setupType == SetupInfo.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    keyValueToAdd.Add("regtype", "nl");
                }

                // Keys are upper-cased on write, so utm_source is stored as UTM_SOURCE under the
                // notifierStrings section.
                foreach (var item in keyValueToAdd)
                {
                    MyIni.DoWriteString(rootDirRegKeyName, item.Key.ToUpper(), item.Value);
                }

                // Reached only after every INI key was written, because an exception earlier jumps
                // straight to the catch.
                WriteSystemInfoInRegistry();
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("CreateIni:: ", ex);
            }
        }

        /// <summary>
        /// Copies OS name, RAM, processor, model and manufacturer into the product root registry
        /// key. The manufacturer is stored as a DWORD of its numeric value and the others as
        /// strings. A failure on one value skips the values after it.
        /// </summary>
        public static void WriteSystemInfoInRegistry() {
            try
            {
                ProductInfo.SetRootAppValue("OSFriendlyName", SystemDetailsInfo.OSFriendlyName, RegistryValueKind.String);
                ProductInfo.SetRootAppValue("RAM", SystemDetailsInfo.RamCapacity, RegistryValueKind.String);
                ProductInfo.SetRootAppValue("ProcessorName", SystemDetailsInfo.ProcessorName, RegistryValueKind.String);
                ProductInfo.SetRootAppValue("Model", SystemDetailsInfo.Model, RegistryValueKind.String);
                ProductInfo.SetRootAppValue("Manufacturer", (Int32)SystemDetailsInfo.manufacturer, RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("WriteSystemInfoInRegistry:: ", ex);
            }
        }

        /// <summary>
        /// Returns the result of RunHelperApp alone. The BaseUID step runs only when RunHelperApp
        /// succeeded, and its own result is ignored.
        /// </summary>
        public static Boolean UpdateOtherProductNotificationSettings(Boolean notificationChecked)
        {            
            Boolean taskOpSuccess = false;
            try
            {
                taskOpSuccess = RunHelperApp(notificationChecked);

                if (taskOpSuccess == true)
                {
                    CheckBaseUID(notificationChecked);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("UpdateOtherProductNotificationSettings:: ", ex);
            }
            return taskOpSuccess;
        }
        

        /// <summary>
        /// When enabling, registers three scheduled tasks that run the notifier executable from the
        /// application folder; when disabling, deletes those tasks and ends the notifier's
        /// processes. CreateTask throws instead of logging, so a failure there lands in the catch
        /// below and returns false, with any earlier task already registered.
        /// </summary>
        public static Boolean RunHelperApp(Boolean notificationChecked)
        {
            Boolean notifierStatus = false;
            string isstartupTaskName = AppConfigValues.startupTaskName;
            string nottificationTaskName = AppConfigValues.notifierHelperApp;
            string seventTriggeredTaskName = AppConfigValues.eventTriggeredTaskName;
            try
            {
                {
                    var strassemblyLocation = Path.Combine(Application.StartupPath, ProductInfo.NotifierExeName);                    
                    if (notificationChecked)
                    {
                        // Logon task with a one-minute delay. Passing MinValue and MaxValue tells
                        // CreateTaskOnLogon to leave both boundaries unset.
                        CreateTaskOnLogon(isstartupTaskName, null, strassemblyLocation, "startup", 1, DateTime.MinValue, DateTime.MaxValue);
                        // Time trigger whose start lies one minute in the past, passing only the
                        // neweventtrigger argument.
                        CreateTask(nottificationTaskName, null, strassemblyLocation, "neweventtrigger",
                            DateTime.Now.AddMinutes(-1), DateTime.MaxValue);

                        // Starts ten seconds from now with both arguments. This is the task that
                        // TaskExists and TriggerNotifierReloadEventOnLogon look up by
                        // eventTriggeredTaskName.
                        CreateTask(seventTriggeredTaskName, null, strassemblyLocation, "startup neweventtrigger",
                            DateTime.Now.AddSeconds(10), DateTime.MaxValue);
                    }
                    else
                    {                        
                        // DeleteTask skips missing tasks and swallows its own errors, so all three
                        // deletions and the kill run even if a task was never created.
                        DeleteTask(isstartupTaskName);
                        DeleteTask(nottificationTaskName);
                        DeleteTask(seventTriggeredTaskName);

                        KillTray(ProductInfo.NotifierExeName);
                    }

                    notifierStatus = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("RunHelperApp:: ", ex);
            }
            return notifierStatus;
        }
        /// <summary>
        /// Ends every running process whose name matches strName. The catch sits outside the loop,
        /// so a failure on one process leaves the remaining processes running, and nothing is
        /// reported.
        /// </summary>
        public static void KillTray(string strName)
        {
            try
            {
                Process[] objProcesses = System.Diagnostics.Process.GetProcessesByName(strName);

                for (int i = 0; i < objProcesses.Length; i++)
                {
                    var currentProcess = objProcesses[i];
                    currentProcess.Kill();
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Manages the BaseUID value under the notifier's HKCU key. The value is changed only when
        /// it is empty or already equals this product's name, compared case-insensitively; any
        /// other name is left alone. Returns true only when enabling wrote the value, so disabling
        /// always returns false.
        /// </summary>
        public static Boolean CheckBaseUID(Boolean enableBaseUID)
        {
            Boolean success = false;
            try
            {
                string rootkey = "";
                RegistryKey notifierKey = Registry.CurrentUser.OpenSubKey(@"Software\Drarotec\" + notifierProductFolderExeName, true);
                if (notifierKey != null)
                {
                    // Returns null when the value is absent, and the check below treats null like
                    // empty.
                    rootkey = notifierKey.DefaultValueFromRegistry<string>("BaseUID");
                }

                if (string.IsNullOrEmpty(rootkey) || string.Compare(rootkey, ProductInfo.GetProductName(), true) == 0)
                {
                    if (enableBaseUID == true)
                    {
                        // SetRegistryValue creates the key when it is missing, so this write works
                        // even when notifierKey was null.
                        SetRegistryValue(Registry.CurrentUser, @"Software\Drarotec\" + notifierProductFolderExeName, "BaseUID", ProductInfo.GetProductName());

                        rootkey = Registry.CurrentUser.OpenSubKey(@"Software\Drarotec\" + notifierProductFolderExeName).DefaultValueFromRegistry<string>("BaseUID");
                        success = true;
                    }
                    else
                    {
                        // A non-empty rootkey can only have been read through an open notifierKey,
                        // so notifierKey is not null here.
                        if (!string.IsNullOrEmpty(rootkey))
                        {
                            notifierKey.DeleteValue("BaseUID");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("CheckBaseUID:: ", ex);
            }

            return success;
        }

        /// <summary>
        /// Writes a string value, opening the key for writing or creating it when it is missing.
        /// Errors are logged and not thrown, so callers cannot tell whether the write happened.
        /// </summary>
        public static void SetRegistryValue(RegistryKey root, string key, string name, string value)
        {
            RegistryKey setKey = null;
            try
            {
                setKey = root.OpenSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (setKey == null)
                {
                    setKey = root.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }

                setKey.SetValue(name, value, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("SetRegistryValue:: ", ex);
            }
            finally
            {
                if (setKey != null)
                    setKey = null;
            }
        }

        /// <summary>
        /// Uses default(T) as the fallback, for example null for string and 0 for int.
        /// </summary>
        public static T DefaultValueFromRegistry<T>(this RegistryKey key, string name)
        {
            T defaultValue = default(T);
            return key.DefaultValueFromRegistry(name, defaultValue);
        }

        /// <summary>
        /// Converts a registry value to T in this order: a missing value returns defaultValue; a
        /// value already of type T is cast; a string target uses ToString; any other type is parsed
        /// with a public static TryParse(string, out T) found by reflection. For T = int, a
        /// REG_DWORD is already an int and is cast directly, while the string 42 is parsed to 42.
        /// If T has no such TryParse, defaultValue is returned.
        /// </summary>
        public static T DefaultValueFromRegistry<T>(this RegistryKey key, string name, T defaultValue)
        {
            var value = key.GetValue(name, defaultValue);
            if (value == null)
            {
                return defaultValue;
            }
            else if (value is T)
            {
                return (T)value;
            }
            else if (typeof(T) == typeof(string))
            {
                value = value.ToString();
                return (T)value;
            }
            else
            {
                System.Type[] paramTypes = new System.Type[] { typeof(string), typeof(T).MakeByRefType() };
                var parseFunction = typeof(T).GetMethod("TryParse", paramTypes);

                if (parseFunction == null)
                {
                    return defaultValue;
                }
                else
                {
                    // The second slot carries the out parameter. After Invoke it holds the parse
                    // result. On a failed parse it holds default(T) set by TryParse, not
                    // defaultValue, for example 0 for text that is not a valid int.
                    var arguments = new object[] { value.ToString(), defaultValue };
                    parseFunction.Invoke(null, arguments);
                    return (T)arguments[1];
                }
            }
        }

        /// <summary>
        /// Returns data unchanged unless verbose is set. With verbose on, input that is not Base64
        /// yields an empty string from getPlaintText.
        /// </summary>
        public static string getActualData(string data)
        {
            try
            {
                if (AppConfigValues.verbose == true)
                {
                    return getPlaintText(data);
                }

                return data;
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("getActualData:: ", ex);
            }
            return data;
        }

        /// <summary>
        /// Decodes Base64, inverts every bit of each byte and reads the result as UTF-8; for
        /// example, byte 0xBE becomes 0x41, the letter A. Invalid input returns an empty string
        /// because the exception is swallowed.
        /// </summary>
        public static String getPlaintText(string logText)
        {
            List<byte> readValue = null;
            try
            {
                readValue = new List<byte>();
                var obfuscatedBytes = Convert.FromBase64String(logText);

                for (int i = 0; i < obfuscatedBytes.Length; i++)
                {
                    var currentByte = obfuscatedBytes[i];
                    readValue.Add((byte)~currentByte);
                }

                var tempStr = Encoding.UTF8.GetString(readValue.ToArray());
                return tempStr;
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Clears the working buffer whether decoding succeeded or failed.
                if (readValue != null)
                    readValue.Clear();
                readValue = null;
            }
            return "";
        }

        /// <summary>
        /// Reads the registry value bShowPricePlans once and caches whether it is above zero; later
        /// reads use the cache. The setter writes the registry and the cache together so they stay
        /// in step.
        /// </summary>
        public static bool hotfixFreePreviewUI
        {
            get
            {
                if (!_hotfixFreePreviewUI.HasValue)
                {
                    _hotfixFreePreviewUI = Convert.ToInt32(ProductInfo.DefaultStringFromRegistry("bShowPricePlans", 0)) > 0;
                }
                // After the first read the cache always holds a value, so this returns false only
                // when the stored number was 0 or less.
                if (_hotfixFreePreviewUI.HasValue && _hotfixFreePreviewUI == false)
                {
                    return false;
                }
                return true;
            }
            set
            {
                ProductInfo.SetRootAppValue("bShowPricePlans", value == true ? 1 : 0, RegistryValueKind.DWord);
                _hotfixFreePreviewUI = value;
            }
        }

        private static bool? _hotfixFreePreviewUI = null;

        #region ForNotifier
        /// <summary>
        /// Writes one value into the Notifier subkey under the product root key in HKCU, creating
        /// that subkey when it is missing. If the product root key does not exist, nothing is
        /// written, and errors go only to the debug log.
        /// </summary>
        public static void SetUserAppDataRootRegistryValueNotifier(string name, object value, RegistryValueKind valueKind)
        {
            try
            {
                RegistryKey productRootKey = Registry.CurrentUser.OpenSubKey(ProductInfo.GetProductRootKeyWithoutHive(), true);
                if (productRootKey != null)
                {
                    RegistryKey notifierKey = productRootKey.CreateSubKey(notifierProductFolderExeName);
                    if (notifierKey != null)
                    {
                        // Registry.SetValue takes the full key path, which notifierKey.Name
                        // provides including the hive name.
                        Registry.SetValue(notifierKey.Name, name, value, valueKind);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogDebug("SetUserAppDataRootRegistryValueNotifier | Exception | " + ex.Message);
            }
        }

        /// <summary>
        /// Stores the reason in EventSource and starts the event-triggered task now; if the task is
        /// not found, nothing happens. The stored number is the enum value plus one, so
        /// WhenEverYouCanStart (0) is stored as 1 and AfterScanCompleted (8) as 9.
        /// </summary>
        public static void TriggerNotifierReloadEventOnLogon(EventSource eventSource)
        {
            try
            {
                if (TaskExists(AppConfigValues.eventTriggeredTaskName) == true)
                {
                    SetUserAppDataRootRegistryValueNotifier("EventSource", (int)eventSource + 1, RegistryValueKind.DWord);

                    Process proc = new Process();
                    // schtasks /RUN starts the task immediately, whatever its triggers. Quotes are
                    // stripped from the name so they cannot break the quoted argument.
                    proc.StartInfo.FileName = "schtasks.exe";
                    proc.StartInfo.Arguments = string.Format(@"/RUN /tn ""{0}""", AppConfigValues.eventTriggeredTaskName.Replace("\"", ""));
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.Start();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("triggerNotifier:: ", ex);
            }
        }
        
        /// <summary>
        /// Checks for a scheduled task by name. On Windows with a major version above 5 it runs
        /// schtasks /query and searches the lower-cased output. On older versions it looks for a
        /// value of that name under the current user's Run key. Any error returns false.
        /// </summary>
        public static bool TaskExists(string taskName)
        {
            try
            {
                System.Version vista = Environment.OSVersion.Version;
                if (vista.Major > 5)
                {
                    ProcessStartInfo procStartInfo = new ProcessStartInfo();
                    procStartInfo.FileName = @"schtasks.exe";
                    procStartInfo.UseShellExecute = false;
                    procStartInfo.CreateNoWindow = true;
                    procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procStartInfo.Arguments = @"/query /TN """ + taskName.Replace("\"", "") + @"""";
                    procStartInfo.RedirectStandardOutput = true;
                    using (Process process = Process.Start(procStartInfo))
                    using (System.IO.StreamReader reader = process.StandardOutput)
                    {
                        string result = reader.ReadToEnd().ToLower();
                        // The name is cut to its first 40 characters before matching, so two names
                        // that share those 40 characters both count as found.
                        if (taskName.Length > 40)
                        {
                            taskName = taskName.Substring(0, 40);
                        }

                        // This is a substring match, so any output that contains the name counts
                        // as found.
                        if (result.Contains(taskName.ToLower()))
                        {
                            return true;
                        }

                        return false;
                    }
                }
                else
                {
                    // If the Run key cannot be opened, the GetValue call on null throws and the
                    // catch returns false.
                    RegistryKey runRegistryKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run\");
                    var key = Convert.ToString(runRegistryKey.GetValue(taskName));
                    if (string.IsNullOrEmpty(key))
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("AppFunctions:: TaskExistance: ", ex);
            }

            return false;
        }

        /// <summary>
        /// Registers a task in the scheduler's root folder with one time trigger between the two
        /// boundaries and one action that runs assemblyPath with arguments. Unlike
        /// CreateTaskOnLogon, it has no catch, so scheduler errors reach the caller.
        /// </summary>
        public static void CreateTask(string taskName, string description, string assemblyPath, string arguments,
            DateTime startBoundaryPoint, DateTime endBoundaryPoint, long expireTicks =0)
        {
            using (TaskService ts = new TaskService())
            {
                TaskDefinition td = ts.NewTask();
                td.RegistrationInfo.Description = description;
                ExceptionLogger.Log("Environment.OSVersion.Version.Major:: {0}", Environment.OSVersion.Version.Major.ToString());
                // The highest run level is requested only on Windows with a major version above 5.
                if (Environment.OSVersion.Version.Major > 5)
                {
                    td.Principal.RunLevel = TaskRunLevel.Highest;
                }

                TimeTrigger startboundarytrigger = new TimeTrigger();
                startboundarytrigger.StartBoundary = startBoundaryPoint;
                startboundarytrigger.EndBoundary = endBoundaryPoint;
                td.Triggers.Add(startboundarytrigger);
                // A positive expireTicks makes the task delete itself that long after it expires,
                // and makes it run as soon as possible if its start time was missed. Zero or a
                // negative value leaves both settings at their defaults.
                if (expireTicks > 0)
                {
                    td.Settings.DeleteExpiredTaskAfter = TimeSpan.FromTicks(expireTicks);                    
                    td.Settings.StartWhenAvailable = true;
                }

                td.Actions.Add(new ExecAction(assemblyPath, arguments, null));                
                ts.RootFolder.RegisterTaskDefinition(taskName, td);
            }
        }

        /// <summary>
        /// Registers a task that a user logon triggers after delayInMinute minutes.
        /// DateTime.MinValue or MaxValue for a boundary leaves that boundary unset. A non-empty
        /// description becomes the trigger's Id, not the task description. Errors are logged and
        /// not thrown.
        /// </summary>
        public static void CreateTaskOnLogon(string taskName, string description, string assemblyPath, string arguments,
            int delayInMinute, DateTime startBoundaryPoint, DateTime endBoundaryPoint)
        {
            try
            {                
                using (TaskService ts = new TaskService())
                {
                    TaskDefinition td = ts.NewTask();
                    if (Environment.OSVersion.Version.Major > 5)
                    {
                        td.Principal.RunLevel = TaskRunLevel.Highest;
                    }

                    LogonTrigger lotrigger = new Microsoft.Win32.TaskScheduler.LogonTrigger();
                    lotrigger.Delay = new TimeSpan(0, delayInMinute, 0);
                    if (startBoundaryPoint != DateTime.MinValue && startBoundaryPoint != DateTime.MaxValue)
                    {
                        lotrigger.StartBoundary = startBoundaryPoint;
                    }

                    if (!string.IsNullOrEmpty(description))
                    {
                        lotrigger.Id = description;
                    }

                    if (endBoundaryPoint != DateTime.MinValue && endBoundaryPoint != DateTime.MaxValue)
                    {
                        lotrigger.EndBoundary = endBoundaryPoint;
                    }

                    td.Triggers.Add(lotrigger);

                    if (td.Actions.Count == 0)
                    {
                        td.Actions.Add(new ExecAction(assemblyPath, arguments, null));
                    }

                    ts.RootFolder.RegisterTaskDefinition(taskName, td);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.error("CreateTaskOnLogon:: ", ex);
            }
        }

        /// <summary>
        /// Removes a task from the root folder when GetTask finds it. Any error is swallowed, so
        /// callers cannot tell whether the task was removed.
        /// </summary>
        public static void DeleteTask(string taskName)
        {
            try
            {
                using (TaskService ts = new TaskService())
                {
                    if (ts.GetTask(taskName) != null)
                    {
                        ts.RootFolder.DeleteTask(taskName);
                    }
                }
            }
            catch(Exception ex)
            {

            }
        }
        #endregion
    }
}
