/*
 * Holds shared settings for a startup-entry manager, including: enum helpers that map values to
 * and from their Description text; assembly metadata read by reflection; storage locations built
 * from that metadata; the registry Run key paths; hive codes; and the StartupItem record for one
 * entry. AppDataFolder, BackupStartupKey and BackupStartupFilesFolder call GetCompany and
 * GetProduct while the static fields initialise. Those two assembly attributes must therefore
 * exist, or the first use of Constants fails with a TypeInitializationException. Each metadata
 * getter takes element [0] of the attribute array, so an absent attribute throws
 * IndexOutOfRangeException.
 */
using System;
using System.Threading.Tasks;
using System.Management;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using Web = System.Web;
using System.Windows;

namespace StartupConstants {
    public static class Constants {
        /// <summary>
        /// Returns the first Description on the member, or the member name when there is none:
        /// eScanStatus.Clean gives "Good" and eCurrentStatus.Enabled gives "Enabled". A value with
        /// no named member, such as an out-of-range number, finds no field, so field is null and
        /// the next line throws.
        /// </summary>
        public static string GetEnumDescription( Enum a ) {
            FieldInfo field = a.GetType().GetField(a.ToString());
            DescriptionAttribute[] customAttributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return customAttributes.Length != 0 ? customAttributes[0].Description : a.ToString();
        }
        
        /// <summary>
        /// Reverses GetEnumDescription by scanning T's public fields in declaration order. A member
        /// with a Description matches only on that text, and one without matches on its name, both
        /// case-sensitively: for eScanStatus, "Good" returns Clean but "Clean" finds nothing. With
        /// no match the result is default(T), NotScanned for eScanStatus, so a miss looks like a
        /// real NotScanned.
        /// </summary>
        public static T GetValueFromDescription<T>( string description ) {
            Type type = typeof(T);
            FieldInfo[] fields = type.GetFields();
            int num = 0;
            while (num < fields.Length ) {
                FieldInfo fieldInfo = fields[num];
                DescriptionAttribute customAttribute = Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (customAttribute != null) {
                    if (customAttribute.Description == description) {
                        return (T)fieldInfo.GetValue(null);
                    }
                } else {
                    if (fieldInfo.Name == description) {
                        return (T)fieldInfo.GetValue(null);
                    }
                }
                num++;
            }
            return default(T);
        }
        

        /// <summary>
        /// Company and product folders nested under the user's roaming application data folder.
        /// </summary>
        public static string AppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine(GetCompany(), GetProduct()));
        public static string ErrorLogFileName = "SelleNorStartupManagerErrorLog.txt";
        public static string LogFileName = "SMLog.xml";
        /// <summary>
        /// Subkey path Software\&lt;company&gt;\&lt;product&gt;\BackupStartup, joined with
        /// backslashes by Path.Combine on Windows.
        /// </summary>
        public static string BackupStartupKey = Path.Combine("Software", Path.Combine(GetCompany(), GetProduct()), "BackupStartup");
        /// <summary>
        /// A relative path with no root, so callers combine it with a base folder.
        /// </summary>
        public static string BackupStartupFilesFolder = Path.Combine(GetCompany(), GetProduct(), "BackupsStartupFiles");
        public enum ePlatform {
            X86,
            X64,
            Unknown 
        }
        /// <summary>
        /// Matches the full hive name exactly and case-sensitively, and only three hives are known.
        /// "HKEY_CLASSES_ROOT" or "hkey_local_machine" therefore yields HiveUnknown.
        /// </summary>
        public static int GetHiveCode( string hiveName ) {
            int num;
            switch (hiveName) {
                case "HKEY_LOCAL_MACHINE":
                    num = HiveLocalMachine;
                    break;
                case "HKEY_CURRENT_USER":
                    num = HiveCurrentUser;
                    break;
                case "HKEY_USERS":
                    num = HiveUsers;
                    break;
                default:
                    num = HiveUnknown;
                    break;
            }
            return num;
        }
        

        public static string GetCompany() {
            AssemblyCompanyAttribute attribute = (AssemblyCompanyAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), true)[0];
            return attribute.Company;
        }
        

        public static string GetPublisherName() {
            return "SoltaRio";
        }
        

        public static string GetProduct() {
            AssemblyProductAttribute attribute = (AssemblyProductAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), true)[0];
            return attribute.Product;
        }
        

        public static string GetAssemblyDescription() {
            AssemblyDescriptionAttribute attribute = (AssemblyDescriptionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), true)[0];
            return attribute.Description;
        }
        

        public static string GetFileVersion() {
            AssemblyFileVersionAttribute attribute = (AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0];
            return attribute.Version;
        }
        

        public static string GetCopyright() {
            AssemblyCopyrightAttribute attribute = (AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0];
            return attribute.Copyright;
        }
        

        public static string GetPublisherCopyright() {
            AssemblyCopyrightAttribute attribute = (AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0];
            return attribute.Copyright.Replace(GetCompany(), "SoltaRio");
        }

        /// <summary>
        /// The standard Run, RunOnce and RunOnceEx keys, then the same three under the Terminal
        /// Server install mapping; every path is relative to a hive root.
        /// </summary>
        public static string[] RunKeys = new string[] { @"Software\Microsoft\Windows\CurrentVersion\Run", @"Software\Microsoft\Windows\CurrentVersion\RunOnce", @"Software\Microsoft\Windows\CurrentVersion\RunOnceEx", @"Software\Microsoft\Windows NT\CurrentVersion\Terminal Server\Install\Software\Microsoft\Windows\CurrentVersion\Run", @"Software\Microsoft\Windows NT\CurrentVersion\Terminal Server\Install\Software\Microsoft\Windows\CurrentVersion\RunOnce", @"Software\Microsoft\Windows NT\CurrentVersion\Terminal Server\Install\Software\Microsoft\Windows\CurrentVersion\RunOnceEx" };
        public static string[] PolicyRunKeys = new string[] { @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer\Run", @"Software\Policies\Microsoft\Windows\System\Scripts\Startup", @"Software\Policies\Microsoft\Windows\System\Scripts\Logon" };
        /// <summary>
        /// RunKeys followed by PolicyRunKeys in the same order. As a separate literal, any change
        /// to either list has to be repeated here.
        /// </summary>
        public static string[] AllRunKeys = new string[] { @"Software\Microsoft\Windows\CurrentVersion\Run", @"Software\Microsoft\Windows\CurrentVersion\RunOnce", @"Software\Microsoft\Windows\CurrentVersion\RunOnceEx", @"Software\Microsoft\Windows NT\CurrentVersion\Terminal Server\Install\Software\Microsoft\Windows\CurrentVersion\Run", @"Software\Microsoft\Windows NT\CurrentVersion\Terminal Server\Install\Software\Microsoft\Windows\CurrentVersion\RunOnce", @"Software\Microsoft\Windows NT\CurrentVersion\Terminal Server\Install\Software\Microsoft\Windows\CurrentVersion\RunOnceEx", @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer\Run", @"Software\Policies\Microsoft\Windows\System\Scripts\Startup", @"Software\Policies\Microsoft\Windows\System\Scripts\Logon" };
        /// <summary>
        /// Hive codes returned by GetHiveCode; 0 means the name was not recognised.
        /// </summary>
        public static int HiveUnknown = 0;
        public static int HiveLocalMachine = 1;
        public static int HiveCurrentUser = 2;
        public static int HiveUsers = 3;

        public enum eResult {
            FAIL,
            SUCCESS,
            ITEMEXISTS = 2 << 0,
            ITEMNOTEXISTS = 2 << 0,
            ITEMRUNNING = 4
        }
        /// <summary>
        /// Set once at type initialisation from the operating system's bitness, not the process's,
        /// so it is X64 or X86 and never Unknown.
        /// </summary>
        public static ePlatform OSPlatform = Environment.Is64BitOperatingSystem ? ePlatform.X64 : ePlatform.X86;

        public enum eScheduleLocation {
            Unknown,
            Registry,
            TaskScheduler,
            Path
        }
        /// <summary>
        /// The descriptions supply display text through GetEnumDescription, where Unknown shows as
        /// an empty string.
        /// </summary>
        public enum eFilePlateform {
            [Description("")]
            Unknown = 0,
            [Description("32 bit")]
            X86 = 1,
            [Description("64 bit")]
            X64 = 2
        }
        /// <summary>
        /// Mutable record of one startup entry, with its status, file, scan result, source and
        /// icon. Every field starts at its default, so string members are null until set.
        /// </summary>
        public class StartupItem {
            private int index;
            private eCurrentStatus status;
            private string item;
            private string filePath;
            private eScanStatus scanStatus;
            private string description;
            private eFilePlateform platform;
            private string publisher;
            private string command;
            private eScheduleLocation scheduleLocation;
            private string registryPath;
            private bool wow6432Node;
            private string locationPath;
            private int registryHive;
            private bool isSelected;
            private System.Drawing.Icon icon;
            public int GetIndex() {
                return this.index;
            }
            public void SetIndex( int value ) {
                this.index = value;
            }
            public eCurrentStatus Status {
                get {
                    return this.status;
                }
                set {
                    this.status = value;
                }
            }
            public string Item {
                get {
                    return this.item;
                }
                set {
                    this.item = value;
                }
            }
            public string FilePath {
                get {
                    return this.filePath;
                }
                set {
                    this.filePath = value;
                }
            }
            public eScanStatus GetScanStatus() {
                return this.scanStatus;
            }
            public void SetScanStatus( eScanStatus value ) {
                this.scanStatus = value;
            }
            public string GetDescription() {
                return this.description;
            }
            public void SetDescription( string value ) {
                this.description = value;
            }
            public eFilePlateform GetPlatform() {
                return this.platform;
            }
            public void SetPlatform( eFilePlateform value ) {
                this.platform = value;
            }
            public string Publisher {
                get {
                    return this.publisher;
                }
                set {
                    this.publisher = value;
                }
            }
            public string GetCommand() {
                return this.command;
            }
            public void SetCommand( string value ) {
                this.command = value;
            }
            public eScheduleLocation GetScheduleLocation() {
                return this.scheduleLocation;
            }
            public void SetScheduleLocation( eScheduleLocation value ) {
                this.scheduleLocation = value;
            }
            public string GetRegistryPath() {
                return this.registryPath;
            }
            public void SetRegistryPath( string value ) {
                this.registryPath = value;
            }
            public bool Wow6432Node {
                get {
                    return this.wow6432Node;
                }
                set {
                    this.wow6432Node = value;
                }
            }
            public string GetLocationPath() {
                return this.locationPath;
            }
            public void SetLocationPath( string value ) {
                this.locationPath = value;
            }
            public int RegistryHive {
                get {
                    return this.registryHive;
                }
                set {
                    this.registryHive = value;
                }
            }
            public bool GetIsSelected() {
                return this.isSelected;
            }
            public void SetFileMissing( bool value ) {
                this.isSelected = value;
            }
            // Under the names the startup screen calls: IsFileMissing reads the flag SetFileMissing sets (the
            // entry's file is missing), sqih sets the scan status and Pqiy the description (the
            // detection found in the file).
            public bool IsFileMissing() {
                return this.isSelected;
            }
            public void MarkScanStatus( eScanStatus value ) {
                this.scanStatus = value;
            }
            public void SetDetection( string value ) {
                this.description = value;
            }
            public System.Drawing.Icon Icon {
                get {
                    return this.icon;
                }
                set {
                    this.icon = value;
                }
            }
            public override bool Equals( object other ) {
                return (other is StartupItem && ((StartupItem)other).Item.Equals(this.Item) && ((StartupItem)other).GetCommand().Equals(this.GetCommand()) ? ((StartupItem)other).GetLocationPath().ToLower().Equals(this.GetRegistryPath().ToLower()) : false);
            }
            /// <summary>
            /// XORs the hashes of Item and Command, which Equals also requires to be equal, so
            /// items that compare equal share a hash code. A null Item or Command throws
            /// NullReferenceException here.
            /// </summary>
            public override int GetHashCode() {
                return this.Item.GetHashCode() ^ this.GetCommand().GetHashCode();
            }
            /// <summary>
            /// A public field rather than a property; it is false on every new item until set.
            /// </summary>
            public bool IsItemRunning = false;
        }
        public enum eCurrentStatus {
            Disabled = 0,
            Enabled = 1
        }
        /// <summary>
        /// Clean displays as "Good", so converting text back with GetValueFromDescription must pass
        /// "Good", not the member name.
        /// </summary>
        public enum eScanStatus {
            [Description("Not Scanned")]
            NotScanned = 0,
            [Description("Infected")]
            Infected = 1,
            [Description("Good")]
            Clean = 2
        }
        public enum eStartType {
            Run = 0,
            RunOnce = 1
        }
        public enum eUserType {
            CurrentUser = 0,
            AllUsers = 1
        }
    }
}
