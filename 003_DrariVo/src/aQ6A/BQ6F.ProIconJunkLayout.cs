/*
 * Adjusts the margins, widths, font sizes, wrapping and one image source of named WPF elements on
 * this window, based on the lowercased string from cQUb.MQUf.yQf7().KQUz(). AQZb changes elements
 * reached through UQ4L and gQ44, and WQZM changes text and icon elements reached through mQ4X.
 * Both methods do nothing when yQf7() returns null or the code is "en", and a code with no
 * matching case changes nothing inside the switch. Nothing is ever reset, so a value set for one
 * code stays in place if the methods later run for a different code that does not assign that
 * property. Both catch any exception and pass a marker string and the exception message to
 * NQ4T.HcS.
 */
using System;
using System.ServiceProcess;
using System.Windows;

namespace aQ6A 
{
    public partial class BQ6F : Window
    {
        /// <summary>
        /// Sets the image for the IconUnlockPro elements and collapses the proIcon elements for
        /// every code other than "en", then applies the margins and widths listed for that code.
        /// UQ4L and gQ44 get separate assignments, so each code can place the same named element
        /// differently on each. Because WPF elements accept property changes only on the thread
        /// that owns them, a call from another thread throws, and the catch block logs that
        /// exception.
        /// </summary>
        public void AQZb()
        {
            try
            {
                // A null result skips every change, so the elements keep whatever layout they
                // already had.
                if (cQUb.MQUf.yQf7() != null)
                {
                    // ToLower makes the match ignore case, so "EN" or "En" is skipped the same way
                    // as "en". A null from KQUz() throws here, and the catch block logs it.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != "en")
                    {
                        // Each element gets its own BitmapImage built from the same relative path.
                        // This runs for every code other than "en", including codes that have no
                        // case in the switch below.
                        UQ4L.IconUnlockPro.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images\\unlockpro.png", UriKind.Relative));
                        gQ44.IconUnlockPro.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images\\unlockpro.png", UriKind.Relative));
                        // Both proIcon elements are collapsed before the switch. A collapsed
                        // element takes no layout space, so the margins set on proIcon below have
                        // no visible effect until other code makes it visible again.
                        gQ44.proIcon.Visibility = Visibility.Collapsed;
                        UQ4L.proIcon.Visibility = Visibility.Collapsed;
                        // There is no default branch, so an unlisted code keeps only the image and
                        // visibility changes made above.
                        switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                        {
                            case "cs":
                                // Thickness takes left, top, right, bottom. Here the icon sits 200
                                // units from the left, 10 from the right and 17 above the bottom
                                // edge.
                                gQ44.proIcon.Margin = new Thickness(200, 0, 10, 17);
                                UQ4L.proIcon.Margin = new Thickness(200, 0, 10, 17);
                                UQ4L.ItemName.Margin = new Thickness(5, 0, 0, 15);
                                UQ4L.TxtScanNotPer.Margin = new Thickness(5, 0, 0, 2);
                                // The HighlyReccomBorder width is set to the same value on UQ4L
                                // and on gQ44.
                                UQ4L.HighlyReccomBorder.Width = 160;
                                gQ44.HighlyReccomBorder.Width = 160;
                                UQ4L.LinkUnlockPro.Width = 150;
                                gQ44.LinkUnlockPro.Width = 150;
                                break;

                            // "cn" changes only the proIcon margins and the border widths.
                            // ItemName, TxtScanNotPer and LinkUnlockPro keep their existing
                            // values.
                            case "cn":
                                UQ4L.proIcon.Margin = new Thickness(190, 0, 10, 17);
                                gQ44.proIcon.Margin = new Thickness(40, 0, 10, 17);
                                UQ4L.HighlyReccomBorder.Width = 140;
                                gQ44.HighlyReccomBorder.Width = 140;
                                break;

                            case "de":
                                UQ4L.proIcon.Margin = new Thickness(150, 0, 10, 17);
                                // A zero Thickness removes any margin that ItemNameDetails already
                                // had.
                                UQ4L.ItemNameDetails.Margin = new Thickness(0, 0, 0, 0);
                                UQ4L.HighlyReccomBorder.Width = 130;
                                gQ44.HighlyReccomBorder.Width = 130;
                                break;

                            case "es":
                                UQ4L.proIcon.Margin = new Thickness(120, 0, 10, 17);
                                UQ4L.ItemName.Margin = new Thickness(15, 0, 0, 15);
                                UQ4L.TxtScanNotPer.Margin = new Thickness(15, 0, 0, 0);
                                UQ4L.ItemNameDetails.Margin = new Thickness(0, 0, 0, 0);
                                gQ44.proIcon.Margin = new Thickness(120, 0, 10, 17);
                                UQ4L.HighlyReccomBorder.Width = 140;
                                gQ44.HighlyReccomBorder.Width = 140;
                                break;

                            case "fr":
                                UQ4L.proIcon.Margin = new Thickness(170, 0, 10, 17);
                                gQ44.proIcon.Margin = new Thickness(110, 0, 10, 17);
                                UQ4L.HighlyReccomBorder.Width = 140;
                                gQ44.HighlyReccomBorder.Width = 140;
                                break;

                            case "it":
                                UQ4L.proIcon.Margin = new Thickness(120, 0, 10, 17);
                                UQ4L.ItemName.Margin = new Thickness(5, 0, 0, 15);
                                UQ4L.TxtScanNotPer.Margin = new Thickness(5, 0, 0, 0);
                                UQ4L.ItemNameDetails.Margin = new Thickness(0, 0, 0, 0);
                                break;

                            // "ja" is the only case that changes font sizes. It also sets a bottom
                            // margin of 10 on ItemNameDetails, where "de", "es", "it" and "pt" use
                            // zero.
                            case "ja":
                                gQ44.proIcon.Margin = new Thickness(190, 0, 10, 17);
                                UQ4L.proIcon.Margin = new Thickness(50, 0, 10, 17);
                                UQ4L.ItemNameDetails.FontSize = 11;
                                UQ4L.ItemNameDetails.Margin = new Thickness(0, 0, 0, 10);
                                UQ4L.LinkUnlockPro.Width = 140;
                                gQ44.LinkUnlockPro.Width = 140;
                                UQ4L.LinkUnlockPro.FontSize = 13;
                                gQ44.LinkUnlockPro.FontSize = 13;
                                break;

                            // Only gQ44's proIcon is moved. UQ4L keeps its earlier margin.
                            case "ko":
                                gQ44.proIcon.Margin = new Thickness(60, 0, 10, 17);
                                break;

                            case "nl":
                                gQ44.proIcon.Margin = new Thickness(50, 0, 10, 17);
                                break;

                            case "pt":
                                // The right margin here is 0, while every other proIcon margin in
                                // this method uses 10.
                                UQ4L.proIcon.Margin = new Thickness(125, 0, 0, 17);
                                UQ4L.ItemName.Margin = new Thickness(15, 0, 0, 15);
                                UQ4L.TxtScanNotPer.Margin = new Thickness(15, 0, 0, 0);
                                UQ4L.ItemNameDetails.Margin = new Thickness(0, 0, 0, 0);
                                gQ44.proIcon.Margin = new Thickness(80, 0, 10, 17);
                                UQ4L.HighlyReccomBorder.Width = 140;
                                gQ44.HighlyReccomBorder.Width = 140;
                                break;

                            case "ru":
                                UQ4L.proIcon.Margin = new Thickness(120, 0, 10, 17);
                                gQ44.proIcon.Margin = new Thickness(60, 0, 10, 17);
                                break;

                            // The case compares the whole string including the hyphen, so values
                            // such as "zh" or "zh_tw" match no case.
                            case "zh-tw":
                                UQ4L.proIcon.Margin = new Thickness(200, 0, 10, 17);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception part way through a case leaves the assignments made before it in
                // place, so the layout can end up partly adjusted.
                NQ4T.HcS("-----changesProIconPosition------", ex.Message);
            }
        }



        /// <summary>
        /// Runs the same null check and "en" check as AQZb, then sets the margin, font size and
        /// sometimes wrapping and width of the rescan, stop and clean text elements and their icons
        /// on mQ4X. Unlike AQZb, it changes nothing before the switch, so an unlisted code leaves
        /// every element as it was.
        /// </summary>
        public void WQZM()
        {
            //junk
            try
            {
                // A null result skips every change in this method.
                if (cQUb.MQUf.yQf7() != null)
                {
                    // The lowercased comparison treats any casing of "en" as "en", and a null code
                    // throws into the catch block.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != "en")
                    {
                        // There is no default branch. A code that is not listed, such as "zh"
                        // without "-tw", changes nothing.
                        switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                        {
                            case "cs":
                                // Both the rescan text and its icon get a left inset of 15, so the
                                // two stay aligned.
                                mQ4X.JunkRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 16;
                                // TextWrapping breaks lines only when the element's width is
                                // limited. In this method every Wrap is set together with a fixed
                                // Width, here 165, and that width is what causes the wrapping.
                                mQ4X.JunkRescanNowText.TextWrapping = TextWrapping.Wrap;
                                mQ4X.JunkRescanNowText.Width = 165;
                                mQ4X.JunkStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 16;
                                mQ4X.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                mQ4X.JunkStopScanText.Width = 165;
                                break;

                            // "cn" is the first case that also changes JunkCleanNowText and
                            // DeleteIcon. "cs" leaves both as they were.
                            case "cn":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 15;
                                mQ4X.JunkStopScanText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 15;
                                mQ4X.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.JunkCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkCleanNowText.FontSize = 20;
                                mQ4X.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;

                            case "de":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                // Here the icon's left margin (8) differs from its text's margin
                                // (5). In "cs" both use 15.
                                mQ4X.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 14;
                                mQ4X.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 14;
                                mQ4X.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                // Only the stop text wraps for "de", with a width of 145. The
                                // rescan text keeps its existing wrapping and width.
                                mQ4X.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                mQ4X.JunkStopScanText.Width = 145;
                                break;

                            case "es":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 15;
                                mQ4X.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 15;
                                mQ4X.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                // "es" sets the clean text to font size 20, the same value as "cn"
                                // and "fr".
                                mQ4X.JunkCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.JunkCleanNowText.FontSize = 20;
                                mQ4X.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;

                            case "fr":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 18;
                                // "fr" wraps both the rescan and the stop text at width 120, the
                                // narrowest width in this method, while using font size 18.
                                mQ4X.JunkRescanNowText.TextWrapping = TextWrapping.Wrap;
                                mQ4X.JunkRescanNowText.Width = 120;
                                mQ4X.JunkStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 18;
                                mQ4X.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                mQ4X.JunkStopScanText.Width = 120;
                                mQ4X.JunkCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                                mQ4X.JunkCleanNowText.FontSize = 20;
                                mQ4X.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;

                            // "it" changes only the rescan and stop elements, with font size 18
                            // for one and 17 for the other.
                            case "it":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 18;
                                mQ4X.JunkStopScanText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 17;
                                break;

                            case "ja":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 16;
                                mQ4X.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 16;
                                mQ4X.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                // For "ja" the clean text is set to 13, the smallest clean font
                                // size in this method, and its icon margin is reduced to 5.
                                mQ4X.JunkCleanNowText.FontSize = 13;
                                mQ4X.DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                                break;

                            case "ko":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 15;
                                mQ4X.JunkStopScanText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 15;
                                // Only the stop text wraps for "ko", with a width of 130, the same
                                // as in "nl" and "pt".
                                mQ4X.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                mQ4X.JunkStopScanText.Width = 130;
                                break;

                            case "nl":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 18;
                                mQ4X.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 16;
                                mQ4X.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                mQ4X.JunkStopScanText.Width = 130;
                                // "nl" sets all three text elements and all three icons.
                                mQ4X.JunkCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkCleanNowText.FontSize = 17;
                                mQ4X.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;

                            case "pt":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 15;
                                mQ4X.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                // The stop text and stop icon both get a left margin of 15, while
                                // the rescan pair uses 5 and 8.
                                mQ4X.JunkStopScanText.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkStopScanText.FontSize = 16;
                                mQ4X.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkStopScanText.TextWrapping = TextWrapping.Wrap;
                                mQ4X.JunkStopScanText.Width = 130;
                                break;

                            case "ru":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 15;
                                mQ4X.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                                mQ4X.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                // For "ru" the stop text font size (18) is larger than the rescan
                                // font size (15), but no wrapping is set.
                                mQ4X.JunkStopScanText.FontSize = 18;
                                mQ4X.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkCleanNowText.FontSize = 18;
                                mQ4X.DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                                break;

                            case "zh-tw":
                                mQ4X.JunkRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                                mQ4X.JunkRescanNowText.FontSize = 18;
                                mQ4X.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                // "zh-tw" reduces the stop text to 13 and does not change the
                                // clean text or the delete icon.
                                mQ4X.JunkStopScanText.FontSize = 13;
                                mQ4X.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                                mQ4X.JunkStopScanText.Margin = new Thickness(10, 0, 0, 0);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch works the same way as in AQZb: changes made before the exception stay,
                // and only the message reaches NQ4T.HcS along with this method's marker string.
                NQ4T.HcS("------MainWindowExtendJunk-----", ex.Message);
            }
        }

   

    }
}
