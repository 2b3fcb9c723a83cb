/*
 * Holds the program's shared static settings and helpers. It builds install and log paths from the
 * executing assembly's company and product attributes, maps combo-box text to query codes,
 * converts enum values to and from their Description text, and defines the startup-entry record
 * with its status enums. The path fields call the attribute getters while the class is first
 * initialized, so the assembly must carry the company and product attributes before any member is
 * touched.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Reflection;
using System.ComponentModel;
using System.IO;

namespace DrariVo
{
    public static class Constants
    {
        /// <summary>
        /// Combines the roaming application-data folder with a company subfolder and then a product
        /// subfolder, e.g. company "A" and product "B" give ApplicationData\A\B.
        /// </summary>
        public static string DrariVoInstallDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            System.IO.Path.Combine(GetCompanyName(),
            GetProductName()));
        public static string ScanDatabaseName = "ScanDatabase.db";
        /// <summary>
        /// Ends in "where", so callers must append a condition before running it; it sums the size
        /// column of the files table.
        /// </summary>
        public static string fileSizeQuery = "select SUM(size) from files where";

        public enum ePlatform
        {
            X86,
            X64,
            Unknown
        }
        /// <summary>
        /// Depends on whether the operating system is 64-bit, not the running process, so it is
        /// only ever X64 or X86.
        /// </summary>
        public static ePlatform Platform = Environment.Is64BitOperatingSystem ? ePlatform.X64 : ePlatform.X86;
        /// <summary>
        /// Shares the value 0 with the default branch of GetSQLQueryType, so unmatched text maps to
        /// this code.
        /// </summary>
        public static int Unknown = 0;

        /// <summary>
        /// Looks up the enum field named by the value's ToString and returns its first Description
        /// text, else the name itself, e.g. eFilePlateform.X64 gives "64 bit" and
        /// eCurrentStatus.Enabled gives "Enabled".
        /// </summary>
        public static string GetEnumDescription(System.Enum enumObj)
        {
            FieldInfo fieldInfo = enumObj.GetType().GetField(enumObj.ToString());
            DescriptionAttribute[] attribArray = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attribArray != null && attribArray.Length > 0)
            {
                return attribArray[0].Description;
            }
            return enumObj.ToString();
        }
        /// <summary>
        /// Works as the reverse of GetEnumDescription. A field that has a Description matches only
        /// on that text, so "Good" gives eScanStatus.Clean but "Clean" matches nothing. When
        /// nothing matches, it returns default(T), which is the zero member such as NotScanned and
        /// cannot be told apart from a real match.
        /// </summary>
        public static T GetValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo field in fields)
            {
                if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    if (attribute.Description == description)
                        return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }
            }
            return default(T);
        }

        /// <summary>
        /// Matching is exact and case-sensitive against the listed texts, and it returns 1 to 3 or
        /// Unknown (0).
        /// </summary>
        public static int GetSQLQueryType(string comboBox1Text)
        {
            switch (comboBox1Text)
            {
                case "Scan Database":
                    return Constants.ScanDB;
                case "Update Check":
                    return Constants.UpdateCheck;
                case "Update History":
                    return Constants.UpdateHistory;
                default:
                    return Constants.Unknown;
            }
        }
        /// <summary>
        /// These codes must stay distinct from each other and from Unknown for GetSQLQueryType to
        /// be unambiguous.
        /// </summary>
        public static int ScanDB = 1;
        public static int UpdateCheck = 2;
        public static int UpdateHistory = 3;

        #region Version informations
        /// <summary>
        /// Indexes [0] on the attribute array, so it throws if the assembly has no company
        /// attribute; the other getters below follow the same pattern.
        /// </summary>
        public static string GetCompanyName()
        {
            var company = ((AssemblyCompanyAttribute)Assembly.GetExecutingAssembly().
                GetCustomAttributes(typeof(AssemblyCompanyAttribute), true)[0]).Company;
            return company;
        }
        public static string GetFullCompanyName() { return "Norrelor"; }
        public static string GetProductDescription()
        {
            var product = ((AssemblyDescriptionAttribute)Assembly.GetExecutingAssembly().
                 GetCustomAttributes(typeof(AssemblyDescriptionAttribute), true)[0]).Description;
            return product;
        }
        public static string GetProductVersion()
        {
            var version = ((AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().
                 GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0]).Version;
            return version;
        }
        public static string GetProductName()
        {
            var version = ((AssemblyProductAttribute)Assembly.GetExecutingAssembly().
                 GetCustomAttributes(typeof(AssemblyProductAttribute), true)[0]).Product;
            return version;
        }
        public static string GetCopyright()
        {
            var cpy = ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().
                 GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0]).Copyright;
            return cpy;
        }
        public static string GetCopyrightWithoutCompanyName()
        {
            var cpy = ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().
                 GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0]).Copyright;
            var cpyWOCom = cpy.Replace(GetCompanyName(), "");
            return cpyWOCom;
        }
        #endregion

        #region URL and File variables
        public static string[] StartUpLocations = { "", "", "", "", "", "" };
        /// <summary>
        /// Kept in the same order as eScanStatus (0, 1, 2), so an eScanStatus value cast to int
        /// indexes its label.
        /// </summary>
        public static string[] ScanStatus = { @"Not Scanned", @"Infected", @"Good" };
        public static string[] ValId = { "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Sits under the machine-wide common application-data folder, shared by all users.
        /// </summary>
        public static string drariVoUpdateFilesLog = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                            Path.Combine(GetCompanyName(),
                                         GetProductName())),
                                       "log.txt");
        /// <summary>
        /// Has no root folder, so it resolves against the process's current working directory when
        /// used.
        /// </summary>
        public static string ApplicationDashUpdateLog = Path.Combine(Path.Combine(GetCompanyName(),
                                                                                  GetProductName()),
                                                                     "log.txt");
        #endregion

        //Class to store startup items
        public class StartupItems
        {
            public int Result { get; set; }
            public eCurrentStatus Status { get; set; }
            public string Item { get; set; }
            public string FilePath { get; set; }
            /// <summary>
            /// 0 -> Not Scanned
            /// 1 -> Infected
            /// 2 -> Good
            /// </summary>
            public eScanStatus ScanStatus { get; set; }
            public string Command { get; set; }
            public eFilePlateform Platform { get; set; }
            public string Publisher { get; set; }
            public string UserType { get; set; }
            public eScheduleLocation Location { get; set; }
            public string RegItem { get; set; }
            public bool Wow6432Node { get; set; }
            public string RegPath { get; set; }
            public int RegistryHive { get; set; }
            public bool IsChecked { get; set; }
            public System.Drawing.Icon Icon { get; set; }
            /// <summary>
            /// Is a plain field independent of IsChecked, so both can be false at once.
            /// </summary>
            public bool IsUnChecked = false;

            /// <summary>
            /// Two items are equal only when Item and UserType match exactly and the path strings
            /// match ignoring case.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is StartupItems))
                    return false;
                else
                    return ((StartupItems)obj).Item.Equals(this.Item) && ((StartupItems)obj).UserType.Equals(this.UserType)
                        && ((StartupItems)obj).RegPath.ToLower().Equals(this.RegItem.ToLower());
            }
            /// <summary>
            /// Uses only Item and UserType, both of which Equals also compares, so equal items
            /// always produce equal hashes.
            /// </summary>
            public override int GetHashCode()
            {
                return this.Item.GetHashCode() ^ this.UserType.GetHashCode();
            }
        }

        #region Status Enums
        public enum eCurrentStatus
        {
            Disabled,
            Enabled
        }
        public enum eFilePlateform
        {
            [Description("")]
            Unknown,
            [Description("32 bit")]
            X86,
            [Description("64 bit")]
            X64
        }
        public enum eResult
        {
            FAIL,
            SUCCESS,
            ITEMEXISTS,
            /// <summary>
            /// Holds the same value 2 as ITEMEXISTS, so the two compare equal. ITEMRUNNING is set
            /// to 4, which leaves 3 unassigned.
            /// </summary>
            ITEMNOTEXISTS = ITEMEXISTS,
            ITEMRUNNING = 4
        }
        public enum eScanStatus
        {
            [Description("Not Scanned")]
            NotScanned,
            [Description("Infected")]
            Infected,
            /// <summary>
            /// Its description is "Good", matching the ScanStatus label array rather than the
            /// member name.
            /// </summary>
            [Description("Good")]
            Clean
        }
        public enum eScheduleLocation
        {
            Unknown,
            Registry,
            TaskScheduler,
            Path
        }
        public enum eStartType
        {
            Run,
            RunOnce
        }
        public enum eUserType
        {
            CurrentUser,
            AllUsers
        }
        #endregion
    }
}
