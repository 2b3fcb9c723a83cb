namespace ProgramLinks
{
    /// <summary>
    /// For Program Dynamic URLs Goes to Customer Site
    /// </summary>
    internal class ProgramUrls
    {
        /// <summary>
        /// Price Service URL
        /// </summary>
        public static string PriceUrl = "https://www.tuneapp.example/price/";

        /// <summary>
        /// Renewal Service URL
        /// </summary>
        public static string RenewalUrl = "https://www.tuneapp.example/renewal/";

        /// <summary>
        /// EULA Service URL
        /// </summary>
        public static string EulaUrl = "https://www.tuneapp.example/eula/";

        /// <summary>
        /// Privacy Policy Service URL
        /// </summary>
        public static string PrivacyPolicyUrl = "https://www.tuneapp.example/privacy-policy/";

        /// <summary>
        /// AfterUninstall Service URL
        /// </summary>
        public static string AfterUninstallUrl = "https://www.tuneapp.example/uninstall-instructions/";

        /// <summary>
        /// Refund Policy Service URL
        /// </summary>
        public static string RefundPolicyUrl = "https://www.vendor.example/refund-policy";

        /// <summary>
        /// After Install URL
        /// </summary>
        public static string AfterInstallUrl = "https://www.tuneapp.example/after-install/?";

        /// <summary>
        /// After Update URL
        /// </summary>
        public static string AfterUpdateUrl = "https://www.tuneapp.example/after-update/?";

        /// <summary>
        /// Web trial URL
        /// </summary>
        public static string WebTrialUrl = "https://www.adblockapp.example/";

        /// <summary>
        /// STOP ALL ADS EXTENSION URL FOR CHROME BROWSER
        /// </summary>
        public static string ChromeExtensionUrl = "https://chrome.google.com/webstore/detail/stopall-ads/gikbpaigdncgooaokibbmbmginfbgjaa";
        /// <summary>
        /// STOP ALL ADS EXTENSION URL FOR OPERA BROWSER
        /// </summary>
        public static string OperaExtensionUrl = "https://addons.opera.com/en/extensions/details/stopall-ads/";
        /// <summary>
        /// STOP ALL ADS EXTENSION URL FOR FIREFOX BROWSER
        /// </summary>
        public static string FirefoxExtensionUrl = "https://addons.mozilla.org/en-US/firefox/addon/stop-all-ads/";

        /// <summary>
        /// Ends in '/' with no '=', so the URL builders add '?', as in "faqs/?utm_source=...".
        /// </summary>
        public static string FaqsUrl = "https://www.tuneapp.example/faqs/";

        public static string HomeUrl = "https://www.tuneapp.example/";

        /// <summary>
        /// Opera addons
        /// </summary>
        public static string OperaAddonsUrl = "about:addons";

        /// <summary>
        /// Uses plain http with no trailing slash. The builders add '?' directly:
        /// "afterpreinstall?utm_source=...". The after-install and after-update links already end
        /// in '?', so nothing is added to them.
        /// </summary>
        public static string AfterPreInstallUrl = "http://www.tuneapp.example/afterpreinstall";

        /// <summary>
        /// Unlike PriceUrl, this has no trailing slash. Neither contains '=', so each gets '?'
        /// added.
        /// </summary>
        public static string PricePageUrl = "https://www.tuneapp.example/price";
    }
}
