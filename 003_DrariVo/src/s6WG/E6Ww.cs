/*
 * Holds program-wide flags and launch arguments, reads and writes registry values, builds tracking
 * query strings for outgoing links, and collects machine facts through WMI. PopulateItems fills
 * the cached OS name, manufacturer, RAM, model, processor and system-check fields once.
 * GetBasicParams then formats those fields into the query tail through the PARAMS_BASIC app
 * setting, so a URL built before PopulateItems carries empty values. Each CombineUrl variant adds
 * a separator, appends parameters taken from the setup registry key and collapses "?&". It then
 * passes the text through RemoveDuplicatesAndReplaceLang, which keeps one value per key and sets
 * langcode. The short-named members at the end forward to the named ones.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Web;

namespace s6WG;

public static class E6Ww
{
	/// <summary>
	/// The declaration order matters: GetLogo lowercases every name and tests hardware strings
	/// against them in this order, so adding or moving a value can change which one matches.
	/// UNKNOWN is 0 and is the default of the Manufacturer field.
	/// </summary>
	public enum eManufacturer
	{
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

	public static bool StateFlag01 = false;

	public static bool StateFlag02 = false;

	public static bool StateFlag03 = false;

	public static bool StateFlag04 = false;

	public static bool StateFlag05 = false;

	public static bool StateFlag06 = false;

	public static bool StateFlag07 = false;

	public static bool StateFlag08 = false;

	public static bool StateFlag09 = false;

	public static bool StateFlag10 = false;

	public static bool StateFlag11 = false;

	public static bool StateFlag12 = false;

	public static bool StateFlag13 = false;

	/// <summary>
	/// Internal, but the public o6k9 property below reads and writes it.
	/// </summary>
	internal static bool StateFlag14 = false;

	public static bool StateFlag15 = false;

	internal static string StateText = string.Empty;

	/// <summary>
	/// Runs in the static initializer, so an exception here surfaces as a
	/// TypeInitializationException on the first use of any member of this class.
	/// </summary>
	public static string InitialAppValue = cqVA.pqVB.GetAppTitle();

	/// <summary>
	/// Filled by callers before PopulateItems runs; PopulateItems only looks at it when it holds at
	/// least one entry.
	/// </summary>
	internal static List<string> CommandLineArgs = new List<string>();

	public static bool StateFlag16 = false;

	public static bool StateFlag17 = false;

	public static bool StateFlag18 = false;

	public static bool StateFlag19 = false;

	public static bool StateFlag20 = false;

	public static bool StateFlag21 = false;

	/// <summary>
	/// Used as the first field of every log line written by this class.
	/// </summary>
	public static string ClassName = "cProgramVariableMethods";

	public static bool StateFlag22;

	/// <summary>
	/// Guards PopulateItems so the WMI queries run once per process; it is set only after all six
	/// fields are read.
	/// </summary>
	private static bool isPopulated = false;

	public static string OSName = string.Empty;

	public static string TotalRam = string.Empty;

	public static string SystemModel = string.Empty;

	public static string ProcessorName = string.Empty;

	public static string SystemCheckFlag = string.Empty;

	/// <summary>
	/// Stays UNKNOWN until PopulateItems runs.
	/// </summary>
	public static eManufacturer Manufacturer;

	private static int driverOutdatedCount = 0;

	private static string deviceIconIdDriverName = string.Empty;

	private static bool isOperationGoing = false;

	private static bool isOtherOperationGoing = false;

	/// <summary>
	/// Shared by IsOperationGoing and IsOtherOperationGoing, so both write the same registry value
	/// and the later write wins.
	/// </summary>
	private static string OperGoingValueName = "OperGoing";

	public static void SetRegistryValue(string valueName, object value, RegistryValueKind valueKind)
	{
		// Registry.SetValue creates the key if it is missing. A failing write is not caught here
		// and reaches the caller.
		Microsoft.Win32.Registry.SetValue(cqVA.pqVB.GetCurrentUserKeyPath(), valueName, value, valueKind);
	}

	public static void SetCommonAppDataRootRegistryValue(string valueName, object value, RegistryValueKind valueKind)
	{
		try
		{
			// Unlike SetRegistryValue, a failure such as missing rights on the machine hive is
			// logged and swallowed, so the caller cannot tell whether the write happened.
			Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\" + F6tU.h6tV.GetCommonKey(), valueName, value, valueKind);
		}
		catch (Exception ex)
		{
			bDP.yDo.YDJ($"{ClassName}|SetCommonAppDataRootRegistryValue()|Exception :{ex.Message}");
		}
	}

	public static object GetRegistryValue(string valueName, object defaultValue)
	{
		// Registry.GetValue returns null when the key does not exist and defaultValue when only
		// the named value is missing.
		object value = Microsoft.Win32.Registry.GetValue(cqVA.pqVB.GetCurrentUserKeyPath(), valueName, defaultValue);
		return value;
	}

	public static string CombineUrl(string url, string utmContent = null, string extraParam = null, string nagParent = null, bool BoolPram1 = false, bool blnFormPlatform = false, string SyncFileSource = "")
	{
		string text = string.Empty;
		string text2 = string.Empty;
		try
		{
			gqNH.AqN5.rqZp().bqZj(gqNH.AqN5.rqZp().YqNf().ToLower());
			if (!url.EndsWith("?") && !url.EndsWith("&") && !blnFormPlatform)
			{
				if (!url.Contains("="))
				{
					url += "?";
				}
				else
				{
					url += "&";
				}
			}
			// The SyncFileSource text is appended to the stored campaign value, so an empty
			// default leaves the campaign unchanged.
			string text3 = GetSetupRegistryValue("utm_campaign") + SyncFileSource;
			string text4 = GetSetupRegistryValue("x-at");
			// With utmContent null the stored utm_content is used and nagparent is left out.
			// Otherwise the caller's utmContent and nagParent are used. Both forms end with
			// GetBasicParams.
			text2 = ((utmContent == null) ? $"{string.Empty}utm_source={GetSetupRegistryValue("utm_source")}&utm_campaign={text3}&utm_medium={GetSetupRegistryValue("utm_medium")}&affiliateid={GetSetupRegistryValue("affiliateid")}&x-at={text4}&utm_content={GetSetupRegistryValue("utm_content")}&x-cid={cqVA.pqVB.RqUa()}{GetBasicParams()}" : $"{string.Empty}utm_source={GetSetupRegistryValue("utm_source")}&utm_campaign={text3}&utm_medium={GetSetupRegistryValue("utm_medium")}&affiliateid={GetSetupRegistryValue("affiliateid")}&x-at={text4}&utm_content={utmContent}&x-cid={cqVA.pqVB.RqUa()}&nagparent={nagParent}{GetBasicParams()}");
			// Only spaces are escaped here. RemoveDuplicatesAndReplaceLang later decodes "%20" and
			// re-encodes it as "+", so "a b" ends up as "a+b".
			text2 = text2.Replace(" ", "%20");
			if (blnFormPlatform)
			{
				text2 += "&frmplt=2";
			}
			// With BoolPram1 the whole query, including its "&" and "=", is encoded as one token.
			// This is done after the cleanup steps that follow.
			text = string.Format("{0}{1}", url, text2);
			// These two replacements drop an empty pair left where two pieces meet, so "?&a=1"
			// becomes "?a=1".
			if (text.Contains("?&"))
			{
				text = text.Replace("?&", "?");
			}
			if (text.Contains("&&"))
			{
				text = text.Replace("&&", "&");
			}
			// This must run before EncodeQueryPart, because it parses the query by "&" and "=",
			// which that step encodes.
			text = RemoveDuplicatesAndReplaceLang(text, gqNH.AqN5.rqZp().bqZC());
			if (BoolPram1)
			{
				text = EncodeQueryPart(text);
			}
		}
		catch (Exception ex)
		{
			// On failure the text built so far is returned. That is an empty string when the
			// failure comes before the combine step, for example when url is null.
			bDP.yDo.YDJ($"{ClassName}|combineUrl()|Exception :{ex.Message}");
		}
		return text;
	}

	public static string CombineUrlForIPBuild(string url, string utmContent = null, string nagParent = null, bool BoolPram1 = false, bool blnFormPlatform = false)
	{
		string text = string.Empty;
		try
		{
			gqNH.AqN5.rqZp().bqZj(gqNH.AqN5.rqZp().YqNf().ToLower());
			if (!url.EndsWith("?") && !url.EndsWith("&") && !blnFormPlatform)
			{
				if (!url.Contains("="))
				{
					url += "?";
				}
				else
				{
					url += "&";
				}
			}
			string text2 = GetSetupRegistryValue("x-at");
			// A non-empty stored value replaces the separate utm fields. Only utm_content, an
			// optional coupon and the basic params are added to it, and nagparent is left out on
			// this path.
			string text3 = GetSetupRegistryValue("finalparams");
			if (!string.IsNullOrEmpty(text3))
			{
				// The double negation reads as "utmContent equals either of the two listed
				// values". Only those two add the coupon pair; any other non-null value adds
				// utm_content alone.
				text = ((utmContent == null) ? string.Format("{0}{1}{2}", "", text3, GetBasicParams()) : ((!(utmContent != "activatenowsystray50per") || !(utmContent != "apc_notifier50additionaldiscountnag-btnfixallitems")) ? string.Format("{0}{1}&utm_content={2}&coupon={3}{4}", "", text3, utmContent, "50inter", GetBasicParams()) : string.Format("{0}{1}&utm_content={2}{3}", "", text3, utmContent, GetBasicParams())));
			}
			else if (utmContent == null)
			{
				// No x-cid pair is added here, unlike CombineUrl, and spaces are not escaped
				// before parsing.
				text = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}{7}", "", GetSetupRegistryValue("utm_source"), GetSetupRegistryValue("utm_campaign"), GetSetupRegistryValue("utm_medium"), GetSetupRegistryValue("affiliateid"), text2, GetSetupRegistryValue("utm_content"), GetBasicParams());
			}
			else if (utmContent == "activatenowsystray50per" || utmContent == "apc_notifier50additionaldiscountnag-btnfixallitems")
			{
				text = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&coupon={7}&nagparent={8}{9}", "", GetSetupRegistryValue("utm_source"), GetSetupRegistryValue("utm_campaign"), GetSetupRegistryValue("utm_medium"), GetSetupRegistryValue("affiliateid"), text2, utmContent, "50inter", nagParent, GetBasicParams());
			}
			else
			{
				text = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&nagparent={7}{8}", "", GetSetupRegistryValue("utm_source"), GetSetupRegistryValue("utm_campaign"), GetSetupRegistryValue("utm_medium"), GetSetupRegistryValue("affiliateid"), text2, utmContent, nagParent, GetBasicParams());
			}
			if (blnFormPlatform)
			{
				text += "&frmplt=2";
			}
			text = string.Format("{0}{1}", url, text);
			text3 = null;
			if (text.Contains("?&"))
			{
				text = text.Replace("?&", "?");
			}
			if (text.Contains("&&"))
			{
				text = text.Replace("&&", "&");
			}
			text = RemoveDuplicatesAndReplaceLang(text, gqNH.AqN5.rqZp().bqZC());
			if (BoolPram1)
			{
				text = EncodeQueryPart(text);
			}
		}
		catch (Exception ex)
		{
			bDP.yDo.YDJ($"{ClassName}|combineUrlForIPBuild()|Exception :{ex.Message}");
		}
		return text;
	}

	public static string CombineUrlForCMPBuild(string url, string utmContent = null, string nagParent = null, bool BoolPram1 = false, bool blnFormPlatform = false)
	{
		string text = string.Empty;
		try
		{
			gqNH.AqN5.rqZp().bqZj(gqNH.AqN5.rqZp().YqNf().ToLower());
			if (!url.EndsWith("?") && !url.EndsWith("&") && !blnFormPlatform)
			{
				if (!url.Contains("="))
				{
					url += "?";
				}
				else
				{
					url += "&";
				}
			}
			string text2 = GetSetupRegistryValue("x-at");
			// Same layout as CombineUrlForIPBuild, but it reads a different stored value, and the
			// stored-value path also adds nagparent.
			string text3 = GetSetupRegistryValue("cmpfinalparams");
			if (!string.IsNullOrEmpty(text3))
			{
				text = ((utmContent == null) ? string.Format("{0}{1}{2}", "", text3, GetBasicParams()) : ((!(utmContent != "activatenowsystray50per") || !(utmContent != "apc_notifier50additionaldiscountnag-btnfixallitems")) ? string.Format("{0}{1}&utm_content={2}&coupon={3}&nagparent={4}{5}", "", text3, utmContent, "50inter", nagParent, GetBasicParams()) : string.Format("{0}{1}&utm_content={2}&nagparent={3}{4}", "", text3, utmContent, nagParent, GetBasicParams())));
			}
			else if (utmContent == null)
			{
				text = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}{7}", "", GetSetupRegistryValue("utm_source"), GetSetupRegistryValue("utm_campaign"), GetSetupRegistryValue("utm_medium"), GetSetupRegistryValue("affiliateid"), text2, GetSetupRegistryValue("utm_content"), GetBasicParams());
			}
			else if (utmContent == "activatenowsystray50per" || utmContent == "apc_notifier50additionaldiscountnag-btnfixallitems")
			{
				text = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&coupon={7}&nagparent={8}{9}", "", GetSetupRegistryValue("utm_source"), GetSetupRegistryValue("utm_campaign"), GetSetupRegistryValue("utm_medium"), GetSetupRegistryValue("affiliateid"), text2, utmContent, "50inter", nagParent, GetBasicParams());
			}
			else
			{
				text = string.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}&utm_content={6}&nagparent={7}{8}", "", GetSetupRegistryValue("utm_source"), GetSetupRegistryValue("utm_campaign"), GetSetupRegistryValue("utm_medium"), GetSetupRegistryValue("affiliateid"), text2, utmContent, nagParent, GetBasicParams());
			}
			if (blnFormPlatform)
			{
				text += "&frmplt=2";
			}
			text = string.Format("{0}{1}", url, text);
			text3 = null;
			if (text.Contains("?&"))
			{
				text = text.Replace("?&", "?");
			}
			if (text.Contains("&&"))
			{
				text = text.Replace("&&", "&");
			}
			text = RemoveDuplicatesAndReplaceLang(text, gqNH.AqN5.rqZp().bqZC());
			if (BoolPram1)
			{
				text = EncodeQueryPart(text);
			}
		}
		catch (Exception ex)
		{
			bDP.yDo.YDJ($"{ClassName}|combineUrlForCMPBuild()|Exception :{ex.Message}");
		}
		return text;
	}

	public static string CombineUrl_Medium50Per(string url, string utmContent = null, string extraParam = null, string nagParent = null)
	{
		string text = string.Empty;
		try
		{
			gqNH.AqN5.rqZp().bqZj(gqNH.AqN5.rqZp().YqNf().ToLower());
			// No blnFormPlatform option here; the separator is always added when the URL lacks
			// one.
			if (!url.EndsWith("?") && !url.EndsWith("&"))
			{
				if (!url.Contains("="))
				{
					url += "?";
				}
				else
				{
					url += "&";
				}
			}
			string text2 = GetSetupRegistryValue("x-at");
			string text3 = "50inter";
			// The coupon pair is always added, and a null utmContent or nagParent yields an empty
			// value, for example "utm_content=&".
			text = $"{url}utm_source={GetSetupRegistryValue("utm_source")}&utm_campaign={GetSetupRegistryValue("utm_campaign")}&utm_medium={GetSetupRegistryValue("utm_medium")}&utm_content={utmContent}&affiliateid={GetSetupRegistryValue("affiliateid")}&x-at={text2}&coupon={text3}&x-cid={cqVA.pqVB.RqUa()}&nagparent={nagParent}{GetBasicParams()}";
			// Only "?&" is collapsed here; a "&&" is left for the parse below, which skips the
			// empty segment.
			if (text.Contains("?&"))
			{
				text = text.Replace("?&", "?");
			}
			text = RemoveDuplicatesAndReplaceLang(text, gqNH.AqN5.rqZp().bqZC());
		}
		catch (Exception ex)
		{
			bDP.yDo.YDJ($"{ClassName}|combineUrl_Medium50Per()|Exception :{ex.Message}");
		}
		return text;
	}

	public static string RemoveDuplicatesAndReplaceLang(string url, string langCode)
	{
		try
		{
			// A relative or malformed URL throws here, and the catch returns the input unchanged
			// without a langcode.
			Uri uri = new Uri(url);
			// The parsed collection compares keys case-insensitively and joins repeated values
			// with commas. Only the first value of a repeated key, such as "1" in "b=1&b=2", is kept.
			System.Collections.Specialized.NameValueCollection nameValueCollection = HttpUtility.ParseQueryString(uri.Query);
			HashSet<string> hashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
			string[] allKeys = nameValueCollection.AllKeys;
			foreach (string text in allKeys)
			{
				// A segment without "=" such as "flag" in "?flag&a=1" is parsed under a null key,
				// so it is dropped from the output.
				if (text != null && !hashSet.Contains(text))
				{
					hashSet.Add(text);
					string value = nameValueCollection.GetValues(text)[0];
					list.Add(new KeyValuePair<string, string>(text, value));
				}
			}
			bool flag = false;
			// An existing langcode keeps its position and gets the lowercase key; otherwise it is
			// appended last. For "?a=1&LangCode=en" with "fr" the result is "?a=1&langcode=fr".
			for (int num = 0; num < list.Count; num++)
			{
				if (list[num].Key.Equals("langcode", StringComparison.OrdinalIgnoreCase))
				{
					list[num] = new KeyValuePair<string, string>("langcode", langCode);
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				list.Add(new KeyValuePair<string, string>("langcode", langCode));
			}
			string text2 = string.Join("&", list.Select((KeyValuePair<string, string> kvp) => HttpUtility.UrlEncode(kvp.Key) + "=" + HttpUtility.UrlEncode(kvp.Value)));
			// Only scheme, host and path are kept, so a port, user info or fragment in the input
			// does not appear in the result.
			return uri.Scheme + "://" + uri.Host + uri.AbsolutePath + "?" + text2;
		}
		catch (Exception ex)
		{
			bDP.yDo.YDJ($"{"cProgramVariableMethods"}|RemoveDuplicatesAndReplaceLang()|Exception: {ex.Message}");
			return url;
		}
	}

	private static string EncodeQueryPart(string url)
	{
		int num = url.IndexOf('?');
		return (num < 0) ? url : (url.Substring(0, num + 1) + HttpUtility.UrlEncode(url.Substring(num + 1)));
	}

	public static string GetSetupRegistryValue(string valueName)
	{
		// Registry.GetValue returns null for a missing key and Convert.ToString turns that into an
		// empty string, so callers always get a non-null string.
		string text = $"HKEY_LOCAL_MACHINE\\Software\\{cqVA.pqVB.GetCompanyName()}\\{cqVA.pqVB.ProductName}";
		string result = Convert.ToString(Microsoft.Win32.Registry.GetValue(text, valueName, string.Empty));
		return result;
	}

	/// <summary>
	/// The launch arguments as the window tests them (wkC.gk2.LaunchArguments): "/FirstInstall" becomes
	/// "firstinstall". Quotes are removed, then the text is lowercased and trimmed.
	/// </summary>
	public static List<string> GetLaunchArguments()
	{
		return CommandLineArgs.Select((string rStr) => rStr.Replace("/", "").Replace("\"", "").ToLower()
			.Trim()).ToList();
	}

	/// <summary>
	/// BoolPram1 is not read. Collection order matters: GetManufacturer runs before ProcessorName
	/// is filled.
	/// </summary>
	public static void PopulateItems(bool BoolPram1)
	{
		try
		{
			// The GetX methods catch their own errors, except GetSystemCheckStatus. An exception
			// from that call skips the flag, so the next call repeats the whole collection.
			if (!isPopulated)
			{
				OSName = GetOSName();
				Manufacturer = GetManufacturer();
				TotalRam = GetTotalRam();
				SystemModel = GetSystemModel();
				ProcessorName = GetProcessorName();
				SystemCheckFlag = ((!GetSystemCheckStatus()) ? "0" : "1");
				isPopulated = true;
				if (CommandLineArgs != null && CommandLineArgs.Count > 0)
				{
					// Replaces the window's argument list with the normalized form, so tests below
					// and elsewhere compare lowercase words without slashes or quotes.
					wkC.gk2.LaunchArguments = GetLaunchArguments();
					if (wkC.gk2.LaunchArguments.Contains("firstinstall"))
					{
						i6kl.MainWindow.h6CL.y6w6(null);
						if (!wkC.gk2.LaunchArguments.Contains("autoscan"))
						{
							K6qD.m6qU.p6cH(0);
							K6qD.m6qU.e6cM(0);
							K6qD.m6qU.r6cl(0);
							K6qD.m6qU.g6cQ(0);
							K6qD.m6qU.M6c1(0);
						}
					}
				}
				// These two calls run on the first populate whatever the launch arguments are.
				K6qD.m6qU.U6cY(0);
				K6qD.m6qU.T6K6(0);
			}
		}
		catch (Exception ex)
		{
			bDP.yDo.YDJ($"{ClassName}|PopulateItems()|Exception :{ex.Message}");
		}
	}

	/// <summary>
	/// Any exception is swallowed. If the first format fails the result is empty; if a later step
	/// fails, the basic params already built are still returned.
	/// </summary>
	public static string GetBasicParams()
	{
		string text = "";
		try
		{
			string text2 = Convert.ToString(cqVA.pqVB.rqtl);
			gqNH.AqN5.rqZp().bqZj(gqNH.AqN5.rqZp().YqNf().ToLower());
			K6qD.m6qU settings = new K6qD.m6qU();
			wCA.pCB pCB = new wCA.pCB();
			string text3 = pCB.dC1();
			string text4 = pCB.GCf();
			pCB = null;
			string text5 = "";
			// The "nl" marker is set only for this one setup type; for every other type the slot
			// is empty.
			if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
			{
				text5 = "nl";
			}
			// The setting is a format string. A missing setting gives a null format, and a
			// placeholder beyond the supplied arguments throws; either way the catch returns an
			// empty result.
			string text6 = Convert.ToString(ConfigurationManager.AppSettings["PARAMS_BASIC"]);
			// "ptbr" is sent as "pt-br" and other language codes pass through unchanged. The
			// cached machine fields go in unencoded.
			text = string.Format(text6, cqVA.pqVB.vqUh(), (gqNH.AqN5.rqZp().bqZC() == "ptbr") ? "pt-br" : gqNH.AqN5.rqZp().bqZC(), text4, cqVA.pqVB.MqVj("Registered"), cqVA.pqVB.MqVj("Expired"), K6qD.m6qU.y6Sw(), GetHashIpAsNumber(), K6qD.m6qU.j6SF(), 13093, OSName, TotalRam, SystemModel, ProcessorName, SystemCheckFlag, text2, cqVA.pqVB.mqUr(), cqVA.pqVB.BqUy(), "06-07-2026", GetHashIpString(), text5);
			if (text3 != "")
			{
				text += "&oldappversion=" + text3;
			}
			string text7 = Convert.ToString(ConfigurationManager.AppSettings["ADDITIONALPARAMFROMAPP"]);
			// The same values in a different order: here {0} is the "nl" marker, the value at {0}
			// above moves to {18}, "Setup" is {19} and an extra value is {20}. Config strings must
			// follow this order.
			string qPrm = string.Format(text7, text5, text4, cqVA.pqVB.MqVj("Registered"), cqVA.pqVB.MqVj("Expired"), K6qD.m6qU.y6Sw(), GetHashIpAsNumber(), K6qD.m6qU.j6SF(), 13093, OSName, TotalRam, SystemModel, ProcessorName, SystemCheckFlag, text2, cqVA.pqVB.mqUr(), cqVA.pqVB.BqUy(), "06-07-2026", GetHashIpString(), cqVA.pqVB.vqUh(), "Setup", cqVA.pqVB.RqUa());
			K6qD.m6qU.c6S7(qPrm);
			text4 = null;
			settings = null;
		}
		catch (Exception)
		{
		}
		return text;
	}

	public static string GetOSName()
	{
		string text = string.Empty;
		try
		{
			using ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get().GetEnumerator();
			// Only the first instance is read. A null Caption makes ToString throw, which yields
			// an empty string.
			if (managementObjectEnumerator.MoveNext())
			{
				ManagementObject managementObject = (ManagementObject)managementObjectEnumerator.Current;
				text = managementObject["Caption"].ToString();
			}
		}
		catch (Exception)
		{
		}
		return text;
	}

	public static eManufacturer GetManufacturer()
	{
		eManufacturer eManufacturer = eManufacturer.UNKNOWN;
		string empty = string.Empty;
		try
		{
			using (ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = new ManagementObjectSearcher("SELECT Manufacturer FROM Win32_BaseBoard").Get().GetEnumerator())
			{
				if (managementObjectEnumerator.MoveNext())
				{
					ManagementObject managementObject = (ManagementObject)managementObjectEnumerator.Current;
					empty = managementObject["Manufacturer"].ToString();
				}
			}
			// The board string and the cached ProcessorName are both passed. On the PopulateItems
			// path ProcessorName is still empty, so the board manufacturer decides.
			GetLogo(empty, ProcessorName, out eManufacturer);
		}
		catch (Exception)
		{
		}
		return eManufacturer;
	}

	/// <summary>
	/// Only the out parameter carries a result; the returned image is null on every path.
	/// </summary>
	private static Image GetLogo(string manufacturerName, string processorName, out eManufacturer manufacturer)
	{
		Image result = null;
		manufacturer = eManufacturer.UNKNOWN;
		Dictionary<int, string> dictionary = new Dictionary<int, string>();
		try
		{
			dictionary = new Dictionary<int, string>();
			foreach (eManufacturer value in Enum.GetValues(typeof(eManufacturer)))
			{
				dictionary.Add((int)value, value.ToString().ToLower());
			}
			// SingleOrDefault throws when the processor name contains more than one enum name. The
			// catch then logs and leaves manufacturer as UNKNOWN.
			KeyValuePair<int, string> keyValuePair = dictionary.Where((KeyValuePair<int, string> p) => processorName.ToLower().Contains(p.Value)).SingleOrDefault();
			// With no processor match, the first enum name the board string starts with wins. A
			// string that starts with both a shorter and a longer name resolves to whichever comes
			// first in the enum.
			eManufacturer eManufacturer = ((!string.IsNullOrEmpty(keyValuePair.Value)) ? EnumAttributeReading.EnumAttributeReader.ParseEnum<eManufacturer>(keyValuePair.Value) : EnumAttributeReading.EnumAttributeReader.ParseEnum<eManufacturer>(dictionary.Where((KeyValuePair<int, string> p) => manufacturerName.ToLower().StartsWith(p.Value)).FirstOrDefault().Value));
			manufacturer = eManufacturer;
			result = null;
		}
		catch (Exception ex)
		{
			F6tU.h6tV.k6tA.YVq("cSystemInfo:: GetLogo: ", ex);
		}
		finally
		{
			dictionary?.Clear();
			dictionary = null;
		}
		return result;
	}

	public static string GetTotalRam()
	{
		string text = "";
		ManagementObjectSearcher managementObjectSearcher = null;
		try
		{
			long num = 0L;
			long num2 = 0L;
			managementObjectSearcher = new ManagementObjectSearcher("select * from Win32_PhysicalMemory");
			using (ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = managementObjectSearcher.Get().GetEnumerator())
			{
				// Capacities of all modules are summed in bytes: two 8 GiB modules give 8589934592
				// × 2 = 17179869184. Modules without a Capacity value are skipped.
				while (managementObjectEnumerator.MoveNext())
				{
					ManagementObject managementObject = (ManagementObject)managementObjectEnumerator.Current;
					object propertyValue = managementObject.GetPropertyValue("Capacity");
					if (propertyValue != null)
					{
						num2 = Convert.ToInt64(propertyValue);
						num += num2;
					}
					propertyValue = null;
				}
			}
			text = mT7.fTp.ATr(num);
		}
		catch (Exception)
		{
		}
		finally
		{
			managementObjectSearcher = null;
		}
		return text;
	}

	public static string GetSystemModel()
	{
		string text = "";
		SelectQuery query = new SelectQuery("Select * from Win32_ComputerSystem");
		try
		{
			using ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(query);
			using ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = managementObjectSearcher.Get().GetEnumerator();
			// The loop keeps overwriting, so with several instances the last Model read is
			// returned.
			while (managementObjectEnumerator.MoveNext())
			{
				ManagementObject managementObject = (ManagementObject)managementObjectEnumerator.Current;
				managementObject.Get();
				text = Convert.ToString(managementObject["Model"]);
			}
		}
		catch (Exception)
		{
		}
		return text;
	}

	public static bool GetSystemCheckStatus()
	{
		string text = "";
		// The out text is discarded. Exceptions are not caught here and reach the caller.
		bool result = Disks.W6i.Q6a(out text);
		return result;
	}

	public static string GetProcessorName()
	{
		string text = "";
		// A query given only a class name selects all properties; with several processors the last
		// Name wins.
		SelectQuery query = new SelectQuery("Win32_Processor");
		try
		{
			using ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(query);
			using ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = managementObjectSearcher.Get().GetEnumerator();
			while (managementObjectEnumerator.MoveNext())
			{
				ManagementObject managementObject = (ManagementObject)managementObjectEnumerator.Current;
				text = (string)managementObject["Name"];
			}
		}
		catch (Exception)
		{
		}
		return text;
	}

	public static long GetHashIpAsNumber()
	{
		try
		{
			wCA.pCB pCB = new wCA.pCB();
			string path = Path.Combine(pCB.GetDataPath(), "hash.ini");
			FileInfo fileInfo = new FileInfo(path);
			string text = "";
			if (fileInfo.Exists)
			{
				text = File.ReadAllText(path);
			}
			pCB = null;
			fileInfo = null;
			path = null;
			// A missing file leaves an empty string, which fails to parse and returns 0. Only the
			// first four address bytes are packed, so an IPv6 address uses just its leading bytes.
			if (IPAddress.TryParse(text, out var address))
			{
				byte[] addressBytes = address.GetAddressBytes();
				long num = ((long)(uint)addressBytes[0] << 24) | ((long)(uint)addressBytes[1] << 16) | ((long)(uint)addressBytes[2] << 8) | (uint)addressBytes[3];
				return num;
			}
		}
		catch (Exception)
		{
		}
		return 0L;
	}

	public static string GetHashIpString()
	{
		string text = "";
		try
		{
			wCA.pCB pCB = new wCA.pCB();
			string path = Path.Combine(pCB.GetDataPath(), "hash.ini");
			FileInfo fileInfo = new FileInfo(path);
			string text2 = "";
			if (fileInfo.Exists)
			{
				text2 = File.ReadAllText(path);
			}
			pCB = null;
			fileInfo = null;
			path = null;
			text2 = text2.Replace(".", "_");
			text = text2;
		}
		catch (Exception)
		{
		}
		return text;
	}

	public static int DriverOutdatedCount
	{
		get
		{
			// Returns the in-memory value only; the registry copy is never read back, so a new
			// process starts at 0.
			int result = driverOutdatedCount;
			return result;
		}
		set
		{
			// The field is set before the registry write, so a failing write still changes the
			// in-memory value and the exception reaches the caller.
			driverOutdatedCount = value;
			SetRegistryValue("DriverOutdatedCount", driverOutdatedCount.ToString(), RegistryValueKind.String);
		}
	}

	public static string DeviceIconIDNDriverName
	{
		get
		{
			string result = deviceIconIdDriverName;
			return result;
		}
		set
		{
			deviceIconIdDriverName = value;
			SetRegistryValue("DeviceIconIDNDriverName", deviceIconIdDriverName, RegistryValueKind.String);
		}
	}

	public static bool IsOperationGoing
	{
		get
		{
			bool result = isOperationGoing;
			return result;
		}
		set
		{
			// The registry is written before the field, so a failing write leaves the in-memory
			// flag unchanged.
			string valueName = OperGoingValueName;
			int registryValue = value ? 1 : 0;
			SetRegistryValue(valueName, registryValue, RegistryValueKind.DWord);
			isOperationGoing = value;
		}
	}

	public static bool IsOtherOperationGoing
	{
		get
		{
			bool result = isOtherOperationGoing;
			return result;
		}
		set
		{
			// Writes the same registry value as IsOperationGoing, so the stored DWORD reflects
			// whichever of the two was set last, while each field keeps its own state.
			string valueName = OperGoingValueName;
			int registryValue = value ? 1 : 0;
			SetRegistryValue(valueName, registryValue, RegistryValueKind.DWord);
			isOtherOperationGoing = value;
		}
	}

	#region The names the program's callers use

	public static bool D6Wr { get { return StateFlag01; } set { StateFlag01 = value; } }
	public static bool D6Wz { get { return StateFlag02; } set { StateFlag02 = value; } }
	public static bool F6kU { get { return StateFlag03; } set { StateFlag03 = value; } }
	public static bool P6WO { get { return StateFlag04; } set { StateFlag04 = value; } }
	public static bool Q6WY { get { return StateFlag05; } set { StateFlag05 = value; } }
	public static bool V6W1 { get { return StateFlag06; } set { StateFlag06 = value; } }
	public static bool b6k6 { get { return StateFlag07; } set { StateFlag07 = value; } }
	public static bool b6kV { get { return StateFlag08; } set { StateFlag08 = value; } }
	public static bool d6k8 { get { return StateFlag09; } set { StateFlag09 = value; } }
	public static bool e6kZ { get { return StateFlag10; } set { StateFlag10 = value; } }
	public static bool g6kd { get { return StateFlag11; } set { StateFlag11 = value; } }
	public static bool h6kc { get { return StateFlag12; } set { StateFlag12 = value; } }
	public static bool o6WI { get { return StateFlag13; } set { StateFlag13 = value; } }
	public static bool o6k9 { get { return StateFlag14; } set { StateFlag14 = value; } }
	public static bool u6kk { get { return StateFlag15; } set { StateFlag15 = value; } }
	public static bool v6kD { get { return StateFlag16; } set { StateFlag16 = value; } }
	public static bool x6Wm { get { return StateFlag17; } set { StateFlag17 = value; } }
	/// <summary>
	/// Returns the list instance itself, so changes made through it change CommandLineArgs.
	/// </summary>
	public static List<string> G6kN { get { return CommandLineArgs; } }
	public static string W6k4 { get { return InitialAppValue; } }
	public static string b6kg { get { return StateText; } }
	public static void P6WT(string valueName, object value, RegistryValueKind valueKind) { SetRegistryValue(valueName, value, valueKind); }
	public static object X6WA(string valueName, object defaultValue) { return GetRegistryValue(valueName, defaultValue); }
	public static string S6WC(string valueName) { return GetSetupRegistryValue(valueName); }
	public static string w6Wb(string url, string utmContent = null, string extraParam = null, string nagParent = null, bool BoolPram1 = false, bool blnFormPlatform = false, string SyncFileSource = "") { return CombineUrl(url, utmContent, extraParam, nagParent, BoolPram1, blnFormPlatform, SyncFileSource); }
	public static string k6WF(string url, string utmContent = null, string nagParent = null, bool BoolPram1 = false, bool blnFormPlatform = false) { return CombineUrlForIPBuild(url, utmContent, nagParent, BoolPram1, blnFormPlatform); }
	public static string V6Wp(string url, string utmContent = null, string nagParent = null, bool BoolPram1 = false, bool blnFormPlatform = false) { return CombineUrlForCMPBuild(url, utmContent, nagParent, BoolPram1, blnFormPlatform); }
	public static string M6W7(string url, string utmContent = null, string extraParam = null, string nagParent = null) { return CombineUrl_Medium50Per(url, utmContent, extraParam, nagParent); }
	public static string B6W2(string url, string langCode) { return RemoveDuplicatesAndReplaceLang(url, langCode); }
	public static string q6WR() { return GetBasicParams(); }
	public static void SetDriverOutdatedCount(int value) { DriverOutdatedCount = value; }
	public static void SetDeviceIconIDNDriverName(string value) { DeviceIconIDNDriverName = value; }
	public static bool l6Wh() { return IsOperationGoing; }
	public static void SetOperationGoing(bool value) { IsOperationGoing = value; }
	public static bool W6Wy() { return IsOtherOperationGoing; }
	public static void SetOtherOperationGoing(bool value) { IsOtherOperationGoing = value; }

	/// <summary>
	/// The antivirus products Windows Security Center knows, by name ("Microsoft Defender
	/// Antivirus"); empty when none is registered or the query fails.
	/// </summary>
	public static string n6Wo()
	{
		try
		{
			List<string> names = new List<string>();
			using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\SecurityCenter2", "SELECT displayName FROM AntiVirusProduct"))
			{
				foreach (ManagementBaseObject product in searcher.Get())
				{
					// A null display name becomes an empty entry, giving output such as "A, , B".
					names.Add(Convert.ToString(product["displayName"]));
				}
			}
			return string.Join(", ", names);
		}
		catch (Exception ex)
		{
			bDP.yDo.YDJ($"{ClassName}|n6Wo()|Exception :{ex.Message}");
			return string.Empty;
		}
	}

	#endregion
}
