/*
 * Adjusts margins, font sizes, text wrapping and widths of scan-screen controls for each
 * non-English language code, so that translated captions and headers fit their places. Both
 * methods read a code from LPAW.iPAd().VPAI(), lowercase it, and change nothing when the provider
 * returns null, when the code is "en", or when the code is not listed. pPqy tunes the controls
 * reached through DPOF and through the item boxes tPOp, CPOn, OPO9, fPOj, uPOs and KPO4, while
 * NPqu tunes only uPOs. For every shown case the two methods never set the same property of the
 * same control, so calling them in either order gives the same layout. Each method catches any
 * exception and passes its message to IP12.gek.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IPAP;
using sPpA;
using ieA;
using LPpX;
using WPpH;
using System.Security.Principal;

namespace UP29
{
    public partial class vP2g : Window
    {

        /*
         * MULTILINGUAL FIX FUNCTIONS
         */
        public void pPqy()
        {
            // Only absolute values are assigned, so running this twice gives the same layout as
            // running it once, and no branch restores earlier values: switching to "en" or an
            // unlisted code afterwards leaves the adjustments already made in place.
            try
            {
                // The null check covers only the object returned by iPAd(); if VPAI() itself
                // returned null, the ToLower call would throw and control would go to the catch
                // below. iPAd() is called again for the switch, so it runs up to three times per
                // call.
                if ((LPAW.iPAd() != null) && (LPAW.iPAd().VPAI().ToLower() != "en"))
                {
                    // Case labels have to be lowercase because the code is lowercased before
                    // matching; the label "ptbr" has no separator, so a code written as "pt-br"
                    // reaches the default case and changes nothing.
                    switch (LPAW.iPAd().VPAI().ToLower())
                    {
                        case "ptbr":

                            // Thickness arguments are left, top, right, bottom, so (15, 0, 0, 0)
                            // is a 15-unit left margin and nothing else; the rescan icon gets the
                            // same left offset as its caption.
                            DPOF.RescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 18;
                            // Wrap only breaks text at a width limit, and the fixed Width of 120
                            // supplies that limit: a caption wider than 120 units continues on a
                            // second line.
                            DPOF.RescanNowText.TextWrapping = TextWrapping.Wrap; DPOF.RescanNowText.Width = 120;

                            DPOF.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 18;
                            DPOF.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopScanText.TextWrapping = TextWrapping.Wrap;
                            DPOF.StopScanText.Width = 120;

                            // The lower and upper clean captions get identical values, and so do
                            // their two delete icons; the other branches that touch one of these
                            // pairs also keep the two halves matched.
                            DPOF.CleanNowText.Margin = new Thickness(8, 0, 0, 0);
                            DPOF.CleanNowText.FontSize = 20;
                            DPOF.DeleteIconBottom.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.CleanNowTextUpper.Margin = new Thickness(8, 0, 0, 0);
                            DPOF.CleanNowTextUpper.FontSize = 20;
                            DPOF.DeleteIconUp.Margin = new Thickness(15, 0, 0, 0);

                            // ScanHeader2 and ScanHeader3 are placed only through their right
                            // margins here; 30 and 125 are the values for this language, and other
                            // cases use between 3 and 48 for the first and between 100 and 130 for
                            // the second.
                            DPOF.ScanHeader2.Margin = new Thickness(0, 0, 30, 0); // "ANÁLISE"
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 125, 0); // "EM ANDAMENTO"

                            // Only the left margin of the detail text moves here; its font size is
                            // left as it was for this language.
                            CPOn.ItemNameDetails.Margin = new Thickness(16, 0, 0, 0); // CrapFilesBox.
                            tPOp.ItemNameDetails.Margin = new Thickness(16, 0, 0, 0);
                            break;

                        case "es":

                            DPOF.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 15;

                            DPOF.StopScanText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 15;
                            DPOF.StopIcon.Margin = new Thickness(10, 0, 0, 0);

                            DPOF.CleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.CleanNowText.FontSize = 20;
                            DPOF.DeleteIconBottom.Margin = new Thickness(15, 0, 0, 0);
                            
                            DPOF.CleanNowTextUpper.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.CleanNowTextUpper.FontSize = 20;
                            DPOF.DeleteIconUp.Margin = new Thickness(15, 0, 0, 0);

                            DPOF.ScanHeader2.Margin = new Thickness(0, 0, 30, 0); // "ANALIZANDO"
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 115, 0); // "EN PROGRESO"

                            // The detail text of tPOp and OPO9 drops to font size 12, and each
                            // gets its own margin: tPOp is pushed down by a top margin of 10,
                            // while OPO9 gets a bottom margin of 2.
                            tPOp.ItemNameDetails.FontSize = 12; 
                            OPO9.ItemNameDetails.FontSize = 12; 
                            tPOp.ItemNameDetails.Margin = new Thickness(16, 10, 0, 0); 
                            OPO9.ItemNameDetails.Margin = new Thickness(16, 0, 0, 2); 
                            // CPOn's detail margin is assigned again a few lines below; the later
                            // value, (16, 0, 0, 8), is the one that stays.
                            CPOn.ItemNameDetails.Margin = new Thickness(16, 0, 0, 0); 

                            // alreadyHaveKey is positioned by its left margin alone, ranging from
                            // 140 for "sv" to 200 for "ru" and "ja"; the "ptbr" and "fi" branches
                            // leave it unchanged.
                            DPOF.alreadyHaveKey.Margin = new Thickness(170, 0, 0, 0);
                            CPOn.ItemNameDetails.FontSize = 12; 
                            CPOn.ItemNameDetails.Margin = new Thickness(16, 0, 0, 8); 
                            // KPO4 is the only control holder that is null-checked, so a null KPO4
                            // skips just this margin. A null DPOF, tPOp, CPOn, OPO9, fPOj or uPOs
                            // throws instead, and the catch ends the branch with the assignments
                            // made before it still applied.
                            if (KPO4 != null)
                            {
                                KPO4.ItemName.Margin = new Thickness(16, 0, 0, 2);
                            }
                            // ScanHeaderText size depends on the language: 16 for "ru", 18 for
                            // "es", "sv" and "de", and 20 for "ja"; other branches leave it alone.
                            DPOF.ScanHeaderText.FontSize = 18;
                            break;

                        // Here only the stop caption wraps, at 130 units; the rescan caption gets
                        // a smaller font of 15 instead of a fixed width.
                        case "it":

                            DPOF.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 15;

                            DPOF.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 16;
                            DPOF.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopScanText.TextWrapping = TextWrapping.Wrap;
                            DPOF.StopScanText.Width = 130;

                            DPOF.ScanHeader2.Margin = new Thickness(0, 0, 25, 0); // "ANALISI"
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 130, 0); // "IN CORSO"

                            // The progress description shrinks to 12 here, and also for "ru" and
                            // "de"; "ja" takes it down to 11.
                            DPOF.ScanProgressDesc.FontSize = 12;

                            tPOp.ItemNameDetails.FontSize = 14; // TempFilesBox.
                            tPOp.ItemNameDetails.Margin = new Thickness(15, 8, 0, 0); // TempFilesBox.

                            fPOj.ItemNameDetails.FontSize = 13; // DownloadsBox.
                            fPOj.ItemNameDetails.Margin = new Thickness(15, 8, 0, 0); // DownloadsBox.

                            DPOF.alreadyHaveKey.Margin = new Thickness(160, 0, 0, 0);
                            break;

                        // Both action captions wrap at 165 units, the widest limit any branch
                        // uses, with font size 16.
                        case "ru":

                            DPOF.RescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 16;
                            DPOF.RescanNowText.TextWrapping = TextWrapping.Wrap; DPOF.RescanNowText.Width = 165;

                            DPOF.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 16;
                            DPOF.StopScanText.TextWrapping = TextWrapping.Wrap; DPOF.StopScanText.Width = 165;

                            // Unlike most branches, ScanHeader2 also gets a left margin of 18 next
                            // to a right margin of 48; the "da" branch uses the same two header
                            // margins.
                            DPOF.ScanHeader2.Margin = new Thickness(18, 0, 48, 0); // "ПРОВЕРКА"
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 115, 0); // "ИДЕТ"

                            // tPOp's title gets a bottom margin of 15 and its detail text moves to
                            // a left margin of 5, so both sit closer to the left edge than in
                            // branches using 15 or 16.
                            tPOp.ItemName.Margin = new Thickness(5, 0, 0, 15);
                            tPOp.ItemNameDetails.Margin = new Thickness(5, 0, 0, 2);
                            tPOp.ItemNameDetails.FontSize = 12;

                            DPOF.ScanProgressDesc.FontSize = 12;

                            DPOF.ScanHeaderText.FontSize = 16;

                            DPOF.alreadyHaveKey.Margin = new Thickness(200, 0, 0, 0);
                            break;


                        // Only the stop caption wraps, at 145 units; the rescan caption stays
                        // unwrapped with font size 14.
                        case "sv":

                            DPOF.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 14;

                            DPOF.StopScanText.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 14;
                            DPOF.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.StopScanText.TextWrapping = TextWrapping.Wrap;
                            DPOF.StopScanText.Width = 145;

                            DPOF.ScanHeader2.Margin = new Thickness(0, 0, 30, 0); // "SÖKNING"
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 115, 0); // "PÅGÅR"

                            DPOF.ScanHeaderText.FontSize = 18;
                            DPOF.alreadyHaveKey.Margin = new Thickness(140, 0, 0, 0);

                            break;

                        case "fr":

                            DPOF.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 15;
                            DPOF.RescanIcon.Margin = new Thickness(8, 0, 0, 0);

                            DPOF.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 16;
                            DPOF.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopScanText.TextWrapping = TextWrapping.Wrap;
                            DPOF.StopScanText.Width = 130;

                            // A right margin of only 5 places ScanHeader2 much nearer the right
                            // edge than the 25 to 48 used by the other branches that set one.
                            DPOF.ScanHeader2.Margin = new Thickness(0, 0, 5, 0); // "SCAN EN"
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 125, 0); // "COURS"

                            tPOp.ItemNameDetails.FontSize = 12;
                            CPOn.ItemNameDetails.FontSize = 12;

                            tPOp.ItemNameDetails.Margin = new Thickness(15, 0, 0, 0);

                            // uPOs is adjusted here in pPqy, because NPqu's "fr" branch makes no
                            // changes.
                            uPOs.ItemName.Margin = new Thickness(20, 0, 0, 15);
                            uPOs.ItemNameDetails.Margin = new Thickness(20, 10, 0, 0);
                            uPOs.ItemNameDetails.FontSize = 12;

                            DPOF.alreadyHaveKey.Margin = new Thickness(180, 0, 0, 0);

                            break;

                        // Danish settings reuse the "ru" header margins, and tPOp's title is the
                        // one item title enlarged here, to 17.
                        case "da":

                            DPOF.RescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 18;
                            DPOF.RescanIcon.Margin = new Thickness(15, 0, 0, 0);

                            tPOp.ItemName.FontSize = 17;

                            DPOF.StopScanText.FontSize = 14;
                            DPOF.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.StopScanText.Margin = new Thickness(5, 0, 0, 0);

                            DPOF.ScanHeader2.Margin = new Thickness(18, 0, 48, 0);
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 115, 0);

                            DPOF.alreadyHaveKey.Margin = new Thickness(150, 0, 0, 0);
                            break;

                        case "nl":

                            DPOF.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 15;
                            DPOF.RescanIcon.Margin = new Thickness(5, 0, 0, 0);

                            DPOF.StopScanText.Margin = new Thickness(10, 0, 0, 0);
                            // The stop caption gets font size 18, larger than the rescan caption's
                            // 15 in this branch.
                            DPOF.StopScanText.FontSize = 18;
                            DPOF.StopIcon.Margin = new Thickness(10, 0, 0, 0);

                            DPOF.CleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.CleanNowText.FontSize = 18;
                            DPOF.DeleteIconBottom.Margin = new Thickness(10, 0, 0, 0);

                            DPOF.CleanNowTextUpper.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.CleanNowTextUpper.FontSize = 18;
                            DPOF.DeleteIconUp.Margin = new Thickness(10, 0, 0, 0);

                            DPOF.ScanHeader2.Margin = new Thickness(20, 0, 48, 0); // "SCANNEN"
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 130, 0); // "BEZIG"

                            tPOp.ItemNameDetails.FontSize = 12; // Tijdelijke bestanden
                            OPO9.ItemNameDetails.FontSize = 12; // Windows Updates

                            // CPOn's size figure is set to 16 here and in the "ja" branch.
                            CPOn.ItemSize.FontSize = 16; 

                            DPOF.alreadyHaveKey.Margin = new Thickness(160, 0, 0, 0);

                            break;

                        // uPOs's title font is set here, while its margins and detail font for
                        // this language are set by NPqu; both methods must run for the full
                        // Norwegian layout.
                        case "no":

                            DPOF.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 18;

                            DPOF.StopScanText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 16;

                            DPOF.ScanHeader2.Margin = new Thickness(0, 0, 3, 0); // "SKANNING"
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 120, 0); // "PÅGÅR"

                            DPOF.alreadyHaveKey.Margin = new Thickness(150, 0, 0, 0);

                            uPOs.ItemName.FontSize = 17; // "FILSTØRRELSE"

                            CPOn.ItemNameDetails.Margin = new Thickness(16, 0, 0, 10); // CrapFilesBox.
                            fPOj.ItemNameDetails.Margin = new Thickness(16, 0, 0, 10); // DownloadsBox.

                            break;

                        case "de":

                            DPOF.RescanNowText.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 18;
                            DPOF.RescanIcon.Margin = new Thickness(10, 0, 0, 0);

                            DPOF.StopScanText.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 16;
                            DPOF.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.StopScanText.TextWrapping = TextWrapping.Wrap;
                            DPOF.StopScanText.Width = 130;

                            DPOF.CleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.CleanNowText.FontSize = 17;
                            DPOF.DeleteIconBottom.Margin = new Thickness(15, 0, 0, 0);

                            DPOF.CleanNowTextUpper.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.CleanNowTextUpper.FontSize = 17;
                            DPOF.DeleteIconUp.Margin = new Thickness(15, 0, 0, 0);

                            // ScanHeader2 gets a left margin of 25 and no right margin, the
                            // reverse of most branches.
                            DPOF.ScanHeader2.Margin = new Thickness(25, 0, 0, 0);
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 115, 0);

                            CPOn.ItemNameDetails.FontSize = 12;
                            tPOp.ItemNameDetails.FontSize = 12;
                            DPOF.ScanHeaderText.FontSize = 18; // "DATEISUCHE"
                            DPOF.ScanProgressDesc.FontSize = 12;

                            DPOF.alreadyHaveKey.Margin = new Thickness(170, 0, 0, 0);
                            // alreadyHaveKey's font size and ExportLog's font size are changed
                            // only in this branch.
                            DPOF.alreadyHaveKey.FontSize = 12;

                            DPOF.ExportLog.FontSize = 12;

                            uPOs.ItemNameDetails.FontSize = 13; // "Größe der..."
                            uPOs.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5); // "Größe der..."

                            break;

                        case "fi":

                            // Finnish keeps ScanHeader2's existing margin and moves only
                            // ScanHeader3; alreadyHaveKey stays unchanged as well.
                            DPOF.RescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 15;

                            DPOF.StopScanText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 15;
                            DPOF.StopIcon.Margin = new Thickness(5, 0, 0, 0);

                            DPOF.CleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.CleanNowText.FontSize = 20;
                            DPOF.DeleteIconBottom.Margin = new Thickness(15, 0, 0, 0);

                            DPOF.CleanNowTextUpper.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.CleanNowTextUpper.FontSize = 20;
                            DPOF.DeleteIconUp.Margin = new Thickness(15, 0, 0, 0);

                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 125, 0);

                            tPOp.ItemNameDetails.FontSize = 12;
                            break;

                        // The Japanese branch shrinks the clean captions the most, to 13, and
                        // changes tPOp, CPOn, uPOs, fPOj and OPO9 but not KPO4.
                        case "ja":

                            DPOF.RescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            DPOF.RescanNowText.FontSize = 16;
                            DPOF.RescanIcon.Margin = new Thickness(15, 0, 0, 0);

                            DPOF.StopScanText.Margin = new Thickness(10, 0, 0, 0);
                            DPOF.StopScanText.FontSize = 14;
                            DPOF.StopIcon.Margin = new Thickness(10, 0, 0, 0);

                            DPOF.CleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.CleanNowText.FontSize = 13;
                            DPOF.DeleteIconBottom.Margin = new Thickness(5, 0, 0, 0);

                            DPOF.CleanNowTextUpper.Margin = new Thickness(5, 0, 0, 0);
                            DPOF.CleanNowTextUpper.FontSize = 13;
                            DPOF.DeleteIconUp.Margin = new Thickness(5, 0, 0, 0);

                            DPOF.ScanHeader2.Margin = new Thickness(0, 0, 30, 0);
                            DPOF.ScanHeader3.Margin = new Thickness(0, 0, 100, 0);
                            DPOF.ScanHeaderText.FontSize = 20;

                            tPOp.ItemName.FontSize = 14;
                            CPOn.ItemName.FontSize = 14;
                            DPOF.ScanProgressDesc.FontSize = 11;

                            tPOp.ItemNameDetails.FontSize = 12;
                            tPOp.ItemNameDetails.Margin = new Thickness(16, 5, 0, 0);

                            CPOn.ItemSize.FontSize = 16;
                            CPOn.ItemNameDetails.FontSize = 12;
                            CPOn.ItemNameDetails.Margin = new Thickness(16, 0, 0, 0);

                            DPOF.alreadyHaveKey.Margin = new Thickness(200, 0, 0, 0);

                            uPOs.ItemSize.FontSize = 16;
                            uPOs.ItemNameDetails.FontSize = 12;
                            uPOs.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5);

                            fPOj.ItemSize.FontSize = 16;
                            fPOj.ItemNameDetails.FontSize = 12;
                            fPOj.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5);

                            OPO9.ItemNameDetails.FontSize = 13;
                            OPO9.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5);
                            break;

                        
                        // Any other code, including an empty string, lands here and makes no
                        // changes.
                        default:
                            break;
                    }
                }
            }
            catch (Exception e23)
            {
                // An exception ends the switch at the failing assignment; assignments already made
                // in this run stay applied. The same label text is used in both methods, so the
                // label alone does not show which one failed.
                IP12.gek("Scan_Multilingual() ", e23.Message);
            }
        }
        /// <summary>
        /// A second pass that changes only uPOs, and only for "es", "ru", "sv" and "no"; the other
        /// listed codes have empty cases. It repeats the same null, "en" and lowercase checks as
        /// pPqy, and for every code the properties it sets differ from those pPqy sets.
        /// </summary>
        public void NPqu()
        {
            try
            {
                if ((LPAW.iPAd() != null) && (LPAW.iPAd().VPAI().ToLower() != "en"))
                {
                    switch (LPAW.iPAd().VPAI().ToLower())
                    {
                        case "ptbr":
                            break;

                        case "es":
                            // Spanish sets uPOs's title to 16 and its detail text to 12 with a top
                            // margin of 10; pPqy's "es" branch does not touch uPOs.
                            uPOs.ItemName.FontSize = 16; // "TAMAÑO DE ARCHIVOS"
                            uPOs.ItemNameDetails.FontSize = 12;
                            uPOs.ItemNameDetails.Margin = new Thickness(16, 10, 0, 0);
                            break;

                        case "it":
                            break;

                        case "ru":
                            // Same font sizes as the "es" branch, but the margins stay as they
                            // are.
                            uPOs.ItemName.FontSize = 16;
                            uPOs.ItemNameDetails.FontSize = 12;
                            break;

                        case "sv":
                            // Only the detail font changes for this language.
                            uPOs.ItemNameDetails.FontSize = 12; // "Filstorleken på filer och mappar som laddats ned..."
                            break;

                        case "fr":
                            break;

                        case "da":
                            break;

                        case "nl":
                            break;

                        case "no":
                            // Together with the title font of 17 set in pPqy's "no" branch, these
                            // margins give uPOs's title a 16-unit left and 15-unit bottom margin
                            // and its detail text a 16-unit left and 10-unit top margin.
                            uPOs.ItemName.Margin = new Thickness(16, 0, 0, 15);
                            uPOs.ItemNameDetails.Margin = new Thickness(16, 10, 0, 0); // "Filstorleken på filer og mapper lastet ned"
                            uPOs.ItemNameDetails.FontSize = 12; // "Filstorleken på filer..."
                            break;

                        case "de":
                            break;

                        case "fi":
                            break;

                        case "ja":
                            break;

                        // Codes not listed above leave uPOs unchanged.
                        default:
                            break;
                    }
                }
            }
            catch (Exception e23)
            {
                // The exception message goes to IP12.gek under the same label pPqy uses.
                IP12.gek("Scan_Multilingual() ", e23.Message);
            }
        }

    }
}
