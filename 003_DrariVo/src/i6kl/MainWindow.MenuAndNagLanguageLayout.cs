/*
 * Resizes text and moves controls in the main window and its two result panels, choosing values by
 * the lowercased code that gqNH.AqN5.rqZp().YqNf() returns. All three methods follow the same
 * path: check that rqZp() is not null, skip when the code is "en", then run a switch whose cases
 * assign fixed font sizes, widths, margins or wrapping. The button method works on controls of
 * this window. The two panel methods write into trayCountNag and traySegregatedCountNag, do
 * nothing until those fields hold objects, and so must run after the panels exist. No state is
 * kept between calls, and values are only written, never restored.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
namespace i6kl
{
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector 
    {
        /// <summary>
        /// Sets one font size for the six menu buttons for every code other than "en". Unlike the
        /// two panel methods, it first writes a common value and then lets the switch override it,
        /// so every non-English code, listed or not, ends with a size set here.
        /// </summary>
        private void OtherLangChanges_RightSliderTab()
        {

            // The calls that read the language code are also inside the try, so a throw from
            // rqZp(), YqNf() or ToLower() is logged below instead of leaving the method. Sizes
            // assigned before the throw stay in place.
            try
            {
                // rqZp() is called afresh in each check and again for the switch rather than being
                // stored; a null result here skips the whole method with no change.
                if (gqNH.AqN5.rqZp() != null)
                {
                    // Only the exact lowercased string "en" is skipped. For "en" the buttons keep
                    // whatever size they already have, which after an earlier run for another
                    // language is that language's size, because nothing here goes back to the
                    // markup value.
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {

                        // This is the baseline for every non-English code. The chained assignment
                        // runs right to left, so all six buttons get 15. Codes with no case below,
                        // for example "ja", end at 15, and listed codes overwrite it at once.
                        this.btnSetting.FontSize = this.btnRegisternow.FontSize = this.btnCheckforUpdate.FontSize = this.btnTechnicalSupport.FontSize = this.btnWebsite.FontSize = this.btnAboutUs.FontSize = 15;

                        // Both the guard and the switch lowercase the code, so a mixed-case value
                        // such as "PtBr" still reaches the "ptbr" case.
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            // Case labels are matched as exact strings, so a variant such as
                            // "pt-br" matches no case and keeps the baseline 15.
                            case "ptbr":
                                {
                                    // "ptbr" lowers all six buttons from the baseline 15 to 13.
                                    this.btnSetting.FontSize = this.btnRegisternow.FontSize = this.btnCheckforUpdate.FontSize = this.btnTechnicalSupport.FontSize = this.btnWebsite.FontSize = this.btnAboutUs.FontSize = 13;
                                    break;
                                }
                            case "ru":
                                {
                                    // "ru" gets 10 on all six buttons, the smallest uniform size
                                    // in this method.
                                    this.btnSetting.FontSize = this.btnRegisternow.FontSize = this.btnCheckforUpdate.FontSize = this.btnTechnicalSupport.FontSize = this.btnWebsite.FontSize = this.btnAboutUs.FontSize = 10;
                                    break;
                                }
                            // "sv" falls through into the "es" block, so both languages get 11 on
                            // all six buttons.
                            case "sv":
                            case "es":
                                {
                                    this.btnSetting.FontSize = this.btnRegisternow.FontSize = this.btnCheckforUpdate.FontSize = this.btnTechnicalSupport.FontSize = this.btnWebsite.FontSize = this.btnAboutUs.FontSize = 11;
                                    break;
                                }
                            // "it" and "fr" share one block and end at 12.
                            case "it":
                            case "fr":
                                {
                                    this.btnSetting.FontSize = this.btnRegisternow.FontSize = this.btnCheckforUpdate.FontSize = this.btnTechnicalSupport.FontSize = this.btnWebsite.FontSize = this.btnAboutUs.FontSize = 12;
                                    break;
                                }
                            // "nl" and "fi" get the same 13 as "ptbr", in a block of their own.
                            case "nl":
                            case "fi":
                                {
                                    this.btnSetting.FontSize = this.btnRegisternow.FontSize = this.btnCheckforUpdate.FontSize = this.btnTechnicalSupport.FontSize = this.btnWebsite.FontSize = this.btnAboutUs.FontSize = 13;
                                    break;
                                }
                            // "no" and "de" form the only case that gives btnRegisternow a
                            // different size from the other five buttons.
                            case "no":
                            case "de":
                                {
                                    // Trace for "de": the baseline sets all six buttons to 15,
                                    // this line sets five of them to 12, and the next line sets
                                    // btnRegisternow to 10. The final sizes are therefore 12, 10,
                                    // 12, 12, 12, 12 in the order the baseline line lists the
                                    // buttons.
                                    this.btnSetting.FontSize = this.btnCheckforUpdate.FontSize = this.btnTechnicalSupport.FontSize = this.btnWebsite.FontSize = this.btnAboutUs.FontSize = 12;
                                    this.btnRegisternow.FontSize = 10;
                                    break;
                                }
                            // "da" gives all six buttons 12, the same value as "it" and "fr", in
                            // its own block.
                            case "da":
                                {
                                    this.btnSetting.FontSize = this.btnRegisternow.FontSize = this.btnCheckforUpdate.FontSize = this.btnTechnicalSupport.FontSize = this.btnWebsite.FontSize = this.btnAboutUs.FontSize = 12;
                                    break;
                                }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log text joins a fixed prefix, the method name and ex.Message with " | "
                // separators. The exception is not rethrown, so callers do not learn that the
                // layout stopped partway.
                U62d.cV6("Exception | OtherLangChanges_RightSliderTab | " + ex.Message);
            }
        }


        /// <summary>
        /// Adjusts fonts and margins on the scan-summary panel held in trayCountNag for the current
        /// language. Each case sets only some of the properties, and anything it leaves out keeps
        /// its markup value.
        /// </summary>
        private void OtherLangChanges_CountNag()
        {
            // As in the button method, a throw while reading the code or assigning a property ends
            // the switch early and is logged, leaving the assignments made so far in place.
            try
            {
                // A null from rqZp() leaves the panel untouched, exactly as for "en".
                if (gqNH.AqN5.rqZp() != null)
                {
                    // There is no common baseline here: for "en" and for any code without a case,
                    // no property of trayCountNag is touched.
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        // When trayCountNag has not been created yet, this returns without any change. The
                        // method has to run again after trayCountNag exists for the layout to apply.
                        if (trayCountNag != null)
                        {
                            wbp.NbF.eSetupType setupType = cqVA.pqVB.EqVz();
                            // Each case lists its own set of properties. Margins are
                            // System.Windows.Thickness values in the order left, top, right,
                            // bottom, so Thickness(0, -40, 0, 0) pulls an element 40 units up from
                            // where its layout would place it.
                            switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                            {
                                // "ru" is the only case here that changes lblAttention and
                                // NagMalwareHead.Width. It narrows NagMalwareHead to 70 with font
                                // size 10 and sets NagIdentityHead to 10 as well.
                                case "ru":
                                    {
                                        trayCountNag.lblAttention.FontSize = 14;
                                        trayCountNag.NagHeaderCount.FontSize = 12;
                                        // Negative top margins move the count header up by 40 and
                                        // its description up by 14. NagRegistryFound gets a top
                                        // margin of 70, which pushes it down.
                                        trayCountNag.NagHeaderCount.Margin = new System.Windows.Thickness(0, -40, 0, 0);
                                        trayCountNag.NagHeaderCountDesc.FontSize = 11;
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, -14, 0, 0);
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagRegistryFound.FontSize = 12;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 70, 0, 0);
                                        trayCountNag.NagMalwareHead.Width = 70;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(12, 60, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 10;
                                        trayCountNag.NagIdentityHead.FontSize = 10;
                                        break;
                                    }
                                // "es" moves the header up 30 and its description up 25 and adds a
                                // 10-unit top margin to NagJunkCount. It leaves lblAttention and
                                // NagJunkFound at their existing values.
                                case "es":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 12;
                                        trayCountNag.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, -25, 0, 0);
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 10, 0, 0);
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 70, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 11;
                                        trayCountNag.NagIdentityHead.FontSize = 11;
                                        trayCountNag.NagRegistryFound.FontSize = 11;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 80, 0, 0);
                                        break;
                                    }
                                 // "fi" and "da" set the same margins; "da" also sets NagJunkFound
                                 // and NagRegistryFound to 10.
                                 case "fi":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 13;
                                        trayCountNag.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);
                                        // Thickness(0, 0, 0, 0) clears any margin the description
                                        // had, so it sits in its layout slot with no offset.
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 10, 0, 0);
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 50, 0, 0);
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 12;
                                        trayCountNag.NagIdentityHead.FontSize = 12;
                                        break;
                                    }
                                case "da":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 13;
                                        trayCountNag.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 10, 0, 0);
                                        // "da" is the only case in this method that takes
                                        // NagJunkFound and NagRegistryFound down to 10, where most
                                        // other cases use 11.
                                        trayCountNag.NagJunkFound.FontSize = 10;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 50, 0, 0);
                                        trayCountNag.NagRegistryFound.FontSize = 10;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 12;
                                        trayCountNag.NagIdentityHead.FontSize = 12;
                                        break;
                                    }
                                case "de":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 13;
                                        trayCountNag.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                        // "de" and "fr" are the cases that set
                                        // NagHeaderCountDesc.FontSize to 12.
                                        trayCountNag.NagHeaderCountDesc.FontSize = 12;
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                        trayCountNag.NagJunkFound.FontSize = 11;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 50, 0, 0);
                                        trayCountNag.NagRegistryFound.FontSize = 11;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 12;
                                        trayCountNag.NagIdentityHead.FontSize = 12;
                                        // This assignment replaces the (16, 50, 0, 0) set a few
                                        // lines above, so for "de" the malware header ends with a
                                        // top margin of 60.
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 60, 0, 0);
                                        break;
                                    }
                                case "fr":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 13;
                                        // "fr" is the only case that keeps a zero top margin on
                                        // NagHeaderCount and adds 50 at the bottom, so the header
                                        // is not pulled upward as in the cases with a negative
                                        // top.
                                        trayCountNag.NagHeaderCount.Margin = new System.Windows.Thickness(0, 0, 0, 50);
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                        trayCountNag.NagHeaderCountDesc.FontSize = 12;
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                        trayCountNag.NagJunkFound.FontSize = 11;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                        trayCountNag.NagRegistryFound.FontSize = 11;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 12;
                                        trayCountNag.NagIdentityHead.FontSize = 12;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 60, 0, 0);
                                        // For "fr" the malware header is assigned twice. Each
                                        // later assignment replaces the earlier one, so the final
                                        // margin is (16, 60, 0, 0) and the final font size is
                                        // 11.5.
                                        trayCountNag.NagMalwareHead.FontSize = 11.5;
                                        break;
                                    }
                                // "it" and "nl" share this block. The "ja" and "ptbr" blocks below
                                // start with the same assignments and then override some of them.
                                case "it":
                                case "nl":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 13;
                                        trayCountNag.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                        trayCountNag.NagJunkFound.FontSize = 11;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                        trayCountNag.NagRegistryFound.FontSize = 11;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 12;
                                        trayCountNag.NagIdentityHead.FontSize = 12;
                                        break;
                                    }
                                case "ja":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 13;
                                        trayCountNag.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                        trayCountNag.NagJunkFound.FontSize = 11;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                        trayCountNag.NagRegistryFound.FontSize = 11;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 12;
                                        trayCountNag.NagIdentityHead.FontSize = 12;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 60, 0, 0);
                                        // For "ja" the final values are a top margin of 60 for
                                        // NagMalwareHead and a font size of 11 for
                                        // NagIdentityHead, replacing the 50 and 12 set just above.
                                        trayCountNag.NagIdentityHead.FontSize = 11;
                                        break;
                                    }
                                case "ptbr":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 13;
                                        trayCountNag.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                        trayCountNag.NagJunkFound.FontSize = 11;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                        trayCountNag.NagRegistryFound.FontSize = 11;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 12;
                                        trayCountNag.NagIdentityHead.FontSize = 12;
                                        // The trailing lines for "ptbr" set the description to 11
                                        // and replace NagMalwareHead's (16, 50, 0, 0) and size 12
                                        // with (16, 65, 0, 0) and size 11.
                                        trayCountNag.NagHeaderCountDesc.FontSize = 11;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 65, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 11;
                                        break;
                                    }
                                // "sv" and "no" do not set NagHeaderCount.Margin, so the header
                                // keeps its existing position; both give the description a bottom
                                // margin of 10 instead.
                                case "sv":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 13;
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 10);
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                        trayCountNag.NagJunkFound.FontSize = 11;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                        trayCountNag.NagRegistryFound.FontSize = 11;
                                        // "sv" places the malware header lower than "no" does,
                                        // with a top margin of 70 against 50, and sets it to 11
                                        // instead of 12.
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 70, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 11;
                                        trayCountNag.NagIdentityHead.FontSize = 12;
                                        break;
                                    }
                                case "no":
                                    {
                                        trayCountNag.NagHeaderCount.FontSize = 13;
                                        trayCountNag.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 10);
                                        trayCountNag.NagHeader2.FontSize = 13;
                                        trayCountNag.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                        trayCountNag.NagJunkFound.FontSize = 11;
                                        trayCountNag.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                        trayCountNag.NagRegistryFound.FontSize = 11;
                                        trayCountNag.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                        trayCountNag.NagMalwareHead.FontSize = 12;
                                        trayCountNag.NagIdentityHead.FontSize = 12;
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The same logging pattern as in the other methods; the panel may be left with
                // only part of a case applied.
                U62d.cV6("Exception | OtherLangChanges_CountNag | " + ex.Message);
            }
        }

        /// <summary>
        /// Adjusts the detailed-results panel held in traySegregatedCountNag for the current language. Like the
        /// summary panel, it changes nothing for English, for unknown codes, or while traySegregatedCountNag is null.
        /// </summary>
        private void OtherLangChanges_SegeratedCountNag()
        {
            // Any exception while reading the code or writing a panel property is logged at the
            // end, and the remaining assignments of that case are skipped.
            try
            {
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        // When traySegregatedCountNag is null, nothing happens. Call this again once the panel has
                        // been created.
                        if (traySegregatedCountNag != null)
                        {
                            // Most cases here share one shape. lblUnwantedItemsFound gets width
                            // 300, wrapping and a margin of (75, 0, 0, 20), and lblNagStatusDesc
                            // gets a margin of (80, 0, 0, 10). The cases differ in font sizes and
                            // in which other labels they touch.
                            switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                            {
                                // Six codes share this block. Apart from "fr", it is the only case
                                // that sets BtnNagFixAllItems, here to 14.
                                case "ru":
                                case "es":
                                case "fi":
                                case "de":
                                case "it":
                                case "ptbr":
                                    {
                                        // The languages in this block get a heading size of 16,
                                        // two units below the 18 used by "da", "ja", "nl" and
                                        // "no".
                                        traySegregatedCountNag.lblUnwantedItemsFound.FontSize = 16;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Width = 300;
                                        // With Wrap and a fixed Width of 300, a heading longer
                                        // than 300 units breaks onto further lines instead of
                                        // growing wider.
                                        traySegregatedCountNag.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);
                                        traySegregatedCountNag.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);
                                        traySegregatedCountNag.BtnNagFixAllItems.FontSize = 14;
                                        traySegregatedCountNag.lblNagStatusDesc.FontSize = 12;
                                        break;
                                    }
                                // "da" keeps the heading at 18 and leaves lblNagStatusDesc's font
                                // size unchanged. It sets the junk label to 12.5 and the registry
                                // label to 14 instead.
                                case "da":
                                    {

                                        traySegregatedCountNag.lblUnwantedItemsFound.FontSize = 18;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Width = 300;
                                        traySegregatedCountNag.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);
                                        traySegregatedCountNag.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);
                                        traySegregatedCountNag.lblJunkItemFound.FontSize = 12.5;
                                        traySegregatedCountNag.lblRagistryItemFound.FontSize = 14;
                                        break;
                                    }
                                // "fr" touches the most labels in this method: heading 15, status
                                // text 12, junk and registry labels 14, malware description 11 and
                                // the fix button 14.
                                case "fr":
                                    {
                                        traySegregatedCountNag.lblUnwantedItemsFound.FontSize = 15;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Width = 300;
                                        traySegregatedCountNag.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);
                                        traySegregatedCountNag.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);
                                        traySegregatedCountNag.lblNagStatusDesc.FontSize = 12;
                                        traySegregatedCountNag.lblJunkItemFound.FontSize = 14;
                                        traySegregatedCountNag.lblRagistryItemFound.FontSize = 14;
                                        traySegregatedCountNag.lblMalwareDesc.FontSize = 11;
                                        traySegregatedCountNag.BtnNagFixAllItems.FontSize = 14;
                                        break;
                                    }
                                // "ja" and "nl" both shrink the malware and identity descriptions.
                                // "ja" uses 10 and 10, and "nl" uses 9 and 10.
                                case "ja":
                                    {
                                        traySegregatedCountNag.lblUnwantedItemsFound.FontSize = 18;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Width = 300;
                                        traySegregatedCountNag.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);
                                        traySegregatedCountNag.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);
                                        traySegregatedCountNag.lblJunkItemFound.FontSize = 14;
                                        traySegregatedCountNag.lblMalwareDesc.FontSize = 10;
                                        traySegregatedCountNag.lblIdentityDesc.FontSize = 10;
                                        break;
                                    }
                                case "nl":
                                    {
                                        traySegregatedCountNag.lblUnwantedItemsFound.FontSize = 18;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Width = 300;
                                        traySegregatedCountNag.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);
                                        traySegregatedCountNag.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);
                                        traySegregatedCountNag.lblMalwareDesc.FontSize = 9;
                                        traySegregatedCountNag.lblIdentityDesc.FontSize = 10;
                                        break;
                                    }
                                // "sv" sets Width 300 without setting TextWrapping, so the heading
                                // wraps only if it was already set to wrap. It also leaves
                                // lblNagStatusDesc's margin unchanged and sets its size to 11.
                                case "sv":
                                    {

                                        traySegregatedCountNag.lblUnwantedItemsFound.FontSize = 16;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Width = 300;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);
                                        traySegregatedCountNag.lblNagStatusDesc.FontSize = 11;
                                        break;
                                    }
                                case "no":
                                    {

                                        traySegregatedCountNag.lblUnwantedItemsFound.FontSize = 18;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Width = 300;
                                        traySegregatedCountNag.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                        traySegregatedCountNag.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);
                                        traySegregatedCountNag.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);
                                        traySegregatedCountNag.lblNagStatusDesc.FontSize = 12;
                                        // "no" is the only case that moves NagAlertIcon, giving it
                                        // a right margin of 105 and a bottom margin of 5.
                                        traySegregatedCountNag.NagAlertIcon.Margin = new System.Windows.Thickness(0, 0, 105, 5);
                                        break;
                                    }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, the exception is logged with this method's name and is
                // not rethrown.
                U62d.cV6("Exception | OtherLangChanges_SegeratedCountNag | " + ex.Message);
            }
        }


    }
}
