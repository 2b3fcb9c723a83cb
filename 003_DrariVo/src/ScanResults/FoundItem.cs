using p6u.m6y;
using System;
using System.Xml.Serialization;

namespace ScanResults {
    /// <summary>
    /// Saved as XML under these short element names, so renaming one stops older saved results from
    /// loading. Identifier and IsMarked are XmlIgnore, and actionToPerform has only get/set
    /// methods, so none of them are saved.
    /// </summary>
    [XmlType(TypeName = "FI")]
    public class FoundItem {
        private string identifier;

        private short category;

        private short threatLevel;

        private eActionType actionTaken;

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
        /// After loading from XML this holds the constructor default AVo.gVH.J8y.
        /// </summary>
        [XmlIgnore]
        public string Identifier {
            get {
                var result = identifier;
                return result;
            }
            set {
                identifier = value;
            }
        }

        [XmlElement("C")]
        public short Category {
            get {
                short result = category;
                return result;
            }
            set {
                category = value;
            }
        }

        [XmlElement("TL")]
        public short ThreatLevel {
            get {
                short result = threatLevel;
                return result;
            }
            set {
                threatLevel = value;
            }
        }

        [XmlElement("AP")]
        public eActionType ActionTaken {
            get {
                var result = actionTaken;
                return result;
            }
            set {
                actionTaken = value;
            }
        }

        private eWindowsSettingSection windowsSettingSection = eWindowsSettingSection.None;

        public eActionToPerform GetActionToPerform() {
            var result = actionToPerform;
            return result;
        }

        public void SetActionToPerform(eActionToPerform value) {
            actionToPerform = value;
        }

        [XmlElement("FT")]
        public eDbType DbType {
            get {
                var result = dbType;
                return result;
            }
            set {
                dbType = value;
            }
        }

        /// <summary>
        /// Value1 to Value3 and DisplayValue are lowercased on set, and setting null throws. Value4
        /// and Value5 keep their case.
        /// </summary>
        [XmlElement("V1")]
        public string Value1 {
            get {
                var result = value1;
                return result;
            }
            set {
                value1 = value.ToLower();
            }
        }

        [XmlElement("V2")]
        public string Value2 {
            get {
                var result = value2;
                return result;
            }
            set {
                value2 = value.ToLower();
            }
        }

        [XmlElement("V3")]
        public string Value3 {
            get {
                var result = value3;
                return result;
            }
            set {
                value3 = value.ToLower();
            }
        }

        [XmlElement("V4")]
        public string Value4 {
            get {
                var result = value4;
                return result;
            }
            set {
                value4 = value;
            }
        }

        [XmlElement("V5")]
        public string Value5 {
            get {
                var result = value5;
                return result;
            }
            set {
                value5 = value;
            }
        }

        [XmlElement("WSS")]
        public eWindowsSettingSection WindowsSettingSection {
            get {
                var result = windowsSettingSection;
                return result;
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

        [XmlElement("CMP")]
        public ePackedType PackedType {
            get {
                var result = packedType;
                return result;
            }
            set {
                packedType = value;
            }
        }

        [XmlElement("DV")]
        public string DisplayValue {
            get {
                var result = displayValue;
                return result;
            }
            set {
                displayValue = value.ToLower();
            }
        }

        [XmlElement("FA")]
        public eScanArea ScanArea {
            get {
                var result = scanArea;
                return result;
            }
            set {
                scanArea = value;
            }
        }

        [XmlElement("RBT")]
        public eRestartType RestartType {
            get {
                var result = restartType;
                return result;
            }
            set {
                restartType = value;
            }
        }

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
                int result = id;
                return result;
            }
            set { id = value; }
        }

        /// <summary>
        /// XmlSerializer needs this constructor. Defaults are threat level 3 and category 2,
        /// against 0 and 0 in the other constructor; value4 and value5 stay null.
        /// </summary>
        public FoundItem() {
            identifier = AVo.gVH.J8y;
            displayValue = value3 = value2 = value1 = string.Empty;
            threatLevel = 3;
            category = 2;
            actionTaken = eActionType.NoActionTaken;
            actionToPerform = eActionToPerform.None;
            windowsSettingSection = eWindowsSettingSection.None;
            dbType = eDbType.None;
            packedType = ePackedType.NotPacked;
        }

        /// <summary>
        /// Fields are set directly, so these values keep their case. scanArea stays at its zero
        /// value and actionToPerform at its default.
        /// </summary>
        public FoundItem(string firstValue, string secondValue, string thirdValue, string shownValue, eDbType itemDbType, ePackedType itemPackedType) {
            identifier = AVo.gVH.J8y;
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
        /// The match rule depends on obj's scan area. Memory and cookie items match on Value1, file
        /// items on Value1 or on DisplayValue for zip-packed ones, registry items on Value1 to
        /// Value3, and all others on identifier.
        /// </summary>
        public override bool Equals(object obj) {
            bool result;
            if (!(obj is FoundItem)) {
                result = false;
            } else if (((FoundItem)obj).ScanArea == eScanArea.Memory || ((FoundItem)obj).ScanArea == eScanArea.Cookies) {
                result = ((FoundItem)obj).Value1.Equals(value1);
            } else if (((FoundItem)obj).ScanArea == eScanArea.FileSystem) {
                bool fileMatch;
                if (((FoundItem)obj).PackedType != ePackedType.CompressedZip)
                    fileMatch = ((FoundItem)obj).Value1.Equals(value1);
                else
                    fileMatch = ((FoundItem)obj).DisplayValue.Equals(displayValue);
                result = fileMatch;
            } else if (((FoundItem)obj).ScanArea == eScanArea.Registry) {
                bool registryMatch;
                if (((FoundItem)obj).Value1.Equals(value1) && ((FoundItem)obj).Value2.Equals(value2))
                    registryMatch = ((FoundItem)obj).Value3.Equals(value3);
                else
                    registryMatch = false;
                result = registryMatch;
            } else {
                result = ((FoundItem)obj).identifier.Equals(identifier);
            }
            return result;
        }

        public override int GetHashCode() {
            // Needs Value1 to Value3 non-null. XOR ignores order, so values "a","b","c" and
            // "b","a","c" hash the same.
            int hash = Value1.GetHashCode() ^ Value2.GetHashCode() ^ Value3.GetHashCode();
            return hash;
        }
    }
}
