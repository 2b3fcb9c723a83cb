/*
 * Sets margins, widths, font sizes and text wrapping in the scan result views to suit the current
 * interface language, and builds, reuses and wires the identity protection and rescue centre views
 * of the main window. Each language method reads a language code through gqNH.AqN5.rqZp().YqNf()
 * and changes nothing when that object is null or the code is English. Otherwise it applies a
 * fixed set of values for each listed code. On the identity protection side,
 * loadIdentityProtectorControl creates the view and attaches its click handlers, and the rescan
 * handler hands off to RescanModules. AIPRescanFunctionality resets shared state and starts a
 * worker thread, and the clean handler either cleans or shows an upgrade prompt. State is shared
 * through cqVA.pqVB and the window's view fields; each method catches its own exceptions, and all
 * but l6bE log them through U62d.wV9.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;

namespace i6kl
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Applies language-specific layout to the two scan item views q672 and t67C. For every
        /// non-English code, including codes the switch does not list, it swaps in the multilingual
        /// pro tag image and collapses proIcon. After that, only the listed codes get their own
        /// margin and width values.
        /// </summary>
        public void ScanItem_UnReg_Multilingual()
        {
            try
            {
                // rqZp() is called again for each check and for the switch rather than stored
                // once, so all three calls must return the same object for the guard to hold. When
                // it returns null, no control is touched at all.
                if (gqNH.AqN5.rqZp() != null)
                {
                    // The code is lowercased before comparing, so "EN" and "en" both count as
                    // English. If YqNf() returned null, ToLower would throw, and the catch below
                    // would log it with no layout change.
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        // The image swap and the collapse below happen before the switch, so an
                        // unlisted code such as "ko" still gets the new image and hidden icons,
                        // but keeps the default margins.
                        q672.IconUnlockPro.Source = new BitmapImage(new Uri("../Resources/Latest/pro-tag2_ML.png", UriKind.Relative));
                        t67C.IconUnlockPro.Source = new BitmapImage(new Uri("../Resources/Latest/pro-tag2_ML.png", UriKind.Relative));
                        // A collapsed element takes no space in WPF layout, so the proIcon margins
                        // set in the cases below only show once the icon is made visible again.
                        t67C.proIcon.Visibility = Visibility.Collapsed;
                        q672.proIcon.Visibility = Visibility.Collapsed;
                        // Matching is exact on the lowercased string, so the Brazilian Portuguese
                        // case only matches the literal "ptbr". A value such as "pt-br" falls
                        // through with no layout change.
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ru":
                                // Thickness takes left, top, right and bottom in that order. Here
                                // a left margin of 200 pushes the icon 200 units right of its
                                // slot, and the bottom margin of 17 lifts it, the same as in most
                                // cases below.
                                t67C.proIcon.Margin = new Thickness(200.0, 0.0, 10.0, 17.0);
                                q672.proIcon.Margin = new Thickness(200.0, 0.0, 10.0, 17.0);
                                // ItemName and TxtScanNotPer both get a left margin of 5, so the
                                // name and the status line start at the same x position in q672.
                                q672.ItemName.Margin = new Thickness(5.0, 0.0, 0.0, 15.0);
                                q672.TxtScanNotPer.Margin = new Thickness(5.0, 0.0, 0.0, 2.0);
                                // Both views get the same border width, 160, so the highly
                                // recommended badge looks the same in q672 and t67C.
                                q672.HighlyReccomBorder.Width = 160.0;
                                t67C.HighlyReccomBorder.Width = 160.0;
                                // LinkUnlockPro is sized only for "ru" and "ja"; every other
                                // language keeps the default width.
                                q672.LinkUnlockPro.Width = 150.0;
                                t67C.LinkUnlockPro.Width = 150.0;
                                break;
                            case "fi":
                                q672.proIcon.Margin = new Thickness(190.0, 0.0, 10.0, 17.0);
                                // The two views are laid out independently: "fi" puts the q672
                                // icon at left 190 but the t67C icon at only 40.
                                t67C.proIcon.Margin = new Thickness(40.0, 0.0, 10.0, 17.0);
                                q672.HighlyReccomBorder.Width = 140.0;
                                t67C.HighlyReccomBorder.Width = 140.0;
                                break;
                            case "sv":
                                q672.proIcon.Margin = new Thickness(150.0, 0.0, 10.0, 17.0);
                                // Zeroing the ItemNameDetails margin removes any default spacing
                                // so the longer Swedish details text has the full width.
                                q672.ItemNameDetails.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                                q672.HighlyReccomBorder.Width = 130.0;
                                t67C.HighlyReccomBorder.Width = 130.0;
                                break;
                            case "es":
                                q672.proIcon.Margin = new Thickness(120.0, 0.0, 10.0, 17.0);
                                // "es" and "fr" use the same left inset of 15 for ItemName and
                                // TxtScanNotPer, and both zero ItemNameDetails, so these two
                                // languages share one text layout in q672.
                                q672.ItemName.Margin = new Thickness(15.0, 0.0, 0.0, 15.0);
                                q672.TxtScanNotPer.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                q672.ItemNameDetails.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                                t67C.proIcon.Margin = new Thickness(120.0, 0.0, 10.0, 17.0);
                                q672.HighlyReccomBorder.Width = 140.0;
                                t67C.HighlyReccomBorder.Width = 140.0;
                                break;
                            case "ptbr":
                                q672.proIcon.Margin = new Thickness(170.0, 0.0, 10.0, 17.0);
                                t67C.proIcon.Margin = new Thickness(110.0, 0.0, 10.0, 17.0);
                                q672.HighlyReccomBorder.Width = 140.0;
                                t67C.HighlyReccomBorder.Width = 140.0;
                                break;
                            // "no" changes only q672. t67C keeps its default icon margin and badge
                            // width.
                            case "no":
                                q672.proIcon.Margin = new Thickness(120.0, 0.0, 10.0, 17.0);
                                q672.ItemName.Margin = new Thickness(5.0, 0.0, 0.0, 15.0);
                                q672.TxtScanNotPer.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                q672.ItemNameDetails.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                                break;
                            case "ja":
                                t67C.proIcon.Margin = new Thickness(190.0, 0.0, 10.0, 17.0);
                                q672.proIcon.Margin = new Thickness(50.0, 0.0, 10.0, 17.0);
                                // Japanese is the only case that changes font sizes here: 11 for
                                // the details and 13 for the unlock link in both views.
                                q672.ItemNameDetails.FontSize = 11.0;
                                q672.ItemNameDetails.Margin = new Thickness(0.0, 0.0, 0.0, 10.0);
                                q672.LinkUnlockPro.Width = 140.0;
                                t67C.LinkUnlockPro.Width = 140.0;
                                q672.LinkUnlockPro.FontSize = 13.0;
                                t67C.LinkUnlockPro.FontSize = 13.0;
                                break;
                            case "it":
                                // "it" and "de" move only the t67C icon (left 60 and 50); the q672
                                // icon keeps its default margin.
                                t67C.proIcon.Margin = new Thickness(60.0, 0.0, 10.0, 17.0);
                                break;
                            case "de":
                                t67C.proIcon.Margin = new Thickness(50.0, 0.0, 10.0, 17.0);
                                break;
                            case "fr":
                                // The right margin is 0 here, unlike the 10 used in every other
                                // proIcon margin, so nothing stands between the French q672 icon
                                // and what follows it on the right.
                                q672.proIcon.Margin = new Thickness(125.0, 0.0, 0.0, 17.0);
                                q672.ItemName.Margin = new Thickness(15.0, 0.0, 0.0, 15.0);
                                q672.TxtScanNotPer.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                q672.ItemNameDetails.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                                t67C.proIcon.Margin = new Thickness(80.0, 0.0, 10.0, 17.0);
                                q672.HighlyReccomBorder.Width = 140.0;
                                t67C.HighlyReccomBorder.Width = 140.0;
                                break;
                            case "nl":
                                q672.proIcon.Margin = new Thickness(120.0, 0.0, 10.0, 17.0);
                                t67C.proIcon.Margin = new Thickness(60.0, 0.0, 10.0, 17.0);
                                break;
                            case "da":
                                // "da" moves only the q672 icon.
                                q672.proIcon.Margin = new Thickness(200.0, 0.0, 10.0, 17.0);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log tag names the purpose of this method, so search logs for this text
                // rather than for ScanItem_UnReg_Multilingual.
                U62d.wV9("ScanItem_UnReg_Multilingual() ", ex.Message);
            }
        }

        /// <summary>
        /// Adjusts the junk-scan view ucResultsJunk for non-English languages, with the same guard,
        /// lowercasing and fall-through rules as ScanItem_UnReg_Multilingual. BackText is set to 14 in every listed case,
        /// so only the stop-scan and clean-now texts differ between languages.
        /// </summary>
        public void Junk_Multilingual()
        {
            try
            {
                // The same null and English guard as ScanItem_UnReg_Multilingual; for English the
                // junk view keeps the values from its own markup.
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ru":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                // Setting Width gives the wrapped text a fixed line length of 165.
                                // Without it, a TextBlock in a space with no width limit would
                                // stay on one line even with Wrap.
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 16.0;
                                ucResultsJunk.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsJunk.JunkStopScanText.Width = 165.0;
                                break;
                            case "fi":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 15.0;
                                // "fi", "es", "ptbr", "ja", "de" and "nl" also restyle
                                // JunkCleanNowText; the other listed languages leave the clean-now
                                // label as it is.
                                ucResultsJunk.JunkCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                // 20 is the largest clean-now size used, shared by "fi", "es" and
                                // "ptbr". "ja" goes down to 13 and "de" to 17.
                                ucResultsJunk.JunkCleanNowText.FontSize = 20.0;
                                break;
                            case "sv":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsJunk.JunkStopScanText.Width = 145.0;
                                break;
                            case "es":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 15.0;
                                ucResultsJunk.JunkCleanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkCleanNowText.FontSize = 20.0;
                                break;
                            case "ptbr":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 18.0;
                                ucResultsJunk.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                // "ptbr" has the narrowest wrapped stop-scan text, 120, together
                                // with an 18 point font, so the label breaks over more lines than
                                // in "ru" at 165.
                                ucResultsJunk.JunkStopScanText.Width = 120.0;
                                ucResultsJunk.JunkCleanNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkCleanNowText.FontSize = 20.0;
                                break;
                            case "no":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                // "no" changes only the stop-scan size and margin, with no wrap or
                                // width, so the label stays on one line at 17 points.
                                ucResultsJunk.JunkStopScanText.FontSize = 17.0;
                                break;
                            case "ja":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 16.0;
                                ucResultsJunk.JunkCleanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkCleanNowText.FontSize = 13.0;
                                break;
                            case "it":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 15.0;
                                ucResultsJunk.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsJunk.JunkStopScanText.Width = 130.0;
                                break;
                            case "de":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 16.0;
                                ucResultsJunk.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsJunk.JunkStopScanText.Width = 130.0;
                                ucResultsJunk.JunkCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkCleanNowText.FontSize = 17.0;
                                break;
                            case "fr":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 16.0;
                                ucResultsJunk.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsJunk.JunkStopScanText.Width = 130.0;
                                break;
                            case "nl":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkStopScanText.FontSize = 18.0;
                                ucResultsJunk.JunkCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsJunk.JunkCleanNowText.FontSize = 18.0;
                                break;
                            case "da":
                                ucResultsJunk.BackText.FontSize = 14.0;
                                // For "da" the font size is set before the margin; the two
                                // properties are independent, so this order gives the same result
                                // as the others.
                                ucResultsJunk.JunkStopScanText.FontSize = 13.0;
                                ucResultsJunk.JunkStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log tag names the purpose of this method, so search logs for this text
                // rather than for Junk_Multilingual.
                U62d.wV9("Junk_Multilingual() ", ex.Message);
            }
        }

        /// <summary>
        /// Adjusts the temp-files view R67u for non-English languages, with the same guard and
        /// fall-through rules as ScanItem_UnReg_Multilingual. TempRescanBtn is widened, 160 to 210, because translated
        /// rescan labels are longer. "da" leaves the button width unchanged.
        /// </summary>
        public void Temp_Multilingual()
        {
            try
            {
                // flag holds the same null check that the other language methods write inline.
                bool flag = gqNH.AqN5.rqZp() != null;
                if (flag)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ru":
                                // In this method every listed case sets TempRescanNowText to 14
                                // points, with a left margin of 5, 10 or 15 depending on the
                                // language.
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                // NoWrap keeps the Russian rescan label on one line; the wider 210
                                // button below gives it the room to fit.
                                ucResultsTemp.TempRescanNowText.TextWrapping = TextWrapping.NoWrap;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 16.0;
                                // The stop-scan wrapping here mirrors the "ru" values in
                                // Junk_Multilingual, so the temp and junk views look the same for
                                // each language.
                                ucResultsTemp.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsTemp.TempStopScanText.Width = 165.0;
                                ucResultsTemp.TempRescanBtn.Width = 210.0;
                                break;
                            case "fi":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 15.0;
                                // The clean-now label values for "fi", "es", "ptbr", "ja", "de"
                                // and "nl" match the junk view values for the same code.
                                ucResultsTemp.TempCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempCleanNowText.FontSize = 20.0;
                                ucResultsTemp.TempRescanBtn.Width = 160.0;
                                break;
                            case "sv":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 14.0;
                                ucResultsTemp.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsTemp.TempStopScanText.Width = 145.0;
                                ucResultsTemp.TempRescanBtn.Width = 160.0;
                                break;
                            case "es":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 15.0;
                                ucResultsTemp.TempCleanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempCleanNowText.FontSize = 20.0;
                                ucResultsTemp.TempRescanBtn.Width = 160.0;
                                break;
                            case "ptbr":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempRescanNowText.TextWrapping = TextWrapping.NoWrap;
                                // "ptbr" is the only case that also fixes the rescan label width,
                                // at 120, and it uses a button of 180, between the usual 160 and
                                // the 210 for Russian.
                                ucResultsTemp.TempRescanNowText.Width = 120.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 18.0;
                                ucResultsTemp.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsTemp.TempStopScanText.Width = 120.0;
                                ucResultsTemp.TempCleanNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempCleanNowText.FontSize = 20.0;
                                ucResultsTemp.TempRescanBtn.Width = 180.0;
                                break;
                            case "no":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                // In "no" and "nl" the button width is set in the middle of the
                                // text changes; the order of these property sets does not affect
                                // the result.
                                ucResultsTemp.TempRescanBtn.Width = 160.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 17.0;
                                break;
                            case "ja":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 16.0;
                                ucResultsTemp.TempCleanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempCleanNowText.FontSize = 13.0;
                                ucResultsTemp.TempRescanBtn.Width = 160.0;
                                break;
                            case "it":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 15.0;
                                ucResultsTemp.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsTemp.TempStopScanText.Width = 130.0;
                                ucResultsTemp.TempRescanBtn.Width = 160.0;
                                break;
                            case "de":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 16.0;
                                ucResultsTemp.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsTemp.TempStopScanText.Width = 130.0;
                                ucResultsTemp.TempCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempCleanNowText.FontSize = 17.0;
                                ucResultsTemp.TempRescanBtn.Width = 160.0;
                                break;
                            case "fr":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 16.0;
                                ucResultsTemp.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                                ucResultsTemp.TempStopScanText.Width = 130.0;
                                ucResultsTemp.TempRescanBtn.Width = 160.0;
                                break;
                            case "nl":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempRescanBtn.Width = 160.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempStopScanText.FontSize = 18.0;
                                ucResultsTemp.TempCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempCleanNowText.FontSize = 18.0;
                                break;
                            case "da":
                                ucResultsTemp.TempRescanNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                ucResultsTemp.TempRescanNowText.FontSize = 14.0;
                                ucResultsTemp.BackText.FontSize = 14.0;
                                ucResultsTemp.TempStopScanText.FontSize = 13.0;
                                ucResultsTemp.TempStopScanText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log tag names the purpose of this method, so search logs for this text
                // rather than for Temp_Multilingual.
                U62d.wV9("Temp_Multilingual() ", ex.Message);
            }
        }

        /// <summary>
        /// Sets the care-status tag. A SqtX of 0 means no stored value exists, so a value is
        /// computed with GetTotalCount(), kept in hqtU and passed with the first flag set to true. Otherwise
        /// the stored SqtX is passed with the flag set to false.
        /// </summary>
        private void SetOCCTag()
        {
            // Only one of the two SetOCCTabItemsValue calls can run per call. Example: SqtX of 0
            // and GetTotalCount() returning 12 stores 12 in hqtU and, with Iqts false, calls
            // SetOCCTabItemsValue(true, false, 12).
            try
            {
                // SqtX is compared with the long literal 0L, so any nonzero value, negative ones
                // included, takes the stored-value branch.
                bool flag = cqVA.pqVB.SqtX == 0L;
                if (flag)
                {
                    // hqtU is refreshed before Iqts is checked, so it gets the new count even when
                    // no tag is updated.
                    cqVA.pqVB.hqtU = GetTotalCount();
                    if (!cqVA.pqVB.Iqts)
                    {
                        SetOCCTabItemsValue(true, false, cqVA.pqVB.hqtU);
                    }
                }
                else
                {
                    if (!cqVA.pqVB.Iqts)
                    {
                        // On this branch hqtU is left as it was, and only the stored SqtX reaches
                        // the tag.
                        SetOCCTabItemsValue(false, false, cqVA.pqVB.SqtX);
                    }
                }
                // Iqts gates both the tag call above and SetSystemStatusTabItemsValue below, so when it is true this
                // method only refreshes hqtU.
                if (!cqVA.pqVB.Iqts)
                {
                    SetSystemStatusTabItemsValue(false);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("SetOCCTag() ", ex.Message);
            }
        }

        /// <summary>
        /// Builds a link from HomeUrl through o6w9 and hands the resulting string to Process.Start.
        /// If that fails, the error is logged and nothing is shown to the user.
        /// </summary>
        private void NeedAnyHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(o6w9(y6kj.j6kC.HomeUrl, null, false, false));
            }
            catch (Exception ex)
            {
                U62d.wV9("NeedAnyHelp_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Returns the machine name from the COMPUTERNAME environment variable. The result is empty
        /// only when the read throws; if the variable is not set, GetEnvironmentVariable returns
        /// null, so callers can get null as well.
        /// </summary>
        public static string l6bE()
        {
            string text = string.Empty;
            try
            {
                text = Environment.GetEnvironmentVariable("COMPUTERNAME");
            }
            catch (Exception)
            {
            }

            return text;
        }

        /// <summary>
        /// Switches the window to the TbOneClickCare tab through T6AR, passing false and true as
        /// its two flags.
        /// </summary>
        private void UcHomeFixNowLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                T6AR("TbOneClickCare", false, true);
            }
            catch (Exception ex)
            {
                U62d.wV9("UcHomeFixNowLink_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Returns the identity protection view, creating it on the first call and reusing it after
        /// that. It returns the field even after a caught exception, so the result can be null if
        /// the constructor threw on the first call.
        /// </summary>
        public IdentityProtector.UCIdentityProtector loadIdentityProtectorControl()
        {
            try
            {
                // The view is built lazily, so the first call pays the construction cost and later
                // calls reuse the same instance along with its scan state.
                if (ucIdentityProtector == null)
                {
                    ucIdentityProtector = new IdentityProtector.UCIdentityProtector(this);
                }

                // LoadPreviousScan runs unless both AqDT and IsVisibilityRequired are true, so the view is reinitialised on
                // every call until both flags are set.
                if (!cqVA.pqVB.AqDT || !ucIdentityProtector.IsVisibilityRequired)
                {
                    ucIdentityProtector.LoadPreviousScan();
                }
                // Each handler is removed before it is added. Removing a handler that is not
                // attached does nothing, so however many times this method runs, each button ends
                // up with one subscription and a click runs its handler once.
                ucIdentityProtector.btnAIPStartScan.Click -= AIPRescanBtn_Click;
                // Both btnAIPStartScan and AIPRescanBtn are routed to AIPRescanBtn_Click, and both
                // clean buttons to AIPCleanBtn_Click, so the upper and lower buttons in the view
                // behave the same.
                ucIdentityProtector.btnAIPStartScan.Click += AIPRescanBtn_Click;
                ucIdentityProtector.AIPRescanBtn.Click -= AIPRescanBtn_Click;
                ucIdentityProtector.AIPRescanBtn.Click += AIPRescanBtn_Click;
                ucIdentityProtector.btnCleanNowUpper.Click -= AIPCleanBtn_Click;
                ucIdentityProtector.btnCleanNowUpper.Click += AIPCleanBtn_Click;
                ucIdentityProtector.AIPCleanBtn.Click -= AIPCleanBtn_Click;
                ucIdentityProtector.AIPCleanBtn.Click += AIPCleanBtn_Click;
                ucIdentityProtector.AIPStopScanBtn.Click -= AIPStopScanBtn_Click;
                ucIdentityProtector.AIPStopScanBtn.Click += AIPStopScanBtn_Click;
            }
            catch (Exception ex)
            {
                U62d.wV9("loadIdentityProtectorControl() ", ex.Message);
            }

            return ucIdentityProtector;
        }

        /// <summary>
        /// Returns the rescue center view. For the one-time email registration setup type, one
        /// instance is created and reused. For every other setup type, both ucPersonalVault and ucRescueCentre are
        /// discarded and rebuilt on each call, so any state held in the earlier views is lost.
        /// </summary>
        public RescueCentreScreen.UCRescueCentre loadRescueCentreControl()
        {
            try
            {
                // Only the one-time email registration setup type keeps the rescue centre view
                // across calls.
                if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    if (ucRescueCentre == null)
                    {
                        ucRescueCentre = new RescueCentreScreen.UCRescueCentre(this);
                    }
                }
                else
                {
                    ucPersonalVault = null;
                    ucRescueCentre = null;
                    if (ucPersonalVault == null)
                    {
                        // On this branch ucPersonalVault is rebuilt before ucRescueCentre, but
                        // only ucRescueCentre is returned; the new vault view is left in its
                        // field.
                        ucPersonalVault = new PersonalVault.UCPersonalVault(this);
                    }

                    if (ucRescueCentre == null)
                    {
                        ucRescueCentre = new RescueCentreScreen.UCRescueCentre(this);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("loadRescueCentreControl() ", ex.Message);
            }

            // If the constructor threw after the fields were set to null, this returns null, so
            // callers must allow for a null view.
            return ucRescueCentre;
        }

        /// <summary>
        /// Start-scan and rescan both land here. uqDC is set before RescanModules(5) so that the flag is
        /// already true when the scan step runs.
        /// </summary>
        private void AIPRescanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // uqDC stays true after this handler returns; nothing shown here sets it back to
                // false.
                cqVA.pqVB.uqDC = true;
                RescanModules(5);
            }
            catch (Exception ex)
            {
                U62d.wV9("AIPRescanBtn_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Restarts the identity protection scan. All shared state is reset on the UI thread before
        /// the worker thread starts, so UpdateTrueSweepScanStart never sees counts from the previous run.
        /// </summary>
        private void AIPRescanFunctionality()
        {
            try
            {
                // Unlike loadIdentityProtectorControl, creating the view here does not call
                // LoadPreviousScan or attach click handlers.
                if (ucIdentityProtector == null)
                {
                    ucIdentityProtector = new IdentityProtector.UCIdentityProtector(this);
                }

                // jqta goes up before the thread starts, so a run is counted even if the scan
                // later fails.
                cqVA.pqVB.jqta++;
                // Turning off the other individual scans first keeps another scan from starting
                // while this one runs.
                enableDisable_IndividualScan(false, false);
                // cqWp is cleared here. AIPCleanBtn_Click later passes it to the upgrade prompt, so it reflects
                // only this run.
                cqVA.pqVB.cqWp = 0;
                // Rescan is both disabled and collapsed, and stop is shown, so during a scan the
                // only button left to press is stop.
                ucIdentityProtector.AIPRescanBtn.IsEnabled = false;
                ucIdentityProtector.AIPRescanBtn.Visibility = Visibility.Collapsed;
                ucIdentityProtector.AIPStopScanBtn.Visibility = Visibility.Visible;
                // The view is placed into the tab before the thread starts, so the running scan is
                // visible as soon as it begins.
                TbIdentityProtection.Content = ucIdentityProtector;
                // DqWi is cleared on the UI thread before the worker starts, so the worker begins
                // with the flag false.
                cqVA.pqVB.DqWi = false;
                // A new Thread is a foreground thread by default, so it keeps the process alive
                // until UpdateTrueSweepScanStart returns. Any code it runs must go through the
                // Dispatcher to touch the WPF controls.
                Thread thread = new Thread(UpdateTrueSweepScanStart);
                // The name only labels the thread, for example in a debugger; it does not change
                // how the thread runs.
                thread.Name = "loadIdentityProctor";
                thread.Start();
            }
            catch (Exception ex)
            {
                U62d.wV9("AIPRescanFunctionality()", ex.Message);
            }
        }

        /// <summary>
        /// Handles both clean buttons. When D6XU is true, xqWJ is cleared before CleanAIP(true) runs
        /// the clean. Otherwise no cleaning happens: the upgrade prompt is shown with the current
        /// cqWp count and the nag tag.
        /// </summary>
        private void AIPCleanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // D6XU() is checked again on every click, so a change in its result takes effect
                // on the next click without reloading the view.
                if (D6XU())
                {
                    // xqWJ is cleared before CleanAIP(true) so the clean starts with the flag
                    // false.
                    cqVA.pqVB.xqWJ = false;
                    CleanAIP(true);
                }
                else
                {
                    // No cleaning happens on this path; the count in cqWp only feeds the prompt,
                    // and it is 0 if AIPRescanFunctionality has just cleared it and nothing has
                    // raised it since.
                    G6Bo(cqVA.pqVB.cqWp, "UpgradeNowIdentityProtectionNag");
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("AIPCleanBtn_Click()", ex.Message);
            }
        }
    }
}
