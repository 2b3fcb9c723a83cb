/*
 * Builds tracking query strings for outbound web links and gathers the machine facts that go into
 * them. The CombineUrl variants fix up the separator at the end of a base URL and read campaign
 * values from a registry key through GetCampaignValue. They then append GetSystemInfoParams, which
 * fills configuration templates with cached hardware fields, setup type, language and network
 * address values. PopulateItems fills those cached fields once through WMI queries, so it has to
 * run before any URL is built or the fields go out empty. Many helpers catch their own exceptions
 * and return an empty string, zero or UNKNOWN instead of throwing.
 */
using AVo;
using azS;
using gPkG;
using H1A;
using H1A.M1t;
using IPAP;
using Ke7;
using ProgramLinks;
using l6g;
using ga;
using KPeD;
using Microsoft.Win32;
using O0X;
using OqG;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Web;
using YBY;

namespace LegacyFunctions
{
    /// <summary>
    /// Holds process-wide state in static fields, so every caller in the process shares the same
    /// cached system values and flags.
    /// </summary>
    public static class cProgramVariableMethods
    {
        /// <summary>
        /// The enum names are lowercased and matched as text: a name counts if the processor string
        /// contains it or the baseboard string starts with it. A new entry therefore needs a name
        /// whose lowercase form really appears in that WMI text, and names with underscores such as
        /// E_MACHINES only match text that contains the underscore.
        /// </summary>
        public enum eManufacturer : int
        {
            /// <summary>
            /// UNKNOWN is 0, the default value, and is what classification leaves when no name
            /// matches or an exception occurs.
            /// </summary>
            UNKNOWN,
            ACER,
            ALIENWARE,
            AMD,
            ASROCK,
            ASUS,
            ASUSTek,
            ATI,
            BENQ,
            BIOSTAR,
            BOARDMARKER,
            CASPER,
            CLEVO,
            COMMON,
            COMPAL,
            COMPAQ,
            DELL,
            DIGIBOARD,
            DIGIBRAS,
            DIGILITE,
            ECS,
            EPSON,
            E_MACHINES,
            FOXCONN,
            FUJITSU,
            GATEWAY,
            GIGABYTE,
            HCL,
            HP,
            IBALL,
            IBM,
            INTEL,
            INTELBRAS,
            ITAUTEC,
            KOBIAN,
            LENOVO,
            LG_ELECTRONICS,
            LITEON,
            LOGIN_INFORMATICA,
            MATSUSHITA,
            MEDION,
            MICROSOFT,
            MOUSE_COMPUTER,
            MSI,
            NEC,
            NVIDIA,
            OEM,
            ONKYO,
            PACKARD_BELL,
            PANASONIC,
            PCCHIPS,
            PEGATRON,
            PHILCO,
            POSITIVO,
            QUANTA,
            SAMSUNG,
            SONY,
            STI,
            TOSHIBA,
            UNITCOM,
            VAIO,
            WINVISTA,
            WIPRO,
            WISTRON,
            ZOTAC
        }

        /// <summary>
        /// Set by PopulateItems from the baseboard and processor strings, and stays UNKNOWN until
        /// then.
        /// </summary>
        public static eManufacturer MotherboardManufacturer;

        public static bool IsProcessRunningByInfo = false;
        public static bool isProcessRunning_RegistryClean = false;
        public static bool is_lic = false;
        public static bool isPCTuneUpInstallCompleted = false;
        public static bool isPCTuneUpInstallCompleted_update = false;
        public static bool isPCSecurityInstallCompleted = false;
        public static bool isPCSecurityInstallCompleted_update = false;
        public static bool isPC_Pretection_Installation_Completed = false;
        public static bool isPC_Pretection_Installation_Completed_update = false;
        internal static bool isPC14Days = false;
        public static bool isProcessRunning_InstalledSoftware = false;
        internal static string pleaseWaitMessage = string.Empty;
        /// <summary>
        /// Evaluated once when the class is first touched, not at each use.
        /// </summary>
        public static string strServerCode = GPkA.KPf2();
        /// <summary>
        /// PopulateItems reads this list: it cleans the entries and copies them into AVo.gVH.uv8.
        /// </summary>
        internal static System.Collections.Generic.List<string> lOfDownloadData = new System.Collections.Generic.List<string>();
        public static bool isOrderGUIDValueGenerated = false;
        public static bool isProcessRunning_Startup = false;
        public static bool isHomeTabForceAutoSummaryScan = false;
        public static bool blnStartupCompletedWithoutOptimization = false;
        public static bool blnStatusHeaderPanelControlsEnabled = false;
        public static bool blnServiceReadyForOptimization = false;
        /// <summary>
        /// Used as the prefix of every log message this class writes, together with the method
        /// name.
        /// </summary>
        public static string ProgramNAme = "cProgramVariableMethods";
        public static bool isLeftMenuFreeScan = false;

        /// <summary>
        /// Guard that makes PopulateItems do its WMI work only once per process; it is set only
        /// after all six values were read.
        /// </summary>
        static bool IsPopulateItemsCompleted = false;

        /// <summary>
        /// Cached system values used by GetSystemInfoParams; they hold empty strings until
        /// PopulateItems has run.
        /// </summary>
        public static string OSInfo = string.Empty;
        public static string RAMSize = string.Empty;
        public static string ModelName = string.Empty;
        public static string ProcessorName = string.Empty;
        public static string HasSSD = string.Empty;

        /// <summary>
        /// Writes under the key path returned by GPkA.BPiP(); Registry.SetValue creates a missing
        /// key. There is no try block, so access errors reach the caller.
        /// </summary>
        public static void SetAppRegistryValue(string name, object value, RegistryValueKind type)
        {
            Registry.SetValue(GPkA.BPiP(), name, value, type);
        }

        /// <summary>
        /// Same write as SetAppRegistryValue but under zPeL.nPeN(), and failures are logged and
        /// swallowed instead of thrown.
        /// </summary>
        public static void SetCommonAppDataRootRegistryValue(string name, object value, RegistryValueKind type)
        {
            try
            {
                Registry.SetValue(zPeL.nPeN(), name, value, type);
            }
            catch (Exception ex)
            {
                OB3.cBM(ProgramNAme + "|SetCommonAppDataRootRegistryValue()|Exception :" + ex.Message);
            }
        }

        public static object GetAppRegistryValue(string name, object defValue)
        {
            // Registry.GetValue returns null when the key itself is missing and defValue only when
            // the key exists but the value does not, so callers must handle both.
            object returnValue = Registry.GetValue(GPkA.BPiP(), name, defValue);
            return returnValue;
        }

        /// <summary>
        /// Returns baseUrl plus campaign parameters and system info parameters, or an empty string
        /// if anything throws, for example when baseUrl is null. The medium argument takes no part
        /// in the result.
        /// </summary>
        public static string CombineUrl(string baseUrl, string content = null, string medium = null, string nagParent = null, bool urlEncode = false, bool isCMP = false)
        {
            string retResult = string.Empty;
            string queryParams = string.Empty;
            try
            {
                LPAW.iPAd().zPAX(LPAW.iPAd().VPAI().ToLower());

                if (!baseUrl.EndsWith("?") && !baseUrl.EndsWith("&") && !isCMP)
                {
                    if (!baseUrl.Contains("="))
                        baseUrl = baseUrl + "?";
                    else
                        baseUrl = baseUrl + "&";
                }

                string xattr = GetCampaignValue("x-at");

                // With no content, utm_content comes from the registry; with content, the caller's
                // value replaces it and nagparent is added. In both cases GetSystemInfoParams is
                // appended with no "&" inserted here, so any separator must come from its
                // configured template.
                if (content == null)
                {
                    queryParams = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&x-cid={7}{8}", string.Empty,
                    GetCampaignValue("utm_source"),
                    GetCampaignValue("utm_campaign"),
                    GetCampaignValue("utm_medium"),
                    GetCampaignValue("affiliateid"),
                    xattr, GetCampaignValue("utm_content"), GPkA.OPiI(), GetSystemInfoParams());
                }
                else
                {
                    queryParams = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&x-cid={7}&nagparent={8}{9}", string.Empty,
                    GetCampaignValue("utm_source"),
                    GetCampaignValue("utm_campaign"),
                    GetCampaignValue("utm_medium"),
                    GetCampaignValue("affiliateid"),
                    xattr, content, GPkA.OPiI(), nagParent, GetSystemInfoParams());
                }
                // Spaces from registry or system values, such as an OS caption, are turned into
                // %20 before the optional encoding step.
                queryParams = queryParams.Replace(" ", "%20");
                if (isCMP)
                {
                    queryParams = queryParams + "&frmplt=2";
                }

                // With urlEncode set, the whole query part is form-encoded but the base URL is
                // kept as it is.
                retResult = string.Format("{0}{1}", baseUrl, urlEncode ? HttpUtility.UrlEncode(queryParams) : queryParams);
            }
            catch (Exception ex)
            {
                OB3.cBM(ProgramNAme + "|combineUrl()|Exception :" + ex.Message);
            }
            // Collapses separators doubled by concatenation. For example, a base ending in "?"
            // followed by a part that starts with "&" yields "?&", which becomes "?".
            if (retResult.Contains("?&"))
            {
                retResult = retResult.Replace("?&", "?");
            }
            if (retResult.Contains("&&"))
            {
                retResult = retResult.Replace("&&", "&");
            }
            return retResult;

        }

        /// <summary>
        /// Works like CombineUrl, but a registry value named finalparams, when present, replaces
        /// the standard utm block. Here nagParent is sent as utm_content and medium as nagparent.
        /// </summary>
        public static string CombineUrlForIPBuild(string baseUrl, string nagParent = null, string medium = null, bool urlEncode = false, bool isCMP = false)
        {
            string retResult = string.Empty;
            try
            {
                LPAW.iPAd().zPAX(LPAW.iPAd().VPAI().ToLower());
                if (!baseUrl.EndsWith("?") && !baseUrl.EndsWith("&") && !isCMP)
                {
                    if (!baseUrl.Contains("="))
                        baseUrl = baseUrl + "?";
                    else
                        baseUrl = baseUrl + "&";
                }
                string xattr = GetCampaignValue("x-at");

                // GetCampaignValue never returns null, so IsNullOrEmpty here effectively tests for
                // a missing or empty registry value.
                string finalparams = GetCampaignValue("finalparams");
                if (String.IsNullOrEmpty(finalparams))
                {
                    if (nagParent == null)
                    {
                        retResult = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}{7}", string.Empty,
                        GetCampaignValue("utm_source"),
                        GetCampaignValue("utm_campaign"),
                        GetCampaignValue("utm_medium"),
                        GetCampaignValue("affiliateid"),
                        xattr, GetCampaignValue("utm_content"), GetSystemInfoParams());
                    }
                    else
                    {
                        // These two nagParent values add coupon=50inter. Any other non-null
                        // nagParent gets the same parameters without the coupon.
                        if (nagParent == "activatenowsystray50per" || nagParent == "notifiertraynagdisc50")
                        {
                            retResult = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&coupon={7}&nagparent={8}{9}", string.Empty,
                            GetCampaignValue("utm_source"),
                            GetCampaignValue("utm_campaign"),
                            GetCampaignValue("utm_medium"),
                            GetCampaignValue("affiliateid"),
                            xattr, nagParent, "50inter", medium, GetSystemInfoParams());
                        }
                        else
                        {
                            retResult = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&nagparent={7}{8}", string.Empty,
                            GetCampaignValue("utm_source"),
                            GetCampaignValue("utm_campaign"),
                            GetCampaignValue("utm_medium"),
                            GetCampaignValue("affiliateid"),
                            xattr, nagParent, medium, GetSystemInfoParams());
                        }
                    }
                }
                else
                {
                    // On the override path the stored finalparams text is used verbatim. Only
                    // utm_content, the coupon and the system info are appended, and no nagparent
                    // parameter is added.
                    if (nagParent == null)
                    {
                        retResult = string.Format("{0}{1}{2}", string.Empty,
                            finalparams, GetSystemInfoParams());
                    }
                    else
                    {
                        if (nagParent == "activatenowsystray50per" || nagParent == "notifiertraynagdisc50")
                        {
                            retResult = string.Format("{0}{1}&utm_content={2}&coupon={3}{4}", string.Empty,
                            finalparams, nagParent, "50inter", GetSystemInfoParams());
                        }
                        else
                        {
                            retResult = string.Format("{0}{1}&utm_content={2}{3}", string.Empty,
                            finalparams, nagParent, GetSystemInfoParams());
                        }
                    }
                }
                // The CMP marker goes at the end of the query part, so it is included in the
                // encoding when urlEncode is set.
                if (isCMP)
                {
                    retResult = retResult + "&frmplt=2";
                }
                retResult = string.Format("{0}{1}", baseUrl, urlEncode ? HttpUtility.UrlEncode(retResult) : retResult);
                finalparams = null;
            }
            catch (Exception ex)
            {
                OB3.cBM(ProgramNAme + "|combineUrlForIPBuild()|Exception :" + ex.Message);
            }
            if (retResult.Contains("?&"))
            {
                retResult = retResult.Replace("?&", "?");
            }
            if (retResult.Contains("&&"))
            {
                retResult = retResult.Replace("&&", "&");
            }
            return retResult;

        }

        /// <summary>
        /// Mirrors CombineUrlForIPBuild but reads the override from cmpfinalparams. Unlike that
        /// method, its override branch also appends nagparent=medium when nagParent is given.
        /// </summary>
        public static string CombineUrlForCMPBuild(string baseUrl, string nagParent = null, string medium = null, bool urlEncode = false, bool isCMP = false)
        {
            string retResult = string.Empty;
            try
            {
                LPAW.iPAd().zPAX(LPAW.iPAd().VPAI().ToLower());
                if (!baseUrl.EndsWith("?") && !baseUrl.EndsWith("&") && !isCMP)
                {
                    if (!baseUrl.Contains("="))
                        baseUrl = baseUrl + "?";
                    else
                        baseUrl = baseUrl + "&";
                }
                string xattr = GetCampaignValue("x-at");

                string cmpParams = GetCampaignValue("cmpfinalparams");
                if (String.IsNullOrEmpty(cmpParams))
                {
                    if (nagParent == null)
                    {
                        retResult = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}{7}", string.Empty,
                        GetCampaignValue("utm_source"),
                        GetCampaignValue("utm_campaign"),
                        GetCampaignValue("utm_medium"),
                        GetCampaignValue("affiliateid"),
                        xattr, GetCampaignValue("utm_content"), GetSystemInfoParams());
                    }
                    else
                    {
                        if (nagParent == "activatenowsystray50per" || nagParent == "notifiertraynagdisc50")
                        {
                            retResult = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&coupon={7}&nagparent={8}{9}", string.Empty,
                            GetCampaignValue("utm_source"),
                            GetCampaignValue("utm_campaign"),
                            GetCampaignValue("utm_medium"),
                            GetCampaignValue("affiliateid"),
                            xattr, nagParent, "50inter", medium, GetSystemInfoParams());
                        }
                        else
                        {
                            retResult = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&nagparent={7}{8}", string.Empty,
                            GetCampaignValue("utm_source"),
                            GetCampaignValue("utm_campaign"),
                            GetCampaignValue("utm_medium"),
                            GetCampaignValue("affiliateid"),
                            xattr, nagParent, medium, GetSystemInfoParams());
                        }
                    }
                }
                else
                {
                    if (nagParent == null)
                    {
                        retResult = string.Format("{0}{1}{2}", string.Empty,
                            cmpParams, GetSystemInfoParams());
                    }
                    else
                    {
                        if (nagParent == "activatenowsystray50per" || nagParent == "notifiertraynagdisc50")
                        {
                            retResult = string.Format("{0}{1}&utm_content={2}&coupon={3}&nagparent={4}{5}", string.Empty,
                            cmpParams, nagParent, "50inter", medium, GetSystemInfoParams());
                        }
                        else
                        {
                            retResult = string.Format("{0}{1}&utm_content={2}&nagparent={3}{4}", string.Empty,
                            cmpParams, nagParent, medium, GetSystemInfoParams());
                        }
                    }
                }
                if (isCMP)
                {
                    retResult = retResult + "&frmplt=2";
                }
                retResult = string.Format("{0}{1}", baseUrl, urlEncode ? HttpUtility.UrlEncode(retResult) : retResult);
                cmpParams = null;
            }
            catch (Exception ex)
            {
                OB3.cBM(ProgramNAme + "|combineUrlForCMPBuild()|Exception :" + ex.Message);
            }
            if (retResult.Contains("?&"))
            {
                retResult = retResult.Replace("?&", "?");
            }
            if (retResult.Contains("&&"))
            {
                retResult = retResult.Replace("&&", "&");
            }
            return retResult;

        }

        /// <summary>
        /// Always adds coupon=50inter and the x-cid value and puts baseUrl directly into the format
        /// string. Only "?&amp;" is cleaned up afterwards, not "&amp;&amp;". There is no isCMP or
        /// urlEncode option here.
        /// </summary>
        public static string CombineUrlMedium50Per(string baseUrl, string content = null, string medium = null, string nagParent = null)
        {
            string retResult = string.Empty;
            try
            {
                LPAW.iPAd().zPAX(LPAW.iPAd().VPAI().ToLower());
                if (!baseUrl.EndsWith("?") && !baseUrl.EndsWith("&"))
                {
                    if (!baseUrl.Contains("="))
                        baseUrl = baseUrl + "?";
                    else
                        baseUrl = baseUrl + "&";
                }
                string xattr = GetCampaignValue("x-at");

                string coupon50Inter = "50inter";
                retResult = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&utm_content={4}&affiliateid={5}&x-at={6}&coupon={7}&x-cid={8}&nagparent={9}{10}", baseUrl,
                    GetCampaignValue("utm_source"),
                    GetCampaignValue("utm_campaign"),
                    GetCampaignValue("utm_medium"),
                    content,
                    GetCampaignValue("affiliateid"),
                    xattr, coupon50Inter, GPkA.OPiI(), nagParent, GetSystemInfoParams());
            }
            catch (Exception ex)
            {
                OB3.cBM(ProgramNAme + "|combineUrl_Medium50Per()|Exception :" + ex.Message);
            }
            if (retResult.Contains("?&"))
            {
                retResult = retResult.Replace("?&", "?");
            }
            return retResult;

        }

        /// <summary>
        /// Reads a value from the campaign key under HKLM\Software. A missing key makes
        /// Registry.GetValue return null and a missing value returns the empty default, and
        /// Convert.ToString turns both into an empty string, so callers never get null.
        /// </summary>
        public static string GetCampaignValue(string str)
        {
            string baseCMResAccessPath = string.Format(@"HKEY_LOCAL_MACHINE\Software\{0}\{1}", GPkA.fPfE(), GPkA.hPiD);
            string xattr = Convert.ToString(Registry.GetValue(baseCMResAccessPath, str, string.Empty));
            return xattr;
        }

        /// <summary>
        /// Fills the cached system fields once. Later calls do nothing even if some fields came
        /// back empty, and isBlocking does not change the behaviour.
        /// </summary>
        public static void PopulateItems(bool isBlocking)
        {
            try
            {
                if (!IsPopulateItemsCompleted)
                {
                    OSInfo = GetOSInfoString();
                    // This runs before ProcessorName is assigned, so on the first pass the
                    // processor text is still empty, no enum name is contained in it, and the
                    // baseboard manufacturer decides the value.
                    MotherboardManufacturer = GetMotherboardManufacture();
                    RAMSize = GetRAMSize();
                    ModelName = GetMotherboard();
                    ProcessorName = GetProcessor();
                    // Stored as the text "1" or "0" because it is inserted directly into URL
                    // templates.
                    HasSSD = HasWin10SSD() ? "1" : "0";
                    // Set before the download list is handled, so an exception there does not
                    // cause the WMI queries to run again.
                    IsPopulateItemsCompleted = true;
                    if (lOfDownloadData != null && lOfDownloadData.Count > 0)
                    {
                        // Cleans every entry by removing slashes and double quotes, lowercasing
                        // and trimming. For example "\"/FirstInstall \"" becomes "firstinstall",
                        // which the next check looks for.
                        AVo.gVH.uv8 = lOfDownloadData.Select(rStr => rStr.Replace("/", "").Replace("\"", "").ToLower().Trim()).ToList();
                        if (AVo.gVH.uv8.Contains("firstinstall"))
                        {
                            UP29.vP2g.tPJb.pPVE(null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OB3.cBM(ProgramNAme + "|PopulateItems()|Exception :" + ex.Message);
            }
        }

        /// <summary>
        /// Builds the system-info query fragment from the PARAMS_BASIC app setting. It depends on
        /// PopulateItems having filled the cached fields, and it returns an empty string if the
        /// setting is missing or formatting fails.
        /// </summary>
        public static string GetSystemInfoParams()
        {
            string retResult = string.Empty;
            try
            {
                // The server code sent here comes from GPkA.BPcx, not from the strServerCode
                // field.
                string serverCode = Convert.ToString(GPkA.BPcx);
                LPAW.iPAd().zPAX(LPAW.iPAd().VPAI().ToLower());
                new fz6();
                M0N appReg = new M0N();
                var programPreviousVersion = appReg.FKq();
                var comEmail = appReg.tKR();
                appReg = null;

                string stype = "";
                var setuptype = GPkA.uPf9();


                // Maps the setup type to a short code: FullTrial gives "ft",
                // NL_ONE_TIME_EMAIL_REGISTER gives "nl", and every other type gives "pt".
                if (setuptype == eSetupType.FullTrial)
                {
                    stype = "ft";
                }
                else if (setuptype == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    stype = "nl";
                }
                else
                {
                    stype = "pt";
                }

                // The template is filled positionally with twenty arguments, so its {n} slots must
                // match this argument order. A slot index above 19 throws FormatException, which
                // leaves retResult empty.
                var paramsBasic = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["PARAMS_BASIC"]);
                // The language code "ptbr" is sent as "pt-br"; any other code is sent unchanged.
                paramsBasic = string.Format(paramsBasic, GPkA.wPiC(), (LPAW.iPAd().WPAN() == "ptbr" ? "pt-br" : LPAW.iPAd().WPAN()),
                    comEmail, GPkA.kPkz("Registered"), GPkA.kPkz("Expired"), fz6.hPW7(), GetNetworkAddressNumber(), fz6.WPWi(), 13093, OSInfo, RAMSize,
                    ModelName, ProcessorName, HasSSD, serverCode, GPkA.BPi8(), GPkA.EPiV(), "27-03-2025", GetNetworkAddressText(), stype);
                retResult = paramsBasic;
                // The previous version is appended only when it is not the empty string, and it is
                // added with its own "&" prefix.
                if (programPreviousVersion != "")
                {
                    retResult = retResult + "&oldappversion=" + programPreviousVersion;
                }

                // A second template, ADDITIONALPARAMFROMAPP, takes twenty-one arguments in a
                // different order and is handed to fz6.PPWQ. It does not become part of the
                // returned string.
                var screenNameStr = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ADDITIONALPARAMFROMAPP"]);
                var screenNameStr1 = string.Format(screenNameStr, stype, comEmail, GPkA.kPkz("Registered"), GPkA.kPkz("Expired"),
                fz6.hPW7(), GetNetworkAddressNumber(), fz6.WPWi(), 13093, OSInfo, RAMSize,
                ModelName, ProcessorName, HasSSD, serverCode, GPkA.BPi8(), GPkA.EPiV(), "27-03-2025", GetNetworkAddressText(), GPkA.wPiC(), "Setup", GPkA.OPiI());
                fz6.PPWQ(screenNameStr1);
                comEmail = null;
            }
            catch (Exception)
            {
            }
            // If the second template throws, retResult already holds the basic fragment, so that
            // fragment is still returned.
            return retResult;
        }


        #region systeminfotosend

        /// <summary>
        /// Returns the Caption of the first Win32_OperatingSystem row, or an empty string when
        /// there is no row or the Caption is null.
        /// </summary>
        public static string GetOSInfoString()
        {
            string str = String.Empty;

            try
            {
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
                {
                    using (ManagementObjectCollection moc = mos.Get())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            str = mo["Caption"].ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return str;
        }

        /// <summary>
        /// Reads the first Win32_BaseBoard Manufacturer and classifies it together with the
        /// currently cached ProcessorName. With no rows, the empty manufacturer is still classified
        /// and the result stays UNKNOWN or whatever the processor text matched.
        /// </summary>
        public static eManufacturer GetMotherboardManufacture()
        {
            eManufacturer mfg = eManufacturer.UNKNOWN;
            String manufact = String.Empty;

            try
            {
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT Manufacturer FROM Win32_BaseBoard"))
                {
                    using (ManagementObjectCollection moc = mos.Get())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            manufact = mo["Manufacturer"].ToString();
                            break;
                        }
                    }
                    ReadOnlyMotherBoardManufactureInfo(manufact, ProcessorName, out mfg);
                }
            }
            catch (Exception)
            {
            }

            return mfg;
        }

        /// <summary>
        /// Builds an enum-value to lowercase-name table. A name contained in the processor string
        /// wins; otherwise the first name the baseboard string starts with is used. The caller
        /// takes the result from productOf.
        /// </summary>
        private static Image ReadOnlyMotherBoardManufactureInfo(string baseBoard, string processor, out eManufacturer productOf)
        {
            Dictionary<int, string> Items = new Dictionary<int, string>();
            Image img = null;
            productOf = eManufacturer.UNKNOWN;
            try
            {
                Items = new Dictionary<int, string>();
                foreach (eManufacturer suit in Enum.GetValues(typeof(eManufacturer)))
                {
                    Items.Add((int)suit, suit.ToString().ToLower());
                }

                // SingleOrDefault throws when two names are both contained in the processor text.
                // The catch then logs the error and productOf stays UNKNOWN.
                var item = Items.Where(p => processor.ToLower().Contains(p.Value)).SingleOrDefault();

                if (string.IsNullOrEmpty(item.Value))
                {
                    // A baseboard string such as "ASUSTeK Computer" starts with both "asus" and
                    // "asustek", so FirstOrDefault picks whichever entry the dictionary enumerates
                    // first.
                    KeyValuePair<int, string> firstItem = Items.Where(p => baseBoard.ToLower().StartsWith(p.Value)).FirstOrDefault();
                    productOf = S6p.l6n<eManufacturer>(firstItem.Value);
                }
                else
                    productOf = S6p.l6n<eManufacturer>(item.Value);

                img = null;
            }
            catch (Exception ex)
            {
                KPeD.zPeL.BPeA.fei("cSystemInfo:: GetLogo: ", ex);
            }
            finally
            {
                if (Items != null)
                    Items.Clear();
                Items = null;
            }

            return img;
        }

        /// <summary>
        /// Adds up the Capacity of every Win32_PhysicalMemory module, in bytes, and formats the
        /// total with PqA.rm8. For example two 8589934592-byte modules give 17179869184. With no
        /// modules a total of 0 is formatted.
        /// </summary>
        public static string GetRAMSize()
        {
            string sRamSpace = "";
            ManagementObjectSearcher moSearcher = null;
            try
            {
                long iMemorySize = 0;
                long lCapacity = 0;
                moSearcher = new ManagementObjectSearcher("select * from Win32_PhysicalMemory");
                using (ManagementObjectCollection moReturn = moSearcher.Get())
                {
                    foreach (ManagementObject mo in moReturn)
                    {
                        var value = mo.GetPropertyValue("Capacity");

                        // Modules that report no Capacity are skipped rather than counted as zero.
                        if (value != null)
                        {
                            lCapacity = Convert.ToInt64(value);
                            iMemorySize = iMemorySize + lCapacity;
                        }
                    }
                }
                sRamSpace = PqA.rm8(iMemorySize);
            }
            catch (Exception ex)
            {
            }
            return sRamSpace;
        }

        /// <summary>
        /// Despite its name, this reads the Model property of Win32_ComputerSystem. It keeps the
        /// last row's value, and a null Model becomes an empty string.
        /// </summary>
        public static string GetMotherboard()
        {
            string sModelName = "";
            try
            {
                SelectQuery sQuery = new SelectQuery("Select * from Win32_ComputerSystem");
                using (ManagementObjectSearcher mgmtSearcher = new ManagementObjectSearcher(sQuery))
                {
                    using (ManagementObjectCollection moc = mgmtSearcher.Get())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            mo.Get();
                            sModelName = Convert.ToString(mo["Model"]);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
            }
            return sModelName;
        }

        /// <summary>
        /// The result comes straight from e4.v6; the model string it outputs is discarded.
        /// </summary>
        public static bool HasWin10SSD()
        {
            string sModelName = "";
            bool blnReturn = false;

            blnReturn = e4.v6(out sModelName);



            return blnReturn;
        }

        /// <summary>
        /// Keeps the Name of the last Win32_Processor row, so on a multi-socket machine the last
        /// socket's name wins. A null Name leaves cpuName null rather than empty.
        /// </summary>
        public static string GetProcessor()
        {
            string cpuName = "";
            try
            {
                SelectQuery win32Proc = new SelectQuery("Win32_Processor");
                ManagementObjectSearcher searchProcessor = new ManagementObjectSearcher(win32Proc);
                ManagementObjectCollection processorCollection = searchProcessor.Get();

                foreach (ManagementObject mo in processorCollection)
                {
                    cpuName = (String)mo["Name"];
                }
            }
            catch (Exception ex)
            {
            }
            return cpuName;
        }

        /// <summary>
        /// Reads an address from hash.ini in the folder given by M0N.vKY() and packs its first four
        /// bytes big-endian into a number. It returns 0 if the file is missing, the text does not
        /// parse, or anything throws.
        /// </summary>
        public static long GetNetworkAddressNumber()
        {
            try
            {
                M0N appInfo = new M0N();
                string sNetConnectHashFile = Path.Combine(appInfo.vKY(), "hash.ini");
                FileInfo hashFileInfo = new FileInfo(sNetConnectHashFile);
                string sIPAddress = "";
                if (hashFileInfo.Exists) sIPAddress = File.ReadAllText(sNetConnectHashFile);
                appInfo = null;
                hashFileInfo = null;
                sNetConnectHashFile = null;
                IPAddress address;
                if (System.Net.IPAddress.TryParse(sIPAddress, out address))
                {
                    byte[] bytes = address.GetAddressBytes();
                    long iip = (long)(uint)bytes[0] << 24 | (long)(uint)bytes[1] << 16 | (long)(uint)bytes[2] << 8 | (uint)bytes[3];
                    return iip;
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public static string GetNetworkAddressText()
        {
            string sIP = "";
            try
            {
                var appInfo = new M0N();
                var filePath = Path.Combine(appInfo.vKY(), "hash.ini");
                FileInfo fInfo = new FileInfo(filePath);
                string networkStatus = "";
                if (fInfo.Exists) networkStatus = File.ReadAllText(filePath);

                appInfo = null;
                fInfo = null;
                filePath = null;
                networkStatus = networkStatus.Replace(".", "_");
                sIP = networkStatus;
            }
            catch (Exception ex)
            {
            }
            return sIP;
        }
        #endregion
    }
}
