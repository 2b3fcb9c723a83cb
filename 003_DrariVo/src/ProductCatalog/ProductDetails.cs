/*
 * Holds one product's descriptive and update-related values as a mutable property bag. Every
 * public property reads and writes its own private backing field with no checks, conversion or
 * change notification, so callers may store any value, including null strings or a null Image, and
 * read back exactly what they stored.
 */
using System.Windows;
using System.Windows.Input;
using System.Drawing;

namespace ProductCatalog
{
    public class ProductDetails
    {
        /// <summary>
        /// Each backing field below keeps its type default until set: null for the strings and the
        /// Image, false for the bool, and zero for the two short fields.
        /// </summary>
        private string productName;
        private string updateId;
        private string revisionId;
        private Image productIcon;
        private bool ruleToUpdate;
        private string updateIdToBlock;
        private string cdSource;
        private short key;
        private string cdDestination;
        private string cdLocation;
        private string cdType;
        private string cdName;
        private string cdVendor;
        private string cdKey;
        private string cdValue;
        private short cdValueType;
        private string cdOption;
        private string cdVersion;
        private string eula;
        private string privacyPolicy;
        private string cdGroup;
        public string ProductName { get { return productName; } set {productName = value; } }
        public string UpdateID { get { return updateId; } set { updateId = value; } }
        public string RevisionID { get { return revisionId; } set { revisionId = value; } }
        /// <summary>
        /// The icon is a System.Drawing Image held by reference; this class neither copies nor
        /// disposes it, so whoever sets it keeps charge of its lifetime.
        /// </summary>
        public Image ProductIcon { get { return productIcon; } set { productIcon = value; } }
        public bool RuleToUpdate { get { return ruleToUpdate; } set { ruleToUpdate = value; } }
        public string UpdateIDToBlock { get { return updateIdToBlock; } set { updateIdToBlock = value; } }
        public string CDSource { get { return cdSource; } set { cdSource = value; } }
        /// <summary>
        /// Key and CDValueType are 16-bit shorts, so they only hold values from -32768 through
        /// 32767.
        /// </summary>
        public short Key { get { return key; } set { key = value; } }
        public string CDDestination { get { return cdDestination; } set { cdDestination = value; } }
        public string CDLocation { get { return cdLocation; } set { cdLocation = value; } }
        public string CDType { get { return cdType; } set { cdType = value; } }
        public string CDName { get { return cdName; } set { cdName = value; } }
        public string CDVendor { get { return cdVendor; } set { cdVendor = value; } }
        public string CDKey { get { return cdKey; } set { cdKey = value; } }
        public string CDValue { get { return cdValue; } set { cdValue = value; } }
        public short CDValueType { get { return cdValueType; } set { cdValueType = value; } }
        public string CDOption { get { return cdOption; } set { cdOption = value; } }
        public string CDVersion { get { return cdVersion; } set { cdVersion = value; } }
        public string EULA { get { return eula; } set { eula = value; } }
        public string PrivacyPolicy { get { return privacyPolicy; } set { privacyPolicy = value; } }
        public string CDGroup { get { return cdGroup; } set { cdGroup = value; } }
    }
}
