/*
 * Sets fixed font sizes, margins, widths and wrapping modes on this window's controls, choosing
 * the values by the lowercase form of the string returned from cQUb.MQUf.yQf7().KQUz(). aQZU
 * adjusts controls reached through seven fields of the window, and kQZf adjusts only AQ4h, for
 * four of the same string values. The two methods share no state beyond those controls. For each
 * value kQZf handles, aQZU assigns no AQ4h property that kQZf also sets, so either method may run
 * first. Neither method restores earlier values, so any property a case leaves out keeps what it
 * already held.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace aQ6A
{
    public partial class BQ6F : System.Windows.Window
    {
        /// <summary>
        /// Picks one case by string value and writes that case's fixed settings onto controls
        /// reached through RQ41, WQ4O, MQ4G, pQ4A, AQ4h, WQ4Z and UQ4L. All sizes are WPF
        /// device-independent units. Thickness takes (left, top, right, bottom), so Thickness(15,
        /// 0, 0, 0) adds 15 units on the left only. Nothing is returned, and the method gives no
        /// sign of which case ran.
        /// </summary>
        public void aQZU()
        {
            // Any exception ends the method at the assignment that threw, but assignments already
            // made in that case stay applied.
            try
            {
                // When yQf7() returns null, nothing changes. When KQUz() returns null, the ToLower
                // call throws and the catch below receives the exception.
                if (cQUb.MQUf.yQf7() != null)
                {
                    // Values of "free", and any other value no case below names, leave every
                    // control as it was.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != "free")
                    {
                        // The match is exact after lowercasing, so "Premium" or "PREMIUM" reach
                        // the premium case, but a value with extra spaces or another spelling
                        // matches nothing and changes nothing.
                        switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                        {
                            // Both rescan and stop labels are fixed at 165 units wide with
                            // wrapping on, so longer text breaks onto further lines instead of
                            // growing past that width. ScanHeader2 gets 18 units on the left and
                            // 48 on the right.
                            case "pro":
                                RQ41.RescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 16;
                                RQ41.RescanNowText.TextWrapping = TextWrapping.Wrap;
                                RQ41.RescanNowText.Width = 165;
                                RQ41.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 16;
                                RQ41.StopScanText.TextWrapping = TextWrapping.Wrap;
                                RQ41.StopScanText.Width = 165;
                                RQ41.ScanHeader2.Margin = new Thickness(18, 0, 48, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 115, 0);
                                WQ4O.ItemName.Margin = new Thickness(5, 0, 0, 15);
                                WQ4O.ItemNameDetails.Margin = new Thickness(5, 0, 0, 2);
                                WQ4O.ItemNameDetails.FontSize = 12;
                                RQ41.ScanProgressDesc.FontSize = 12;
                                RQ41.ScanHeaderText.FontSize = 16;
                                RQ41.alreadyHaveKey.Margin = new Thickness(200, 0, 0, 0);
                                break;
                            // Sets no Width or TextWrapping, so the rescan and stop labels keep
                            // whatever width and wrapping they had before, including values left
                            // by an earlier call for another string. Both clean labels get font
                            // size 20 with a 10-unit left inset.
                            case "advanced":
                                RQ41.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 15;
                                RQ41.StopScanText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 15;
                                RQ41.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.CleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowText.FontSize = 20;
                                RQ41.DeleteIconBottom.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.CleanNowTextUpper.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowTextUpper.FontSize = 20;
                                RQ41.DeleteIconUp.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 125, 0);
                                WQ4O.ItemNameDetails.FontSize = 12;
                                break;
                            // Only StopScanText gets a fixed width here: 145 units, with wrapping
                            // on. RescanNowText keeps its prior width.
                            case "basic":
                                RQ41.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 14;
                                RQ41.StopScanText.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 14;
                                RQ41.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.StopScanText.TextWrapping = TextWrapping.Wrap;
                                RQ41.StopScanText.Width = 145;
                                RQ41.ScanHeader2.Margin = new Thickness(0, 0, 30, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 115, 0);
                                RQ41.ScanHeaderText.FontSize = 18;
                                RQ41.alreadyHaveKey.Margin = new Thickness(140, 0, 0, 0);
                                break;
                            // This is the only case that touches pQ4A's margin and UQ4L. It sets
                            // ItemNameDetails on WQ4O, pQ4A and MQ4G to font size 12.
                            case "premium":
                                RQ41.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 15;
                                RQ41.StopScanText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 15;
                                RQ41.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.CleanNowText.FontSize = 20;
                                RQ41.DeleteIconBottom.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.CleanNowTextUpper.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.CleanNowTextUpper.FontSize = 20;
                                RQ41.DeleteIconUp.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.ScanHeader2.Margin = new Thickness(0, 0, 30, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 115, 0);
                                WQ4O.ItemNameDetails.FontSize = 12;
                                pQ4A.ItemNameDetails.FontSize = 12;
                                WQ4O.ItemNameDetails.Margin = new Thickness(16, 10, 0, 0);
                                pQ4A.ItemNameDetails.Margin = new Thickness(16, 0, 0, 2);
                                MQ4G.ItemNameDetails.Margin = new Thickness(16, 0, 0, 0);
                                RQ41.alreadyHaveKey.Margin = new Thickness(170, 0, 0, 0);
                                MQ4G.ItemNameDetails.FontSize = 12;
                                // This runs after the (16, 0, 0, 0) margin set a few lines above
                                // on the same property, so MQ4G's details end up with a bottom
                                // margin of 8.
                                MQ4G.ItemNameDetails.Margin = new Thickness(16, 0, 0, 8);
                                // UQ4L is the only field here that is checked for null. When it is
                                // null, only this one margin is skipped and the case continues. A
                                // null in any other field throws instead.
                                if (UQ4L != null)
                                {
                                    UQ4L.ItemName.Margin = new Thickness(16, 0, 0, 2);
                                }
                                RQ41.ScanHeaderText.FontSize = 18;
                                break;
                            // Both rescan and stop labels use font 18 wrapped at 120 units, the
                            // narrowest fixed width of any case, so at that size a long label is
                            // likely to take more than one line.
                            case "platinum":
                                RQ41.RescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 18;
                                RQ41.RescanNowText.TextWrapping = TextWrapping.Wrap;
                                RQ41.RescanNowText.Width = 120;
                                RQ41.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 18;
                                RQ41.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.TextWrapping = TextWrapping.Wrap;
                                RQ41.StopScanText.Width = 120;
                                RQ41.CleanNowText.Margin = new Thickness(8, 0, 0, 0);
                                RQ41.CleanNowText.FontSize = 20;
                                RQ41.DeleteIconBottom.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.CleanNowTextUpper.Margin = new Thickness(8, 0, 0, 0);
                                RQ41.CleanNowTextUpper.FontSize = 20;
                                RQ41.DeleteIconUp.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.ScanHeader2.Margin = new Thickness(0, 0, 30, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 125, 0);
                                MQ4G.ItemNameDetails.Margin = new Thickness(16, 0, 0, 0);
                                WQ4O.ItemNameDetails.Margin = new Thickness(16, 0, 0, 0);
                                break;
                            // ScanHeader2 gets a right margin of only 3 units here, against 30 in
                            // several other cases. This case also enlarges AQ4h's item name to 17.
                            case "corporate":
                                RQ41.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 18;
                                RQ41.StopScanText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 16;
                                RQ41.ScanHeader2.Margin = new Thickness(0, 0, 3, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 120, 0);
                                RQ41.alreadyHaveKey.Margin = new Thickness(150, 0, 0, 0);
                                AQ4h.ItemName.FontSize = 17;
                                MQ4G.ItemNameDetails.Margin = new Thickness(16, 0, 0, 10);
                                WQ4Z.ItemNameDetails.Margin = new Thickness(16, 0, 0, 10);
                                break;
                            // This case writes the most properties. The clean labels shrink to 13,
                            // against 17 to 20 elsewhere, and ItemSize on MQ4G, AQ4h and WQ4Z is
                            // set to 16.
                            case "diamond":
                                RQ41.RescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 16;
                                RQ41.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 14;
                                RQ41.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.CleanNowText.FontSize = 13;
                                RQ41.DeleteIconBottom.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.CleanNowTextUpper.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.CleanNowTextUpper.FontSize = 13;
                                RQ41.DeleteIconUp.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.ScanHeader2.Margin = new Thickness(0, 0, 30, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 100, 0);
                                RQ41.ScanHeaderText.FontSize = 20;
                                WQ4O.ItemName.FontSize = 14;
                                MQ4G.ItemName.FontSize = 14;
                                RQ41.ScanProgressDesc.FontSize = 11;
                                WQ4O.ItemNameDetails.FontSize = 12;
                                WQ4O.ItemNameDetails.Margin = new Thickness(16, 5, 0, 0);
                                MQ4G.ItemSize.FontSize = 16;
                                MQ4G.ItemNameDetails.FontSize = 12;
                                MQ4G.ItemNameDetails.Margin = new Thickness(16, 0, 0, 0);
                                RQ41.alreadyHaveKey.Margin = new Thickness(200, 0, 0, 0);
                                AQ4h.ItemSize.FontSize = 16;
                                AQ4h.ItemNameDetails.FontSize = 12;
                                AQ4h.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5);
                                WQ4Z.ItemSize.FontSize = 16;
                                WQ4Z.ItemNameDetails.FontSize = 12;
                                WQ4Z.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5);
                                pQ4A.ItemNameDetails.FontSize = 13;
                                pQ4A.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5);
                                break;
                            // StopScanText wraps at 130 units. ScanHeader3 gets the largest right
                            // margin of any case, at 130 units, shared only with "full version".
                            case "lifetime":
                                RQ41.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 15;
                                RQ41.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 16;
                                // This repeats the same (15, 0, 0, 0) value already assigned to
                                // StopIcon just above, so it leaves the result unchanged.
                                RQ41.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.TextWrapping = TextWrapping.Wrap;
                                RQ41.StopScanText.Width = 130;
                                RQ41.ScanHeader2.Margin = new Thickness(0, 0, 25, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 130, 0);
                                RQ41.ScanProgressDesc.FontSize = 12;
                                WQ4O.ItemNameDetails.FontSize = 14;
                                WQ4O.ItemNameDetails.Margin = new Thickness(15, 8, 0, 0);
                                WQ4Z.ItemNameDetails.FontSize = 13;
                                WQ4Z.ItemNameDetails.Margin = new Thickness(15, 8, 0, 0);
                                RQ41.alreadyHaveKey.Margin = new Thickness(160, 0, 0, 0);
                                break;
                            // This is the only case that sets alreadyHaveKey.FontSize and
                            // ExportLog.FontSize. Those stay at 12 even after a later call for a
                            // different value, because no other case writes them.
                            case "starter":
                                RQ41.RescanNowText.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 18;
                                RQ41.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 16;
                                RQ41.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.TextWrapping = TextWrapping.Wrap;
                                RQ41.StopScanText.Width = 130;
                                RQ41.CleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowText.FontSize = 17;
                                RQ41.DeleteIconBottom.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.CleanNowTextUpper.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowTextUpper.FontSize = 17;
                                RQ41.DeleteIconUp.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.ScanHeader2.Margin = new Thickness(25, 0, 0, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 115, 0);
                                MQ4G.ItemNameDetails.FontSize = 12;
                                WQ4O.ItemNameDetails.FontSize = 12;
                                RQ41.ScanHeaderText.FontSize = 18;
                                RQ41.ScanProgressDesc.FontSize = 12;
                                RQ41.alreadyHaveKey.Margin = new Thickness(170, 0, 0, 0);
                                RQ41.alreadyHaveKey.FontSize = 12;
                                RQ41.ExportLog.FontSize = 12;
                                AQ4h.ItemNameDetails.FontSize = 13;
                                AQ4h.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5);
                                break;
                            // AQ4h's item name and details are both inset 20 units on the left.
                            // The details also get 10 units on top, separating them from the name.
                            case "enterprise":
                                RQ41.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 15;
                                RQ41.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                RQ41.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 16;
                                RQ41.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.StopScanText.TextWrapping = TextWrapping.Wrap;
                                RQ41.StopScanText.Width = 130;
                                RQ41.ScanHeader2.Margin = new Thickness(0, 0, 5, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 125, 0);
                                WQ4O.ItemNameDetails.FontSize = 12;
                                MQ4G.ItemNameDetails.FontSize = 12;
                                WQ4O.ItemNameDetails.Margin = new Thickness(15, 0, 0, 0);
                                AQ4h.ItemName.Margin = new Thickness(20, 0, 0, 15);
                                AQ4h.ItemNameDetails.Margin = new Thickness(20, 10, 0, 0);
                                AQ4h.ItemNameDetails.FontSize = 12;
                                RQ41.alreadyHaveKey.Margin = new Thickness(180, 0, 0, 0);
                                break;
                            // The label includes the space, so the lowercased value must be
                            // exactly "full version" to match. ScanHeader2 gets 20 units on the
                            // left and 48 on the right.
                            case "full version":
                                RQ41.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 15;
                                RQ41.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.StopScanText.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.StopScanText.FontSize = 18;
                                RQ41.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowText.FontSize = 18;
                                RQ41.DeleteIconBottom.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowTextUpper.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.CleanNowTextUpper.FontSize = 18;
                                RQ41.DeleteIconUp.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.ScanHeader2.Margin = new Thickness(20, 0, 48, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 130, 0);
                                WQ4O.ItemNameDetails.FontSize = 12;
                                pQ4A.ItemNameDetails.FontSize = 12;
                                MQ4G.ItemSize.FontSize = 16;
                                RQ41.alreadyHaveKey.Margin = new Thickness(160, 0, 0, 0);
                                break;
                            // This case sets no clean-label or icon-width values, so those keep
                            // their earlier settings. It enlarges WQ4O's item name to 17.
                            case "personal use":
                                RQ41.RescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                RQ41.RescanNowText.FontSize = 18;
                                RQ41.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                WQ4O.ItemName.FontSize = 17;
                                RQ41.StopScanText.FontSize = 14;
                                RQ41.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                RQ41.StopScanText.Margin = new Thickness(5, 0, 0, 0);
                                RQ41.ScanHeader2.Margin = new Thickness(18, 0, 48, 0);
                                RQ41.ScanHeader3.Margin = new Thickness(0, 0, 115, 0);
                                RQ41.alreadyHaveKey.Margin = new Thickness(150, 0, 0, 0);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message, not its type or stack trace, is passed to NQ4T.HcS,
                // along with a fixed label. The method then returns normally.
                NQ4T.HcS("Window.Scanbox.AdjustFont", e.Message);
            }
        }
        /// <summary>
        /// Uses the same null check, "free" skip and lowercase switch as aQZU, but writes only
        /// AQ4h's ItemName and ItemNameDetails. It handles four values, and every other value
        /// changes nothing.
        /// </summary>
        public void kQZf()
        {
            // If AQ4h or one of its items is null, the exception stops the case partway and is
            // handed to the catch below.
            try
            {
                if (cQUb.MQUf.yQf7() != null)
                {
                    // "free", like any other unmatched value, skips all assignments.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != "free")
                    {
                        // Each call to yQf7() and KQUz() here repeats the lookup made in the
                        // checks above, rather than reusing an earlier result.
                        switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                        {
                            // Sets AQ4h's item name to 16 and its details to 12. aQZU's pro case
                            // writes neither property, so the two methods never overwrite each
                            // other for this value.
                            case "pro":
                                AQ4h.ItemName.FontSize = 16;
                                AQ4h.ItemNameDetails.FontSize = 12;
                                break;
                            case "basic":
                                AQ4h.ItemNameDetails.FontSize = 12;
                                break;
                            // Same sizes as pro, plus a 16-unit left and 10-unit top margin on the
                            // details, placing them below and indented under the name.
                            case "premium":
                                AQ4h.ItemName.FontSize = 16;
                                AQ4h.ItemNameDetails.FontSize = 12;
                                AQ4h.ItemNameDetails.Margin = new Thickness(16, 10, 0, 0);
                                break;
                            // Pairs with aQZU's corporate case, which sets AQ4h.ItemName.FontSize
                            // to 17. Here only the margins and the details font are set, so both
                            // methods' values remain in effect.
                            case "corporate":
                                AQ4h.ItemName.Margin = new Thickness(16, 0, 0, 15);
                                AQ4h.ItemNameDetails.Margin = new Thickness(16, 10, 0, 0);
                                AQ4h.ItemNameDetails.FontSize = 12;
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A different fixed label from aQZU's is passed, so the two methods' failures
                // arrive at NQ4T.HcS under different labels.
                NQ4T.HcS("Window.AV.Radman.Tabs", e.Message);
            }
        }

    }
}
