using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Windows;
using Microsoft.Win32.TaskScheduler;
using LQxe;
using IEJ6;
using hECL;

namespace TzF
{
    /// <summary>
    /// Holds the policy registry entries the cleanup checks and repairs. All state is static, so
    /// every caller shares the same lists.
    /// </summary>
    public class pzO
    {
        /// <summary>
        /// Filled once by the static constructor from BECh.EECs. Not read anywhere in this class.
        /// </summary>
        public static string DzG;
        /// <summary>
        /// Filled once by the static constructor from BECh.EECs, alongside DzG. Not read anywhere
        /// in this class.
        /// </summary>
        public static string JzZ;
        /// <summary>
        /// Work related policy settings list
        /// </summary>
        public static List<vT0.oTg> Wzh = new List<vT0.oTg>();
        /// <summary>
        /// Declared next to Wzh but never filled or read here. Entries built by dzA go only into
        /// Wzh.
        /// </summary>
        public static List<vT0.oTg> UzL = new List<vT0.oTg>();

        /// <summary>
        /// Gates dzA. While it is false, dzA adds nothing. Nothing in this class sets it back after
        /// a run.
        /// </summary>
        public static bool uz8 = true;
        /// <summary>
        /// Runs once per AppDomain, before the first static member of pzO is touched. BECh.uEC7 and
        /// jEJB.PE0K are called before the two EECs lookups, and that order is kept.
        /// </summary>
        static pzO()
        {
            // Called ahead of the EECs lookups below, so whatever it prepares is in place before
            // any text is fetched.
            BECh.uEC7();
            jEJB.PE0K();
            // Each EECs argument is an integer expression the compiler folds to a constant. Keep
            // the expression exactly as written, because changing any operand changes which value
            // is fetched.
            DzG = BECh.EECs(2110526742 ^ 2110678002);
            JzZ = BECh.EECs(unchecked(391004589 + -812945615) ^ -421804080);
        }

        /// <summary>
        /// Instance constructor. It only repeats the jEJB.PE0K call and sets no state, since all
        /// data lives in static fields.
        /// </summary>
        public pzO()
        {
            jEJB.PE0K();
        }

        /// <summary>
        /// Appends the policy entries for the running Windows version to Wzh. It then appends a
        /// copy under the Users hive for each entry whose zxQ text matches the lookup in the loop.
        /// Wzh is never cleared here, so each call with uz8 true appends the whole set again.
        /// Callers that run this more than once get duplicate entries.
        /// </summary>
        public static void dzA()
        {
            // When uz8 is false, Wzh is left exactly as it was.
            if (uz8)
            {
                //Windows XP keys
                if ((Environment.OSVersion.Version.Major < 6))
                {
                    // Folders option
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Folder_Option, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-1478573388 ^ -1478711244), BECh.EECs(1372389571 ^ 1372547641), BECh.EECs(-1268569845 ^ -544406487 ^ 1810782028), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    // Each entry is its own new oTg object. Reassigning qz4 on the next line does
                    // not change entries already in Wzh, because the list holds the earlier
                    // references.
                    Wzh.Add(qz4);
                    // Entries come in pairs: the same section once for the current-user hive and
                    // once for the local-machine hive. Code that repairs one section can rely on
                    // finding both rows in this branch.
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Folder_Option, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-193532184 ^ 1439023018 ^ -1582220350), BECh.EECs(204081473 ^ -139022988 ^ -73478449), BECh.EECs(-932041209 ^ -932031383), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // The hive argument is the RegistryKey name, such as "HKEY_CURRENT_USER" or
                    // "HKEY_LOCAL_MACHINE", passed as text. The copy loop below compares this
                    // stored hive text.
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Registry_Tools, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(552781227 + -1455853655) ^ -902930872), BECh.EECs(-581889995 ^ -581731417), BECh.EECs(~483723239 ^ -483753354), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Registry_Tools, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801190718), BECh.EECs(608453493 ^ -296661541 ^ -904436420), BECh.EECs(919184007 ^ -140047460 ^ -1049701515), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Task_Manager, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(1029432289 ^ 1029277949), BECh.EECs(-568599570 ^ -568741808), BECh.EECs(unchecked(586025064 + 1263120576) ^ 1849148230), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Task_Manager, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(2147257168 ^ 2147409996), BECh.EECs(2147257168 ^ 2147410158), BECh.EECs(1902352182 ^ -833897428 ^ -1087876748), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Run_Command, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-(1949725519) ^ -1949571535), BECh.EECs(-(1064581710) ^ -1064718740), BECh.EECs(-895421876 >> 5 ^ -27951620), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Run_Command, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-132609970 ^ -132455730), BECh.EECs(-(1864417120) ^ -1864553602), BECh.EECs(1035437447 ^ 1035468777), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Search, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(919184007 ^ -140047460 ^ -1049836645), BECh.EECs(unchecked(918127470 - 899143994) ^ 19120600), BECh.EECs(-955516151 ^ 47848162 ^ -976118907), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Search, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(204081473 ^ -139022988 ^ -73478475), BECh.EECs(-1900102786 ^ -1153706344 ^ 898041354), BECh.EECs(~-1545980779 ^ 1545974020), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Display, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986473356), BECh.EECs(919184007 ^ -140047460 ^ -1049836825), BECh.EECs(unchecked(-207905666 + 494406522) ^ 286514582), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Display, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-1502959142 ^ -1503083834), BECh.EECs(~1706490082 ^ -1706332959), BECh.EECs(~-280075899 ^ 280093716), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    // A restart type of Restart is used here, unlike the LogOff or None entries
                    // around it. The effect of the change is reported as needing a full restart.
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Window_Update, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(unchecked(1984771549 - 891640157) ^ 1092989074), BECh.EECs(unchecked(667014037 + 515275649) ^ 1182409596), BECh.EECs(-1268569845 ^ -544406487 ^ 1810786156), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.Restart));
                    // Pxp is called on the entry before it is added to Wzh, so the entry is
                    // complete when it enters the list. The same order is kept for every Pxp call
                    // in this method.
                    qz4.Pxp(BECh.EECs(1902352182 ^ -833897428 ^ -1087748254));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Window_Update, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(1372389571 ^ 1372548305), BECh.EECs(880383394 ^ 880540104), BECh.EECs(unchecked(391004589 + -812945615) ^ -421922160), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.Restart));
                    qz4.Pxp(BECh.EECs(-385934304 ^ -386043816));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Closing, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-1618007840 ^ -1149081445 ^ 604974307), BECh.EECs(unchecked(552781227 + -1455853655) ^ -902932412), BECh.EECs(419175247 >> 2 ^ 104823997), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Closing, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(204081473 ^ -139022988 ^ -73480019), BECh.EECs(1617951909 ^ 1617793461), BECh.EECs(1902352182 ^ -833897428 ^ -1087876748), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Internet_Option, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(~979156240 ^ -979292553), BECh.EECs(-764505011 << 4 ^ 652945888), BECh.EECs(~-1545980779 ^ 1545974020), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Internet_Option, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(978155497 << 5 ^ 1236046264), BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859810341), BECh.EECs(-193532184 ^ 1439023018 ^ -1582093524), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Address_Bar, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-955516151 ^ 47848162 ^ -975991617), BECh.EECs(1557195697 ^ 1557300847), BECh.EECs(-2128544891 ^ -2128576021), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Address_Bar, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(unchecked(391004589 + -812945615) ^ -421798518), BECh.EECs(807844602 << 2 ^ -1063745994), BECh.EECs(978155497 << 5 ^ 1236174670), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.CMD_Prompt, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-1075924626 ^ -1076044652), BECh.EECs(-1852618802 << 4 ^ 422974130), BECh.EECs(-918912688 ^ -918881474), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.CMD_Prompt, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-1240878308 ^ -1240736026), BECh.EECs(880383394 ^ 880540656), BECh.EECs(1617951909 ^ 1617921739), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Control_Pannel, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(1801132821 ^ 1801023893), BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46460791), BECh.EECs(1902352182 ^ -833897428 ^ -1087876748), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Control_Pannel, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-799053754 ^ -799210810), BECh.EECs(unchecked(391004589 + -812945615) ^ -421798220), BECh.EECs(-121654585 ^ -121648983), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // The wx4(true) flag is set on the file-visibility sections, the hidden-file
                    // section and the No_Internet_Explorer row, in both branches. The other
                    // sections leave it at its default.
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_File_Check, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-1409255214 ^ -1409149352), BECh.EECs(-(-88984879) ^ 89104925), BECh.EECs(-955516151 ^ 47848162 ^ -976114779), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    // Flag is set before Add. Setting it after Add would also reach the listed
                    // object, because qz4 still refers to it until the next assignment.
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_File_Check, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-1900102786 ^ -1153706344 ^ 898040684), BECh.EECs(376761963 ^ 376865113), BECh.EECs(-955516151 ^ 47848162 ^ -976114779), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.System_Files_Check, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-492996452 ^ -492890158), BECh.EECs(-132609970 ^ -132454496), BECh.EECs(880383394 ^ 880402410), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.System_Files_Check, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-121654585 ^ -121774711), BECh.EECs(639307425 ^ 639197519), BECh.EECs(-(1503739752) ^ -1503753520), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Show_All_Files_Check, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(~979156240 ^ -979291423), BECh.EECs(919184007 ^ -140047460 ^ -1049835991), BECh.EECs(-266048011 ^ -266065987), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Show_All_Files_Check, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-746689843 ^ -746841405), BECh.EECs(-1269234395 ^ -1269077481), BECh.EECs(2144439853 ^ 2144453733), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Show_Desktop_Icon, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(2142345303 ^ 2142496995), BECh.EECs(-1378006452 << 2 ^ -1216915426), BECh.EECs(1349317165 ^ 1349290051), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Show_Desktop_Icon, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(639307425 ^ 639204885), BECh.EECs(-1051235386 ^ -1051387160), BECh.EECs(1035437447 ^ 1035468777), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.File_Extensions_Check, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037801750), BECh.EECs(-1069958030 ^ -1069821120), BECh.EECs(881368910 << 2 ^ -769509520), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.File_Extensions_Check, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-1069958030 ^ -1069822666), BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941578651), BECh.EECs(-746689843 ^ -746708859), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Shut_Down_Command, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(~1706490082 ^ -1706332771), BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801185222), BECh.EECs(-1478573388 ^ -1478575910), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Shut_Down_Command, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-1069958030 ^ -1069820174), BECh.EECs(358271008 >> 3 ^ 44640480), BECh.EECs(376761963 ^ 376738821), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Settings_Folder, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-(1864417120) ^ -1864553952), BECh.EECs(1580054642 ^ 1580190084), BECh.EECs(1948553402 ^ 1948576468), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Settings_Folder, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(204081473 ^ -139022988 ^ -73478475), BECh.EECs(-1672092188 ^ 1746207213 ^ -196962817), BECh.EECs(-(1503739752) ^ -1503741194), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Task_Bar_Contex_Menu, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-(-390290024) ^ 390148328), BECh.EECs(1035437447 ^ 1035335573), BECh.EECs(-(1064581710) ^ -1064583204), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Task_Bar_Contex_Menu, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(1029432289 ^ 1029278049), BECh.EECs(-1010377067 << 4 ^ 1013947202), BECh.EECs(-121654585 ^ -121648983), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Loggoff_Command, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-385934304 ^ -386042208), BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801184282), BECh.EECs(1372389571 ^ 1372420781), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Loggoff_Command, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934831990), BECh.EECs(-1240878308 ^ -1240743644), BECh.EECs(-895421876 >> 5 ^ -27951620), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Start_Menu_Loggof, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(1989783208 ^ 1989919784), BECh.EECs(-1572253437 ^ -1572134065), BECh.EECs(1801452870 ^ 1801422632), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Start_Menu_Loggof, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-2101895058 ^ -2102015250), BECh.EECs(-193179289 ^ -193060053), BECh.EECs(1557195697 ^ 1557172703), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Add_Remove_Program, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986475258), BECh.EECs(~-1002102642 ^ 1001958811), BECh.EECs(-905931215 << 5 ^ 1074969678), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Add_Remove_Program, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(639307425 ^ 639204559), BECh.EECs(-121654585 ^ -121782227), BECh.EECs(-1502959142 ^ -1502948428), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Windows_Update, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(-76904745 - -358314260) ^ 281517419), BECh.EECs(-303919300 >> 1 ^ -151833462), BECh.EECs(1372389571 ^ 1372420781), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Windows_Update, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-1422680504 ^ -1422789432), BECh.EECs(~-840260243 ^ 840378758), BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941444295), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_Drives, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-581889995 ^ -581731659), BECh.EECs(-1852618802 << 4 ^ 422973398), BECh.EECs(-918912688 ^ -918881474), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_Drives, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(2109939871 ^ 2109819423), BECh.EECs(-1240878308 ^ -1240743894), BECh.EECs(-385934304 ^ -385915314), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Restricted_Drives, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-178894402 >> 5 ^ -5711667), BECh.EECs(unchecked(1984771549 - 891640157) ^ 1092988874), BECh.EECs(-895421876 >> 5 ^ -27951620), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Restricted_Drives, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-(1949725519) ^ -1949571535), BECh.EECs(-(564397374) ^ -564557432), BECh.EECs(-1754425009 >> 4 ^ -109665286), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Internet_Connection_Sharing, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(421240864 ^ 421122888), BECh.EECs(-1409255214 ^ -1409149768), BECh.EECs(66614342 ^ 66600456), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.Restart));
                    qz4.Pxp(BECh.EECs(-895421876 >> 5 ^ -27823014));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Internet_Connection_Sharing, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-746689843 ^ -746841691), BECh.EECs(1557195697 ^ 1557301211), BECh.EECs(-1268569845 ^ -544406487 ^ 1810786156), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.Restart));
                    qz4.Pxp(BECh.EECs(-(-2113799743) ^ 2113697271));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Window_Security_Center, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-2101895058 ^ -2102012834), BECh.EECs(-178894402 >> 5 ^ -5710297), BECh.EECs(421240864 ^ 421259886), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.Restart));
                    qz4.Pxp(BECh.EECs(1717021237 ^ 1716903601));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Window_Security_Center, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114152604), BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3626846), BECh.EECs(unchecked(586025064 + 1263120576) ^ 1849160550), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.Restart));
                    qz4.Pxp(BECh.EECs(-568599570 ^ -568742038));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_File_Folder_Missing, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(~-939776427 ^ 939633932), BECh.EECs(-746689843 ^ -746686169), BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896630207), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    // The only older-Windows row that uses AddValue rather than ChangeValue and
                    // Restart rather than None. The copy loop below still gives its user copies
                    // ChangeValue.
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_File_Folder_Missing, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(unchecked(667014037 + 515275649) ^ 1182415792), BECh.EECs(-385934304 ^ -385937462), BECh.EECs(1868497485 >> 6 ^ 29296949), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.AddValue, qmW.GmM.eRestartType.Restart));
                    qz4.wx4(true);
                    Wzh.Add(qz4);

                    // The path is built at run time instead of being stored as a constant, so it
                    // follows the actual program-files location on this machine.
                    string iePath = String.Empty;
                    // Compared against the platform reported by yQx7.xQzd. Any value other than
                    // X64 takes the non-x64 path.
                    bool isX64 = (yQx7.xQzd() == qmW.GmM.Platform.X64 ? true : false);
                    if (isX64)
                    {
                        // On X64 the x86 program-files folder is used, which is where the 32-bit
                        // program files sit on a 64-bit Windows.
                        iePath = Path.Combine(yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_PROGRAM_FILESX86), BECh.EECs(1311654094 << 3 ^ 1903194938)).ToLower();
                    }
                    else
                    {
                        // On other platforms the plain program-files folder is used.
                        iePath = Path.Combine(yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_PROGRAM_FILES), BECh.EECs(-(1064581710) ^ -1064718088)).ToLower();
                    }
                    // The value-name argument is String.Empty and the value argument is a path,
                    // unlike the other rows. The path is lower-cased, so any comparison against it
                    // must be lower-case too.
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Internet_Explorer, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-905931215 << 5 ^ 1074836394), String.Empty, iePath, qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    // Flag is set the same way as on the file-visibility rows before the entry is
                    // added.
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                }
                //Windows Vista and later keys
                else
                {
                    // Folders option
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Folder_Option, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801190562), BECh.EECs(-(1858141968) ^ -1858246134), BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037668924), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    // The newer-Windows branch lists the same sections as the older branch, with
                    // different key, value and data arguments for the newer layout. Some restart
                    // types differ between the two branches, such as No_Display and
                    // IE_Address_Bar, which use LogOff here.
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Folder_Option, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(978155497 << 5 ^ 1236047776), BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037796008), BECh.EECs(204081473 ^ -139022988 ^ -73605541), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // Registry Tools
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Registry_Tools, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(~-1002102642 ^ 1001960557), BECh.EECs(1315733187 << 2 ^ 968069278), BECh.EECs(-984449870 ^ -984480036), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Registry_Tools, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-2101895058 ^ -2102015118), BECh.EECs(-1373106295 ^ -1372953573), BECh.EECs(880383394 ^ 880406476), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);

                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Task_Manager, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(703877632 ^ 704002332), BECh.EECs(1426010200 << 2 ^ 1409198814), BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037668924), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Task_Manager, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(1240669900 ^ 1240561104), BECh.EECs(-1182414675 ^ -1182293229), BECh.EECs(-1075924626 ^ -1075918080), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);

                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Run_Command, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(~-1002102642 ^ 1001960945), BECh.EECs(-178894402 >> 5 ^ -5711469), BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885332001), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Run_Command, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-918912688 ^ -919016496), BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986473290), BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885332001), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    //No search in IE
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Search, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(807844602 << 2 ^ -1063747224), BECh.EECs(-(1503739752) ^ -1503876236), BECh.EECs(~-939776427 ^ 939762628), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Search, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-1900102786 ^ -1153706344 ^ 898041702), BECh.EECs(~-939776427 ^ 939635270), BECh.EECs(1240669900 ^ 1240687778), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    //No Display in IE --------------------
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Display, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-1268569845 ^ -544406487 ^ 1810646590), BECh.EECs(1660997191 ^ 1661117883), BECh.EECs(204081473 ^ -139022988 ^ -73605541), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Display, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(639307425 ^ 639198653), BECh.EECs(881368910 << 2 ^ -769648956), BECh.EECs(-1182414675 ^ -1182420285), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // Set  NoWindowsUpdate in IE Advance Tab
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Window_Update, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-1069958030 ^ -1069821856), BECh.EECs(639307425 ^ 639197899), BECh.EECs(-1269234395 ^ -1269215381), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.Restart));
                    // As in the older branch, Pxp supplies an extra value on this Restart entry
                    // before it is added.
                    qz4.Pxp(BECh.EECs(1426010200 << 2 ^ 1409199384));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Window_Update, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(1152919668 ^ 1153057894), BECh.EECs(~-840260243 ^ 840382200), BECh.EECs(1311654094 << 3 ^ 1903316030), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.Restart));
                    qz4.Pxp(BECh.EECs(1717021237 ^ 1716897357));
                    Wzh.Add(qz4);
                    // No IE Closing
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Closing, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-132609970 ^ -132455210), BECh.EECs(-1484225169 ^ -1484068737), BECh.EECs(376761963 ^ 376738821), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Closing, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-509315241 ^ -509207601), BECh.EECs(-1409255214 ^ -1409149502), BECh.EECs(unchecked(667014037 + 515275649) ^ 1182283128), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // NO IE option
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Internet_Option, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(400957237 >> 3 ^ 50245502), BECh.EECs(-1872507336 ^ -1872649464), BECh.EECs(919184007 ^ -140047460 ^ -1049701515), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Internet_Option, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-581889995 ^ -581731155), BECh.EECs(1315733187 << 2 ^ 968070716), BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986346234), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // No Address Bar IE
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Address_Bar, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-2128544891 ^ -2128439599), BECh.EECs(unchecked(552781227 + -1455853655) ^ -902937786), BECh.EECs(-918912688 ^ -918881474), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.IE_Address_Bar, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-905931215 << 5 ^ 1074834292), BECh.EECs(-932041209 ^ -932161515), BECh.EECs(639307425 ^ 639333583), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // Disable CMD
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.CMD_Prompt, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-542684431 ^ -138117785 ^ 677468780), BECh.EECs(-932041209 ^ -932167595), BECh.EECs(-799053754 ^ -799075800), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.CMD_Prompt, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(2147257168 ^ 2147411626), BECh.EECs(1192335614 ^ 1192490668), BECh.EECs(-1373106295 ^ -1373080089), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);

                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Control_Pannel, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978482705), BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986472190), BECh.EECs(1948553402 ^ 1948576468), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Control_Pannel, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(204081473 ^ -139022988 ^ -73478475), BECh.EECs(1902352182 ^ -833897428 ^ -1087748752), BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859684219), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);

                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_File_Check, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-1378006452 << 2 ^ -1216919622), BECh.EECs(1902352182 ^ -833897428 ^ -1087749080), BECh.EECs(-1872507336 ^ -1872526218), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_File_Check, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-542684431 ^ -138117785 ^ 677468444), BECh.EECs(-(1864417120) ^ -1864552558), BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093113550), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.System_Files_Check, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(~483723239 ^ -483879082), BECh.EECs(983407257 >> 1 ^ 491561634), BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093113544), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.System_Files_Check, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(196081577 ^ 195926247), BECh.EECs(976093984 ^ 975989966), BECh.EECs(unchecked(918127470 - 899143994) ^ 18997372), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Show_All_Files_Check, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(391004589 + -812945615) ^ -421805872), BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801189648), BECh.EECs(-730138224 ^ -730156072), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Show_All_Files_Check, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(unchecked(918127470 - 899143994) ^ 19126842), BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46460463), BECh.EECs(-1542796188 ^ -1542814164), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.File_Extensions_Check, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(1240669900 ^ 1240559496), BECh.EECs(2110526742 ^ 2110683684), BECh.EECs(-984449870 ^ -984467718), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.File_Extensions_Check, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(~-2067873774 ^ 2068008617), BECh.EECs(-984449870 ^ -984607872), BECh.EECs(~-939776427 ^ 939758562), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    // No Shutdown
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Shut_Down_Command, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801190562), BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896629095), BECh.EECs(-1572253437 ^ -1572263059), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Shut_Down_Command, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(1801132821 ^ 1801023893), BECh.EECs(-385934304 ^ -386044476), BECh.EECs(1152919668 ^ 1152930330), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // No task bar settings
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Task_Bar_Contex_Menu, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-918912688 ^ -919016496), BECh.EECs(1868497485 >> 6 ^ 29298203), BECh.EECs(1989783208 ^ 1989792966), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Task_Bar_Contex_Menu, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(1192335614 ^ 1192489598), BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114151102), BECh.EECs(-955516151 ^ 47848162 ^ -976118907), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // Log off commands
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Loggoff_Command, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885205199), BECh.EECs(-121654585 ^ -121782017), BECh.EECs(-509315241 ^ -509342407), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Loggoff_Command, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-509315241 ^ -509207081), BECh.EECs(-1872507336 ^ -1872643072), BECh.EECs(-905931215 << 5 ^ 1074969678), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Start_Menu_Loggof, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-(-390290024) ^ 390148328), BECh.EECs(-1572253437 ^ -1572134065), BECh.EECs(1902352182 ^ -833897428 ^ -1087876748), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Start_Menu_Loggof, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-1373106295 ^ -1372953335), BECh.EECs(1029432289 ^ 1029280173), BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934967196), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // Add_Remove_Program uses LogOff in this branch but None in the older branch.
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Add_Remove_Program, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-1872507336 ^ -1872644066), BECh.EECs(-(-2113799743) ^ 2113695903), BECh.EECs(639307425 ^ 639333583), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Add_Remove_Program, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(~1635110988 ^ -1635231339), BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391178074), BECh.EECs(1717021237 ^ 1717031003), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // No Windows Update
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Windows_Update, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(~-939776427 ^ 939635498), BECh.EECs(2142345303 ^ 2142497603), BECh.EECs(-581889995 ^ -581866917), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Windows_Update, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896623107), BECh.EECs(unchecked(586025064 + 1263120576) ^ 1849018940), BECh.EECs(-132609970 ^ -132582880), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    Wzh.Add(qz4);
                    // Hidden drives
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_Drives, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391177082), BECh.EECs(703877632 ^ 703996214), BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114280130), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_Drives, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3625396), BECh.EECs(-(1064581710) ^ -1064716668), BECh.EECs(-(-2113799743) ^ 2113829969), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // Restricted drives
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Restricted_Drives, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(880383394 ^ 880541474), BECh.EECs(2131299451 ^ 2131459889), BECh.EECs(-1916858157 ^ 1550256586 ^ -774347913), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Restricted_Drives, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(2142345303 ^ 2142499543), BECh.EECs(919184007 ^ -140047460 ^ -1049830831), BECh.EECs(~-2067873774 ^ 2067875203), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.LogOff));
                    Wzh.Add(qz4);
                    // Only the local-machine Window_Security_Center row uses Restart in this
                    // branch. The current-user row below uses None, though both still get a Pxp
                    // value.
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Window_Security_Center, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(-178894402 >> 5 ^ -5716355), BECh.EECs(-542684431 ^ -138117785 ^ 677469180), BECh.EECs(978155497 << 5 ^ 1236186990), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.Restart));
                    qz4.Pxp(BECh.EECs(-746689843 ^ -746840503));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Window_Security_Center, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-1478573388 ^ -1478707580), BECh.EECs(unchecked(391004589 + -812945615) ^ -421798732), BECh.EECs(-(-88984879) ^ 88967009), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.Pxp(BECh.EECs(-(1858141968) ^ -1858243468));
                    Wzh.Add(qz4);
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_File_Folder_Missing, Microsoft.Win32.Registry.CurrentUser.ToString(), BECh.EECs(-1900102786 ^ -1153706344 ^ 898046272), BECh.EECs(~-939776427 ^ 939772480), BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978490797), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    // AddValue as in the older branch, but with restart type None here instead of
                    // Restart.
                    qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.Hidden_File_Folder_Missing, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(1372389571 ^ 1372550245), BECh.EECs(-178894402 >> 5 ^ -5594713), BECh.EECs(-1409255214 ^ -1409151506), qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.AddValue, qmW.GmM.eRestartType.None));
                    qz4.wx4(true);
                    Wzh.Add(qz4);
                    // True whenever the major version is above 5 and the minor version is 0 or 1.
                    // For example, version 6.1 gives true and 6.2 gives false. The check reads
                    // only these two numbers.
                    var isVistaOrSeven = Environment.OSVersion.Version.Major > 5 && Environment.OSVersion.Version.Minor < 2;
                    // The No_Internet_Explorer row is added in this branch only when the version
                    // test above holds. Otherwise no such row exists for this run.
                    if (isVistaOrSeven)
                    {
                        string ieFolder = String.Empty;
                        // Same platform check as in the older branch, repeated because that
                        // variable is scoped to the other branch.
                        bool is64Bit = (yQx7.xQzd() == qmW.GmM.Platform.X64 ? true : false);
                        if (is64Bit)
                        {
                            // The x86 program-files folder is used on X64, matching the older
                            // branch.
                            ieFolder = Path.Combine(yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_PROGRAM_FILESX86), BECh.EECs(unchecked(-76904745 - -358314260) ^ 281510561)).ToLower();
                        }
                        else
                        {
                            ieFolder = Path.Combine(yQx7.oQxS(qmW.GmM.CSIDL.CSIDL_PROGRAM_FILES), BECh.EECs(881368910 << 2 ^ -769652622)).ToLower();
                        }
                        // Built like the older-branch row, with an empty value name, a lower-cased
                        // path as the value, and the wx4 flag set.
                        qz4 = (new vT0.oTg(qmW.GmM.eWindowsSettingSection.No_Internet_Explorer, Microsoft.Win32.Registry.LocalMachine.ToString(), BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942631378), String.Empty, ieFolder, qmW.GmM.eActionType.NoActionTaken, qmW.GmM.eActionToPerform.ChangeValue, qmW.GmM.eRestartType.None));
                        qz4.wx4(true);
                        Wzh.Add(qz4);
                    }
                }
                //Clone all the settting's value to handle DOC environemnt's value and key
                List<vT0.oTg> userSettings = new List<vT0.oTg>();
                // The copies are gathered in a separate list and merged after the loop. Adding to
                // Wzh while a foreach runs over it would throw InvalidOperationException.
                foreach (vT0.oTg item in Wzh)
                {
                    //Load Registries for each hive for Users
                    if (item.zxQ().ToLower() == BECh.EECs(-194339393 ^ -194359387))
                    {
                        // Each copy is a new object built with the parameterless constructor and
                        // filled field by field. The source entry in Wzh is left unchanged.
                        vT0.oTg userSetting = new vT0.oTg();
                        // The copy is moved under the Users hive, using the RegistryKey name as
                        // text just as the source rows do.
                        userSetting.gxE(Microsoft.Win32.Registry.Users.ToString());
                        // The new key path is the looked-up prefix followed directly by the source
                        // key path from zxH. No separator is added here, so any separator must
                        // already be part of the prefix.
                        userSetting.Yxy(BECh.EECs(-121654585 ^ -121781239) + item.zxH());
                        userSetting.Txt(item.fxY());
                        userSetting.wxc(item.ix5());
                        // Every copy is set to ChangeValue regardless of the source. A source
                        // marked AddValue still produces a ChangeValue copy.
                        userSetting.TxF(qmW.GmM.eActionToPerform.ChangeValue);
                        userSetting.bxZ(item.sxG());
                        userSetting.zTz(item.ATx());
                        // Action is shared with the source by plain assignment. Whether that
                        // shares one object depends on the type of Action.
                        userSetting.Action = item.Action;
                        userSettings.Add(userSetting);
                    }
                }
                //Merge Cloned value with orignical  also fix regisry  path for DOMAIN user
                Wzh.AddRange(userSettings);
            }
        }
        /// <summary>
        /// A shared scratch reference reused while building entries. After dzA returns it points at
        /// the last entry built, not at a copy.
        /// </summary>
        public static vT0.oTg qz4 = null;

    }

}
