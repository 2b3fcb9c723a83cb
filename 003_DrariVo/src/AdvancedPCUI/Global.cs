/*
 * Holds process-wide state and helpers shared across the UI: fixed file and folder paths, index
 * and flag fields, a scan counter, a log instance, and lookups for the per-user data folder,
 * install folder and a registry key root. The path fields are computed by static initialisers that
 * call GetAppDataFolder and GetStartupPath, so first use of Global can create folders on disk. Two
 * web helpers send GET requests over TLS 1.2 and deserialize the JSON reply, logging failures and
 * returning null or empty instead of throwing. NegateConverter, which negates an int binding
 * value, is defined alongside.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Data;
using Newtonsoft.Json;
using WelteRo.Core.Payment;


namespace AdvancedPCUI
{
    /// <summary>
    /// Contains all global declarations.
    /// </summary>
    public static class Global
    {
        #region Public Fields
        internal static bool IsBusy = false;

        /// <summary>
        /// Keep this above the path fields: static initialisers run in textual order and
        /// GetAppDataFolder reads ProductName, so a null here would make Path.Combine throw during
        /// type initialisation.
        /// </summary>
        public static string ProductName = "Advanced PC Cleanup";

        public static JdY.RdI Log = new JdY.RdI();

        public static string StartupArgument = string.Empty;


        public static string LoadValuesArgument = "loadvalues";
        public static string DelaySecondsArgument = "/delaysec";

        /// <summary>
        /// Resolved once when Global initialises, relative to the application base directory.
        /// </summary>
        public static string DriverDataFile = Path.Combine(GetStartupPath(), "driverdata.bin");

        /// <summary>
        /// GetAppDataFolder creates the product folder if missing, but the Backup subfolder itself
        /// is not created here.
        /// </summary>
        public static string BackupFolder = Path.Combine(GetAppDataFolder(), "Backup");

        public static string DwFolder = Path.Combine(GetAppDataFolder(), "DW");

        public static string ExclusionFile = Path.Combine(GetAppDataFolder(), "exc.xml");

        public static string DriverDataBackupFile = Path.Combine(GetStartupPath(), "DriverDataBackup.bin");
        public static string UserUpdatesFile = Path.Combine(GetStartupPath(), "UserUpdates.bin");
        public static string DisplayClassGuid = "4d36e968-e325-11ce-bfc1-08002be10318";
        public static string MediaClassGuid = "4d36e96c-e325-11ce-bfc1-08002be10318";
        public static string NetClassGuid = "4d36e972-e325-11ce-bfc1-08002be10318";
        public static string PrinterClassGuid = "4d36e979-e325-11ce-bfc1-08002be10318";
        /// <summary>
        /// All four indexes start at -1 until assigned.
        /// </summary>
        public static int FirstIndex = -1;
        public static int SecondIndex = -1;
        public static int ThirdIndex = -1;
        public static int FourthIndex = -1;
        public static bool FlagA = false;
        public static bool FlagB = false;
        public static bool FlagC = false;
        public static bool FlagD = false;
        public static bool FlagE = false;
        public static bool FlagF = false;
        public static bool FlagG = false;
        public static bool FlagH = false;
        /// <summary>
        /// Starts null, so readers of Count or Total must check for that first.
        /// </summary>
        public static ScanCount CurrentCount = null;
        public static StringBuilder SettingsBuffer = null;
        public static StringBuilder DataFolderBuffer = null;
        #endregion


        
        #region Static Constructors
        /// <summary>
        /// Runs after every static field initialiser above, so the paths are already set;
        /// DataFolderBuffer receives the same path GetAppDataFolder returns.
        /// </summary>
        static Global()
        {
            SettingsBuffer = new StringBuilder(cqVA.pqVB.xqU3());
            DataFolderBuffer = new StringBuilder(GetDataFolderRoot());
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Returns the product's application data folder, creating it if needed.
        /// </summary>
        /// <returns></returns>
        public static string GetAppDataFolder()
        {
            // Builds ApplicationData\company\product; CreateDirectory also creates the company
            // level when it is missing.
            string dataFolderRoot = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), Path.Combine(GetCompanyName(), ProductName));
            if (!Directory.Exists(dataFolderRoot))
                Directory.CreateDirectory(dataFolderRoot);

            return dataFolderRoot;
        }

        public static string GetStartupPath()
        {
            // Path.Combine with one argument returns it unchanged, so this is just the base
            // directory.
            string startupPath = Path.Combine((AppDomain.CurrentDomain.BaseDirectory));
            if (!Directory.Exists(startupPath))
                Directory.CreateDirectory(startupPath);

            return startupPath;
        }

        /// <summary>
        /// Only formats a path string and never opens or checks the registry; if formatting throws,
        /// the message is logged and an empty string is returned.
        /// </summary>
        public static string VersionIndependentCommonRootRegKey
        {
            get
            {
                try
                {
                    string rootRegKey = string.Format(@"HKEY_LOCAL_MACHINE\Software\{0}\{1}", GetCompanyName(), ProductName);
                    return rootRegKey;
                }
                catch (Exception ex)
                {
                    Log.cV6(string.Format("cGlobal|VersionIndependentCommonRootRegKey|{0}", ex.Message));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same path as GetAppDataFolder, but a TypeInitializationException is swallowed: if it
        /// came from CreateDirectory the combined path is still returned, if from Path.Combine the
        /// empty string is; other exceptions propagate to the caller, here the static constructor.
        /// </summary>
        public static string GetDataFolderRoot()
        {
            string dataFolderRoot = string.Empty;
            try
            {
                dataFolderRoot = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), Path.Combine(GetCompanyName(), ProductName));
                if (!Directory.Exists(dataFolderRoot))
                    Directory.CreateDirectory(dataFolderRoot);
            }
            catch (TypeInitializationException)
            { }
            return dataFolderRoot;
        }

        public static string GetCompanyName()
        {
            string company = "Drarotec";
            return company;
        }

        /// <summary>
        /// Builds the query from data: the first entry adds key=value and later entries append only
        /// ",value", so pairs (a,1), (b,2), (c,3) give "a=1,2,3"; null or empty data sends just
        /// "url?". Values are not URL-encoded, and any network, HTTP or JSON failure is logged and
        /// yields null.
        /// </summary>
        public static ProductInfo GetWebApiResponse(List<ProductRequest> data, String webApiUrl)
        {
            ProductInfo list = null;
            try
            {
                // This sets the protocol for the whole process, not just this request, replacing
                // any earlier setting.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                using (var WebClient = new WebClient())
                {
                    WebClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                    string queryStr = "";
                    if (data != null)
                    {
                        foreach (var requestParameter in data)
                        {
                            if (queryStr.Length == 0)
                            {
                                queryStr = requestParameter.key + "=" + requestParameter.value;
                            }
                            else
                            {
                                queryStr = queryStr + "," + requestParameter.value;
                            }


                        }

                    }
                    string wResponseJoin = WebClient.DownloadString(webApiUrl + "?" + queryStr);
                    list = JsonConvert.DeserializeObject<ProductInfo>(wResponseJoin);
                }
            }
            catch (Exception ex)
            {
                Log.YVq("GetWebApiResponse", ex);
            }
            return list;
        }

        /// <summary>
        /// queryStr is appended after "?" as given; the reply must be a JSON string literal, so a
        /// body of "abc" in quotes yields abc, and a failure is logged under the GetWebApiResponse
        /// label and leaves the empty string.
        /// </summary>
        public static string GetWebApiValue(string apiUrl, string queryStr)
        {
            string value = string.Empty;
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                using (var WebClient = new WebClient())
                {
                    WebClient.Headers[HttpRequestHeader.ContentType] = "application/json";

                    string wResponseJoin = WebClient.DownloadString(apiUrl + "?" + queryStr);
                    value = JsonConvert.DeserializeObject<string>(wResponseJoin);
                }
            }
            catch (Exception ex)
            {
                Log.YVq("GetWebApiResponse", ex);
            }
            return value;
        }
        #region Public Classes

        /// <summary>
        /// Plain holder for two ints; nothing here keeps Count within Total.
        /// </summary>
        public class ScanCount
        {
            #region Public Properties

            public int Count { get; set; }

            public int Total { get; set; }

            #endregion Public Properties
        }

        #endregion Public Classes

        #endregion Public Methods
        /// <summary>
        /// Returns a quarter of result rounded up through double: 10 gives ceil(2.5) = 3, 4 gives
        /// 1, -10 gives ceil(-2.5) = -2. Values beyond 2^53 lose precision in the double step; on
        /// any exception the original value is returned.
        /// </summary>
        internal static long Take25PercentResult(long result)
        {
            long newresult = result;
            try
            {
                double weight = result;
                weight = System.Math.Ceiling(weight * 0.25);
                newresult = (long)weight;

            }
            catch (Exception ex)
            {
                Log.YVq("take25PerResult() ", ex);
            }
            return newresult;
        }
    }
}

namespace AdvancedPCUI.Converters
{
    class NegateConverter : IValueConverter
    {
        /// <summary>
        /// Unboxes value directly as int, so a boxed double or long throws InvalidCastException and
        /// null throws NullReferenceException; 5 becomes -5, and int.MinValue stays itself under
        /// the default unchecked arithmetic.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            int val = (int)value;

            int res = val * (-1);


            return res;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
