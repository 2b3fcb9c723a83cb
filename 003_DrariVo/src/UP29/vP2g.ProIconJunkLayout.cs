/*
 * Applies per-language layout tweaks to controls held by this window's fields KPO4, zPOa and pPOx.
 * Both methods read a language code from LPAW.iPAd().VPAI(), lowercase it, and do nothing when it
 * is "en". Otherwise a switch on that code sets fixed margins, widths, font sizes and wrapping on
 * named child controls. Each call writes absolute values, so calling a method again with the same
 * code gives the same layout. Any exception inside either method is caught, and its message is
 * passed to IP12.gek with a label string.
 */
using System;
using System.Windows;
using IPAP;

namespace UP29
{
    public partial class vP2g : Window
    {
        /// <summary>
        /// Adjusts the pro tag, item text and link controls inside KPO4 and zPOa for a non-English
        /// language code. For any code other than "en", both controls get the multilingual tag
        /// image and their proIcon is collapsed, even when the code matches no case below. The
        /// switch then changes only the properties listed in the matching case, and every other
        /// property keeps its current value. Nothing here restores values that an earlier call set
        /// for a different language.
        /// </summary>
        public void ePqU()
        {
            try
            {
                // iPAd() is called up to three times and VPAI() is lowercased each time, so the
                // test and the switch both see the same lowercased code. If VPAI() returns null,
                // ToLower throws, and the catch below handles it.
                if (LPAW.iPAd() != null && LPAW.iPAd().VPAI().ToLower() != "en")
                {
                    // Both controls get their own new BitmapImage built from the same relative
                    // URI.
                    KPO4.IconUnlockPro.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("../Resources/Latest/pro-tag2_ML.png", UriKind.Relative));
                    zPOa.IconUnlockPro.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("../Resources/Latest/pro-tag2_ML.png", UriKind.Relative));
                    // Collapsed removes proIcon from layout. The margins that later cases set on
                    // proIcon are still stored on the element and take effect if its Visibility is
                    // changed again.
                    zPOa.proIcon.Visibility = Visibility.Collapsed;
                    KPO4.proIcon.Visibility = Visibility.Collapsed;
                    // Matching is exact on the lowercased string, so "PTBR" reaches the first case
                    // but "pt-br" or "pt-BR" matches none.
                    switch (LPAW.iPAd().VPAI().ToLower())
                    {
                        // Thickness arguments are left, top, right, bottom. Here KPO4's proIcon is
                        // pushed 170 from the left with 17 below it, and both HighlyReccomBorder
                        // elements are widened to 140.
                        case "ptbr":
                            KPO4.proIcon.Margin = new System.Windows.Thickness(170, 0, 10, 17);
                            zPOa.proIcon.Margin = new System.Windows.Thickness(110, 0, 10, 17);
                            KPO4.HighlyReccomBorder.Width = 140;
                            zPOa.HighlyReccomBorder.Width = 140;
                            break;
                        // Besides the icon offset, the item name and the not-per text in KPO4
                        // start 15 from the left. The details text in KPO4 loses all margin, since
                        // Thickness(0,0,0,0) means zero on every side.
                        case "es":
                            KPO4.proIcon.Margin = new System.Windows.Thickness(120, 0, 10, 17);
                            KPO4.ItemName.Margin = new System.Windows.Thickness(15, 0, 0, 15);
                            KPO4.TxtScanNotPer.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            KPO4.ItemNameDetails.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                            zPOa.proIcon.Margin = new System.Windows.Thickness(120, 0, 10, 17);
                            KPO4.HighlyReccomBorder.Width = 140;
                            zPOa.HighlyReccomBorder.Width = 140;
                            break;
                        // Only zPOa's icon moves here. Every KPO4 property keeps its existing
                        // value.
                        case "it":
                            zPOa.proIcon.Margin = new System.Windows.Thickness(60, 0, 10, 17);
                            break;
                        // Gives the largest icon offset in this method, with 200 on both controls.
                        // It also widens the borders to 160 and sets the unlock link width to 150
                        // on both controls, which only this case and "ja" change.
                        case "ru":
                            zPOa.proIcon.Margin = new System.Windows.Thickness(200, 0, 10, 17);
                            KPO4.proIcon.Margin = new System.Windows.Thickness(200, 0, 10, 17);
                            KPO4.ItemName.Margin = new System.Windows.Thickness(5, 0, 0, 15);
                            KPO4.TxtScanNotPer.Margin = new System.Windows.Thickness(5, 0, 0, 2);
                            KPO4.HighlyReccomBorder.Width = 160;
                            zPOa.HighlyReccomBorder.Width = 160;
                            KPO4.LinkUnlockPro.Width = 150;
                            zPOa.LinkUnlockPro.Width = 150;
                            break;
                        // Uses the narrowest border width of any case, 130, on both controls.
                        // zPOa's icon margin is left as it was.
                        case "sv":
                            KPO4.proIcon.Margin = new System.Windows.Thickness(150, 0, 10, 17);
                            KPO4.ItemNameDetails.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                            KPO4.HighlyReccomBorder.Width = 130;
                            zPOa.HighlyReccomBorder.Width = 130;
                            break;
                        // Unlike the other cases, KPO4's proIcon gets a right margin of 0 instead
                        // of 10. The text adjustments match the "es" case.
                        case "fr":
                            KPO4.proIcon.Margin = new System.Windows.Thickness(125, 0, 0, 17);
                            KPO4.ItemName.Margin = new System.Windows.Thickness(15, 0, 0, 15);
                            KPO4.TxtScanNotPer.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            KPO4.ItemNameDetails.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                            zPOa.proIcon.Margin = new System.Windows.Thickness(80, 0, 10, 17);
                            KPO4.HighlyReccomBorder.Width = 140;
                            zPOa.HighlyReccomBorder.Width = 140;
                            break;
                        // Only KPO4's icon offset changes for this code.
                        case "da":
                            KPO4.proIcon.Margin = new System.Windows.Thickness(200, 0, 10, 17);
                            break;
                        // Only zPOa's icon offset changes for this code.
                        case "de":
                            zPOa.proIcon.Margin = new System.Windows.Thickness(50, 0, 10, 17);
                            break;
                        // The two controls get very different icon offsets here, 190 for KPO4 and
                        // 40 for zPOa.
                        case "fi":
                            KPO4.proIcon.Margin = new System.Windows.Thickness(190, 0, 10, 17);
                            zPOa.proIcon.Margin = new System.Windows.Thickness(40, 0, 10, 17);
                            KPO4.HighlyReccomBorder.Width = 140;
                            zPOa.HighlyReccomBorder.Width = 140;
                            break;
                        // Sets icon offsets only, 120 for KPO4 and 60 for zPOa, and leaves border
                        // widths unchanged.
                        case "nl":
                            KPO4.proIcon.Margin = new System.Windows.Thickness(120, 0, 10, 17);
                            zPOa.proIcon.Margin = new System.Windows.Thickness(60, 0, 10, 17);
                            break;
                        // Moves KPO4's icon and text, with the item name and the not-per text at a
                        // left margin of 5. zPOa is not touched.
                        case "no":
                            KPO4.proIcon.Margin = new System.Windows.Thickness(120, 0, 10, 17);
                            KPO4.ItemName.Margin = new System.Windows.Thickness(5, 0, 0, 15);
                            KPO4.TxtScanNotPer.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            KPO4.ItemNameDetails.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                            break;
                        // The only case that changes font sizes. It sets 11 for KPO4's details
                        // text and 13 for both unlock links, and it gives the details text a
                        // bottom margin of 10.
                        case "ja":
                            zPOa.proIcon.Margin = new System.Windows.Thickness(190, 0, 10, 17);
                            KPO4.proIcon.Margin = new System.Windows.Thickness(50, 0, 10, 17);
                            KPO4.ItemNameDetails.FontSize = 11;
                            KPO4.ItemNameDetails.Margin = new System.Windows.Thickness(0, 0, 0, 10);
                            KPO4.LinkUnlockPro.Width = 140;
                            zPOa.LinkUnlockPro.Width = 140;
                            KPO4.LinkUnlockPro.FontSize = 13;
                            zPOa.LinkUnlockPro.FontSize = 13;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the block above, including a null from VPAI(), ends up here. So a
                // layout call never throws to its caller.
                IP12.gek("ScanItem_UnReg_Multilingual() ", ex.Message);
            }
        }

        /// <summary>
        /// Adjusts the junk-scan buttons inside pPOx (rescan, stop and clean-now text and their
        /// icons) for a non-English language code. Unlike ePqU, it changes nothing when the code
        /// matches no case. In most cases each text's left margin is set together with its icon's
        /// margin, so the icon and text move as a pair.
        /// </summary>
        public void tPqT()
        {
            try
            {
                // The "en" test is also checked again by the switch, since "en" has no case. So
                // the guard only skips the switch for English and for a null result from iPAd().
                if (LPAW.iPAd() != null && LPAW.iPAd().VPAI().ToLower() != "en")
                {
                    switch (LPAW.iPAd().VPAI().ToLower())
                    {
                        // Both the rescan and stop texts switch to wrapping at width 120 and font
                        // size 18, so longer labels break onto a second line instead of widening
                        // the button. Clean-now gets font size 20.
                        case "ptbr":
                            pPOx.JunkRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 18;
                            // TextWrapping.Wrap only breaks lines when Width is limited, which is
                            // why a fixed width of 120 is set right after.
                            pPOx.JunkRescanNowText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            pPOx.JunkRescanNowText.Width = 120;
                            pPOx.JunkStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 18;
                            pPOx.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.TextWrapping = System.Windows.TextWrapping.Wrap;
                            pPOx.JunkStopScanText.Width = 120;
                            pPOx.JunkCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                            pPOx.JunkCleanNowText.FontSize = 20;
                            pPOx.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        // Uses smaller font size 15 for rescan and stop with no wrapping. The
                        // clean-now text and its icon are adjusted as in "ptbr" apart from the
                        // text margin.
                        case "es":
                            pPOx.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 15;
                            pPOx.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 15;
                            pPOx.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.JunkCleanNowText.FontSize = 20;
                            pPOx.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        // Only the stop text wraps, at width 130. Clean-now properties are left
                        // unchanged.
                        case "it":
                            pPOx.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 15;
                            pPOx.JunkStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 15;
                            pPOx.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                            pPOx.JunkStopScanText.Width = 130;
                            break;
                        // Both texts wrap at width 165 with font size 16, the widest wrap width
                        // used in this method.
                        case "ru":
                            pPOx.JunkRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 16;
                            pPOx.JunkRescanNowText.TextWrapping = TextWrapping.Wrap;
                            pPOx.JunkRescanNowText.Width = 165;
                            pPOx.JunkStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 16;
                            pPOx.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                            pPOx.JunkStopScanText.Width = 165;
                            break;
                        // Font size 14 for both texts. Only the stop text wraps, at width 145.
                        case "sv":
                            pPOx.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 14;
                            pPOx.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 14;
                            pPOx.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                            pPOx.JunkStopScanText.Width = 145;
                            break;
                        // The rescan text stays unwrapped at size 15, and the stop text wraps at
                        // 130 with size 16.
                        case "fr":
                            pPOx.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 15;
                            pPOx.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                            pPOx.JunkStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 16;
                            pPOx.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                            pPOx.JunkStopScanText.Width = 130;
                            break;
                        // The stop text gets the smallest font size set for it here, 13, while
                        // rescan stays at 18. Nothing wraps.
                        case "da":
                            pPOx.JunkRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 18;
                            pPOx.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 13;
                            pPOx.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            break;
                        // Besides the stop text wrapping at 130, clean-now shrinks to font size 17
                        // with a left margin of 10.
                        case "de":
                            pPOx.JunkRescanNowText.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 18;
                            pPOx.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 16;
                            pPOx.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                            pPOx.JunkStopScanText.Width = 130;
                            pPOx.JunkCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkCleanNowText.FontSize = 17;
                            pPOx.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        // Every rescan and stop margin is 5. Clean-now returns to size 20 with its
                        // icon at 15.
                        case "fi":
                            pPOx.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 15;
                            pPOx.JunkStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 15;
                            pPOx.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.JunkCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkCleanNowText.FontSize = 20;
                            pPOx.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        // All three texts get sizes of 15 to 18, and the delete icon uses margin
                        // 10 instead of the 15 used by "ptbr", "es", "de" and "fi".
                        case "nl":
                            pPOx.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 15;
                            pPOx.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 18;
                            pPOx.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkCleanNowText.FontSize = 18;
                            pPOx.DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                            break;
                        // Only rescan and stop change. Font sizes 18 and 17 are set with no
                        // wrapping.
                        case "no":
                            pPOx.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 18;
                            pPOx.JunkStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 17;
                            break;
                        // Clean-now drops to font size 13, the smallest in this method, and both
                        // it and the delete icon move to a left margin of 5.
                        case "ja":
                            pPOx.JunkRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkRescanNowText.FontSize = 16;
                            pPOx.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            pPOx.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkStopScanText.FontSize = 16;
                            pPOx.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            pPOx.JunkCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            pPOx.JunkCleanNowText.FontSize = 13;
                            pPOx.DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches the same kinds of failures as in ePqU and passes a different label
                // string with the message.
                IP12.gek("Junk_Multilingual() ", ex.Message);
            }
        }
    }
}
