/*
 * Holds process-wide settings for the application and small helpers around them. The static
 * constructor fills ProductPath and AppDataPath on first use of the type, and creating AppDataPath
 * also creates that folder. It builds the machine-wide registry root path from the company and
 * product names. It calls a web API and deserializes the JSON reply, and rounds a value up to a
 * quarter of itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.ServiceProcess;
using System.Text;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using WelteRo.Core.Payment;

namespace DrariVo.Common
{
	public static class AppGlobal
	{
		/// <summary>
		/// C# runs the static field initializers before this body, so ProductName is already set
		/// when GetAppDataPath combines it into the path.
		/// </summary>
		static AppGlobal()
		{
			AppGlobal.ProductPath = new StringBuilder(gPkG.GPkA.BPiP());
			AppGlobal.AppDataPath = new StringBuilder(AppGlobal.GetAppDataPath());
		}

		/// <summary>
		/// Returns the per-user roaming application-data folder for ProductName and creates it if
		/// it is missing. Any IO exception reaches the caller.
		/// </summary>
		public static string GetProductAppDataFolder()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppGlobal.ProductName);
			bool flag = !Directory.Exists(folder);
			if (flag)
			{
				Directory.CreateDirectory(folder);
			}
			return folder;
		}

		/// <summary>
		/// Builds a path under HKEY_LOCAL_MACHINE\Software from the company name and then the
		/// product name. It returns an empty string if building it throws.
		/// </summary>
		public static string VersionIndependentCommonRootRegKey
		{
			get
			{
				string result;
				try
				{
					string text = string.Format("HKEY_LOCAL_MACHINE\\Software\\{0}\\{1}", AppGlobal.GetCompanyName(), AppGlobal.ProductName);
					result = text;
				}
				catch (Exception ex)
				{
					AppGlobal.Logger.nef(string.Format("cGlobal|VersionIndependentCommonRootRegKey|{0}", ex.Message));
					result = string.Empty;
				}
				return result;
			}
		}

		/// <summary>
		/// Gives the same path as GetProductAppDataFolder. It catches only
		/// TypeInitializationException, so other IO errors still reach the caller.
		/// </summary>
		public static string GetAppDataPath()
		{
			string text = string.Empty;
			try
			{
				text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppGlobal.ProductName);
				bool flag = !Directory.Exists(text);
				if (flag)
				{
					Directory.CreateDirectory(text);
				}
			}
			catch (TypeInitializationException)
			{
			}
			return text;
		}

		public static string GetCompanyName()
		{
			string companyName = "Drarotec";
			return companyName;
		}

		/// <summary>
		/// Sends a GET request with a query built from the request list and deserializes the reply
		/// into ProductInfo. It returns null when the request or the parsing fails; the error is
		/// logged.
		/// </summary>
		public static ProductInfo GetWebApiResponse(List<ProductRequest> data, string webApiUrl)
		{
			ProductInfo result = null;
			try
			{
				// ServicePointManager is process-wide, so this also limits every later WebClient
				// request in the process to TLS 1.2.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				using (WebClient webClient = new WebClient())
				{
					webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
					string text = string.Empty;
					bool flag = data != null;
					if (flag)
					{
						foreach (ProductRequest current in data)
						{
							bool flag2 = text.Length == 0;
							if (flag2)
							{
								text = current.key + "=" + current.value;
							}
							else
							{
								text = text + "," + current.value;
							}
						}
					}
					string text2 = webClient.DownloadString(webApiUrl + "?" + text);
					result = JsonConvert.DeserializeObject<ProductInfo>(text2);
				}
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("GetWebApiResponse", ex);
			}
			return result;
		}

		/// <summary>
		/// The reply body must be a JSON string literal: a body of "abc" in quotes yields abc. It
		/// returns an empty string if the call throws.
		/// </summary>
		public static string GetWebApiString(string webApiUrl, string query)
		{
			string result = string.Empty;
			try
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				using (WebClient webClient = new WebClient())
				{
					webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
					string response = webClient.DownloadString(webApiUrl + "?" + query);
					result = JsonConvert.DeserializeObject<string>(response);
				}
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("GetWebApiResponse", ex);
			}
			return result;
		}

		/// <summary>
		/// Rounds up, so 10 gives 3 (2.5 rounded up) and 1 gives 1. The input is returned unchanged
		/// only if the arithmetic throws.
		/// </summary>
		internal static long Take25Percent(long value)
		{
			long result = value;
			try
			{
				double num = (double)value;
				num = Math.Ceiling(num * 0.25);
				result = (long)num;
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("take25PerResult() ", ex);
			}
			return result;
		}

		internal static bool IsInitialized = false;

		public static string ProductName = "Advanced PC Cleanup";

		public static ieA.yet Logger = new ieA.yet();

		public static string CurrentArgument = string.Empty;

		public static string LoadValuesArgument = "loadvalues";

		public static string DelaySecondsArgument = "/delaysec";

		public static long DelaySeconds = 0L;

		public static StringBuilder ProductPath = null;

		public static StringBuilder AppDataPath = null;
	}
}
