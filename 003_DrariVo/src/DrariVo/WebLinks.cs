namespace DrariVo
{
/// <summary>
/// Holds web and browser-extension addresses as public static strings that any code can read or
/// overwrite; the static constructor assigns them once.
/// </summary>
internal class WebLinks

{    public static string PricingUrl;
    /// <summary>
    /// Unlike PricingUrl, which ends in "?" so query text can follow directly, this address ends in
    /// a slash.
    /// </summary>
    public static string PriceUrl;
      public static string RenewalUrl;
      public static string EulaUrl;
      public static string PrivacyPolicyUrl;
      public static string UninstallInstructionsUrl;
      public static string RefundPolicyUrl;
      public static string AfterInstallUrl;
      public static string AfterUpdateUrl;
      public static string AdBlockerSiteUrl;
      public static string ChromeExtensionUrl;
      public static string OperaExtensionUrl;
      public static string FirefoxExtensionUrl;
       public static string FaqUrl;
      public static string ContactUsUrl;
      public static string HomeUrl;
      public static string FirefoxAddonsPageUrl;
      /// <summary>
      /// Instances hold no state; creating one only runs the call below, after the static
      /// constructor has finished.
      /// </summary>
      public WebLinks()
    {
            oSwT.HSwG.mSjp();

    }
      /// <summary>
      /// Runs once, before first use of the type; both calls run before any address is assigned, so
      /// code they reach would read these fields as null.
      /// </summary>
      static WebLinks()
    {
    
            gSXj.kSXC.BSXE();
            oSwT.HSwG.mSjp();

            PricingUrl = "https://www.pcsweeper.example/price-3/?";

            PriceUrl = "https://www.pcsweeper.example/price/";

            RenewalUrl = "https://www.pcsweeper.example/renewal/";

            EulaUrl = "https://www.pcsweeper.example/eula/";

            PrivacyPolicyUrl = "https://www.pcsweeper.example/privacy-policy/";

            UninstallInstructionsUrl = "https://www.pcsweeper.example/uninstall-instructions/";

            RefundPolicyUrl = "https://www.pcsweeper.example/refund-policy/";

            // This and AfterUpdateUrl end in "?", ready for appended query text.
            AfterInstallUrl = "https://www.pcsweeper.example/after-install/?";

            AfterUpdateUrl = "https://www.pcsweeper.example/after-update/?";
   
            AdBlockerSiteUrl = "https://adshield.example/";

            ChromeExtensionUrl = "https://chrome.google.com/webstore/detail/stopall-ads/gikbpaigdncgooaokibbmbmginfbgjaa/";

            OperaExtensionUrl = "https://addons.opera.com/en/extensions/details/stopall-ads/";

            FirefoxExtensionUrl = "https://addons.mozilla.org/en-US/firefox/addon/stop-all-ads/";

            FaqUrl = "https://www.pcsweeper.example/faqs/";

            ContactUsUrl = "https://www.pcsweeper.example/contact-us/";
        
            HomeUrl = "https://www.pcsweeper.example/"; 
            
            // A browser-internal page rather than a web address.
            FirefoxAddonsPageUrl = "about:addons";
    }

}

}
