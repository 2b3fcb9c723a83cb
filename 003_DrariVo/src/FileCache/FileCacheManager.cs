/*
 * Rewrites file paths into portable placeholder form using an ordered series of regex
 * replacements. CheckEnvironmentVar lower-cases a path and replaces absolute folder prefixes with
 * %variable% tokens. It picks the XP-era or later folder layout based on the OS major version.
 * ReplaceConstants maps %variable% prefixes to a second set of alias tokens. Both methods share
 * the regex and token fields, and both depend on call order within each method: specific folders
 * are replaced before their parent folders, because an earlier general match would use up the
 * prefix a specific pattern needs.
 */
using System;
using ExtractFiles;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Management;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.IO.MemoryMappedFiles;

using Microsoft.Win32.TaskScheduler;
using System.Runtime;

namespace FileCache
{
    public class FileCacheManager
    {



        /// <summary>
        /// Major version 5 or lower covers the XP generation and earlier. Every newer Windows
        /// release reports 6 or higher, so those systems take the Users/ProgramData layout.
        /// </summary>
        public bool IsXpOrOlder()
        {
            if (System.Environment.OSVersion.Version.Major <= 5)
                return true;
            return false;
        }



        /// <summary>
        /// The leading "." matches any single character before ":\", so every drive letter is
        /// accepted. The lazy group covers the user-folder part and may stretch across more than
        /// one path segment until the fixed suffix matches.
        /// </summary>
        private Regex rxUsersRoaming = new Regex(@".:\\users\\(.*?)\\appdata\\roaming\\", RegexOptions.IgnoreCase);

        private Regex rxDocsUserAppData = new Regex(@".:\\documents and settings\\(.*?)\\application data\\", RegexOptions.IgnoreCase);
        private Regex rxProgramData = new Regex(@".:\\programdata\\", RegexOptions.IgnoreCase);
        private Regex rxDocsAllUsers = new Regex(@".:\\documents and settings\\all users\\", RegexOptions.IgnoreCase);

        private Regex rxProgramFiles = new Regex(@".:\\program files\\", RegexOptions.IgnoreCase);
        private Regex rxWindows = new Regex(@".:\\windows\\", RegexOptions.IgnoreCase);
        /// <summary>
        /// Matches any "x:\" prefix. It is applied last in both branches so that it only catches
        /// paths that no folder-specific pattern has turned into a token.
        /// </summary>
        private Regex rxDriveRoot = new Regex(@".:\\", RegexOptions.IgnoreCase);


        /// <summary>
        /// Patterns that begin with %name% work on paths that already hold tokens rather than drive
        /// letters.
        /// </summary>
        private Regex rxProfileLocalTemp = new Regex(@"%userprofile%\\local settings\\temp\\", RegexOptions.IgnoreCase);
        private Regex rxUsersLocalTemp = new Regex(@".:\\users\\(.*?)\\appdata\\local\\temp\\", RegexOptions.IgnoreCase);

        private Regex rxDocsAllUsersPrograms = new Regex(@".:\\documents and settings\\all users\\start menu\\programs\\", RegexOptions.IgnoreCase);
        private Regex rxDocsUserPrograms = new Regex(@".:\\documents and settings\\(.*?)\\start menu\\programs\\", RegexOptions.IgnoreCase);
        private Regex rxUsersPrograms = new Regex(@".:\\users\\(.*?)\\start menu\\programs\\", RegexOptions.IgnoreCase);

        private Regex rxDocsAllUsersDesktop = new Regex(@".:\\documents and settings\\all users\\desktop\\", RegexOptions.IgnoreCase);
        private Regex rxUsersDesktop = new Regex(@".:\\users\\(.*?)\\desktop\\", RegexOptions.IgnoreCase);

        private Regex rxDocsUserDesktop = new Regex(@".:\\documents and settings\\(.*?)\\desktop\\", RegexOptions.IgnoreCase);
        private Regex rxDocsUser = new Regex(@".:\\documents and settings\\(.*?)\\", RegexOptions.IgnoreCase);


        private Regex rxUsersUser = new Regex(@".:\\users\\(.*?)\\", RegexOptions.IgnoreCase);
        private Regex rxUsersLocalAppData = new Regex(@".:\\users\\(.*?)\\appdata\\local\\", RegexOptions.IgnoreCase);


        private Regex rxDocsAllUsersAppData = new Regex(@".:\\documents and settings\\all users\\application data\\", RegexOptions.IgnoreCase);

        /// <summary>
        /// The parentheses are escaped so that "(x86)" is matched literally and not treated as a
        /// group.
        /// </summary>
        private Regex rxProgramFilesX86 = new Regex(@".:\\program files \(x86\)\\", RegexOptions.IgnoreCase);

        private Regex rxDocsUserLocalAppData = new Regex(@".:\\documents and settings\\(.*?)\\local settings\\application data\\", RegexOptions.IgnoreCase);
        private Regex rxDocsUserLocalSettings = new Regex(@".:\\documents and settings\\(.*?)\\local settings\\", RegexOptions.IgnoreCase);


        private Regex rxDocsAllUsersStartMenu = new Regex(@".:\\documents and settings\\all users\\start menu\\", RegexOptions.IgnoreCase);
        private Regex rxDocsUserStartMenu = new Regex(@".:\\documents and settings\\(.*?)\\start menu\\", RegexOptions.IgnoreCase);
        private Regex rxUsersStartMenu = new Regex(@".:\\users\\(.*?)\\start menu\\", RegexOptions.IgnoreCase);

        private Regex rxUsersPublic = new Regex(@".:\\users\\public\\", RegexOptions.IgnoreCase);
        private Regex rxUsersPublicDesktop = new Regex(@".:\\users\\public\\desktop\\", RegexOptions.IgnoreCase);

        /// <summary>
        /// Patterns used by ReplaceConstants. Each one matches a %variable% prefix, apart from the
        /// literal common-files path.
        /// </summary>
        private Regex rxEnvProfileLocalTemp = new Regex(@"%userprofile%\\local settings\\temp\\", RegexOptions.IgnoreCase);
        private Regex rxEnvCommonFiles = new Regex(@"%programfiles%\\common files\\", RegexOptions.IgnoreCase);
        private Regex rxProgramFilesCommonFiles = new Regex(@".:\\program files\\common files\\", RegexOptions.IgnoreCase);
        private Regex rxEnvHomeFavorites = new Regex(@"%homepath%\\favorites\\", RegexOptions.IgnoreCase);
        private Regex rxEnvProfileFavorites = new Regex(@"%userprofile%\\favorites\\", RegexOptions.IgnoreCase);
        private Regex rxEnvAllUsersFavorites = new Regex(@"%allusersprofile%\\favorites\\", RegexOptions.IgnoreCase);
        private Regex rxEnvAllUsersAppData = new Regex(@"%allusersprofile%\\application data\\", RegexOptions.IgnoreCase);
        private Regex rxEnvProfileAppData = new Regex(@"%userprofile%\\application data\\", RegexOptions.IgnoreCase);
        private Regex rxEnvDocsUserAppData = new Regex(@"%systemdrive%\\documents and settings\\(.*?)\\application data\\", RegexOptions.IgnoreCase);
        private Regex rxEnvAllUsersStartup = new Regex(@"%allusersprofile%\\start menu\\programs\\startup\\", RegexOptions.IgnoreCase);
        private Regex rxEnvProfileStartup = new Regex(@"%userprofile%\\start menu\\programs\\startup\\", RegexOptions.IgnoreCase);
        private Regex rxEnvAllUsersStartMenu = new Regex(@"%allusersprofile%\\start menu\\", RegexOptions.IgnoreCase);
        private Regex rxEnvProfileStartMenu = new Regex(@"%userprofile%\\start menu\\", RegexOptions.IgnoreCase);
        private Regex rxEnvAllUsersDesktop = new Regex(@"%allusersprofile%\\desktop\\", RegexOptions.IgnoreCase);
        private Regex rxEnvHomeDesktop = new Regex(@"%homepath%\\desktop\\", RegexOptions.IgnoreCase);
        private Regex rxEnvProfileDesktop = new Regex(@"%userprofile%\\desktop\\", RegexOptions.IgnoreCase);
        private Regex rxEnvSystem32 = new Regex(@"%windir%\\system32\\", RegexOptions.IgnoreCase);
        private Regex rxEnvWindir = new Regex(@"%windir%\\", RegexOptions.IgnoreCase);
        private Regex rxEnvSystemDriveTemp = new Regex(@"%systemdrive%\\temp\\", RegexOptions.IgnoreCase);
        private Regex rxEnvSystemDrive = new Regex(@"%systemdrive%\\", RegexOptions.IgnoreCase);
        private Regex rxEnvUserProfile = new Regex(@"%userprofile%\\", RegexOptions.IgnoreCase);
        private Regex rxEnvProgramFiles = new Regex(@"%programfiles%\\", RegexOptions.IgnoreCase);
        private Regex rxEnvProfileLocalAppData = new Regex(@"%userprofile%\\local settings\\application data\\", RegexOptions.IgnoreCase);
        /// <summary>
        /// The lazy group takes just the profile folder name, because the pattern ends right after
        /// the next backslash.
        /// </summary>
        private Regex rxEnvMozillaProfile = new Regex(@"%appdata%\\mozilla\\firefox\\profiles\\(.*?)\\", RegexOptions.IgnoreCase);

        /// <summary>
        /// Replacement tokens for CheckEnvironmentVar. Each ends with a separator so that the rest
        /// of the path follows directly.
        /// </summary>
        private string appDataVar = @"%appdata%\";
        private string allUsersProfileVar = @"%allusersprofile%\";
        private string programFilesVar = @"%programfiles%\";
        private string windirVar = @"%windir%\";
        private string systemDriveVar = @"%systemdrive%\";
        private string tempVar = @"%temp%\";
        private string allUsersProgramsVar = @"%allusersprofile%\start menu\programs\";
        private string userProgramsVar = @"%userprofile%\start menu\programs\";
        private string allUsersDesktopVar = @"%allusersprofile%\desktop\";
        private string userDesktopVar = @"%userprofile%\desktop\";
        private string userProfileVar = @"%userprofile%\";
        private string localAppDataVar = @"%localappdata%\";
        private string allUsersAppDataVar = @"%allusersprofile%\application data\";
        private string programFilesX86Var = @"%programfiles(x86)%\";
        private string userLocalAppDataVar = @"%userprofile%\local settings\application data\";
        private string userLocalSettingsVar = @"%userprofile%\local settings\";
        private string allUsersStartMenuVar = @"%allusersprofile%\start menu\";
        private string userStartMenuVar = @"%userprofile%\start menu\";
        private string publicVar = @"%public%\";
        private string publicDesktopVar = @"%public%\desktop\";
        /// <summary>
        /// Alias tokens that ReplaceConstants writes in place of %variable% prefixes.
        /// </summary>
        private string commonProgramsAlias = @"%common_programs%\";
        private string programFilesAlias = @"%program_files%\";
        private string favoritesAlias = @"%favoriztes%\";
        private string appDataAlias = @"%appdata%\";
        private string commonStartupAlias = @"%common_startup%\";
        private string startupAlias = @"%startup%\";
        private string commonStartMenuAlias = @"%common_startmenu%\";
        private string startMenuAlias = @"%startmenu%\";
        private string desktopDirectoryAlias = @"%desktopdirectory%\";
        private string systemAlias = @"%system%\";
        private string windirAlias = @"%windir%\";
        private string tempAlias = @"%temp%\";
        private string systemDriveAlias = @"%systemdrive%\";
        private string profileAlias = @"%profile%\";
        /// <summary>
        /// As a verbatim string this ends in two backslashes. The final Replace in ReplaceConstants
        /// reduces them to one.
        /// </summary>
        private string mozillaProfileAlias = @"%mozilla_profile%\\";



        /// <summary>
        /// Returns the lower-cased, trimmed path with its known folder prefixes replaced by tokens.
        /// Empty input is returned unchanged.
        /// </summary>
        public string CheckEnvironmentVar(string path)
        {
            string original = string.Empty;

            string result = string.Empty;
            try
            {
                original = path;
                // A null path throws here inside the try, so the method returns the initial empty
                // result after reporting the error.
                result = path.ToLower().Trim();
                // Only exactly "" counts as empty. A path of only spaces trims to "" and goes
                // through the regexes unchanged, so the method returns "".
                if (original != "")
                {
                    if (IsXpOrOlder())
                    {
                        #region XP

                        // The all-users patterns must run before rxDocsUser and the other per-user
                        // patterns, whose lazy group would also match "all users". For example,
                        // "c:\documents and settings\all users\start menu\programs\a.lnk" becomes
                        // "%allusersprofile%\start menu\programs\a.lnk".
                        result = rxDocsAllUsersPrograms.Replace(result, allUsersProgramsVar);
                        result = rxDocsAllUsersStartMenu.Replace(result, allUsersStartMenuVar);
                        result = rxDocsAllUsers.Replace(result, allUsersProfileVar);
                        result = rxDocsUserLocalAppData.Replace(result, userLocalAppDataVar);
                        // Example: "c:\documents and settings\bob\application data\x.ini" becomes
                        // "%appdata%\x.ini". This runs before rxDocsUser, which would otherwise
                        // cut the prefix down to "%userprofile%\".
                        result = rxDocsUserAppData.Replace(result, appDataVar);
                        result = rxDocsAllUsersAppData.Replace(result, allUsersAppDataVar);
                        // Both program-files folders map to the same %programfiles%\ token.
                        result = rxProgramFilesX86.Replace(result, programFilesVar);
                        result = rxProgramFiles.Replace(result, programFilesVar);
                        result = rxWindows.Replace(result, windirVar);
                        result = rxDocsUserLocalSettings.Replace(result, userLocalSettingsVar);
                        result = rxDocsUserPrograms.Replace(result, userProgramsVar);
                        result = rxDocsUserStartMenu.Replace(result, userStartMenuVar);
                        result = rxDocsUserDesktop.Replace(result, userDesktopVar);
                        result = rxDocsAllUsersDesktop.Replace(result, allUsersDesktopVar);
                        result = rxProfileLocalTemp.Replace(result, tempVar);
                        // The general per-user prefix runs after every specific per-user folder,
                        // so it only handles what is left over, such as "c:\documents and
                        // settings\bob\my documents\".
                        result = rxDocsUser.Replace(result, userProfileVar);
                        result = rxProfileLocalTemp.Replace(result, tempVar);
                        // Example: "d:\games\a.exe" becomes "%systemdrive%\games\a.exe", whatever
                        // the drive letter is.
                        result = rxDriveRoot.Replace(result, systemDriveVar);
                        #endregion
                    }
                    else
                    {
                        #region Win7_Win8_810

                        // The ProgramData folder is given the same %allusersprofile%\ token that
                        // the XP branch uses for All Users.
                        result = rxProgramData.Replace(result, allUsersProfileVar);
                        result = rxUsersRoaming.Replace(result, appDataVar);

                        
                        result = rxProgramFilesX86.Replace(result, programFilesVar);
                        result = rxProgramFiles.Replace(result, programFilesVar);
                        result = rxWindows.Replace(result, windirVar);
                        result = rxUsersPrograms.Replace(result, userProgramsVar);
                        result = rxUsersStartMenu.Replace(result, userStartMenuVar);
                        result = rxUsersDesktop.Replace(result, userDesktopVar);
                        result = rxUsersPublicDesktop.Replace(result, publicDesktopVar);
                        result = rxUsersPublic.Replace(result, publicVar);
                        result = rxUsersLocalTemp.Replace(result, tempVar);
                        result = rxUsersLocalAppData.Replace(result, localAppDataVar);
                        result = rxUsersUser.Replace(result, userProfileVar);
                        result = rxUsersLocalTemp.Replace(result, tempVar);
                        result = rxDriveRoot.Replace(result, systemDriveVar);




                        #endregion
                    }
                }
                else
                {
                    result = original;
                }


                // Reduces doubled separators, both from the input and from token boundaries, to a
                // single backslash.
                result = result.Replace(@"\\", @"\");

     
            }

            catch (Exception ex)
            {
                // The error text is passed to YBY.OB3.cBM, and the method returns whatever result
                // it had reached.
                YBY.OB3.cBM("cFileCacheManagerNew|checkEnvironmentVar()" + ex.Message);
            }
            return result;
        }


        /// <summary>
        /// Returns the lower-cased, trimmed path with its %variable% prefixes swapped for alias
        /// tokens. Empty input is returned unchanged.
        /// </summary>
        public string ReplaceConstants(string path)
        {
            string original = path;

            // This runs before the try, so a null path throws to the caller instead of reaching
            // the handler below.
            string result = path.ToLower().Trim();

            try
            {
                if (original != "")
                {
                    // Longer %userprofile% prefixes come first, because rxEnvUserProfile near the
                    // end would otherwise take the "%userprofile%\" part by itself.
                    result = rxEnvProfileLocalAppData.Replace(result, localAppDataVar);
                    result = rxEnvProfileLocalTemp.Replace(result, tempVar);
                    // Common Files is mapped, whether written as a token or as a literal path,
                    // before rxEnvProgramFiles could turn it into "%program_files%\common files\".
                    result = rxEnvCommonFiles.Replace(result, commonProgramsAlias);
                    result = rxProgramFilesCommonFiles.Replace(result, commonProgramsAlias);
                    result = rxEnvProgramFiles.Replace(result, programFilesAlias);
                    result = rxEnvHomeFavorites.Replace(result, favoritesAlias);
                    result = rxEnvProfileFavorites.Replace(result, favoritesAlias);
                    result = rxEnvAllUsersFavorites.Replace(result, favoritesAlias);
                    result = rxEnvAllUsersAppData.Replace(result, appDataAlias);
                    result = rxEnvProfileAppData.Replace(result, appDataAlias);
                    result = rxEnvDocsUserAppData.Replace(result, appDataAlias);
                    result = rxEnvAllUsersStartup.Replace(result, commonStartupAlias);
                    // Startup has to come before the start-menu patterns. For example,
                    // "%userprofile%\start menu\programs\startup\a.lnk" becomes "%startup%\a.lnk".
                    // In the opposite order it would become "%startmenu%\programs\startup\a.lnk".
                    result = rxEnvProfileStartup.Replace(result, startupAlias);
                    result = rxEnvAllUsersStartMenu.Replace(result, commonStartMenuAlias);
                    result = rxEnvProfileStartMenu.Replace(result, startMenuAlias);
                    result = rxEnvAllUsersDesktop.Replace(result, desktopDirectoryAlias);
                    result = rxEnvHomeDesktop.Replace(result, desktopDirectoryAlias);
                    result = rxEnvProfileDesktop.Replace(result, desktopDirectoryAlias);
                    // System32 comes before the windir prefix, and systemdrive temp comes before
                    // systemdrive, for the same specific-before-general reason.
                    result = rxEnvSystem32.Replace(result, systemAlias);
                    result = rxEnvWindir.Replace(result, windirAlias);
                    result = rxEnvSystemDriveTemp.Replace(result, tempAlias);
                    result = rxEnvSystemDrive.Replace(result, systemDriveAlias);
                    // The bare profile prefix runs after every %userprofile% subfolder pattern.
                    result = rxEnvUserProfile.Replace(result, profileAlias);
                    // This runs last, so it also sees %appdata%\ produced by the lines above. For
                    // example, "%appdata%\mozilla\firefox\profiles\abc.default\prefs.js" becomes
                    // "%mozilla_profile%\\prefs.js", and the next line turns that into
                    // "%mozilla_profile%\prefs.js".
                    result = rxEnvMozillaProfile.Replace(result, mozillaProfileAlias);
                }
                else
                {
                    result = original;
                }

                // This is needed because mozillaProfileAlias ends in two backslashes. Any doubled
                // separators in the input are reduced here too.
                result = result.Replace(@"\\", @"\");


            }
            catch (Exception e)
            {
                // The error text is passed to gPkG.GPkA.xPcP.nKb, and the partly replaced result
                // is returned.
                gPkG.GPkA.xPcP.nKb("cFileCacheManagerNew|ReplaceConstants()" + e.Message);
            }
            return result;
        }


    }
}
