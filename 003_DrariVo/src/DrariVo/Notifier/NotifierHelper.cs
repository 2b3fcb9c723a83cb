/*
 * Prepares and runs an external notifier helper. CreateIni rewrites an ini file of tracking,
 * licence, language and product values under one section, then stores hardware details in the
 * registry. RunHelperApp creates or removes three scheduled tasks that start the helper
 * executable. TriggerNotifier later writes an event code to the registry and runs the notifier
 * task, so it does nothing until that task exists. Registry helpers read typed values with
 * fallbacks, and DecodeData reverses a base64 and bitwise-NOT encoding.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;
using System.Text;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using H1A.M1t;
using WelteRo.Core.Payment;
using DrariVo.Common;

namespace DrariVo.Notifier
{
	public static class NotifierHelper
	{
		/// <summary>
		/// TriggerNotifier stores each value plus one. FirstRun and FirstInstall share the value 4,
		/// so they cannot be told apart.
		/// </summary>
		public enum EventSource
		{
			WhenEverYouCanStart = 0,
			Restart = 1,
			Daily = 2,
			FirstRun = 4,
			FirstInstall = 4,
			AfterScanCompleted = 8,
			AppLaunch = 16,
			Unlock = 32,
			AfterUpdateInstall = 64,
			AppCrashEventTrigger = 128,
			AfterClean = 256
		}

		/// <summary>
		/// Every exception inside is logged and swallowed, so callers cannot tell whether the file
		/// was written.
		/// </summary>
		public static void CreateIni()
		{
			try
			{
				string text = lVO.aVm.TVJ(NotifierHelper.Paths.vKY(), "notifier.ini");
				// The old file is removed first so that keys from an earlier run do not survive. A
				// failed delete is ignored, and writing then goes over the existing file.
				if (File.Exists(text))
				{
					try
					{
						File.Delete(text);
					}
					catch (Exception)
					{
					}
				}
				if (!Directory.Exists(Path.GetDirectoryName(text)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(text));
				}
				lPtj.LPtn iniFile = new lPtj.LPtn(text);
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("utm_source", AVo.gVH.owW());
				dictionary.Add("utm_medium", AVo.gVH.qRf());
				dictionary.Add("utm_campaign", AVo.gVH.LRQ());
				dictionary.Add("affiliateid", AVo.gVH.Iwb());
				dictionary.Add("x-at", AVo.gVH.Hwu());
				Dictionary<string, string> dictionary2 = dictionary;
				string key = "isreg";
				string value = (!gPkG.GPkA.NEDg.oED9()) ? "0" : "1";
				dictionary2.Add(key, value);
				Dictionary<string, string> dictionary3 = dictionary;
				string key2 = "isexpired";
				string value2 = (!gPkG.GPkA.NEDg.rEDl()) ? "0" : "1";
				dictionary3.Add(key2, value2);
				dictionary.Add("utm_term", "");
				dictionary.Add("utm_updt", gPkG.GPkA.BPi8());
				dictionary.Add("utm_updatedate", gPkG.GPkA.EPiV());
				dictionary.Add("utm_days", gPkG.GPkA.wPiC());
				dictionary.Add("utm_nagdays", gPkG.GPkA.LPiJ());
				// The language object is created lazily; RPA5 runs once on the new instance before
				// its VPAI value is read.
				if (IPAP.LPAW.iPAd() == null)
				{
					IPAP.LPAW.nPAH(new IPAP.LPAW());
					IPAP.LPAW.iPAd().RPA5();
				}
				dictionary.Add("lang_code", IPAP.LPAW.iPAd().VPAI());
				dictionary.Add("macid", string.Empty + azS.fz6.hPW7());
				dictionary.Add("tid", gPkG.GPkA.UPi4.ToString());
				dictionary.Add("ec", gPkG.GPkA.IPia);
				dictionary.Add("productid", gPkG.GPkA.jPin.ToString());
				dictionary.Add("productname", gPkG.GPkA.KPf2());
				dictionary.Add("FINALPARAMS", Convert.ToString(gPkG.GPkA.GPfu("additionalparamfromapp", "")));
				dictionary.Add("RegPathWithoutHive", gPkG.GPkA.ePiy());
				dictionary.Add("RegHive", Registry.CurrentUser.ToString());
				dictionary.Add("FirstInstallDate", gPkG.GPkA.APcA.oPWw());
				dictionary.Add("registerdate", gPkG.GPkA.APcA.XPW8());
				dictionary.Add("ntrialdaysremains", "0");
				// FullTrial maps to ft, NL_ONE_TIME_EMAIL_REGISTER to nl, and every other setup
				// type to pt.
				eSetupType setupType = gPkG.GPkA.uPf9();
				if (setupType == eSetupType.FullTrial)
				{
					dictionary.Add("regtype", "ft");
				}
				else if (setupType == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
				{
					dictionary.Add("regtype", "nl");
				}
				else
				{
					dictionary.Add("regtype", "pt");
				}
				// Keys are upper-cased as they are written, so utm_source is stored as UTM_SOURCE
				// in the IniSection section.
				foreach (KeyValuePair<string, string> current in dictionary)
				{
					iniFile.fPtS(NotifierHelper.IniSection, current.Key.ToUpper(), current.Value);
				}
				NotifierHelper.WriteSystemInfoInRegistry();
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("CreateIni:: ", ex);
			}
		}

		public static void WriteSystemInfoInRegistry()
		{
			try
			{
				gPkG.GPkA.dPfU("OSFriendlyName", gPCY.LPC3.eP2U, RegistryValueKind.String);
				gPkG.GPkA.dPfU("RAM", gPCY.LPC3.sP2T, RegistryValueKind.String);
				gPkG.GPkA.dPfU("ProcessorName", gPCY.LPC3.yP2r, RegistryValueKind.String);
				gPkG.GPkA.dPfU("Model", gPCY.LPC3.TP2I, RegistryValueKind.String);
				// Manufacturer is stored as its integer value in a DWORD, unlike the string values
				// above.
				gPkG.GPkA.dPfU("Manufacturer", (int)gPCY.LPC3.mP2C, RegistryValueKind.DWord);
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("WriteSystemInfoInRegistry:: ", ex);
			}
		}

		/// <summary>
		/// Returns RunHelperApp's result. CheckBaseUID runs only when that succeeds, and its own
		/// result is discarded.
		/// </summary>
		public static bool UpdateOtherProductNotificationSettings(bool enable)
		{
			bool result = false;
			try
			{
				bool flag = NotifierHelper.RunHelperApp(enable);
				result = flag;
				if (flag)
				{
					NotifierHelper.CheckBaseUID(enable);
				}
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("UpdateOtherProductNotificationSettings:: ", ex);
			}
			return result;
		}

		/// <summary>
		/// If the existence of both the startup task and the notifier task matches the value from
		/// AVo.gVH.fvJ.Mf6(), nothing changes and the method returns true.
		/// </summary>
		private static bool RunHelperApp(bool enable)
		{
			string startupTask = NotifierHelper.StartupTaskName;
			string notifierTask = NotifierHelper.NotifierTaskName;
			string triggerTask = NotifierHelper.TriggerTaskName;
			bool result;
			if (NotifierHelper.TaskExists(startupTask) == AVo.gVH.fvJ.Mf6() && NotifierHelper.TaskExists(notifierTask) == AVo.gVH.fvJ.Mf6())
			{
				result = true;
			}
			else
			{
				bool result2 = false;
				try
				{
					string text = Path.Combine(Application.StartupPath, gPkG.GPkA.NPil);
					if (enable)
					{
						// The logon task waits one minute after logon. The MinValue and MaxValue
						// arguments mean no start or end boundary is set.
						NotifierHelper.CreateTaskOnLogon(startupTask, null, text, "startup", 1, DateTime.MinValue, DateTime.MaxValue);
						// The notifier task starts one minute in the past, so it is due as soon as
						// it is registered. CreateTimeTask does not catch errors, so a failure
						// here is logged below and the method returns false.
						NotifierHelper.CreateTimeTask(notifierTask, null, text, "neweventtrigger", DateTime.Now.AddMinutes(-1.0), DateTime.MaxValue, 0L);
						// The trigger task fires ten seconds from now and passes both startup and
						// neweventtrigger to the helper.
						NotifierHelper.CreateTimeTask(triggerTask, null, text, "startup neweventtrigger", DateTime.Now.AddSeconds(10.0), DateTime.MaxValue, 0L);
					}
					else
					{
						NotifierHelper.DeleteTask(startupTask);
						NotifierHelper.DeleteTask(notifierTask);
						NotifierHelper.DeleteTask(triggerTask);
						NotifierHelper.KillProcesses(gPkG.GPkA.NPil);
					}
					result2 = true;
				}
				catch (Exception ex)
				{
					AppGlobal.Logger.fei("RunHelperApp:: ", ex);
				}
				result = result2;
			}
			return result;
		}

		/// <summary>
		/// The try wraps the whole loop, so the first Kill that throws stops the loop. The
		/// remaining processes are left running and the error is not reported.
		/// </summary>
		public static void KillProcesses(string processName)
		{
			try
			{
				Process[] processesByName = Process.GetProcessesByName(processName);
				int num = 0;
				while (num < processesByName.Length)
				{
					Process process = processesByName[num];
					process.Kill();
					num++;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Takes the BaseUID value in HKCU only when it is empty or already equals KPf2(), compared
		/// without case. It returns true only when enable wrote the value; disabling deletes an
		/// existing matching value.
		/// </summary>
		public static bool CheckBaseUID(bool enable)
		{
			bool result = false;
			try
			{
				string text = "";
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Drarotec\\" + NotifierHelper.NotifierName, true);
				if (registryKey != null)
				{
					text = registryKey.ReadValue<string>("BaseUID");
				}
				if (string.IsNullOrEmpty(text) || string.Compare(text, gPkG.GPkA.KPf2(), true) == 0)
				{
					if (enable)
					{
						NotifierHelper.SetRegistryValue(Registry.CurrentUser, "Software\\Drarotec\\" + NotifierHelper.NotifierName, "BaseUID", gPkG.GPkA.KPf2());
						text = Registry.CurrentUser.OpenSubKey("Software\\Drarotec\\" + NotifierHelper.NotifierName).ReadValue<string>("BaseUID");
						result = true;
					}
					else if (!string.IsNullOrEmpty(text))
					{
						registryKey.DeleteValue("BaseUID");
					}
				}
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("CheckBaseUID:: ", ex);
			}
			return result;
		}

		/// <summary>
		/// Opens the subkey, or creates it if it is missing, and writes a REG_SZ value. Errors are
		/// logged, not thrown.
		/// </summary>
		public static void SetRegistryValue(RegistryKey root, string subKey, string name, string value)
		{
			RegistryKey registryKey = null;
			try
			{
				registryKey = root.OpenSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
				bool flag = registryKey == null;
				if (flag)
				{
					registryKey = root.CreateSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
				}
				registryKey.SetValue(name, value, RegistryValueKind.String);
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("SetRegistryValue:: ", ex);
			}
			finally
			{
				bool flag2 = registryKey != null;
				if (flag2)
				{
					registryKey = null;
				}
			}
		}

		public static T ReadValue<T>(this RegistryKey key, string name)
		{
			T def = default(T);
			return key.ReadValue(name, def);
		}

		/// <summary>
		/// A value already of type T is cast, and any value becomes a string through ToString. For
		/// other types the public static TryParse(string, out T) is called through reflection; a
		/// type without one yields defaultValue. A failed TryParse writes default(T), so reading
		/// "abc" as int with a default of 5 returns 0.
		/// </summary>
		public static T ReadValue<T>(this RegistryKey key, string name, T defaultValue)
		{
			object @object = key.GetValue(name);
			bool flag = @object == null;
			T result;
			if (flag)
			{
				result = defaultValue;
			}
			else
			{
				bool flag2 = @object is T;
				if (flag2)
				{
					result = (T)((object)@object);
				}
				else
				{
					bool flag3 = typeof(T) == typeof(string);
					if (flag3)
					{
						@object = @object.ToString();
						result = (T)((object)@object);
					}
					else
					{
						Type[] types = new Type[]
						{
							typeof(string),
							typeof(T).MakeByRefType()
						};
						MethodInfo method = typeof(T).GetMethod("TryParse", types);
						bool flag4 = method == null;
						if (flag4)
						{
							result = defaultValue;
						}
						else
						{
							string text = @object.ToString();
							T value = defaultValue;
							object[] parameters = new object[]
							{
								text,
								value
							};
							// TryParse is static, so the target is ignored. The parsed value comes
							// back through the out slot in parameters[1].
							method.Invoke(@object, parameters);
							result = (T)((object)parameters[1]);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the input unchanged unless DecodeStrings is set, and also when decoding throws.
		/// </summary>
		public static string GetActualData(string data)
		{
			string result;
			try
			{
				bool flag = NotifierHelper.DecodeStrings;
				if (flag)
				{
					result = NotifierHelper.DecodeData(data);
				}
				else
				{
					result = data;
				}
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("getActualData:: ", ex);
				result = data;
			}
			return result;
		}

		/// <summary>
		/// Base64-decodes the input, inverts every bit of each byte and reads the bytes as UTF-8.
		/// Invalid base64 gives an empty string.
		/// </summary>
		public static string DecodeData(string data)
		{
			List<byte> list = null;
			string result;
			try
			{
				list = new List<byte>();
				byte[] array = Convert.FromBase64String(data);
				for (int i = 0; i < array.Length; i++)
				{
					byte b = array[i];
					list.Add((byte)(~b));
				}
				string @string = Encoding.UTF8.GetString(list.ToArray());
				result = @string;
				return result;
			}
			catch (Exception)
			{
			}
			finally
			{
				bool flag = list != null;
				if (flag)
				{
					list.Clear();
				}
				list = null;
			}
			result = "";
			return result;
		}

		/// <summary>
		/// The registry value is read once and cached; later changes made outside the setter are
		/// not seen. The setter writes the registry and the cache together.
		/// </summary>
		public static bool ShowPricePlans
		{
			get
			{
				bool flag = !NotifierHelper.showPricePlans.HasValue;
				if (flag)
				{
					NotifierHelper.showPricePlans = new bool?(Convert.ToInt32(gPkG.GPkA.GPfu("bShowPricePlans", 0)) > 0);
				}
				return NotifierHelper.showPricePlans.GetValueOrDefault();
			}
			set
			{
				gPkG.GPkA.dPfU("bShowPricePlans", value, RegistryValueKind.DWord);
				NotifierHelper.showPricePlans = new bool?(value);
			}
		}

		/// <summary>
		/// Does nothing when the root key from ePiy() is missing. Otherwise it creates the
		/// NotifierName subkey if needed and writes through its full path, which includes the
		/// HKEY_CURRENT_USER root.
		/// </summary>
		public static void SetUserAppDataRootRegistryValueNotifier(string name, object value, RegistryValueKind kind)
		{
			try
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(gPkG.GPkA.ePiy(), true);
				bool flag = registryKey == null;
				if (!flag)
				{
					RegistryKey registryKey2 = registryKey.CreateSubKey(NotifierHelper.NotifierName);
					bool flag2 = registryKey2 != null;
					if (flag2)
					{
						Registry.SetValue(registryKey2.Name, name, value, kind);
					}
				}
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.nef("SetUserAppDataRootRegistryValueNotifier | Exception | " + ex.Message);
			}
		}

		/// <summary>
		/// Only acts when the notifier task exists. The event code is written before the task runs
		/// so the helper can read it; Daily (2) is stored as 3. schtasks is started without waiting
		/// for it.
		/// </summary>
		public static void TriggerNotifier(NotifierHelper.EventSource source)
		{
			try
			{
				bool flag = NotifierHelper.TaskExists(NotifierHelper.NotifierTaskName);
				if (flag)
				{
					NotifierHelper.SetUserAppDataRootRegistryValueNotifier("EventSource", (int)source + 1, RegistryValueKind.DWord);
					Process process = new Process();
					process.StartInfo.FileName = "schtasks.exe";
					process.StartInfo.Arguments = string.Format("/RUN /tn \"{0}\"", NotifierHelper.NotifierTaskName.Replace("\"", string.Empty));
					process.StartInfo.CreateNoWindow = true;
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					process.Start();
				}
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("triggerNotifier:: ", ex);
			}
		}

		/// <summary>
		/// On Windows versions after 5, the task's name is looked up in lower-cased schtasks /query
		/// output. Only the first 40 characters of a longer name are matched. Older versions check
		/// for a value in the HKCU Run key, and a missing key throws and is reported as false. Any
		/// error returns false.
		/// </summary>
		public static bool TaskExists(string taskName)
		{
			try
			{
				Version version = Environment.OSVersion.Version;
				bool flag = version.Major > 5;
				if (flag)
				{
					ProcessStartInfo processStartInfo = new ProcessStartInfo();
					processStartInfo.FileName = "schtasks.exe";
					processStartInfo.UseShellExecute = false;
					processStartInfo.CreateNoWindow = true;
					processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					processStartInfo.Arguments = "/query /TN \"" + taskName.Replace("\"", string.Empty) + "\"";
					processStartInfo.RedirectStandardOutput = true;
					using (Process process = Process.Start(processStartInfo))
					{
						using (StreamReader standardOutput = process.StandardOutput)
						{
							string text = standardOutput.ReadToEnd().ToLower();
							bool flag2 = taskName.Length > 40;
							if (flag2)
							{
								taskName = taskName.Substring(0, 40);
							}
							bool flag3 = text.Contains(taskName.ToLower());
							if (flag3)
							{
								return true;
							}
							return false;
						}
					}
				}
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run\\");
				string text2 = Convert.ToString(registryKey.GetValue(taskName));
				bool flag4 = string.IsNullOrEmpty(text2);
				if (flag4)
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("AppFunctions:: TaskExistance: ", ex);
			}
			return false;
		}

		/// <summary>
		/// The task runs at the highest run level on versions after 5. A positive deleteAfterTicks
		/// makes the expired task be deleted after that span and lets a missed start run later.
		/// Exceptions reach the caller.
		/// </summary>
		public static void CreateTimeTask(string taskName, string description, string path, string arguments, DateTime start, DateTime end, long deleteAfterTicks = 0L)
		{
			using (TaskService taskService = new TaskService())
			{
				TaskDefinition taskDefinition = taskService.NewTask();
				taskDefinition.RegistrationInfo.Description = description;
				AppGlobal.Logger.gek("Environment.OSVersion.Version.Major:: {0}", Environment.OSVersion.Version.Major.ToString());
				bool flag = Environment.OSVersion.Version.Major > 5;
				if (flag)
				{
					taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
				}
				taskDefinition.Triggers.Add(new TimeTrigger
				{
					StartBoundary = start,
					EndBoundary = end
				});
				bool flag2 = deleteAfterTicks > 0L;
				if (flag2)
				{
					taskDefinition.Settings.DeleteExpiredTaskAfter = TimeSpan.FromTicks(deleteAfterTicks);
					taskDefinition.Settings.StartWhenAvailable = true;
				}
				taskDefinition.Actions.Add(new ExecAction(path, arguments, null));
				taskService.RootFolder.RegisterTaskDefinition(taskName, taskDefinition);
			}
		}

		/// <summary>
		/// Each MinValue or MaxValue boundary is treated as unset and left off the trigger. An
		/// empty triggerId keeps the default id. Errors are logged, not thrown.
		/// </summary>
		public static void CreateTaskOnLogon(string taskName, string triggerId, string path, string arguments, int delayMinutes, DateTime start, DateTime end)
		{
			global::Microsoft.Win32.TaskScheduler.Task task = null;
			try
			{
				using (TaskService taskService = new TaskService())
				{
					TaskDefinition taskDefinition = taskService.NewTask();
					bool flag = Environment.OSVersion.Version.Major > 5;
					if (flag)
					{
						taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
					}
					LogonTrigger logonTrigger = new LogonTrigger();
					logonTrigger.Delay = new TimeSpan(0, delayMinutes, 0);
					bool flag2 = start != DateTime.MinValue && start != DateTime.MaxValue;
					if (flag2)
					{
						logonTrigger.StartBoundary = start;
					}
					bool flag3 = !string.IsNullOrEmpty(triggerId);
					if (flag3)
					{
						logonTrigger.Id = triggerId;
					}
					bool flag4 = end != DateTime.MinValue && end != DateTime.MaxValue;
					if (flag4)
					{
						logonTrigger.EndBoundary = end;
					}
					taskDefinition.Triggers.Add(logonTrigger);
					bool flag5 = task == null || taskDefinition.Actions.Count == 0;
					if (flag5)
					{
						taskDefinition.Actions.Add(new ExecAction(path, arguments, null));
					}
					taskService.RootFolder.RegisterTaskDefinition(taskName, taskDefinition);
				}
			}
			catch (Exception ex)
			{
				AppGlobal.Logger.fei("CreateTaskOnLogon:: ", ex);
			}
		}

		/// <summary>
		/// Looks the task up first so that a missing task is skipped. Every error is ignored.
		/// </summary>
		public static void DeleteTask(string taskName)
		{
			try
			{
				using (TaskService taskService = new TaskService())
				{
					Microsoft.Win32.TaskScheduler.Task task = taskService.GetTask(taskName);
					bool flag = task != null;
					if (flag)
					{
						taskService.RootFolder.DeleteTask(taskName);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public static bool DecodeStrings = false;

		public static bool IsNotifierEnabled = true;

		public static string IniSection = "notifierStrings";

		public static string NotifierName = "Notifier";

		public static O0X.M0N Paths = new O0X.M0N();

		/// <summary>
		/// These names are computed once when the type initializes, from KPf2() and NotifierName.
		/// Changing NotifierName afterwards does not rename them; with a KPf2() of X they are
		/// XNotifier, XNotifier_startup and XNotifier_trigger.
		/// </summary>
		public static string NotifierTaskName = string.Format("{0}{1}", gPkG.GPkA.KPf2(), NotifierHelper.NotifierName);

		public static string StartupTaskName = string.Format("{0}{1}{2}", gPkG.GPkA.KPf2(), NotifierHelper.NotifierName, "_startup");

		public static string TriggerTaskName = string.Format("{0}{1}{2}", gPkG.GPkA.KPf2(), NotifierHelper.NotifierName, "_trigger");

		private static bool? showPricePlans = default(bool?);
	}
}
