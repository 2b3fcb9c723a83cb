/*
 * Tunes the layout of the rescan, stop and clean controls on two views of the BQ6F window, one
 * method per view: jQZW works on bQ4P's Temp* text blocks and icons, YQZS on xQ42's RCP* text
 * blocks and icons. Each method reads a string through cQUb.MQUf.yQf7().KQUz(), lower-cases it,
 * skips one excluded value, and walks an if/else chain that applies the first matching set of
 * margins, font sizes, wrapping and widths. Nothing is reset between calls, so any property a
 * branch leaves alone keeps its earlier value. Exceptions go to NQ4T.HcS with their message
 * instead of reaching the caller.
 */
using System;
using System.Windows;

namespace aQ6A
{
    public partial class BQ6F : Window
    {
        #region VMR & QCMR

        /// <summary>
        /// Changes only bQ4P's TempRescanNowText, TempStopScanText, TempCleanNowText, RescanIcon,
        /// StopIcon and DeleteIcon, and returns nothing. bQ4P and those elements must already exist
        /// when this runs; a null one throws on the first write to it, which the catch below
        /// absorbs.
        /// </summary>
        public void jQZW()
        {
            // The lookups through cQUb.MQUf and every property write sit inside this try. A
            // failure hands the exception's message to NQ4T.HcS, so the method never throws to its
            // caller, but any assignments made before the failure stay applied, leaving the layout
            // partly changed.
            try
            {
                // When yQf7() returns null the method ends without touching any control. yQf7() is
                // called again on the following lines rather than kept in a local, so each call
                // reads whatever it returns at that moment.
                if (cQUb.MQUf.yQf7() != null)
                {
                    // Only the setting is lowered; the string from kNU2.mNU2.oNU2 is compared as
                    // returned, so it can only match if it is itself lower case. When the setting
                    // equals this value, no branch runs and the controls keep their current
                    // layout. If KQUz() returns null, ToLower throws and control passes to the
                    // catch.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != kNU2.mNU2.oNU2("アステカ文字『景川王各至止』'\u0399\u039d\u0393P 臥芦嬅浛硎獔癐箰粐羐詟"))
                    {
                        // Kept in a local so the whole chain below compares one value. ToLower()
                        // follows the current culture's casing rules, so the same raw setting can
                        // lower-case differently under another culture and miss every branch.
                        string setting = cQUb.MQUf.yQf7().KQUz().ToLower();
                        // Branches are tried top to bottom and the first equal string wins. If
                        // none matches, no property changes at all. String == is ordinal, so a
                        // value that differs by a space or an accent falls through every branch.
                        if (setting == kNU2.mNU2.oNU2("牃牏牉气気灿芸駳驏駬鬗墿壧奸奸妿ṭṺ浪瀮瀵搶摬敨嬊嬌媪"))
                        {
                            // Thickness(15, 0, 0, 0) takes left, top, right and bottom in that
                            // order. Every Margin in this file is therefore a left-only indent,
                            // here 15 units before both the rescan text and its icon.
                            bQ4P.TempRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 16;
                            // Wrap together with a fixed Width of 165 makes a long label break
                            // onto extra lines within 165 units instead of growing wider. The same
                            // pairing is applied to the stop label a few lines down.
                            bQ4P.TempRescanNowText.TextWrapping = TextWrapping.Wrap;
                            bQ4P.TempRescanNowText.Width = 165;
                            bQ4P.TempStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 16;
                            bQ4P.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                            bQ4P.TempStopScanText.Width = 165;
                        }
                        else if (setting == kNU2.mNU2.oNU2("しきれフ姅帜岉岉艉両塅𡝻竅穅罅窅鑅区稅簅螅訅鴅袅闅舅筅羅褅諅牅兆壞奜妞媞属忞怞愞應型刞呞"))
                        {
                            // Tighter 5-unit indents and 15-point text for both rescan and stop.
                            // Unlike the previous branch, this one also sets the clean label and
                            // the delete icon.
                            bQ4P.TempRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 15;
                            bQ4P.TempStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 15;
                            bQ4P.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                            // The clean label gets 20-point text, larger than the rescan and stop
                            // labels here. Branches that skip these three lines leave the clean
                            // label and DeleteIcon at whatever values an earlier call set.
                            bQ4P.TempCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempCleanNowText.FontSize = 20;
                            bQ4P.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("まじのやつみじくないだいはくもそれからさよならなちゃったジコくなくなくならないよことなんかぜんぜそんなじゃ"))
                        {
                            // Rescan text and RescanIcon get different left indents in this
                            // branch, 5 and 8 units, rather than one shared value.
                            bQ4P.TempRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 14;
                            bQ4P.TempStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 14;
                            bQ4P.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            // Only the stop label wraps here, within 145 units. The rescan label's
                            // TextWrapping and Width are not touched, so values set by an earlier
                            // call remain in effect.
                            bQ4P.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                            bQ4P.TempStopScanText.Width = 145;
                        }
                        else if (setting == kNU2.mNU2.oNU2("年残研悪去悪価肉晴恋肉恋"))
                        {
                            // Rescan text is indented 5 while RescanIcon gets 10. The stop text
                            // and StopIcon share a 10-unit indent, and both labels use 15 points.
                            bQ4P.TempRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 15;
                            bQ4P.TempStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 15;
                            bQ4P.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            // Same 20-point size and 15-unit DeleteIcon indent as the second
                            // branch, but the clean label's own indent is 5 instead of 10.
                            bQ4P.TempCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.TempCleanNowText.FontSize = 20;
                            bQ4P.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("べんとうしたいばっふりいだんなに"))
                        {
                            // Rescan and stop both get 18 points, the largest size they receive in
                            // this chain, paired with the narrowest wrap width, 120 units.
                            bQ4P.TempRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 18;
                            // At 18 points in a 120-unit box, fewer characters fit per line than
                            // at 16 points in the 165-unit box of the first branch, so the same
                            // label breaks onto a new line sooner.
                            bQ4P.TempRescanNowText.TextWrapping = TextWrapping.Wrap;
                            bQ4P.TempRescanNowText.Width = 120;
                            bQ4P.TempStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 18;
                            bQ4P.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                            bQ4P.TempStopScanText.Width = 120;
                            bQ4P.TempCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                            bQ4P.TempCleanNowText.FontSize = 20;
                            bQ4P.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("べんそしらんふりめんといねばよえどかわだこきみなどやまゃももきり"))
                        {
                            // Only the rescan and stop elements change in this branch. The stop
                            // text is one point smaller than the rescan text, 17 against 18.
                            bQ4P.TempRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 18;
                            bQ4P.TempStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 17;
                        }
                        else if (setting == kNU2.mNU2.oNU2("し霱裼艃勋咋砖、一七万三人上川不下久丸与丹及之"))
                        {
                            // Font size is set before RescanIcon's margin here, unlike most
                            // branches. The order does not matter, because each line writes a
                            // different property of a different element.
                            bQ4P.TempRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 16;
                            bQ4P.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 16;
                            bQ4P.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            // At 13 points this is the smallest clean-label size in the chain. It
                            // is paired with 5-unit indents for both the label and DeleteIcon.
                            bQ4P.TempCleanNowText.FontSize = 13;
                            bQ4P.DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("屮々廆袰贆輺邔鄔醔釔鋔鉔鍋铔镙错鏙閙門阆韆順顆駆騆鬆魆鮆鯆鰆鴆鶆鷆鹆麆鼆齆𠆆𡆆𢆆𤆆𨆆𩆆𪆆𫆆𬆆"))
                        {
                            // RescanIcon at 10 and StopIcon at 15 are indented further than their
                            // labels, which both sit at 5.
                            bQ4P.TempRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 15;
                            bQ4P.TempStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 15;
                            // The stop label wraps at 130 units. The rescan label's wrapping and
                            // width are left as they were.
                            bQ4P.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                            bQ4P.TempStopScanText.Width = 130;
                        }
                        else if (setting == kNU2.mNU2.oNU2("れゐゑん吃吁呉呍呎呏呓呔呕呖呗呙呚呛呜呝呞"))
                        {
                            // Rescan gets an 18-point label with a 10-unit indent for both text
                            // and icon. The stop label is 16 points, indented 15 and wrapped at
                            // 130. The clean label is 17 points.
                            bQ4P.TempRescanNowText.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 18;
                            bQ4P.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 16;
                            bQ4P.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                            bQ4P.TempStopScanText.Width = 130;
                            bQ4P.TempCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempCleanNowText.FontSize = 17;
                            bQ4P.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("年残研悪去悪価来念"))
                        {
                            // Rescan text is indented 5 and its icon 8. The stop text and icon
                            // move to 15, and the stop label wraps at 130 units.
                            bQ4P.TempRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 15;
                            bQ4P.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                            bQ4P.TempStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 16;
                            bQ4P.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.TextWrapping = TextWrapping.Wrap;
                            bQ4P.TempStopScanText.Width = 130;
                        }
                        else if (setting == kNU2.mNU2.oNU2("こまきじょただいなそごやんほどき"))
                        {
                            // Both the stop and clean labels are 18 points here, with 10-unit
                            // indents for them and their icons. The rescan pair stays at 5.
                            bQ4P.TempRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.TempRescanNowText.FontSize = 15;
                            bQ4P.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                            bQ4P.TempStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 18;
                            bQ4P.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempCleanNowText.FontSize = 18;
                            bQ4P.DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("霱裨裰裸吻吲吴吺吼告吽吾吿呀呃呄呇呈呉呋呌呍呏"))
                        {
                            // This is the last branch, so a setting that has not matched by here
                            // changes nothing. It sets the rescan label to 18 points and the stop
                            // label to 13.
                            bQ4P.TempRescanNowText.FontSize = 18;
                            bQ4P.TempRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            bQ4P.TempStopScanText.FontSize = 13;
                            bQ4P.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            bQ4P.TempStopScanText.Margin = new Thickness(10, 0, 0, 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //Display the notification modal if any errors occurred
                NQ4T.HcS(kNU2.mNU2.oNU2("祶示祶祶祶示祶祶示示示示祶祶示祶示祶"), ex.Message);
               
            }
        }

        /// <summary>
        /// Mirrors jQZW for xQ42, writing RCPRescanNowText, RCPStopText, RCPCleanNowText and xQ42's
        /// RescanIcon, StopIcon and DeleteIcon. Many branches reuse jQZW's numbers, but not all:
        /// the eighth sets a 15-unit stop indent and 16 points where jQZW uses 5 and 15. The
        /// compared strings are separate literals, so editing one chain leaves the other unchanged.
        /// </summary>
        public void YQZS()
        {
            // As in jQZW, every failure, including a null xQ42 or a null control, ends in the
            // catch. There NQ4T.HcS gets the exception's message, and assignments already made
            // stay in place.
            try
            {
                // No object from yQf7() means no layout changes. Each later call to yQf7() fetches
                // the value again rather than reusing this one.
                if (cQUb.MQUf.yQf7() != null)
                {
                    // A matching excluded value skips the whole chain. As before, only the setting
                    // is lower-cased, so the produced string must already be lower case to match.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != kNU2.mNU2.oNU2("宷春嫫嫫娯嫚嫽娯娯恴嫫嫚娯恴娯寷"))
                    {
                        // This single lowered copy is what every branch below compares against. It
                        // uses the current culture's casing.
                        string setting = cQUb.MQUf.yQf7().KQUz().ToLower();
                        // First equal string wins, and unmatched settings leave xQ42's controls
                        // untouched.
                        if (setting == kNU2.mNU2.oNU2("象象縯縯謥罗袜𥓪𧕍驓鸍駊騎舦蛼薅贋蹾馁簠豂莜啸粇蓸赅瘼婯鍐癋筇袶鰴緪妗杮"))
                        {
                            // The rescan and stop labels both get a 15-unit indent and 16 points,
                            // and both wrap within 165 units.
                            xQ42.RCPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 16;
                            xQ42.RCPRescanNowText.TextWrapping = TextWrapping.Wrap;
                            xQ42.RCPRescanNowText.Width = 165;
                            xQ42.RCPStopText.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 16;
                            xQ42.RCPStopText.TextWrapping = TextWrapping.Wrap;
                            xQ42.RCPStopText.Width = 165;
                        }
                        else if (setting == kNU2.mNU2.oNU2("裳裲裵夃外奄夋夛夙夛奪夙奪夎外外夎奪夎夙夋詳訳訲訳訳訳訳諜諏訳諏訳対態態態態態態"))
                        {
                            // All rescan and stop elements get 5-unit indents and 15 points. The
                            // clean group is set too.
                            xQ42.RCPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 15;
                            xQ42.RCPStopText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 15;
                            xQ42.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                            // The clean label is 20 points with a 10-unit indent, and DeleteIcon
                            // gets 15. Branches without these lines keep the clean group's earlier
                            // values.
                            xQ42.RCPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPCleanNowText.FontSize = 20;
                            xQ42.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("裴裻裳夏外奆奃夞外奆奃奆夛奃外"))
                        {
                            // RescanIcon's 8 differs from its label's 5. Only the stop label
                            // wraps, at 145 units.
                            xQ42.RCPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 14;
                            xQ42.RCPStopText.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 14;
                            xQ42.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPStopText.TextWrapping = TextWrapping.Wrap;
                            xQ42.RCPStopText.Width = 145;
                        }
                        else if (setting == kNU2.mNU2.oNU2("裳裲裵夃外夋来"))
                        {
                            // The rescan icon is indented 10 against its label's 5. The clean
                            // label is indented 5, half the second branch's 10.
                            xQ42.RCPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 15;
                            xQ42.RCPStopText.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 15;
                            xQ42.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RCPCleanNowText.FontSize = 20;
                            xQ42.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("ことざねつかのまのあそびなりせばあるがでらんものえどかわだこきみな"))
                        {
                            // 18-point rescan and stop labels wrap in 120-unit boxes, so they
                            // break sooner than the 16-point, 165-unit labels of the first branch.
                            xQ42.RCPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 18;
                            xQ42.RCPRescanNowText.TextWrapping = TextWrapping.Wrap;
                            xQ42.RCPRescanNowText.Width = 120;
                            xQ42.RCPStopText.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 18;
                            xQ42.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.TextWrapping = TextWrapping.Wrap;
                            xQ42.RCPStopText.Width = 120;
                            xQ42.RCPCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                            xQ42.RCPCleanNowText.FontSize = 20;
                            xQ42.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("こときごなにんつすくじめひりべんんぁあうけおがキグシジチヂヅデド"))
                        {
                            // Only the rescan and stop elements change. The stop label is 17
                            // points, one below the rescan label's 18.
                            xQ42.RCPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 18;
                            xQ42.RCPStopText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 17;
                        }
                        else if (setting == kNU2.mNU2.oNU2("裲裵裳裻裿冃冇冈冉冏冐冑冒冓冔冕冖冗冘冚冝冞冡冣冦冧冨冩冪冫冬冭冮冯冰冱冲决冴况冶冷冸冹冺冻"))
                        {
                            // The clean label drops to 13 points with 5-unit indents for it and
                            // DeleteIcon. Rescan stays at 16 points with a 15-unit indent.
                            xQ42.RCPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 16;
                            xQ42.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 16;
                            xQ42.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RCPCleanNowText.FontSize = 13;
                            xQ42.DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("しキれフ魄鬾鰾骾餾饾飾颾鞍鑚鑵鐾醾醿酛酟酳釾釿鈒鈟鈶銾鋾錑錟鍗鍴鍿鎿鏾鏿閏閥開"))
                        {
                            // The stop text and StopIcon are indented 15, and the 16-point stop
                            // label wraps at 130 units. The rescan label is not given a width.
                            xQ42.RCPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 15;
                            xQ42.RCPStopText.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 16;
                            xQ42.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.TextWrapping = TextWrapping.Wrap;
                            xQ42.RCPStopText.Width = 130;
                        }
                        else if (setting == kNU2.mNU2.oNU2("れやいやゆよろわをんんたたたたたたたたたたたたたたたたたたただたたたたたたたた"))
                        {
                            // The rescan pair is indented 10 at 18 points. The stop label is 16
                            // points, indented 15 and wrapped at 130. The clean label is 17
                            // points.
                            xQ42.RCPRescanNowText.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 18;
                            xQ42.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPStopText.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 16;
                            xQ42.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.TextWrapping = TextWrapping.Wrap;
                            xQ42.RCPStopText.Width = 130;
                            xQ42.RCPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPCleanNowText.FontSize = 17;
                            xQ42.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("裳外夋から問懸鼠"))
                        {
                            // The rescan icon's 8 differs from its label's 5. The stop label wraps
                            // at 130 with a 15-unit indent.
                            xQ42.RCPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 15;
                            xQ42.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                            xQ42.RCPStopText.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 16;
                            xQ42.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.TextWrapping = TextWrapping.Wrap;
                            xQ42.RCPStopText.Width = 130;
                        }
                        else if (setting == kNU2.mNU2.oNU2("べんとやしらふりめんといねばよえどかわだじけこぎごきぎがぐひびびねかんくしらだきうつつんと"))
                        {
                            // The stop and clean labels are both 18 points with 10-unit indents,
                            // and all three icons follow their labels' indents.
                            xQ42.RCPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RCPRescanNowText.FontSize = 15;
                            xQ42.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                            xQ42.RCPStopText.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 18;
                            xQ42.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPCleanNowText.FontSize = 18;
                            xQ42.DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                        }
                        else if (setting == kNU2.mNU2.oNU2("年残研悪去悪価肉晴恋肉"))
                        {
                            // In this final branch the rescan label is 18 points and the stop
                            // label 13. A setting that reaches past this point changes nothing.
                            xQ42.RCPRescanNowText.FontSize = 18;
                            xQ42.RCPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            xQ42.RCPStopText.FontSize = 13;
                            xQ42.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            xQ42.RCPStopText.Margin = new Thickness(10, 0, 0, 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //Display the notification modal if any errors occurred
                NQ4T.HcS(kNU2.mNU2.oNU2("縯縚縯縯縯縚縯縯縚縚縚縚縯縯縚縯縚縯"), ex.Message);

            }
        }
       
        #endregion VMR & QCMR

    }
}
