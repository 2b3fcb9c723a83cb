namespace y6kj
{
    /// <summary>
    /// The fields are public, static and not readonly, so any code can reassign them at runtime,
    /// and the change is seen everywhere.
    /// </summary>
    class j6kC
    {
        /// <summary>
        /// The trailing "?" suggests callers append query parameters; here, in AfterInstallUrl (after install) and
        /// in AfterUpdateUrl (after update), a bare "?" stays valid if nothing is appended.
        /// </summary>
        public static string a6ko = "https://www.software-vendor.example/price-3/?";
        public static string PriceUrl = "https://www.software-vendor.example/price/";
        public static string RenewalUrl = "https://www.software-vendor.example/renewal/";
        public static string m6kJ = "https://www.software-vendor.example/eula/";
        public static string PrivacyPolicyUrl = "https://www.software-vendor.example/privacy-policy/";
        public static string AfterUninstallUrl = "https://www.software-vendor.example/uninstall-instructions/";
        public static string RefundPolicyUrl = "https://www.software-vendor.example/refund-policy/";
        public static string AfterInstallUrl = "https://www.software-vendor.example/after-install/?";
        public static string AfterUpdateUrl = "https://www.software-vendor.example/after-update/?";
        public static string AdBlockerHomeUrl = "https://www.extension-site.example/";
        public static string AdBlockerChromeUrl = "https://chrome.google.com/webstore/detail/stopall-ads/gikbpaigdncgooaokibbmbmginfbgjaa/";
        public static string AdBlockerOperaUrl = "https://addons.opera.com/en/extensions/details/stopall-ads/";
        public static string AdBlockerFirefoxUrl = "https://addons.mozilla.org/en-US/firefox/addon/stop-all-ads/";
        public static string FaqUrl = "https://www.software-vendor.example/faqs/";
        public static string ContactUsUrl = "https://www.software-vendor.example/contact-us/";
        public static string HomeUrl = "https://www.software-vendor.example/";
        /// <summary>
        /// This is a Firefox-internal page rather than a web address, so it only resolves when
        /// opened inside Firefox.
        /// </summary>
        public static string FirefoxAddonsPageUrl = "about:addons";
    }
}
