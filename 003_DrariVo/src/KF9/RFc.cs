/*
 * Maps Windows special-folder paths to placeholder tokens and back. The constructor calls eFg,
 * which resolves each folder once into fields and reads Firefox profile folders from profiles.ini;
 * every other method only reads those fields, so it must have run first. cF2 rewrites a path by
 * trying folder-to-token steps through flBk.UlB0.Hl4D in a fixed order, stopping at the first step
 * that returns 1, then passes the path to one of two user-folder chains chosen by isLegacyWindows.
 * AFL runs token-to-folder steps the same way, and QF7 and cFn rewrite to a second, upper-case
 * token set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace KF9
{
	public class RFc
	{
		private v51.H5f logger = new v51.H5f();

		private static ulong staticValue;

		/// <summary>
		/// Folder paths filled in by eFg. Each starts as an empty string, so if eFg throws part
		/// way, the fields it had not reached yet stay empty.
		/// </summary>
		private string appDataPath = string.Empty;

		private string startupFolder = string.Empty;

		private string commonProgramFilesPath = string.Empty;

		private string desktopPath = string.Empty;

		private string favoritesPath = string.Empty;

		private string commonFavoritesPath = string.Empty;

		private string programFilesPath = string.Empty;

		/// <summary>
		/// Copy of programFilesPath with " (x86)" removed, so paths under either Program Files
		/// folder can be matched.
		/// </summary>
		private string programFilesNativePath = string.Empty;

		private string startMenuPath = string.Empty;

		private string commonStartMenuPath = string.Empty;

		private string startupPath = string.Empty;

		private string commonStartupPath = string.Empty;

		private string commonDesktopPath = string.Empty;

		private string allUsersProfilePath = string.Empty;

		private string systemPath = string.Empty;

		private string tempPath = string.Empty;

		private string tempFullPath = string.Empty;

		private string userProfilePath = string.Empty;

		private string windowsPath = string.Empty;

		private string cookiesPath = string.Empty;

		private string systemDrivePath = string.Empty;

		private string localAppDataPath = string.Empty;

		/// <summary>
		/// Derived from systemPath, not read from the system: the path is lower-cased and
		/// "system32" is swapped for "syswow64".
		/// </summary>
		private string sysWow64Path = string.Empty;

		/// <summary>
		/// Set true only when LoadFirefoxProfiles added at least one entry; cF2 checks it before
		/// looping over firefoxProfilePaths.
		/// </summary>
		private bool hasFirefoxProfiles = false;

		private string extraValue = string.Empty;

		/// <summary>
		/// Chooses which chain cF2 runs last: CollapseLegacyUserPaths when true, CollapseUserPaths
		/// otherwise.
		/// </summary>
		private bool isLegacyWindows = false;

		/// <summary>
		/// Replacement tokens that cFn writes. They are upper-case, unlike the lower-case tokens
		/// that cF2 writes and AFL reads.
		/// </summary>
		private string allUsersAppDataToken = "%ALLUSERSPROFILE%\\Application Data";

		private string appDataToken = "%APPDATA%\\";

		private string allUsersProfileToken = "%ALLUSERSPROFILE%";

		private string programFilesToken = "%PROGRAMFILES%\\";

		private string windowsToken = "%WINDIR%\\";

		private string systemDriveToken = "%SYSTEMDRIVE%\\";

		private string tempToken = "%TEMP%\\";

		private string allUsersProgramsToken = "%ALLUSERSPROFILE%\\Start Menu\\Programs\\";

		private string userProgramsToken = "%USERPROFILE%\\Start Menu\\Programs\\";

		private string myDocumentsToken = "%HOMEPATH%\\My Documents\\";

		private string allUsersDocumentsToken = "%ALLUSERSPROFILE%\\My Documents\\";

		private string desktopToken = "%HOMEPATH%\\Desktop";

		private string allUsersDesktopToken = "%ALLUSERSPROFILE%\\Desktop";

		private string userProfileToken = "%USERPROFILE%\\";

		private string allUsersStartMenuToken = "%ALLUSERSPROFILE%\\Start Menu\\";

		private string userStartMenuToken = "%USERPROFILE%\\Start Menu\\";

		private string homeDocumentsToken = "%HOMEPATH%\\My Documents\\";

		/// <summary>
		/// Each entry ends with a backslash, to line up with the "%mozilla_profile%\\" token that
		/// cF2 puts in its place.
		/// </summary>
		private List<string> firefoxProfilePaths = new List<string>();

		/// <summary>
		/// Calls the helper first, then fills every folder field, so any method can be used as soon
		/// as construction returns.
		/// </summary>
		public RFc()
		{
			QR4Z.xR41.mRug();
			this.eFg();
		}

		/// <summary>
		/// Public and can be called again. It resets hasFirefoxProfiles, but profiles found on each
		/// call are appended to the existing list. Any exception is logged and not rethrown.
		/// </summary>
		public void eFg()
		{
			try
			{
				this.hasFirefoxProfiles = false;
				this.appDataPath = eRB.hRx.LRf(Nyr.qye.OyA());
				this.startupFolder = eRB.hRx.LRf(Nyr.qye.yyz());
				this.commonProgramFilesPath = eRB.hRx.LRf(flBk.UlB0.clB5(EUU.rUw.CSIDL.CSIDL_PROGRAM_FILES_COMMON));
				this.desktopPath = eRB.hRx.LRf(Nyr.qye.WyT());
				this.favoritesPath = eRB.hRx.LRf(Path.Combine(Nyr.qye.gfa(), "Favorites"));
				this.commonFavoritesPath = eRB.hRx.LRf(flBk.UlB0.clB5(EUU.rUw.CSIDL.CSIDL_COMMON_FAVORITES));
				this.programFilesPath = eRB.hRx.LRf(flBk.UlB0.clB5(EUU.rUw.CSIDL.CSIDL_PROGRAM_FILES));
				// Example: "C:\Program Files (x86)" becomes "C:\Program Files". With no " (x86)"
				// in the path, both fields hold the same value.
				this.programFilesNativePath = this.programFilesPath;
				this.programFilesNativePath = this.programFilesNativePath.Replace(" (x86)", "");
				this.startMenuPath = eRB.hRx.LRf(Path.Combine(Nyr.qye.OyA(), "Microsoft\\Windows\\Start Menu"));
				this.commonStartMenuPath = eRB.hRx.LRf(flBk.UlB0.clB5(EUU.rUw.CSIDL.CSIDL_COMMON_STARTMENU));
				this.startupPath = eRB.hRx.LRf(Nyr.qye.yyz());
				this.commonStartupPath = eRB.hRx.LRf(flBk.UlB0.clB5(EUU.rUw.CSIDL.CSIDL_COMMON_STARTUP));
				this.commonDesktopPath = eRB.hRx.LRf(flBk.UlB0.clB5(EUU.rUw.CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY));
				this.allUsersProfilePath = eRB.hRx.LRf(Environment.GetEnvironmentVariable("allusersprofile"));
				this.systemPath = eRB.hRx.LRf(flBk.UlB0.clB5(EUU.rUw.CSIDL.CSIDL_SYSTEM));
				// Example: "C:\Windows\System32" becomes "c:\windows\system32" and then
				// "c:\windows\syswow64".
				this.sysWow64Path = this.systemPath.ToLower();
				this.sysWow64Path = this.sysWow64Path.Replace("system32", "syswow64");
				this.userProfilePath = eRB.hRx.LRf(Nyr.qye.gfa());
				this.windowsPath = eRB.hRx.LRf(flBk.UlB0.clB5(EUU.rUw.CSIDL.CSIDL_WINDOWS));
				this.cookiesPath = eRB.hRx.LRf(Nyr.qye.tf6());
				this.systemDrivePath = eRB.hRx.LRf(Nyr.qye.Tyt());
				// TlBZ fills a buffer of capacity 255. tempFullPath then keeps the form produced
				// by Path.GetFullPath, and the collapse methods try both forms.
				StringBuilder stringBuilder = new StringBuilder(255);
				flBk.UlB0.TlBZ(Nyr.qye.dyV(), stringBuilder, stringBuilder.Capacity);
				this.tempPath = stringBuilder.ToString();
				stringBuilder = null;
				this.tempFullPath = Path.GetFullPath(this.tempPath);
				// Must run before the flag check below. The flag is set only when the list is not
				// empty.
				this.LoadFirefoxProfiles();
				if (this.firefoxProfilePaths != null)
				{
					if (this.firefoxProfilePaths.Count > 0)
					{
						this.hasFirefoxProfiles = true;
					}
				}
				this.isLegacyWindows = VlSF.hlSZ.rlPl.JuQ();
				// Assigned last, so an exception in any earlier step leaves this field empty.
				this.localAppDataPath = eRB.hRx.LRf(Nyr.qye.AyO());
			}
			catch (Exception ex)
			{
				this.logger.g5Q("Exception | initEnvironmentVars() | " + ex.Message);
			}
		}

		/// <summary>
		/// Chain used by cF2 when isLegacyWindows is set. Each step passes path, the folder, the
		/// token and path by ref to Hl4D, and a result of 1 ends the method. Here appDataPath is
		/// tried before startMenuPath, although startMenuPath is built under the same folder that
		/// appDataPath comes from. Both favorites folders give the same token, so AFL can only
		/// expand it back to favoritesPath.
		/// </summary>
		private void CollapseLegacyUserPaths(ref string path)
		{
			if (flBk.UlB0.Hl4D(path, this.localAppDataPath, "%localappdata%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.appDataPath, "%appdata%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.commonStartupPath, "%common_startup%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.commonStartMenuPath, "%common_startmenu%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.startupPath, "%startup%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.startMenuPath, "%startmenu%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.cookiesPath, "%cookie%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.favoritesPath, "%favoriztes%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.commonFavoritesPath, "%favoriztes%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.userProfilePath, "%profile%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			// Because of &&, the second call runs only after the system drive step has returned 1.
			// It then rewrites the "documents and settings\all users" form that the first call
			// produced.
			if (flBk.UlB0.Hl4D(path, this.systemDrivePath, "%systemdrive%\\", ref path, StringComparison.Ordinal) == 1 && flBk.UlB0.Hl4D(path, "%systemdrive%\\documents and settings\\all users\\", "%allusersprofile%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
		}

		/// <summary>
		/// Chain used by cF2 when isLegacyWindows is not set. It tries the startup and start menu
		/// folders before localAppDataPath and appDataPath, the reverse of the legacy chain. Its
		/// last step turns "%systemdrive%\programdata\" into "%allusersprofile%\" instead of the
		/// "documents and settings" form.
		/// </summary>
		private void CollapseUserPaths(ref string path)
		{
			if (flBk.UlB0.Hl4D(path, this.commonStartupPath, "%common_startup%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.commonStartMenuPath, "%common_startmenu%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.startupPath, "%startup%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.startMenuPath, "%startmenu%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.localAppDataPath, "%localappdata%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.appDataPath, "%appdata%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.cookiesPath, "%cookie%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.favoritesPath, "%favoriztes%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.commonFavoritesPath, "%favoriztes%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.userProfilePath, "%profile%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.systemDrivePath, "%systemdrive%\\", ref path, StringComparison.Ordinal) == 1 && flBk.UlB0.Hl4D(path, "%systemdrive%\\programdata\\", "%allusersprofile%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
		}

		/// <summary>
		/// Rewrites path in place to lower-case tokens, returning at the first step that reports 1.
		/// Firefox profiles are tried first, then temp, desktop, system, Windows and Program Files
		/// folders, and finally the chain picked by isLegacyWindows. If no step reports 1, that
		/// chain ends without a match.
		/// </summary>
		public void cF2(ref string path)
		{
			if (this.hasFirefoxProfiles)
			{
				foreach (string profilePath in this.firefoxProfilePaths)
				{
					if (flBk.UlB0.Hl4D(path, profilePath, "%mozilla_profile%\\", ref path, StringComparison.Ordinal) == 1)
					{
						return;
					}
				}
			}
			v51.H5f log = new v51.H5f();
			if (flBk.UlB0.Hl4D(path, this.tempPath, "%temp%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.tempFullPath, "%temp%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.desktopPath, "%desktopdirectory%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.commonDesktopPath, "%desktopdirectory%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.systemPath, "%system%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.sysWow64Path, "%system%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			// Tried before the bare windowsPath steps below; after those a path under the Windows
			// folder would already be rewritten to "%windir%\".
			if (flBk.UlB0.Hl4D(path, this.windowsPath + "\\system\\", "%system%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.windowsPath, "%windir%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.windowsPath, "%systemroot%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.commonProgramFilesPath, "%common_programs%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.programFilesPath, "%program_files%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.programFilesNativePath, "%program_files%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			// Both branches return, so neither user chain runs after the other.
			if (this.isLegacyWindows)
			{
				this.CollapseLegacyUserPaths(ref path);
				return;
			}
			this.CollapseUserPaths(ref path);
		}

		/// <summary>
		/// Reads "&lt;appdata&gt;\Mozilla\FireFox\profiles.ini". If the file is missing, a message
		/// is logged and the list stays unchanged.
		/// </summary>
		private void LoadFirefoxProfiles()
		{
			try
			{
				string appData = Nyr.qye.OyA();
				string firefoxFolder = appData + "\\Mozilla\\FireFox";
				string iniPath;
				if (!File.Exists(iniPath = firefoxFolder + "\\profiles.ini"))
				{
					di2.ciu.IiH("cFileCacheManager|GetProfilePath|firefox profile not found|");
				}
				else
				{
					llmH.Tlm2 iniFile = new llmH.Tlm2();
					iniFile.hlmw(iniPath);
					string sectionNames = iniFile.GetSectionNames();
					string[] array = null;
					if (!string.IsNullOrEmpty(sectionNames))
					{
						// new char[1] holds a single '\0', so the section names are split on null
						// characters.
						array = sectionNames.Split(new char[1]);
						string[] sections = array;
						for (int i = 0; i < sections.Length; i++)
						{
							string section = sections[i];
							// Every section other than "general" (in any case) is read as a
							// profile. Sections with no IsRelative value are skipped.
							if (section.ToLower() != "general")
							{
								iniFile.ylmn(section, "Path", out string profileFolder);
								profileFolder = profileFolder.Replace("/", "\\");
								iniFile.ylmn(section, "IsRelative", out string isRelative);
								if (!string.IsNullOrEmpty(isRelative))
								{
									string profilePath = string.Empty;
									// Example: Path "Profiles/ab.default" with IsRelative "1"
									// gives "<appdata>\Mozilla\FireFox\Profiles\ab.default\". Any
									// IsRelative value other than "1" or "0" leaves profilePath
									// empty, so a lone "\" is added.
									if (isRelative == "1")
									{
										profilePath = firefoxFolder + "\\" + profileFolder;
									}
									else if (isRelative == "0")
									{
										profilePath = profileFolder;
									}
									this.firefoxProfilePaths.Add(profilePath + "\\");
								}
							}
						}
					}
					iniFile = null;
					array = null;
				}
			}
			catch (Exception e)
			{
				di2.ciu.IiH("cFileCacheManager|GetProfilePath" + e.Message);
			}
		}

		/// <summary>
		/// Does the reverse of cF2, turning tokens back into folder paths with the same stop-at-1
		/// rule. The tokens it looks for have no trailing backslash, so the backslash after a
		/// collapsed token is kept. For example, "%appdata%\x" becomes appDataPath + "\x".
		/// </summary>
		public void AFL(ref string path)
		{
			if (flBk.UlB0.Hl4D(path, "%appdata%", this.appDataPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%allusersdesktop%", this.commonDesktopPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%temp%", this.tempPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%system%", this.systemPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			// Unlike its neighbours, this step passes a folder as the search text and a token as
			// the replacement.
			if (flBk.UlB0.Hl4D(path, this.sysWow64Path, "%system%\\", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%system%", this.windowsPath + "\\system", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%windir%", this.windowsPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%systemroot%", this.windowsPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%programfiles%", this.programFilesPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			// The collapse steps write both Program Files folders as "%program_files%", so that
			// token is expanded too.
			if (flBk.UlB0.Hl4D(path, "%program_files%", this.programFilesPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%programfiles(x86)%", this.programFilesPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%common_startup%", this.commonStartupPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%startmenu%", this.startMenuPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%common_startmenu%", this.commonStartMenuPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%cookie%", this.cookiesPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%windows%", this.windowsPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%Favorites%", this.favoritesPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			// The collapse steps write the favorites folders as "%favoriztes%", so that token is
			// expanded too.
			if (flBk.UlB0.Hl4D(path, "%favoriztes%", this.favoritesPath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%profile%", this.userProfilePath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, "%userprofile%", this.userProfilePath, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			// The second call runs only if the system drive step returned 1. It expands
			// "%allusersprofile%" to the system drive's "documents and settings\all users" folder.
			if (flBk.UlB0.Hl4D(path, "%systemdrive%", this.systemDrivePath, ref path, StringComparison.Ordinal) == 1 && flBk.UlB0.Hl4D(path, "%allusersprofile%", this.systemDrivePath + "\\documents and settings\\all users", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
		}

		/// <summary>
		/// Collapses with cFn, then replaces each pair of backslashes with one. For example,
		/// "%APPDATA%\\x" with two backslashes becomes "%APPDATA%\x". Pairs are replaced left to
		/// right without overlap, so three backslashes in a row become two.
		/// </summary>
		public string QF7(string path)
		{
			this.cFn(ref path);
			return path.Replace("\\\\", "\\");
		}

		/// <summary>
		/// Collapses a path to the upper-case token set held in the token fields, using the same
		/// stop-at-1 rule. Common desktop, common start menu and all-users profile are tried before
		/// their per-user counterparts.
		/// </summary>
		internal void cFn(ref string path)
		{
			if (flBk.UlB0.Hl4D(path, this.appDataPath, this.appDataToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.tempPath, this.tempToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.tempFullPath, this.tempToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.commonDesktopPath, this.allUsersDesktopToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.desktopPath, this.desktopToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.windowsPath, this.windowsToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.commonStartMenuPath, this.allUsersStartMenuToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.programFilesPath, this.programFilesToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.programFilesNativePath, this.programFilesToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.startMenuPath, this.userStartMenuToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.allUsersProfilePath, this.allUsersProfileToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			if (flBk.UlB0.Hl4D(path, this.userProfilePath, this.userProfileToken, ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
			// After the drive is turned into "%systemdrive%", both all-users folder forms are
			// tried: "documents and settings\all users" first, then "programdata".
			if (flBk.UlB0.Hl4D(path, this.systemDrivePath, "%systemdrive%", ref path, StringComparison.Ordinal) == 1)
			{
				if (flBk.UlB0.Hl4D(path, "%systemdrive%\\documents and settings\\all users", "%allusersprofile%", ref path, StringComparison.Ordinal) == 1)
				{
					return;
				}
				if (flBk.UlB0.Hl4D(path, "%systemdrive%\\programdata", "%allusersprofile%", ref path, StringComparison.Ordinal) == 1)
				{
					return;
				}
			}
		}

		/// <summary>
		/// The second call runs only when the first, which replaces "%programfiles%" with an empty
		/// string, returns 1.
		/// </summary>
		public void mFs(ref string path)
		{
			if (flBk.UlB0.Hl4D(path, "%programfiles%", "", ref path, StringComparison.Ordinal) == 1 && flBk.UlB0.Hl4D(path, "%systemdrive%\\documents and settings\\all users", "%allusersprofile%", ref path, StringComparison.Ordinal) == 1)
			{
				return;
			}
		}

		/// <summary>
		/// Calls both helpers and sets staticValue to zero before any instance is created.
		/// </summary>
		static RFc()
		{
			yRxH.pRx2.uRxC();
			QR4Z.xR41.mRug();
			RFc.staticValue = 0uL;
		}
	}
}
