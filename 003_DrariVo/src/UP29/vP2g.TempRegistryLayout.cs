/*
 * Adjusts the layout of two button rows in the window for languages other than English. Their
 * labels are the rescan, stop and clean texts, and each has an icon. MPqI works on the controls
 * reached through uPOZ, and aPqr works on the matching controls reached through SPOL. Both read
 * the same language code from IPAP.LPAW.iPAd().VPAI(), lower-case it, and pick one hard-coded set
 * of margins, font sizes, wrapping and widths for that code. Neither method resets anything, so a
 * property a case does not set keeps its earlier value. Any exception is passed to IP12.gek with a
 * label naming the method, and the method then simply returns.
 */
using ieA;
using ip01;
using IP28;
using IPAP;
using IPYA;
using KPpa;
using LO07;
using OX12;
using PoT4;
using RP16;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Data.SQLite;
using System.Linq.Expressions;

namespace UP29 {
    public partial class vP2g : Window {

        /// <summary>
        /// Applies per-language sizing to the rescan, stop and clean controls under uPOZ. It
        /// changes only layout properties, never text content, and returns nothing. It can be
        /// called again after a language change, but controls the new case skips keep whatever the
        /// previous call set.
        /// </summary>
        public void MPqI() { //Temp_Multilingual()
            // The whole switch sits inside this try, so a failure part-way through a case leaves
            // the assignments made before it in place.
            try {
                // Nothing is changed when iPAd() returns null or the code lower-cases to "en", so
                // English keeps the sizes the controls already have. iPAd() is called again for
                // each check and for the switch below.
                if (IPAP.LPAW.iPAd() != null && IPAP.LPAW.iPAd().VPAI().ToLower() != "en") {
                    // Matching is on the lower-cased code, so "PTBR" and "ptbr" both select the
                    // first case. A code with no case below, or a different spelling such as
                    // "pt-br", falls out of the switch and changes nothing.
                    switch (IPAP.LPAW.iPAd().VPAI().ToLower()) {
                        // Every Thickness below sets only the left margin. The top, right and
                        // bottom are 0, so only the horizontal gap before each text or icon
                        // changes, in WPF device-independent units.
                        case "ptbr": 
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 18;
                            // Turning on wrapping together with a fixed Width of 120 makes a long
                            // label break onto extra lines inside that width instead of widening
                            // the control.
                            uPOZ.TempRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            uPOZ.TempRescanNowText.Width = 120;
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 18;
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            uPOZ.TempStopScanText.Width = 120;
                            // The clean-now label gets a smaller left gap (8) than its icon (15)
                            // and a font size of 20, larger than the 18 used for the other two
                            // labels in this case.
                            uPOZ.TempCleanNowText.Margin = new System.Windows.Thickness(8, 0, 0, 0);
                            uPOZ.TempCleanNowText.FontSize = 20;
                            uPOZ.DeleteIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            break;
                        // For this code both the rescan and stop labels wrap within a width of
                        // 165, the widest used here, at font size 16. The clean-now text and
                        // delete icon are not touched, so they keep their previous values.
                        case "ru":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 16;
                            uPOZ.TempRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            uPOZ.TempRescanNowText.Width = 165;
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 16;
                            uPOZ.TempStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            uPOZ.TempStopScanText.Width = 165;
                            break;
                        // For this code neither label wraps, so the rescan and stop labels rely on
                        // the smaller font size of 15 and tighter margins of 5 to 10 to fit on one
                        // line.
                        case "es":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 15;
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 15;
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempCleanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.TempCleanNowText.FontSize = 20;
                            uPOZ.DeleteIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            break;
                        // Here only the stop label wraps, within a width of 130. The rescan label
                        // stays on one line at font size 15.
                        case "it":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 15;
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 15;
                            uPOZ.TempStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            uPOZ.TempStopScanText.Width = 130;
                            break;
                        // For this code the font size is 14, the smallest rescan and stop size in
                        // this method. The stop label wraps within 145.
                        case "sv":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(8, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 14;
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 14;
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            uPOZ.TempStopScanText.Width = 145;
                            break;
                        // The stop label wraps within 130 at font size 16, while the rescan label
                        // stays unwrapped at 15. The clean-now controls are left as they were.
                        case "fr":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 15;
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(8, 0, 0, 0);
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 16;
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            uPOZ.TempStopScanText.Width = 130;
                            break;
                        // For this code no label wraps. The stop label drops to font size 13 while
                        // the rescan label stays at 18, so the two buttons use different text
                        // sizes.
                        case "da":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 18;
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 13;
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            break;
                        // This is the only case that sets the clean-now font to 17. The stop label
                        // wraps within 130, the same as in the fr case.
                        case "de":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 18;
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 16;
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            uPOZ.TempStopScanText.Width = 130;
                            uPOZ.TempCleanNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempCleanNowText.FontSize = 17;
                            uPOZ.DeleteIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            break;
                        // Every margin in this case is 5, except the clean-now text (10) and the
                        // delete icon (15). No label wraps.
                        case "fi":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 15;
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 15;
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.TempCleanNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempCleanNowText.FontSize = 20;
                            uPOZ.DeleteIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            break;
                        // For this code the rescan label is 18 and the stop label 17, both
                        // unwrapped. The clean-now controls are not set.
                        case "no":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 18;
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 17;
                            break;
                        // For this code all three labels get new sizes, with the stop and
                        // clean-now labels at 18. The delete icon margin is 10 here instead of the
                        // 15 used in most other cases.
                        case "nl":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 15;
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 18;
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempCleanNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempCleanNowText.FontSize = 18;
                            uPOZ.DeleteIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            break;
                        // For this code the clean-now font is 13, the smallest set anywhere in
                        // this method, and its text and icon margins shrink to 5.
                        case "ja":
                            uPOZ.TempRescanNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempRescanNowText.FontSize = 16;
                            uPOZ.RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            uPOZ.TempStopScanText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempStopScanText.FontSize = 16;
                            uPOZ.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            uPOZ.TempCleanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            uPOZ.TempCleanNowText.FontSize = 13;
                            uPOZ.DeleteIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            break;
                    }
                }
            } catch (Exception Ex) {
                // Only the exception message is logged, tagged with the method label. The
                // exception is not rethrown, so callers cannot tell that the layout was only
                // partly applied.
                IP12.gek("Temp_Multilingual() ", Ex.Message);
            }
        }

        /// <summary>
        /// Applies per-language sizing to the rescan, stop and clean controls under SPOL. It uses a
        /// switch parallel to MPqI's, with the same null, "en" and no-match rules, so the language
        /// codes handled are the same.
        /// </summary>
        public void aPqr() { //RCP_Multilingual()
            try {
                // As in MPqI, a null result from iPAd() or an "en" code leaves every control
                // untouched.
                if (IPAP.LPAW.iPAd() != null && IPAP.LPAW.iPAd().VPAI().ToLower() != "en") {
                    // Most cases assign the same numbers as the matching case in MPqI, but not all
                    // do. For example, it uses a stop margin of 15 and font size 16 where MPqI
                    // uses 5 and 15, so the two tables must be edited separately.
                    switch (IPAP.LPAW.iPAd().VPAI().ToLower()) {
                        // The values match MPqI's ptbr case. For example, the rescan label wraps
                        // at font size 18 within a width of 120, with a left gap of 15.
                        case "ptbr":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 18;
                            SPOL.RCPRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            SPOL.RCPRescanNowText.Width = 120;
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 18;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            SPOL.RCPStopText.Width = 120;
                            SPOL.RCPCleanNowText.Margin = new System.Windows.Thickness(8, 0, 0, 0);
                            SPOL.RCPCleanNowText.FontSize = 20;
                            SPOL.DeleteIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            break;
                        // As in MPqI, this case sets no clean-now or delete-icon values, so they
                        // keep whatever they had.
                        case "ru":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 16;
                            SPOL.RCPRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            SPOL.RCPRescanNowText.Width = 165;
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 16;
                            SPOL.RCPStopText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            SPOL.RCPStopText.Width = 165;
                            break;
                        case "es":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 15;
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 15;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPCleanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RCPCleanNowText.FontSize = 20;
                            SPOL.DeleteIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            break;
                        // For this code the stop label wraps within 130 at font size 16 with a
                        // left gap of 15. This is wider spacing than the same case in MPqI.
                        case "it":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 15;
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 16;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            SPOL.RCPStopText.Width = 130;
                            break;
                        // For this code the values match MPqI: font size 14 for both labels, with
                        // the stop label wrapping within 145.
                        case "sv":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(8, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 14;
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 14;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPStopText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            SPOL.RCPStopText.Width = 145;
                            break;
                        // For this code the values match MPqI, with the stop label wrapping within
                        // 130.
                        case "fr":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 15;
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(8, 0, 0, 0);
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 16;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            SPOL.RCPStopText.Width = 130;
                            break;
                        // The assignment order differs from MPqI's da case, but the resulting
                        // values are the same, since each property is set only once in this case.
                        case "da":
                            SPOL.RCPRescanNowText.FontSize = 18;
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 13;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            break;
                        // The values match MPqI's de case, including the clean-now font size of 17
                        // and a stop label that wraps within 130.
                        case "de":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 18;
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 16;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            SPOL.RCPStopText.Width = 130;
                            SPOL.RCPCleanNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPCleanNowText.FontSize = 17;
                            SPOL.DeleteIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            break;
                        // For this code the margins are again mostly 5. The clean-now label is 20
                        // with a left gap of 10, and the delete icon gap is 15.
                        case "fi":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 15;
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 15;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RCPCleanNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPCleanNowText.FontSize = 20;
                            SPOL.DeleteIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            break;
                        // No label wraps for this code, and the clean-now controls keep their
                        // prior values.
                        case "no":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 18;
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 17;
                            break;
                        // The values match MPqI's nl case, including the 10-unit delete icon
                        // margin.
                        case "nl":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 15;
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 18;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPCleanNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPCleanNowText.FontSize = 18;
                            SPOL.DeleteIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            break;
                        // The values match MPqI's ja case, where the clean-now label shrinks to
                        // font size 13 with 5-unit margins.
                        case "ja":
                            SPOL.RCPRescanNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPRescanNowText.FontSize = 16;
                            SPOL.RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            SPOL.RCPStopText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPStopText.FontSize = 16;
                            SPOL.StopIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            SPOL.RCPCleanNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            SPOL.RCPCleanNowText.FontSize = 13;
                            SPOL.DeleteIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            break;
                    }
                }
            } catch (Exception Ex) {
                // Failures are logged under this method's own label, which keeps them apart from
                // MPqI's entries in whatever IP12.gek writes to.
                IP12.gek("RCP_Multilingual() ", Ex.Message);
            }
        }
    }
}
