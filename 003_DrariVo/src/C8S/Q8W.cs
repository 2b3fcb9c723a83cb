/*
 * Resolves a fixed set of system and user folders when an instance is built, reads more excluded
 * folders from an INI file beside the application, and then runs a given path through ordered
 * chains of comparisons against those folders. Each chain calls LQxe.yQx7.UQzr with the path, a
 * folder and a second string, and passes the same path by reference so the call can rewrite it. A
 * chain stops at the first call that returns 1. load_Paths must run first because every
 * folder-based chain reads the fields it fills, and the constructor calls it.
 * check_Excludes_With_System_Original tries the INI list, then the fixed folders, then one of two
 * further chains chosen by isCustomPath, while Replace_Str_Path runs the token chain and then
 * applies one last string replacement.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace C8S
{
    /// <summary>
    /// Holds the resolved folders, the token strings and the exclusion list as per-instance state,
    /// so each instance reflects the environment when it was built or when load_Paths last ran.
    /// </summary>
    public class Q8W
    {
        /// <summary>
        /// Log sink used only by the catch in load_Paths; load_FolderToExclude reports through
        /// u1n.l12.b1X instead.
        /// </summary>
        pXU.mXv mxvStringLog = new pXU.mXv();
// path vars
        private static ulong mulDebugCount = 0000000;
        /// <summary>
        /// Each folder field starts empty and is filled by load_Paths; if an exception stops
        /// load_Paths part way, the fields assigned after the failing step keep this initial value.
        /// </summary>
        private string gstrAppDir = string.Empty;
        private string gstrPath_User_AppData = string.Empty;
        private string gstrCommonFiles = string.Empty;
        private string gstrUserProfile = string.Empty;
        private string gstrUserRoaming = string.Empty;
        private string gstrCommonFavorites = string.Empty;
        private string gstrProgFilesx86 = string.Empty;
        /// <summary>
        /// Copy of the 32-bit program files folder with one substring removed in load_Paths, so two
        /// forms of that folder can be matched.
        /// </summary>
        private string mstrdirProgramFilesX86 = string.Empty;
        private string gstrProgFilesx64 = string.Empty;
        private string gstrCommonStartMenu = string.Empty;
        private string gstrUserFavorites = string.Empty;
        private string gstrWinCommonStartup = string.Empty;
        private string gstrCommonDesktop = string.Empty;
        private string gstrWinTemp = string.Empty;
        private string gstrSysRootSys32 = string.Empty;
        private string gstrAppExcludeSysDir = string.Empty;
        private string gstrAppLongPathExclude = string.Empty;
        private string gstrUserDataRoot = string.Empty;
        private string gstrSysRoot = string.Empty;
        private string gstrWindowsTemp = string.Empty;
        private string gstrWinCommonFavorites = string.Empty;
        private string userCustomPath = string.Empty;
        /// <summary>
        /// Derived from gstrSysRootSys32 by lowercasing and one replacement, so it is only valid
        /// once that field is set.
        /// </summary>
        private string gstrSysRootSys64 = string.Empty;

        /// <summary>
        /// True only when load_FolderToExclude added at least one entry; it lets
        /// check_Excludes_With_System_Original skip the list loop entirely.
        /// </summary>
        private bool hasExcludedDirs = false;
        private string mstrReservedPath = string.Empty;
        /// <summary>
        /// Chooses the fallback chain in check_Excludes_With_System_Original:
        /// check_Custom_ExcludePath when true, check_Excludes_With_System_Original_Start when
        /// false.
        /// </summary>
        private bool isCustomPath = false;

        /// <summary>
        /// The token strings are computed once per instance by field initializers, which run before
        /// the constructor body calls load_Paths.
        /// </summary>
        private string mstrSpareToken1 = hECL.BECh.EECs(2110526742 ^ 2110568768);
        /// <summary>
        /// Paired with gstrAppDir, the first folder tried in check_Customed_User_AppData_Path.
        /// </summary>
        private string mstrToken_AppDir = hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087862908);
        private string mstrToken_WinTemp = hECL.BECh.EECs(unchecked(-(1858141968)) ^ -1858098106);
        /// <summary>
        /// Shared by gstrProgFilesx86 and mstrdirProgramFilesX86 in
        /// check_Customed_User_AppData_Path, so both forms of that folder get the same token.
        /// </summary>
        private string mstrToken_ProgFiles = hECL.BECh.EECs(2131299451 ^ 2131337383);
        private string mstrToken_SysRoot = hECL.BECh.EECs(-194339393 ^ -194367167);
        private string mstrSpareToken2 = hECL.BECh.EECs(421240864 ^ 421203252);
        /// <summary>
        /// Shared by the short-path and full-path forms of the bZC.pZj.uh8 folder, so either form
        /// of an input path gets the same token.
        /// </summary>
        private string mstrToken_AppExclude = hECL.BECh.EECs(1868497485 >> 6 ^ 29217085);
        private string mstrSpareToken3 = hECL.BECh.EECs(1801452870 ^ 1801408512);
        private string mstrSpareToken4 = hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114261306);
        private string mstrSpareToken5 = hECL.BECh.EECs(~483723239 ^ -483764794);
        private string mstrSpareToken6 = hECL.BECh.EECs(2109939871 ^ 2109968013);
        private string mstrToken_UserProfile = hECL.BECh.EECs(-2101895058 ^ -2101932486);
        private string mstrToken_CommonDesktop = hECL.BECh.EECs(-1872507336 ^ -1872535484);
        private string mstrToken_UserDataRoot = hECL.BECh.EECs(~483723239 ^ -483764566);
        private string mstrToken_CommonStartMenu = hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087863352);
        private string mstrToken_ProgFilesx64 = hECL.BECh.EECs(1801132821 ^ 1801171973);
        private string mstrSpareToken7 = hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941464439);

        // Represents a list of file paths to exclude from being processed
        private List<string> mExcludedDirsList = new List<string>(); // to hold excluded directories

        /// <summary>
        /// Resolves everything during construction, so a new instance is ready for the check
        /// methods at once.
        /// </summary>
        public Q8W()
        {
            load_Paths();
        }

        /// <summary>
        /// Public so callers can resolve the folders again; mExcludedDirsList is not cleared here,
        /// so each further call appends the INI entries after the ones already held.
        /// </summary>
        public void load_Paths()
        {
            // One try covers every step, so the first exception skips all later assignments,
            // including the exclusion load, isCustomPath and userCustomPath; the constructor still
            // completes.
            try
            {
                // Reset so the flag depends only on the list check near the end of this method.
                this.hasExcludedDirs = false;
                // Each folder goes through EEF.YEO.jEZ before it is stored; the chains compare
                // ordinally against these stored values.
                gstrAppDir = EEF.YEO.jEZ(bZC.pZj.nhL());
                gstrPath_User_AppData = EEF.YEO.jEZ(bZC.pZj.Kh2());
                // Folders named by CSIDL constants come from LQxe.yQx7.oQxS; the rest come from
                // bZC.pZj members or the environment.
                gstrCommonFiles = EEF.YEO.jEZ(LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_PROGRAM_FILES_COMMON));
                gstrUserProfile = EEF.YEO.jEZ(bZC.pZj.jhp());

                // Built by appending a fixed segment to the bZC.pZj.ThX folder, the same base
                // stored on its own in gstrUserDataRoot.
                gstrUserRoaming = EEF.YEO.jEZ(System.IO.Path.Combine(bZC.pZj.ThX(), hECL.BECh.EECs(204081473 ^ -139022988 ^ -73659533)));

                gstrCommonFavorites = EEF.YEO.jEZ(LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_COMMON_FAVORITES));
                gstrProgFilesx86 = EEF.YEO.jEZ(LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_PROGRAM_FILES));

                // The x86 folder is copied first so the removal below leaves gstrProgFilesx86
                // unchanged.
                mstrdirProgramFilesX86 = gstrProgFilesx86;
                mstrdirProgramFilesX86 = mstrdirProgramFilesX86.Replace(hECL.BECh.EECs(~-280075899 ^ 280035918), "");
                
                // Built from the same bZC.pZj.nhL base as gstrAppDir plus a fixed segment, not
                // from a CSIDL lookup.
                gstrProgFilesx64 = EEF.YEO.jEZ(System.IO.Path.Combine(bZC.pZj.nhL(), hECL.BECh.EECs(-984449870 ^ -984422582)));

                gstrCommonStartMenu = EEF.YEO.jEZ(LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_COMMON_STARTMENU));
                // Built from the same call as gstrPath_User_AppData.
                gstrUserFavorites = EEF.YEO.jEZ(bZC.pZj.Kh2());

                gstrWinCommonStartup = EEF.YEO.jEZ(LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_COMMON_STARTUP));

                gstrCommonDesktop = EEF.YEO.jEZ(LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY));

                // GetEnvironmentVariable returns null when the variable is not set, and that null
                // is what EEF.YEO.jEZ then receives.
                gstrWinTemp = EEF.YEO.jEZ(System.Environment.GetEnvironmentVariable(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896772063)));

                gstrSysRootSys32 = EEF.YEO.jEZ(LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_SYSTEM));

                // Lowercased before the replacement, so the search runs on lower-case text and the
                // stored value is lower case while gstrSysRootSys32 keeps its casing; the chains
                // compare ordinally, so this casing matters.
                gstrSysRootSys64 = gstrSysRootSys32.ToLower();
                gstrSysRootSys64 = gstrSysRootSys64.Replace(hECL.BECh.EECs(-918912688 ^ -918933970), hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801009584));

                gstrUserDataRoot = EEF.YEO.jEZ(bZC.pZj.ThX());
                gstrSysRoot = EEF.YEO.jEZ(LQxe.yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_WINDOWS));
                gstrWindowsTemp = EEF.YEO.jEZ(bZC.pZj.Phn());
                gstrWinCommonFavorites = EEF.YEO.jEZ(bZC.pZj.Lh3());
                
                // A 255-character buffer for the short-path call. The long form below is derived
                // from the original folder rather than from this short result.
                System.Text.StringBuilder shortPath = new System.Text.StringBuilder(255);
                // LQxe.yQx7.YQxv gets the bZC.pZj.uh8 folder plus the builder and its capacity,
                // and its result is read back from the builder.
                LQxe.yQx7.YQxv(bZC.pZj.uh8(), shortPath, shortPath.Capacity);
                gstrAppExcludeSysDir = shortPath.ToString();
                shortPath = null;
                // Both forms of this folder are kept so that a path given in either form can match
                // in check_Excludes_With_System_Original and check_Customed_User_AppData_Path.
                gstrAppLongPathExclude = System.IO.Path.GetFullPath(bZC.pZj.uh8());
                
                // Runs after the folders are set and before hasExcludedDirs is decided, because
                // the flag depends on what this adds.
                load_FolderToExclude();

                // When the list is null the null-conditional gives null, the comparison is false
                // and the flag stays false.
                if (mExcludedDirsList?.Count > 0)
                    this.hasExcludedDirs = true;

                // Set after the exclusion load, so any exception earlier in the try leaves it
                // false.
                isCustomPath = hQMj.gQMs.rQSb.ENH();

                // Used only by check_Custom_ExcludePath, yet loaded whether or not isCustomPath is
                // true.
                userCustomPath = EEF.YEO.jEZ(bZC.pZj.Mh4());
            }
            catch (Exception ex)
            {
                // Only the message is logged and the exception is not rethrown, so callers cannot
                // tell that some fields may be left empty.
                mxvStringLog.APH(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390329806) + ex.Message);
            }
        }

        /// <summary>
        /// Chain used when isCustomPath is true; userCustomPath is tried first, then the
        /// application folder and the shared system folders, each with its own second string, until
        /// a call returns 1.
        /// </summary>
        private void check_Custom_ExcludePath(ref string strDirFile)
        {
            if (LQxe.yQx7.UQzr(strDirFile, userCustomPath, hECL.BECh.EECs(-509315241 ^ -509290331), ref strDirFile,
                               System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrAppDir, hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182334722), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrWinCommonStartup, hECL.BECh.EECs(-1677025593 ^ -1677054229), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrCommonStartMenu, hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801004656), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrUserFavorites, hECL.BECh.EECs(~483723239 ^ -483768220), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrProgFilesx64, hECL.BECh.EECs(976093984 ^ 976139188), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrWindowsTemp, hECL.BECh.EECs(-253297773 << 2 ^ -1013227780), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrUserRoaming, hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152006589), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrCommonFavorites, hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1849100782), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrUserDataRoot, hECL.BECh.EECs(~-1002102642 ^ 1002074005), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrWinCommonFavorites, hECL.BECh.EECs(2147257168 ^ 2147236780), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            {
                // Reached only when the path matched gstrWinCommonFavorites; two fixed strings are
                // then tried on strDirFile as the outer call left it.
                if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-1010377067 << 4 ^ 1013798988), hECL.BECh.EECs(-984449870 ^ -984429108), ref strDirFile,
                                   System.StringComparison.Ordinal) == 1)
                { }
            }
        }

        /// <summary>
        /// Same folders as check_Custom_ExcludePath in a different order: startup, start menu,
        /// favorites and 64-bit program folders come before userCustomPath and the application
        /// folder, and since the chain stops at the first 1, the order decides which test wins when
        /// one folder lies inside another.
        /// </summary>
        private void check_Excludes_With_System_Original_Start(ref string strFolderPath)
        {
            if (LQxe.yQx7.UQzr(strFolderPath, gstrWinCommonStartup, hECL.BECh.EECs(-1182414675 ^ -1182435199), ref strFolderPath,
                               System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, gstrCommonStartMenu, hECL.BECh.EECs(1240669900 ^ 1240706718), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, gstrUserFavorites, hECL.BECh.EECs(-638836791 ^ -638799947), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, gstrProgFilesx64, hECL.BECh.EECs(~-939776427 ^ 939747646), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, userCustomPath, hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064605120), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, gstrAppDir, hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976137729), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, gstrWindowsTemp, hECL.BECh.EECs(-2101895058 ^ -2101931810), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, gstrUserRoaming, hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281364269), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, gstrCommonFavorites, hECL.BECh.EECs(unchecked(-(564397374)) ^ -564442620), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, gstrUserDataRoot, hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949746091), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strFolderPath, gstrWinCommonFavorites, hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46543329), ref strFolderPath,
                                    System.StringComparison.Ordinal) == 1)
            {
                // Runs only after the gstrWinCommonFavorites match, on the path as that call left
                // it.
                if (LQxe.yQx7.UQzr(strFolderPath, hECL.BECh.EECs(2144439853 ^ 2144419723), hECL.BECh.EECs(~1635110988 ^ -1635082547), ref strFolderPath,
                                   System.StringComparison.Ordinal) == 1)
                { }
            }
        }

        /// <summary>
        /// Exclusion entry point: INI-listed folders first, then the fixed system folders, then one
        /// of two remaining chains chosen by isCustomPath.
        /// </summary>
        public void check_Excludes_With_System_Original(ref string strDirFile)
        {
            if (hasExcludedDirs)
            {
                // Entries are tried in INI order, each one stored by load_FolderToExclude with a
                // suffix appended.
                foreach (string strPathLocFile in mExcludedDirsList)
                {
                    // The first entry returning 1 ends the whole method, so none of the
                    // fixed-folder checks run for that path.
                    if (LQxe.yQx7.UQzr(strDirFile, strPathLocFile, hECL.BECh.EECs(-905931215 << 5 ^ 1074952190), ref strDirFile, System.StringComparison.Ordinal) == 1)
                    {
                        // bail because we found a match
                        return;
                    }
                }
            }

            var dirAddHelper = new pXU.mXv();

            // The short and full bZC.pZj.uh8 forms are tried before the profile, desktop and
            // system folders; gstrSysRoot plus a suffix comes before gstrSysRoot on its own, and
            // gstrSysRoot is then tried twice with different second strings.
            if (LQxe.yQx7.UQzr(strDirFile, gstrAppExcludeSysDir, hECL.BECh.EECs(~-1963404881 ^ 1963433046), ref strDirFile,
                               System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrAppLongPathExclude, hECL.BECh.EECs(-2128544891 ^ -2128590461), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrUserProfile, hECL.BECh.EECs(-1754425009 >> 4 ^ -109679732), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrCommonDesktop, hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -197110255), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrSysRootSys32, hECL.BECh.EECs(-568599570 ^ -568628820), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrSysRootSys64, hECL.BECh.EECs(-984449870 ^ -984428816), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrSysRoot + hECL.BECh.EECs(-253297773 << 2 ^ -1013228524), hECL.BECh.EECs(880383394 ^ 880355296), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrSysRoot, hECL.BECh.EECs(-581889995 ^ -581852583), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrSysRoot, hECL.BECh.EECs(1660997191 ^ 1660976325), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrCommonFiles, hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421985666), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrProgFilesx86, hECL.BECh.EECs(1311654094 << 3 ^ 1903342776), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, mstrdirProgramFilesX86, hECL.BECh.EECs(-1182414675 ^ -1182434715), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else
            {
                // Reached only when no fixed folder above returned 1.
                if (isCustomPath)
                    check_Custom_ExcludePath(ref strDirFile);
                else
                    check_Excludes_With_System_Original_Start(ref strDirFile);
            }
        }

        /// <summary>
        /// Loads the excluded directories listed in the exclusion INI file.
        /// </summary>
        private void load_FolderToExclude()
        {
            // An exception is reported through u1n.l12.b1X, and entries added before it stay in
            // the list.
            try
            {
                // The INI file is found relative to bZC.pZj.nhL, the same base used for gstrAppDir
                // and gstrProgFilesx64.
                string currentDir = bZC.pZj.nhL();
                // This subfolder is also the base for entries whose kind asks for a relative path.
                string currENNTDECDir = currentDir + hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113844435);
                string fileList = currENNTDECDir + hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859665413);
                string[] aryIniSections = null;
                string sections = string.Empty;
                // A missing file is reported and treated as an empty list, so hasExcludedDirs
                // stays false.
                if (!File.Exists(fileList))
                {
                    u1n.l12.b1X(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390326598));
                    return;
                }

                HQUk.LQUI ini_paths = new HQUk.LQUI(); // our INI file object instance
                ini_paths.eQUu(fileList); // file to parse
                // All section names come back in one string, which is split on the null character
                // below.
                sections = ini_paths.GetSectionNames(); // get our section names
                if (!string.IsNullOrEmpty(sections))
                {
                    // String.Split keeps empty entries, so any empty names go through the loop
                    // like the others.
                    aryIniSections = sections.Split(new char[]
                    {
                        // split on each null character
                        '\0'
                    });
                    foreach (string section in aryIniSections)
                    {
                        // Sections whose lowercased name equals one fixed string are skipped; only
                        // the section name is lowercased before the comparison.
                        if (section.ToLower() != hECL.BECh.EECs(-1478573388 ^ -1478594276))
                        {
                            // The path value comes from one key; the Replace on the next line runs
                            // on it directly, so a null keyvalue throws and ends the whole load
                            // through the catch.
                            ini_paths.MQUj(section, hECL.BECh.EECs(1349317165 ^ 1349320587), out string keyvalue);
                            keyvalue = keyvalue.Replace(hECL.BECh.EECs(-178894402 >> 5 ^ -5589327),
                                                        hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677589652));
                            // A second key gives the kind of path, which decides how the stored
                            // entry is built.
                            ini_paths.MQUj(section, hECL.BECh.EECs(-194339393 ^ -194367995), out string subvalue);

                            // Sections without a kind value add nothing to the list.
                            if (!string.IsNullOrEmpty(subvalue))
                            {
                                string SYSPath = string.Empty;
                                string pathKind = subvalue;
                                // The kind is compared ordinally and case-sensitively with two
                                // fixed strings: the first joins the value onto the subfolder from
                                // above, the second uses the value as it stands.
                                if (pathKind == hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391037874))
                                {
                                    SYSPath = currENNTDECDir + hECL.BECh.EECs(400957237 >> 3 ^ 50120420) + keyvalue;
                                }
                                else if (pathKind == hECL.BECh.EECs(~1635110988 ^ -1635101219))
                                {
                                    SYSPath = keyvalue;
                                }

                                // If the kind matches neither string, SYSPath stays empty and only
                                // the suffix is added, so each section with a non-empty kind adds
                                // exactly one entry.
                                mExcludedDirsList.Add(SYSPath + hECL.BECh.EECs(-303919300 >> 1 ^ -151960932));
                            }
                        }
                    }
                }

                if (ini_paths != null)
                    ini_paths = null;
                if (aryIniSections != null)
                    aryIniSections = null;
            }
            catch (Exception ex)
            {
                // Prefixes the message with a fixed string; nothing is rethrown, so load_Paths
                // carries on with whatever entries were added.
                u1n.l12.b1X(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564442864) + ex.Message);
            }
        }

        /// <summary>
        /// Here the arguments come in the opposite order from the other chains: a fixed value comes
        /// second and the resolved folder comes third. Every test follows this pattern.
        /// </summary>
        public void check_Excludes_With_System_AuditorFIX(ref string strDirFile)
        {
            // Uses only the resolved folders, not the INI list or userCustomPath, and ignores
            // isCustomPath; gstrSysRoot appears in several tests with different fixed values, and
            // gstrProgFilesx86 and gstrUserDataRoot in two each, with the first call returning 1
            // ending the chain.
            if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391031276), gstrWinTemp, ref strDirFile,
                               System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896777391), gstrCommonDesktop, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-1478573388 ^ -1478592794), gstrAppExcludeSysDir, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(1035437447 ^ 1035416037), gstrSysRootSys32, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-799053754 ^ -799024636), gstrSysRootSys64, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-1069958030 ^ -1070004214), gstrSysRoot + hECL.BECh.EECs(-568599570 ^ -568627358), ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976136843), gstrSysRoot, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-1422680504 ^ -1422710022), gstrSysRoot, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(1801132821 ^ 1801170907), gstrProgFilesx86, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-194339393 ^ -194369199), gstrProgFilesx86, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-568599570 ^ -568627466), gstrWinCommonStartup, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604894535), gstrProgFilesx64, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-1269234395 ^ -1269190541), gstrCommonStartMenu, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978638319), gstrWindowsTemp, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(1948553402 ^ 1948525864), gstrSysRoot, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-2101895058 ^ -2101930554), gstrUserRoaming, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093101890), gstrUserDataRoot, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897964094), gstrUserDataRoot, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else
            {
                // The favorites test runs only in the final else, after every test above returned
                // something other than 1.
                if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-895421876 >> 5 ^ -27938204), gstrWinCommonFavorites, ref strDirFile,
                                   System.StringComparison.Ordinal) == 1)
                {
                    // Nested in the favorites match, this pairs a fixed value with the same folder
                    // plus a suffix, on strDirFile as the outer call left it.
                    if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093102228), gstrWinCommonFavorites + hECL.BECh.EECs(-730138224 ^ -730181718), ref strDirFile,
                                       System.StringComparison.Ordinal) == 1)
                    { }
                }
            }
        }

        /// <summary>
        /// Runs the token chain, then replaces every occurrence of one fixed substring; the
        /// caller's string is untouched because strDirFile is passed by value and only the returned
        /// string carries the changes.
        /// </summary>
        public string Replace_Str_Path(string strDirFile)
        {
            // Runs before the Replace so the replacement sees the path as the chain left it.
            check_Customed_User_AppData_Path(ref strDirFile);
            string strNewDirFile = strDirFile.Replace(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280191035), hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810769952));
            return strNewDirFile;
        }

        /// <summary>
        /// Pairs each resolved folder with its token field, starting with gstrAppDir; the chain
        /// ends at the first call returning 1, so moving a folder ahead of one that contains it or
        /// lies inside it can change which token a path gets.
        /// </summary>
        internal void check_Customed_User_AppData_Path(ref string strDirFile)
        {
            // Tokens here come from the fields set at construction, unlike the favorites branch at
            // the end, which uses inline strings.
            if (LQxe.yQx7.UQzr(strDirFile, gstrAppDir, mstrToken_AppDir, ref strDirFile,
                               System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrAppExcludeSysDir, mstrToken_AppExclude, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrAppLongPathExclude, mstrToken_AppExclude, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrCommonDesktop, mstrToken_CommonDesktop, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrUserProfile, mstrToken_UserProfile, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrSysRoot, mstrToken_SysRoot, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrCommonStartMenu, mstrToken_CommonStartMenu, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrProgFilesx86, mstrToken_ProgFiles, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, mstrdirProgramFilesX86, mstrToken_ProgFiles, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrProgFilesx64, mstrToken_ProgFilesx64, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrWinTemp, mstrToken_WinTemp, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else if (LQxe.yQx7.UQzr(strDirFile, gstrUserDataRoot, mstrToken_UserDataRoot, ref strDirFile,
                                    System.StringComparison.Ordinal) == 1)
            { }
            else
            {
                // The common favorites folder is tried only when no other folder returned 1.
                if (LQxe.yQx7.UQzr(strDirFile, gstrWinCommonFavorites, hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885285817), ref strDirFile,
                                   System.StringComparison.Ordinal) == 1)
                {
                    // Two fixed pairs are tried in order on the path as the favorites call left
                    // it; the second runs only if the first does not return 1.
                    if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(1426010200 << 2 ^ 1409054696), hECL.BECh.EECs(-799053754 ^ -799023534), ref strDirFile,
                                       System.StringComparison.Ordinal) == 1)
                    { }
                    else if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(1557195697 ^ 1557159257), hECL.BECh.EECs(-1269234395 ^ -1269189839), ref strDirFile,
                                            System.StringComparison.Ordinal) == 1)
                    { }
                }
            }
        }

        /// <summary>
        /// Tests the path against one fixed string with an empty second string and only on a return
        /// of 1 tries a second fixed pair; no folder fields are read, so this works even if
        /// load_Paths failed.
        /// </summary>
        public void check_Prefixed_Path(ref string strDirFile)
        {
            if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(-1572253437 ^ -1572215347), "", ref strDirFile,
                               System.StringComparison.Ordinal) == 1)
            {
                if (LQxe.yQx7.UQzr(strDirFile, hECL.BECh.EECs(978155497 << 5 ^ 1236159400), hECL.BECh.EECs(~979156240 ^ -979110661), ref strDirFile,
                                   System.StringComparison.Ordinal) == 1)
                { }
            }
        }
    }
}
