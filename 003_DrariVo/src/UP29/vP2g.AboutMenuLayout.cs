/*
 * Repositions the controls of the About panel held in cP11, and resizes the text of the right
 * slider's eight buttons, according to the string returned by IPAP.LPAW.iPAd().VPAI(). That string
 * is lowercased and matched against language codes, and "en" leaves every control as it is. Both
 * methods write fixed pixel values chosen case by case and read no measured widths. Neither
 * depends on the other. Any exception stops the method early, so earlier assignments stay in
 * place, and is passed to IP12.nef as a message naming the method.
 */
using System;

using System.ServiceProcess;
using System.Management;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Net.NetworkInformation;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Reflection.Emit;
using System.Security;
using System.IO.Compression;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Security.Principal;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using ScanDll;
using System.Security.Permissions;
using System.Windows.Markup;
using Microsoft.Win32.SafeHandles;
using ProcessPrivileges;
using System.Dynamic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.VisualBasic.Devices;
using System.Web.Script.Serialization;
using System.Data.Common;
using System.Data.SQLite;
using System.DirectoryServices.AccountManagement;
using UP29;


namespace UP29
{
    public partial class vP2g : Window
    {
        #region Other Languages Changes (About Us Nag)

        /// <summary>
        /// Sets the Margin of the About panel's four labels and of its bottom row of text parts on
        /// cP11 to fixed values for each listed language. Only the margins (and, for "ru", one
        /// visibility) change. Text content is not touched. A language code with no case here
        /// leaves every margin as it was.
        /// </summary>
        private void OtherLangChanges_AboutUsNag()
        {
            // Everything below may throw, for example when VPAI() returns null and ToLower() is
            // called on it. The catch logs the failure so the window keeps running.
            try
            {
                // iPAd() is called again for every comparison below rather than stored, so each
                // check reads whatever it returns at that moment.
                if (IPAP.LPAW.iPAd() != null)
                {
                    // Lowercasing lets "IT", "It" and "it" take the same case. For "en", no layout
                    // change is made, so the margins stay as they are defined elsewhere.
                    if (IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
                    {
                        // When cP11 is null, the whole switch is skipped and nothing is moved.
                        if (cP11 != null)
                            switch (IPAP.LPAW.iPAd().VPAI().ToLower())
                            {

                                // In WPF, Thickness(left, top, right, bottom) sets the offsets
                                // used here. In every case, the four label margins share tops of
                                // 20, 60, 98 and 135, and only the left offset changes with the
                                // language. "sv" is the one case that uses a different top, for
                                // lblCurrentVersion.
                                case "it":

                                    // In this case, lblStatus sits at left 173 while the other
                                    // three labels sit at 175. The "de" case repeats these values.
                                    cP11.lblCurrentVersion.Margin = new Thickness(175, 20, 0, 0);
                                    cP11.lblStatus.Margin = new Thickness(173, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(175, 98, 0, 0);
                                    cP11.lblDatabaseVersion.Margin = new Thickness(175, 135, 0, 0);
                                    // The bottom row sits at top 280, with ABOUT_Part1 at 279.
                                    // Each link block usually sits 20 pixels right of the text
                                    // part before it. Here that gives Part1 at 50 and PPBlock at
                                    // 70, and Part2 at 220 and RefundBlock at 240.
                                    cP11.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(220, 280, 0, 0);
                                    // tbAboutEulalink gets left 0 in every case, so only its top
                                    // of 280 places it.
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    // This branch is reached only when the code is "it", so this
                                    // comparison is false. The else values apply, placing Part3 at
                                    // 370 and UnInstallInstBlock at 390.
                                    if (IPAP.LPAW.iPAd().VPAI().ToLower() == "de")
                                    {
                                        cP11.ABOUT_RefundBlock.Margin = new Thickness(240, 280, 0, 0);
                                        cP11.ABOUT_Part3.Margin = new Thickness(380, 280, 0, 0);
                                        cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(400, 280, 0, 0);
                                    }
                                    else
                                    {
                                        cP11.ABOUT_RefundBlock.Margin = new Thickness(240, 280, 0, 0);
                                        cP11.ABOUT_Part3.Margin = new Thickness(370, 280, 0, 0);
                                        cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(390, 280, 0, 0);
                                    }
                                    break;

                                // Same label column as "it", but wider gaps in the bottom row:
                                // Part2 at 270, Refund at 290, Part3 at 440 and UnInstall at 460.
                                case "da":

                                    cP11.lblCurrentVersion.Margin = new Thickness(175, 20, 0, 0);
                                    cP11.lblStatus.Margin = new Thickness(175, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(175, 98, 0, 0);
                                    cP11.lblDatabaseVersion.Margin = new Thickness(175, 135, 0, 0);
                                    cP11.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(270, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    cP11.ABOUT_RefundBlock.Margin = new Thickness(290, 280, 0, 0);
                                    cP11.ABOUT_Part3.Margin = new Thickness(440, 280, 0, 0);
                                    cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(460, 280, 0, 0);
                                    break;

                                // Only the bottom row moves here. The four labels keep whatever
                                // margins they had before this call.
                                case "no":

                                    cP11.ABOUT_Part1.Margin = new Thickness(45, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(65, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(200, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    cP11.ABOUT_RefundBlock.Margin = new Thickness(220, 280, 0, 0);
                                    cP11.ABOUT_Part3.Margin = new Thickness(320, 280, 0, 0);
                                    cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(340, 280, 0, 0);
                                    break;

                                // The labels move to left 180. The bottom row is tighter, with
                                // Part2 at 165, followed by Refund 20 pixels later at 185.
                                case "nl":

                                    cP11.lblStatus.Margin = new Thickness(180, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(180, 98, 0, 0);
                                    cP11.lblCurrentVersion.Margin = new Thickness(180, 20, 0, 0);
                                    cP11.lblDatabaseVersion.Margin = new Thickness(180, 135, 0, 0);
                                    cP11.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(165, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    cP11.ABOUT_RefundBlock.Margin = new Thickness(185, 280, 0, 0);
                                    cP11.ABOUT_Part3.Margin = new Thickness(325, 280, 0, 0);
                                    cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(345, 280, 0, 0);
                                    break;

                                // Part1 starts further right at 130, and the link blocks trail
                                // their text parts by 10 to 13 pixels. For example, Part3 is at
                                // 360 and UnInstall is at 370.
                                case "fi":

                                    cP11.lblStatus.Margin = new Thickness(180, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(180, 98, 0, 0);
                                    cP11.lblDatabaseVersion.Margin = new Thickness(180, 135, 0, 0);
                                    cP11.lblCurrentVersion.Margin = new Thickness(180, 20, 0, 0);
                                    cP11.ABOUT_Part1.Margin = new Thickness(130, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(140, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(242, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    cP11.ABOUT_RefundBlock.Margin = new Thickness(255, 280, 0, 0);
                                    cP11.ABOUT_Part3.Margin = new Thickness(360, 280, 0, 0);
                                    cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(370, 280, 0, 0);
                                    break;

                                // Label and bottom-row values match the "it" case. They differ
                                // only in the Part3 and UnInstall positions chosen below.
                                case "de":

                                    cP11.lblCurrentVersion.Margin = new Thickness(175, 20, 0, 0);
                                    cP11.lblStatus.Margin = new Thickness(173, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(175, 98, 0, 0);
                                    cP11.lblDatabaseVersion.Margin = new Thickness(175, 135, 0, 0);
                                    cP11.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(220, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    // Inside the "de" case, this comparison is true, so Part3 goes
                                    // to 380 and UnInstall goes to 400. The else branch is not
                                    // taken.
                                    if (IPAP.LPAW.iPAd().VPAI().ToLower() == "de")
                                    {
                                        cP11.ABOUT_RefundBlock.Margin = new Thickness(240, 280, 0, 0);
                                        cP11.ABOUT_Part3.Margin = new Thickness(380, 280, 0, 0);
                                        cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(400, 280, 0, 0);
                                    }
                                    else
                                    {
                                        cP11.ABOUT_RefundBlock.Margin = new Thickness(240, 280, 0, 0);
                                        cP11.ABOUT_Part3.Margin = new Thickness(370, 280, 0, 0);
                                        cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(390, 280, 0, 0);
                                    }
                                    break;

                                // The label column moves to left 255. The bottom row spans from
                                // Part1 at 50 to UnInstall at 460.
                                case "fr":

                                    cP11.lblStatus.Margin = new Thickness(255, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(255, 98, 0, 0);
                                    cP11.lblDatabaseVersion.Margin = new Thickness(255, 135, 0, 0);
                                    cP11.lblCurrentVersion.Margin = new Thickness(255, 20, 0, 0);
                                    cP11.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(240, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    cP11.ABOUT_RefundBlock.Margin = new Thickness(260, 280, 0, 0);
                                    cP11.ABOUT_Part3.Margin = new Thickness(440, 280, 0, 0);
                                    cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(460, 280, 0, 0);
                                    break;

                                // This case changes the layout itself rather than only shifting
                                // offsets. The labels move to left 378, Part2 is hidden, and the
                                // Refund, Part3 and UnInstall blocks drop to a second row near top
                                // 300.
                                case "ru":

                                    // cP11 is already known to be non-null here, because the
                                    // switch runs only under the check above.
                                    if (cP11 != null)
                                    {
                                        cP11.lblStatus.Margin = new Thickness(378, 60, 0, 0);
                                        cP11.lblDatabaseVersion.Margin = new Thickness(378, 135, 0, 0);
                                        cP11.lblCurrentVersion.Margin = new Thickness(378, 20, 0, 0);
                                        cP11.lblSupportEmail.Margin = new Thickness(378, 98, 0, 0);
                                        cP11.ABOUT_Part1.Margin = new Thickness(310, 279, 0, 0);
                                        cP11.ABOUT_PPBlock.Margin = new Thickness(320, 280, 0, 0);
                                        // Hidden keeps the layout slot of Part2 but does not draw
                                        // it. None of the other cases sets Visibility, so Part2
                                        // stays hidden even if another language's case runs later.
                                        cP11.ABOUT_Part2.Visibility = Visibility.Hidden;
                                        // Refund starts the second row at left 0, top 300. Part3
                                        // follows at 170 (top 299) and UnInstall at 185.
                                        cP11.ABOUT_RefundBlock.Margin = new Thickness(0, 300, 0, 0);
                                        cP11.ABOUT_Part3.Margin = new Thickness(170, 299, 0, 0);
                                        cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(185, 300, 0, 0);
                                        cP11.Copyright.Margin = new Thickness(0, 340, 0, 0);
                                    }
                                    break;

                                // The labels move to left 310, the widest column after "ru". The
                                // bottom row runs 45, 65, 200, 220, 370 and 390.
                                case "es":

                                    cP11.lblStatus.Margin = new Thickness(310, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(310, 98, 0, 0);
                                    cP11.lblDatabaseVersion.Margin = new Thickness(310, 135, 0, 0);
                                    cP11.lblCurrentVersion.Margin = new Thickness(310, 20, 0, 0);
                                    cP11.ABOUT_Part1.Margin = new Thickness(45, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(65, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(200, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    cP11.ABOUT_RefundBlock.Margin = new Thickness(220, 280, 0, 0);
                                    cP11.ABOUT_Part3.Margin = new Thickness(370, 280, 0, 0);
                                    cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(390, 280, 0, 0);
                                    break;

                                // The labels use left 180, but lblCurrentVersion alone moves to
                                // top 25 instead of 20.
                                case "sv":
                                    cP11.lblStatus.Margin = new Thickness(180, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(180, 98, 0, 0);
                                    cP11.lblDatabaseVersion.Margin = new Thickness(180, 135, 0, 0);
                                    // This is the only label top here that departs from the shared
                                    // 20, 60, 98 and 135 pattern.
                                    cP11.lblCurrentVersion.Margin = new Thickness(180, 25, 0, 0);
                                    cP11.ABOUT_Part1.Margin = new Thickness(60, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(80, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(190, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    cP11.ABOUT_RefundBlock.Margin = new Thickness(210, 280, 0, 0);
                                    cP11.ABOUT_Part3.Margin = new Thickness(350, 280, 0, 0);
                                    cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(370, 280, 0, 0);
                                    break;

                                // Matched after lowercasing, so the code must read "ptbr" in any
                                // letter case, with no separator. The bottom row repeats the "de"
                                // positions.
                                case "ptbr":
                                    cP11.lblDatabaseVersion.Margin = new Thickness(230, 135, 0, 0);
                                    cP11.lblCurrentVersion.Margin = new Thickness(230, 20, 0, 0);
                                    cP11.lblStatus.Margin = new Thickness(230, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(230, 98, 0, 0);
                                    cP11.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                    cP11.ABOUT_Part2.Margin = new Thickness(220, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    cP11.ABOUT_RefundBlock.Margin = new Thickness(240, 280, 0, 0);
                                    cP11.ABOUT_Part3.Margin = new Thickness(380, 280, 0, 0);
                                    cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(400, 280, 0, 0);
                                    break;

                                // Part1 starts at 160. The remaining parts are packed closer, so
                                // Refund is 15 pixels after Part2 and Part3 is only 70 pixels
                                // after Refund.
                                case "ja":

                                    cP11.lblStatus.Margin = new Thickness(230, 60, 0, 0);
                                    cP11.lblSupportEmail.Margin = new Thickness(230, 98, 0, 0);
                                    cP11.lblDatabaseVersion.Margin = new Thickness(230, 135, 0, 0);
                                    cP11.lblCurrentVersion.Margin = new Thickness(230, 20, 0, 0);
                                    cP11.ABOUT_Part1.Margin = new Thickness(160, 279, 0, 0);
                                    cP11.ABOUT_PPBlock.Margin = new Thickness(175, 280, 0, 0);
                                    // Part2 at 315 leaves Refund at 330 and Part3 at 400.
                                    cP11.ABOUT_Part2.Margin = new Thickness(315, 280, 0, 0);
                                    cP11.ABOUT_RefundBlock.Margin = new Thickness(330, 280, 0, 0);
                                    cP11.ABOUT_Part3.Margin = new Thickness(400, 280, 0, 0);
                                    cP11.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                    cP11.ABOUT_UnInstallInstBlock.Margin = new Thickness(420, 280, 0, 0);
                                    break;
                            }
                    }
                }
            }

            catch (Exception ex)
            {
                // The message is built from a fixed prefix, the method name and ex.Message, so a
                // log line shows which layout method failed.
                IP12.nef("Exception | OtherLangChanges_AboutUsNag | " + ex.Message);
            }

        }
        #endregion

        #region Other Languages Changes (Right Slider Tab)

        /// <summary>
        /// Sets the FontSize of the eight right-slider buttons for the current language. First it
        /// applies a shared size of 15 to any non-English code, then the switch lowers some sizes
        /// for particular languages.
        /// </summary>
        private void OtherLangChanges_RightSliderTab()
        {
            try
            {
                // As in the About layout, each read calls iPAd() again. A null VPAI() result
                // throws here and is logged by the catch.
                if (IPAP.LPAW.iPAd() != null)
                {
                    // For "en", the font sizes are left as they are.
                    if (IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
                    {
                        // The chained assignment gives all eight buttons 15. Codes with no case
                        // below ("it", "da", "fi", "es", "sv" and any other) keep this size.
                        btnSetting.FontSize = btnRegisternow.FontSize = btnCheckforUpdate.FontSize = btnTechnicalSupport.FontSize = btnFaq.FontSize = btnStartupManager.FontSize = btnWebsite.FontSize = btnAboutUs.FontSize = 15;

                        // Each case overrides only the sizes it names, so every other button keeps
                        // the 15 set above.
                        switch (IPAP.LPAW.iPAd().VPAI().ToLower())
                        {
                            // All eight buttons first drop to 13. Then btnStartupManager alone
                            // drops further, so the final sizes for "ptbr" are 13 for seven
                            // buttons and 12 for one.
                            case "ptbr":
                                btnSetting.FontSize = btnRegisternow.FontSize = btnCheckforUpdate.FontSize = btnTechnicalSupport.FontSize = btnFaq.FontSize = btnStartupManager.FontSize = btnWebsite.FontSize = btnAboutUs.FontSize = 13;
                                // This must follow the chained line, because that line also writes
                                // btnStartupManager and would otherwise reset it to 13.
                                btnStartupManager.FontSize = 12;
                                break;
                            case "fr":
                            case "nl":
                                btnSetting.FontSize = btnRegisternow.FontSize = btnCheckforUpdate.FontSize = btnTechnicalSupport.FontSize = btnFaq.FontSize = btnStartupManager.FontSize = btnWebsite.FontSize = btnAboutUs.FontSize = 13;
                                break;
                            // Only three buttons shrink, to 14: CheckforUpdate, TechnicalSupport
                            // and StartupManager. The other five stay at 15.
                            case "ru":
                                btnCheckforUpdate.FontSize = btnTechnicalSupport.FontSize = 14;
                                btnStartupManager.FontSize = 14;
                                break;
                            // For "ja", only btnStartupManager changes, to 13. Seven buttons
                            // remain at 15.
                            case "ja":
                                btnStartupManager.FontSize = 13;
                                break;
                            // "no" and "de" share one case, so all eight buttons get 14.5. WPF
                            // FontSize accepts fractional values.
                            case "no":
                            case "de":
                                btnSetting.FontSize = btnRegisternow.FontSize = btnCheckforUpdate.FontSize = btnTechnicalSupport.FontSize = btnFaq.FontSize = btnStartupManager.FontSize = btnWebsite.FontSize = btnAboutUs.FontSize = 14.5;
                                break;
                        }
                    }

                }


            }
            catch (Exception ex)
            {

                // Uses the same log format as the About layout method, with this method's name as
                // the middle field.
                IP12.nef("Exception | OtherLangChanges_RightSliderTab | " + ex.Message);
            }
        }

        #endregion

    }
}
