/*
 * Holds part of the dashboard window's logic: per-language layout tuning for two sets of rescan,
 * stop and clean controls, the one-click-care count shown through TbOneClickCare.Tag, a link
 * button, and a SystemRoot lookup. The two layout methods read the current language from
 * DashboardTabControl.uLang. For each recognised non-English language they overwrite margins, font
 * sizes, wrapping and widths on NQ4o or XQ4N; English, unmatched languages or a null uLang leave
 * the controls as they are. CheckBadRegCounter either shows a stored master count or builds a
 * total from scan counters, where the license state and setup type decide which counters are
 * included. Every method catches its own exceptions: four log the message through NQ4T.WriteLog,
 * and GetOsEnvironmentVariable discards it.
 */
using DrariVo.Business;
using DrariVo.Common.DataHandling;
using DrariVo.Common.Registry;
using DrariVo.Common.Text;
using DrariVo.Parser;
using DrariVo.Notifications;
using DrariVo.Registry;
using DrariVo.Windows.DashboardHomeTabPage.DashboardControls;
using DrariVo.Windows.DashboardHomeTabPage.ControlViews;
using DrariVo.Windows.FirstScanIssues;
using DrariVo.Windows.TabPages.DashboardHomeTabPage.ControlViews;
using DrariVo.Configuration;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using DrariVo.Detector;
using DrariVo.UserInterface;
using DrariVo.Cleaning;
using DrariVo.Protection;
using DrariVo.Protection.FirewallProtection;
using DrariVo.Troubleshooting;
using DrariVo.BrowserSecurity;
using DrariVo.Common;
using DrariVo.Common.SystemFuncs;
using DrariVo.PcOptimizer.Cleaning;
using DrariVo.Backup;
using DrariVo.Common.Net.HTTP;
using DrariVo.Windows.UserControls;
using DrariVo.Parser.JunkRegistry;
using DrariVo.SetupFileSearch;

namespace DrariVo
{
    /// <summary>
    /// Represents the Dashboard Home Tab Page
    /// </summary>
    public partial class DashboardHomeTab : Window
    {
        #region Methods

        /// <summary>
        /// Check the Run Button Text (SCAN/CLEAN/FIX)
        /// </summary>
        public void CheckRunButtonText()
        {
            // Adjusts the left margins, font sizes and, for some languages, the wrapping and width
            // of NQ4o's rescan, stop and clean texts and icons. Only the properties named in the
            // matching case are written. Every other property keeps the value it already had,
            // including values written by an earlier call for a different language. Nothing is
            // returned; the only effect is on these controls.
            try
            {
                // A null uLang means no language state is available, so the layout is left
                // untouched instead of dereferencing it.
                if (DashboardTabControl.uLang != null)
                {
                    // English is skipped before the switch and keeps whatever layout the controls
                    // already carry. Both sides are lowered, so the test ignores case: a stored
                    // "ENGLISH" still skips.
                    if (DashboardTabControl.uLang.CurLangString.ToLower() != (GlobalLangugae.English).ToLower())
                    {
                        // The lowered language string is compared with the GlobalLangugae
                        // constants exactly as they stand. A case is taken only when a constant
                        // equals that lowered text character for character.
                        switch (DashboardTabControl.uLang.CurLangString.ToLower())
                        {
                            // Each new Thickness sets only the left value (left, top, right,
                            // bottom), so 15 adds 15 units of space to the left of the text and
                            // icon with no vertical change. Wrapping at a fixed width of 165 lets
                            // a long label break onto a second line instead of widening the
                            // button.
                            case GlobalLangugae.Arabic:  //"Arabic"
                                NQ4o.AIPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 16;
                                NQ4o.AIPRescanNowText.TextWrapping = TextWrapping.Wrap;
                                NQ4o.AIPRescanNowText.Width = 165;
                                NQ4o.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 16;
                                NQ4o.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                NQ4o.AIPStopScanText.Width = 165;
                                break;
                            // French leaves wrapping alone. It shrinks the rescan and stop texts
                            // to 15, enlarges the clean text to 20 and pushes the delete icon 15
                            // in from the left.
                            case GlobalLangugae.French: //"French":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 15;
                                NQ4o.AIPStopScanText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 15;
                                NQ4o.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPCleanNowText.FontSize = 20;
                                NQ4o.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;
                            // German uses the smallest rescan and stop font here (14) and wraps
                            // only the stop text, capped at 145 wide. The rescan text keeps its
                            // existing wrapping and width.
                            case GlobalLangugae.German: //"German":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 14;
                                NQ4o.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 14;
                                NQ4o.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                NQ4o.AIPStopScanText.Width = 145;
                                break;
                            case GlobalLangugae.Italian: // "Italian":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 15;
                                NQ4o.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 15;
                                NQ4o.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.AIPCleanNowText.FontSize = 20;
                                NQ4o.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;
                            // Spanish wraps both texts at 120, the narrowest width in this switch.
                            // At size 18, longer labels therefore break onto new lines rather than
                            // widen.
                            case GlobalLangugae.Spanish: // "Spanish":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 18;
                                NQ4o.AIPRescanNowText.TextWrapping = TextWrapping.Wrap;
                                NQ4o.AIPRescanNowText.Width = 120;
                                NQ4o.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 18;
                                NQ4o.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                NQ4o.AIPStopScanText.Width = 120;
                                NQ4o.AIPCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                                NQ4o.AIPCleanNowText.FontSize = 20;
                                NQ4o.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;
                            // Afrikaans gives the two texts different sizes, 18 for rescan and 17
                            // for stop, and leaves the clean text and delete icon as they were.
                            case GlobalLangugae.Afrikaans: // "Afrikaans":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 18;
                                NQ4o.AIPStopScanText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 17;
                                break;
                            // Croatian is one of the cases that also resizes the clean text (18)
                            // and moves the delete icon (margin 10).
                            case GlobalLangugae.Croatian: // "Croatian":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 15;
                                NQ4o.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                NQ4o.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 18;
                                NQ4o.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPCleanNowText.FontSize = 18;
                                NQ4o.DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                                break;
                            // Dutch gives the stop text the smallest font in this switch, 13,
                            // while the rescan text uses 18.
                            case GlobalLangugae.Dutch: // "Dutch":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 18;
                                NQ4o.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 13;
                                NQ4o.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                break;
                            // Persian wraps only the stop text, at width 130, leaving the rescan
                            // text's wrapping and width unchanged.
                            case GlobalLangugae.Persian: // "Persian":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 15;
                                NQ4o.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 16;
                                NQ4o.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                NQ4o.AIPStopScanText.Width = 130;
                                break;
                            // Hebrew gives the clean text the smallest font in this switch, 13,
                            // with a 5-unit margin on both the text and its delete icon.
                            case GlobalLangugae.Hebrew: // "Hebrew":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 16;
                                NQ4o.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 16;
                                NQ4o.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.AIPCleanNowText.FontSize = 13;
                                NQ4o.DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                                break;
                            // Hungarian, Persian and Indonesian share the same stop-text settings:
                            // margin 15, size 16, and wrapping at width 130.
                            case GlobalLangugae.Hungarian: // "Hungarian":
                                NQ4o.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                NQ4o.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 15;
                                NQ4o.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 16;
                                NQ4o.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                NQ4o.AIPStopScanText.Width = 130;
                                break;
                            // Indonesian adjusts the rescan, stop and clean groups. Its clean text
                            // uses size 18 here, while the XQ4N version in
                            // CheckMaliciousRunButtonText uses 17.
                            case GlobalLangugae.Indonesian: // "Indonesian":     
                                NQ4o.AIPRescanNowText.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPRescanNowText.FontSize = 18;
                                NQ4o.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.FontSize = 16;
                                NQ4o.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                NQ4o.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                NQ4o.AIPStopScanText.Width = 130;
                                NQ4o.AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                NQ4o.AIPCleanNowText.FontSize = 18;
                                NQ4o.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;
                            // A language with no case falls through unchanged. Supporting another
                            // language needs a new case both here and in
                            // CheckMaliciousRunButtonText.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. If a case fails part way through, the
                // properties it already set stay in place.
                NQ4T.WriteLog(GlobalLangugae.CreateLog + GlobalLangugae.ErrorLog, ex.Message);
            }
        }

        /// <summary>
        /// Check the Run Button Text (SCAN/CLEAN/FIX)
        /// </summary>
        public void CheckMaliciousRunButtonText()
        {
            // Applies the same per-language tuning as CheckRunButtonText to the XQ4N controls:
            // MalRescanNowText, MalStopScanText, MalCleanNowText and their icons. Most values
            // match, but some differ, so the two switches must be edited separately. Arabic also
            // sets txtScanArea, Croatian and Persian use smaller rescan-icon margins (5 and 8
            // instead of 8 and 10), and Indonesian's clean text is 17.
            try
            {
                // As in CheckRunButtonText, a null uLang leaves every XQ4N control as it is.
                if (DashboardTabControl.uLang != null)
                {
                    // The English check lowers both sides, so it is case-insensitive, and English
                    // never reaches the switch.
                    if (DashboardTabControl.uLang.CurLangString.ToLower() != (GlobalLangugae.English).ToLower())
                    {
                        switch (DashboardTabControl.uLang.CurLangString.ToLower())
                        {
                            // Arabic is the only case in either switch that touches txtScanArea,
                            // shrinking its font to 11.
                            case GlobalLangugae.Arabic:  //"Arabic"
                                XQ4N.MalRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 16;
                                XQ4N.MalRescanNowText.TextWrapping = TextWrapping.Wrap;
                                XQ4N.MalRescanNowText.Width = 165;
                                XQ4N.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 16;
                                XQ4N.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                                XQ4N.MalStopScanText.Width = 165;
                                XQ4N.txtScanArea.FontSize = 11;
                                break;

                            // French matches the NQ4o values exactly: 15 for rescan and stop, 20
                            // for clean, and 15 for the delete icon margin.
                            case GlobalLangugae.French:
                                XQ4N.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 15;
                                XQ4N.MalStopScanText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 15;
                                XQ4N.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.MalCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalCleanNowText.FontSize = 20;
                                XQ4N.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;

                            case GlobalLangugae.German:
                                XQ4N.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 14;
                                XQ4N.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 14;
                                XQ4N.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                                XQ4N.MalStopScanText.Width = 145;
                                break;

                            case GlobalLangugae.Italian: // "Italian":
                                XQ4N.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 15;
                                XQ4N.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 15;
                                XQ4N.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.MalCleanNowText.FontSize = 20;
                                XQ4N.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;

                            // Spanish again wraps both texts at width 120, so edits here should be
                            // mirrored in the NQ4o switch to keep the two views alike.
                            case GlobalLangugae.Spanish:
                                XQ4N.MalRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 18;
                                XQ4N.MalRescanNowText.TextWrapping = TextWrapping.Wrap;
                                XQ4N.MalRescanNowText.Width = 120;
                                XQ4N.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 18;
                                XQ4N.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                                XQ4N.MalStopScanText.Width = 120;
                                XQ4N.MalCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                                XQ4N.MalCleanNowText.FontSize = 20;
                                XQ4N.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;

                            case GlobalLangugae.Afrikaans:
                                XQ4N.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 18;
                                XQ4N.MalStopScanText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 17;
                                break;

                            // Croatian's rescan icon gets a margin of 5 here, against 8 for NQ4o.
                            case GlobalLangugae.Croatian:
                                XQ4N.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 15;
                                XQ4N.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 18;
                                XQ4N.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalCleanNowText.FontSize = 18;
                                XQ4N.DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                                break;

                            // Dutch sets the font before the margin, but the order does not matter
                            // because each line writes a separate property.
                            case GlobalLangugae.Dutch:
                                XQ4N.MalRescanNowText.FontSize = 18;
                                XQ4N.MalRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 13;
                                XQ4N.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                break;

                            // Persian's rescan icon margin is 8 here, against 10 for NQ4o.
                            case GlobalLangugae.Persian:
                                XQ4N.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 15;
                                XQ4N.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                XQ4N.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 16;
                                XQ4N.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                                XQ4N.MalStopScanText.Width = 130;
                                break;

                            case GlobalLangugae.Hebrew:
                                XQ4N.MalRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 16;
                                XQ4N.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 16;
                                XQ4N.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.MalCleanNowText.FontSize = 13;
                                XQ4N.DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                                break;

                            case GlobalLangugae.Hungarian:
                                XQ4N.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                XQ4N.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 15;
                                XQ4N.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 16;
                                XQ4N.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                                XQ4N.MalStopScanText.Width = 130;
                                break;

                            // Indonesian's clean text is 17 here, one size below the NQ4o value.
                            case GlobalLangugae.Indonesian:
                                XQ4N.MalRescanNowText.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalRescanNowText.FontSize = 18;
                                XQ4N.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.FontSize = 16;
                                XQ4N.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                XQ4N.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                                XQ4N.MalStopScanText.Width = 130;
                                XQ4N.MalCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                XQ4N.MalCleanNowText.FontSize = 17;
                                XQ4N.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;

                            // Unlisted languages leave all XQ4N controls unchanged.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged by message only, and the controls keep whatever a partial
                // case already wrote.
                NQ4T.WriteLog(GlobalLangugae.CreateLog + GlobalLangugae.ErrorLog, ex.Message);
            }
        }


        /// <summary>
        /// Check and set the status of the one click care registry fix count
        /// </summary>
        private void CheckBadRegCounter()
        {
            // Decides what TbOneClickCare.Tag shows. When MasterRegCountValue is zero, the label
            // is built from the scan totals. Otherwise the master value is converted through
            // ConfigManager and shown directly, and the totals are not recomputed. TotalFixCount
            // is written only on the zero path, so reading it after a non-zero master value gives
            // whatever an earlier call left.
            try
            { 
                // 00 is simply zero; only this branch recomputes TotalFixCount.
                if (AppProperties.MasterRegCountValue == 00)
                {
                    bool isActiveLicense;
                    // IsExpired is consulted only for a registered license. An unregistered
                    // product counts as inactive whatever its expiry.
                    if (AppProperties.ProductLicense.IsRegistered())
                    {
                        isActiveLicense = !AppProperties.ProductLicense.IsExpired();
                    }
                    else
                    {
                        isActiveLicense = false;
                    }

                    // An active license counts all six totals. Example: junk 10, PC-area junk 5,
                    // registry fixes 20, RegSafer issues 3, system-file issues 2 and other issues
                    // 4 give 44.
                    if (isActiveLicense)
                    {
                        AppProperties.TotalFixCount = (
                            AppProperties.TotalJunkCount +
                            AppProperties.TotalPcAreaJunk +
                            AppProperties.TotalRegFixes +
                            AppProperties.RegSaferRegIssueCount +
                            SystemHardeningIssues.TotalSystemFileIssueCount +
                            AppProperties.TotalOtherIssueCount);
                    }
                    else
                    {
                        // Without an active license, the setup type decides which totals are
                        // counted.
                        SetupInfo.eSetupType setupType = AppProperties.GetSetupType();
                        // A full trial counts the same six totals as an active license, so the
                        // example above still gives 44.
                        if (setupType == SetupInfo.eSetupType.FullTrial)
                        {
                            AppProperties.TotalFixCount = (
                                AppProperties.TotalJunkCount +
                                AppProperties.TotalPcAreaJunk +
                                AppProperties.TotalRegFixes +
                                AppProperties.RegSaferRegIssueCount +
                                SystemHardeningIssues.TotalSystemFileIssueCount +
                                AppProperties.TotalOtherIssueCount);
                        }
                        else if (setupType == SetupInfo.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            // This setup type drops TotalOtherIssueCount, so the same numbers give
                            // 44 - 4 = 40.
                            AppProperties.TotalFixCount = (
                                AppProperties.TotalJunkCount +
                                AppProperties.TotalPcAreaJunk +
                                AppProperties.TotalRegFixes +
                                AppProperties.RegSaferRegIssueCount +
                                SystemHardeningIssues.TotalSystemFileIssueCount);
                        }
                        else
                        {
                            // Every other setup type drops both TotalJunkCount and
                            // TotalOtherIssueCount, so the same numbers give 5 + 20 + 3 + 2 = 30.
                            AppProperties.TotalFixCount = (
                                AppProperties.TotalPcAreaJunk +
                                AppProperties.TotalRegFixes +
                                AppProperties.RegSaferRegIssueCount +
                                SystemHardeningIssues.TotalSystemFileIssueCount);
                        }
                    }

                    // some fixes are required
                    if (AppProperties.TotalFixCount > 00)
                    {
                        // a single fix found
                        if (AppProperties.TotalFixCount <= 1)
                        {
                            // The localized singular template receives the count as text through
                            // string.Format, so the template's placeholder decides where it
                            // appears.
                            TbOneClickCare.Tag = string.Format(LocaleManager.LoadString(GlobalLangugae.lblOneFixFounds), 
                                Convert.ToString(AppProperties.TotalFixCount));
                        }
                        else // multiple fixes found
                        {
                            // The plural template is filled the same way; a total of 44 is passed
                            // in as "44".
                            TbOneClickCare.Tag = string.Format(LocaleManager.LoadString(GlobalLangugae.lblMultipleFixFounds),
                                Convert.ToString(AppProperties.TotalFixCount));                              
                        }
                    }
                    else
                    {
                        // A zero or negative total clears the Tag, so anything reading it gets
                        // null rather than a zero label.
                        TbOneClickCare.Tag = null;
                    }
                }
                else // reg fix counter is available
                {
                    // Here the Tag holds the converted master value as plain text with no
                    // localized template, and none of the totals above are used.
                    TbOneClickCare.Tag = Convert.ToString(ConfigManager.GetMasterRegCountValue(AppProperties.MasterRegCountValue));
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere above leaves TbOneClickCare.Tag with its previous value, and
                // only the message is logged.
                NQ4T.WriteLog(GlobalLangugae.CreateLog
                    + GlobalLangugae.ErrorLog, ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnLblRequestToSecure window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnLblRequestToSecure_Click(object sender, RoutedEventArgs e)
        {
            // Reads the secure-PC address from the settings and hands it to Process.Start.
            try
            {
                // The URL comes from the SecurePcUrl setting. The remaining arguments are passed
                // as null, false and false as they stand.
                string url = RetrieveIniSetting(IniAttributes.Urls.SecurePcUrl, null, false, false);

                // Any exception from reading the setting or starting the URL is caught below, so a
                // failed click only writes a log entry and otherwise does nothing.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                // Only the exception message is recorded; the user gets no other sign that the
                // click failed.
                NQ4T.WriteLog(GlobalLangugae.CreateLog 
                    + GlobalLangugae.ErrorLog, ex.Message);
            }
        }
        /// <summary>
        /// Gets the os environment variable.
        /// </summary>
        /// <returns>
        /// string command
        /// </returns>
        public static string GetOsEnvironmentVariable()
        {
            // Starts as the empty string, so when an exception is thrown the method returns ""
            // rather than null.
            string output = string.Empty;
            // Any exception from the lookup is swallowed, and the caller cannot tell a failure
            // from an empty result.
            try
            {
                // GetEnvironmentVariable returns null, not "", when SystemRoot is not set, so
                // callers may receive either null or "".
                output = Environment.GetEnvironmentVariable("SystemRoot");
            }
            catch (Exception)
            {
 
            }
            // Static, so it can be called without a window instance. The value is returned as the
            // environment holds it, with nothing appended or trimmed.
            return output;
        }

        #endregion
    }
}
