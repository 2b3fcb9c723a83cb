/*
 * Holds one scan finding and maps it to XML for XmlSerializer, which writes it as type "FI" with
 * short element names. The parameterless constructor supplies the values a load starts from.
 * Members marked XmlIgnore, or reachable only through Get/Set methods, are not saved and keep
 * those values after loading. Most string properties lowercase on set, while the six-argument
 * constructor writes fields directly. Equals picks its match rule from the other item's scan area,
 * and GetHashCode mixes the first three values.
 */
using static pee.pex;
using System;
using System.Xml.Serialization;

namespace ScanResults {
    /// <summary>
    /// Names such as "C", "TL" and "V1" are what saved files contain, so renaming any of them stops
    /// existing XML from loading into that property.
    /// </summary>
    [XmlType(TypeName = "FI")]
    public class UiT {
        private string identifier;

        private short category;

        private short threatLevel;

        /// <summary>
        /// Exposed as the property Bio and saved under "AP".
        /// </summary>
        private eActionType actionTaken;

        /// <summary>
        /// Reached only through GetActionToPerform and SetActionToPerform; XmlSerializer ignores
        /// methods, so this value is never saved.
        /// </summary>
        private eActionToPerform actionToPerform;

        private eDbType dbType;

        private eScanArea scanArea;

        private string value1;

        private string value2;

        private string value3;

        private string value4;

        private string value5;

        private string displayValue;

        private ePackedType packedType;

        private bool isPresent;

        private eRestartType restartType;

        private int id;

        private bool isMarked;

        /// <summary>
        /// After loading from XML this holds the constructor default, an empty string.
        /// </summary>
        [XmlIgnore]
        public string Identifier {
            get {
                return identifier;
            }
            set {
                identifier = value;
            }
        }

        [XmlElement("C")]
        public short Category {
            get {
                return category;
            }
            set {
                category = value;
            }
        }

        [XmlElement("TL")]
        public short ThreatLevel {
            get {
                return threatLevel;
            }
            set {
                threatLevel = value;
            }
        }

        [XmlElement("AP")]
        public eActionType Bio {
            get {
                return actionTaken;
            }
            set {
                actionTaken = value;
            }
        }

        /// <summary>
        /// None comes both from this initializer and from the parameterless constructor; the
        /// six-argument constructor leaves the initializer's None in place.
        /// </summary>
        private eWindowsSettingSection windowsSettingSection = eWindowsSettingSection.None;

        public eActionToPerform GetActionToPerform() {
            return actionToPerform;
        }

        public void SetActionToPerform(eActionToPerform value) {
            actionToPerform = value;
        }

        [XmlElement("FT")]
        public eDbType DbType {
            get {
                return dbType;
            }
            set {
                dbType = value;
            }
        }

        /// <summary>
        /// lii to rih and DisplayValue are lowercased on set, and setting null throws. miy
        /// and Value5 keep their case.
        /// </summary>
        [XmlElement("V1")]
        public string lii {
            get {
                return value1;
            }
            set {
                value1 = value.ToLower();
            }
        }

        [XmlElement("V2")]
        public string Ria {
            get {
                return value2;
            }
            set {
                value2 = value.ToLower();
            }
        }

        [XmlElement("V3")]
        public string Value3 {
            get {
                return value3;
            }
            set {
                value3 = value.ToLower();
            }
        }

        /// <summary>
        /// Neither constructor sets value4 or value5, so Value4 and Value5 stay null until assigned
        /// or loaded.
        /// </summary>
        [XmlElement("V4")]
        public string Value4 {
            get {
                return value4;
            }
            set {
                value4 = value;
            }
        }

        [XmlElement("V5")]
        public string Value5 {
            get {
                return value5;
            }
            set {
                value5 = value;
            }
        }

        [XmlElement("WSS")]
        public eWindowsSettingSection WindowsSettingSection {
            get {
                return windowsSettingSection;
            }
            set {
                windowsSettingSection = value;
            }
        }

        [XmlElement("PID")]
        public bool IsPresent {
            get {
                return isPresent;
            }
            set {
                isPresent = value;
            }
        }

        /// <summary>
        /// Equals reads this on the other item: CompressedZip switches file matching from lii to
        /// DisplayValue.
        /// </summary>
        [XmlElement("CMP")]
        public ePackedType z5q {
            get {
                return packedType;
            }
            set {
                packedType = value;
            }
        }

        [XmlElement("DV")]
        public string DisplayValue {
            get {
                return displayValue;
            }
            set {
                displayValue = value.ToLower();
            }
        }

        [XmlElement("FA")]
        public eScanArea V5g {
            get {
                return scanArea;
            }
            set {
                scanArea = value;
            }
        }

        [XmlElement("RBT")]
        public eRestartType RestartType {
            get {
                return restartType;
            }
            set {
                restartType = value;
            }
        }

        /// <summary>
        /// Set for a restricted Windows setting that is no policy flag (a folder option and the
        /// like): its fix only overwrites a value that is there.
        /// </summary>
        [XmlElement("NP")]
        public bool NotPolicy { get; set; }

        /// <summary>
        /// Marks an item whose fix needs a recompile, or a second analysis; the main window's
        /// result summary counts both (MainWindow.SetAllCounts). Not saved.
        /// </summary>
        [XmlIgnore]
        public bool IsRecompile { get; set; }

        [XmlIgnore]
        public bool IsReanalysis { get; set; }

        [XmlIgnore]
        public bool IsMarked {
            get {
                return isMarked;
            }
            set {
                isMarked = value;
            }
        }

        [XmlElement("ID")]
        public int Id {
            get {
                return id;
            }
            set { id = value; }
        }

        /// <summary>
        /// XmlSerializer runs this constructor before filling elements, so these are the values of
        /// any element absent from the file. The empty strings let Equals and GetHashCode run on an
        /// item whose first three values were never set.
        /// </summary>
        public UiT() {
            identifier = string.Empty;
            displayValue = value3 = value2 = value1 = string.Empty;
            // Threat level 3 and category 2 here, while the other constructor uses 0 for both.
            threatLevel = 3;
            category = 2;
            actionTaken = eActionType.NoActionTaken;
            actionToPerform = eActionToPerform.None;
            windowsSettingSection = eWindowsSettingSection.None;
            dbType = eDbType.None;
            packedType = ePackedType.NotPacked;
        }

        /// <summary>
        /// Assigns fields directly and skips the lowercasing setters, so a first value "C:\App.exe"
        /// stays as given, whereas setting lii would store "c:\app.exe"; null arguments are stored
        /// as given too. Fields not listed keep their type defaults.
        /// </summary>
        public UiT(string firstValue, string secondValue, string thirdValue, string shownValue, eDbType itemDbType, ePackedType itemPackedType) {
            identifier = string.Empty;
            value1 = firstValue;
            value2 = secondValue;
            value3 = thirdValue;
            displayValue = shownValue;
            dbType = itemDbType;
            packedType = itemPackedType;
            category = 0;
            threatLevel = 0;
            actionTaken = eActionType.NoActionTaken;
        }

        /// <summary>
        /// The match rule depends on obj's scan area. Memory and cookie items match on lii, file
        /// items on lii or on DisplayValue for zip-packed ones, registry items on lii to
        /// rih, and all others on identifier.
        /// </summary>
        public override bool Equals(object obj) {
            bool result;
            if (!(obj is UiT)) {
                result = false;
            } else if (((UiT)obj).V5g == eScanArea.Memory || ((UiT)obj).V5g == eScanArea.Cookies) {
                // string.Equals is ordinal and case-sensitive; values that went through the
                // setters are already lowercase, so they match whatever case they were given in.
                result = ((UiT)obj).lii.Equals(value1);
            } else if (((UiT)obj).V5g == eScanArea.FileSystem) {
                bool fileMatch;
                // Example: an item with z5q CompressedZip and DisplayValue "a.txt" equals this one
                // when this DisplayValue is "a.txt", whatever the two lii values are.
                if (((UiT)obj).z5q != ePackedType.CompressedZip)
                    fileMatch = ((UiT)obj).lii.Equals(value1);
                else
                    fileMatch = ((UiT)obj).DisplayValue.Equals(displayValue);
                result = fileMatch;
            } else if (((UiT)obj).V5g == eScanArea.Registry) {
                bool registryMatch;
                // All three registry values must match; equal lii and Ria with a different Value3
                // gives false.
                if (((UiT)obj).lii.Equals(value1) && ((UiT)obj).Ria.Equals(value2))
                    registryMatch = ((UiT)obj).Value3.Equals(value3);
                else
                    registryMatch = false;
                result = registryMatch;
            } else {
                // Every other area ends here, RegistryValueData included, since only Registry is
                // tested above.
                result = ((UiT)obj).identifier.Equals(identifier);
            }
            return result;
        }

        public override int GetHashCode() {
            // Needs lii to rih non-null. XOR ignores order, so values "a","b","c" and
            // "b","a","c" hash the same.
            return lii.GetHashCode() ^ Ria.GetHashCode() ^ Value3.GetHashCode();
        }
    }
}
