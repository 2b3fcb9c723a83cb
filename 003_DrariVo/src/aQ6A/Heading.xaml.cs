/*
 * Adjusts font sizes, margins, widths and text wrapping on three child views held by this window:
 * hQ85, jQ8l and eQ8c. The values are chosen by the code string returned from
 * cQUb.MQUf.yQf7().KQUz(). Each of the three methods runs the same guard chain: the object from
 * yQf7() must be non-null, its lowercased code must not be "iqq", and the method's own view field
 * must be non-null. A switch on the code then assigns the values, and codes that match no case
 * leave that view untouched. Only EQGG also reads the setup type from hQMj.gQMs.oQW8(), which adds
 * extra tweaks in three cases. Each method catches every exception itself and logs it through
 * this.NQ4T.ucg, so no exception escapes to the caller.
 */
using System;
using System.Windows.Controls;

namespace aQ6A {
    public partial class BQ6F : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        /// <summary>
        /// Lays out the hQ85 view. Every case only assigns properties and never resets them. Any
        /// property a case leaves out keeps its XAML value, or whatever an earlier call set. So
        /// running this once with one code and again with another can leave a mix of both layouts.
        /// </summary>
        private void EQGG() {
            try {
                // When yQf7() returns null, the method does nothing at all and every hQ85 element
                // keeps its current layout.
                if (cQUb.MQUf.yQf7() != null) {
                    // ToLower makes the match case-insensitive, so "IQ6" and "iq6" take the same
                    // case. The "iqq" code is excluded here, so it gets no adjustments, just like
                    // a code that hits the default.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != "iqq") {
                        // hQ85 is checked only after the code. For "iqq" the method returns early
                        // without touching the field, whether or not it is null.
                        if (hQ85 != null) {
                            // The setup type is read here, before the switch, for every code,
                            // though only the iqp, iqw and ibp cases use it. An exception thrown
                            // here lands in the catch below and skips the layout changes for every
                            // code, including ones that never look at the setup type.
                            O8M.a8b.eSetupType eSetupType = hQMj.gQMs.oQW8();

                            // The code is fetched again rather than reused from the check above.
                            // The switch compares the lowercased value against literal lowercase
                            // labels.
                            switch (cQUb.MQUf.yQf7().KQUz().ToLower()) {
                                // This case and iq4 are the only ones that leave NagJunkCount's
                                // margin alone. Only iq6 sets lblAttention and narrows
                                // NagMalwareHead to 70.
                                case "iq6":
                                    hQ85.lblAttention.FontSize = 14;
                                    hQ85.NagHeaderCount.FontSize = 12;
                                    // Thickness arguments are left, top, right, bottom. A top of
                                    // -40 pulls NagHeaderCount 40 units above where layout would
                                    // otherwise place it.
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, -40, 0, 0);

                                    hQ85.NagHeaderCountDesc.FontSize = 11;
                                    // The -14 top margin draws the description up under the count,
                                    // which was itself lifted by 40 just above.
                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, -14, 0, 0);

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagRegistryFound.FontSize = 12;
                                    // The top offset of 70 pushes NagRegistryFound down. The
                                    // malware heading gets a smaller 60 with a 12 left inset, a
                                    // tighter layout than the 16 used by the other cases.
                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 70, 0, 0);

                                    hQ85.NagMalwareHead.Width = 70;
                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(12, 60, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 10;

                                    hQ85.NagIdentityHead.FontSize = 10;
                                    break;

                                // Unlike iq6, this case keeps NagHeaderCountDesc's font size and
                                // lifts it by 25 instead of 14. Both the malware heading and the
                                // registry line sit lower, at 70 and 80.
                                case "iq4":
                                    hQ85.NagHeaderCount.FontSize = 12;
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);

                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, -25, 0, 0);

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 10, 0, 0);

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 70, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 11;

                                    hQ85.NagIdentityHead.FontSize = 11;

                                    hQ85.NagRegistryFound.FontSize = 11;
                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 80, 0, 0);
                                    break;

                                // In this case, iq3, izw and ibw, NagHeaderCountDesc's margin is
                                // reset to zero. That undoes any negative offset left by an
                                // earlier call with iq6 or iq4.
                                case "ikp":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);

                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 10, 0, 0); ;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 50, 0, 0);

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 12;

                                    hQ85.NagIdentityHead.FontSize = 12;
                                    break;

                                // This case matches ikp's margins, but it also shrinks
                                // NagJunkFound and NagRegistryFound to font size 10.
                                case "iq3":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);

                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 10, 0, 0);
                                    hQ85.NagJunkFound.FontSize = 10;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 50, 0, 0);
                                    hQ85.NagRegistryFound.FontSize = 10;

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 12;

                                    hQ85.NagIdentityHead.FontSize = 12;
                                    break;

                                // The base values assigned first are the ones that stand when the
                                // setup-type check below fails.
                                case "iqp":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);

                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                    hQ85.NagHeaderCountDesc.FontSize = 12;

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                    hQ85.NagJunkFound.FontSize = 11;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 50, 0, 0);
                                    hQ85.NagRegistryFound.FontSize = 11;

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 12;

                                    hQ85.NagIdentityHead.FontSize = 12;

                                    // This check must come after the base margin of (16, 50, 0,
                                    // 0). Placed earlier, its (16, 60, 0, 0) would be overwritten.
                                    // For any other setup type, the heading stays at top 50.
                                    if (eSetupType == O8M.a8b.eSetupType.FullTrial || eSetupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 60, 0, 0);
                                    }
                                    break;

                                // This case alone moves NagHeaderCount with a bottom margin of 50
                                // instead of a negative top. The element keeps its vertical
                                // position in the layout and reserves 50 units beneath it.
                                case "iqw":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    // Thickness(0, 0, 0, 50) sets only the bottom edge. Compare
                                    // the (0, -30, 0, 0) used by most other cases.
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, 0, 0, 50);

                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                    hQ85.NagHeaderCountDesc.FontSize = 12;

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                    hQ85.NagJunkFound.FontSize = 11;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                    hQ85.NagRegistryFound.FontSize = 11;

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 12;

                                    hQ85.NagIdentityHead.FontSize = 12;

                                    // Here both the margin and the font size are overridden. The
                                    // heading moves from top 50 to 60 and shrinks from 12 to 11.5.
                                    if (eSetupType == O8M.a8b.eSetupType.FullTrial || eSetupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 60, 0, 0);
                                        hQ85.NagMalwareHead.FontSize = 11.5;
                                    }
                                    break;

                                // izw and iwp assign the same set of values. Both are also
                                // identical to the base values of ibw, except that they have no
                                // setup-type override.
                                case "izw":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);

                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                    hQ85.NagJunkFound.FontSize = 11;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                    hQ85.NagRegistryFound.FontSize = 11;

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 12;

                                    hQ85.NagIdentityHead.FontSize = 12;
                                    break;

                                // Unlike iqp and iqw, the override below changes NagIdentityHead's
                                // font rather than NagMalwareHead's.
                                case "ibw":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);

                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                    hQ85.NagJunkFound.FontSize = 11;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                    hQ85.NagRegistryFound.FontSize = 11;

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 12;

                                    hQ85.NagIdentityHead.FontSize = 12;

                                    // For the two listed setup types, the malware heading drops
                                    // from top 50 to 60 and the identity heading shrinks from 12
                                    // to 11. Other setup types keep the base values.
                                    if (eSetupType == O8M.a8b.eSetupType.FullTrial || eSetupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 60, 0, 0);
                                        hQ85.NagIdentityHead.FontSize = 11;
                                    }
                                    break;

                                // This case assigns the same values as izw. A change to one layout
                                // needs the same edit here if the two should stay alike.
                                case "iwp":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);

                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                    hQ85.NagJunkFound.FontSize = 11;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                    hQ85.NagRegistryFound.FontSize = 11;

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 12;

                                    hQ85.NagIdentityHead.FontSize = 12;
                                    break;

                                // This case shares izw's base values and adds a font size of 11
                                // for NagHeaderCountDesc.
                                case "ibp":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    hQ85.NagHeaderCount.Margin = new System.Windows.Thickness(0, -30, 0, 0);

                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 0);

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                    hQ85.NagJunkFound.FontSize = 11;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                    hQ85.NagRegistryFound.FontSize = 11;

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 12;

                                    hQ85.NagIdentityHead.FontSize = 12;
                                    // Assigned after the other elements. Its order does not
                                    // matter, because no later line in this case touches
                                    // NagHeaderCountDesc.
                                    hQ85.NagHeaderCountDesc.FontSize = 11;

                                    // This override moves the heading the furthest of any case, to
                                    // top 65, and cuts the font from 12 to 11.
                                    if (eSetupType == O8M.a8b.eSetupType.FullTrial || eSetupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 65, 0, 0);
                                        hQ85.NagMalwareHead.FontSize = 11;
                                    }
                                    break;

                                // ipw and iwd never set NagHeaderCount's margin. Instead they give
                                // NagHeaderCountDesc a bottom margin of 10.
                                case "ipw":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    // This margin reserves 10 units below the description, where
                                    // the other cases use a zero or negative top.
                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 10);

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                    hQ85.NagJunkFound.FontSize = 11;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                    hQ85.NagRegistryFound.FontSize = 11;

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 70, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 11;

                                    hQ85.NagIdentityHead.FontSize = 12;
                                    break;

                                // This case matches ipw, except that the malware heading stays at
                                // top 50 with font size 12, rather than 70 and 11.
                                case "iwd":
                                    hQ85.NagHeaderCount.FontSize = 13;
                                    hQ85.NagHeaderCountDesc.Margin = new System.Windows.Thickness(0, 0, 0, 10);

                                    hQ85.NagHeader2.FontSize = 13;

                                    hQ85.NagJunkCount.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                                    hQ85.NagJunkFound.FontSize = 11;

                                    hQ85.NagRegistryFound.Margin = new System.Windows.Thickness(0, 55, 0, 0);
                                    hQ85.NagRegistryFound.FontSize = 11;

                                    hQ85.NagMalwareHead.Margin = new System.Windows.Thickness(16, 50, 0, 0);
                                    hQ85.NagMalwareHead.FontSize = 12;

                                    hQ85.NagIdentityHead.FontSize = 12;
                                    break;

                                // Unlisted codes fall through here unchanged, so hQ85 keeps its
                                // XAML layout.
                                default: break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, with a prefix naming the view. The method
                // then returns normally, and any properties assigned before the throw stay set.
                this.NQ4T.ucg("NagExchangeObject: " + ex.Message);
            }
        }

        /// <summary>
        /// Applies the same guard chain as EQGG to the jQ8l view. This switch has no default, so
        /// unlisted codes also leave every element as it is. No setup type is read here, so no case
        /// depends on it.
        /// </summary>
        private void BQGZ() {
            try {
                if (cQUb.MQUf.yQf7() != null) {
                    // "iqq" is excluded before jQ8l is checked, so that code never touches this
                    // view.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != "iqq") {
                        if (jQ8l != null) {
                            // Six codes share the first block by falling through stacked labels.
                            // Adding a code to that group means adding one more label, not copying
                            // the block.
                            switch (cQUb.MQUf.yQf7().KQUz().ToLower()) {
                                // The stacked labels all run the block after "ibp". For example,
                                // "izw" sets lblUnwantedItemsFound to font 16 and width 300.
                                case "iq6":
                                case "iq4":
                                case "iqp":
                                case "ikp":
                                case "izw":
                                case "ibp":
                                    jQ8l.lblUnwantedItemsFound.FontSize = 16;
                                    jQ8l.lblUnwantedItemsFound.Width = 300;
                                    // Wrapping is needed because the width is fixed at 300.
                                    // Without it, longer text would be clipped at that width
                                    // rather than flowing onto a second line.
                                    jQ8l.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    jQ8l.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);

                                    jQ8l.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);

                                    jQ8l.BtnNagFixAllItems.FontSize = 14;
                                    jQ8l.lblNagStatusDesc.FontSize = 12;
                                    break;

                                // Uses a larger heading font of 18 and, unlike the shared group,
                                // leaves BtnNagFixAllItems alone. It also sets lblJunkItemFound
                                // and lblRagistryItemFound instead.
                                case "iq3":
                                    jQ8l.lblUnwantedItemsFound.FontSize = 18;
                                    jQ8l.lblUnwantedItemsFound.Width = 300;
                                    jQ8l.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    jQ8l.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);

                                    jQ8l.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);

                                    jQ8l.lblJunkItemFound.FontSize = 12.5;
                                    jQ8l.lblRagistryItemFound.FontSize = 14;
                                    break;

                                // This case sets the most elements in the method. It is the only
                                // one here that shrinks lblMalwareDesc to 11.
                                case "iqw":
                                    jQ8l.lblUnwantedItemsFound.FontSize = 15;
                                    jQ8l.lblUnwantedItemsFound.Width = 300;
                                    jQ8l.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    jQ8l.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);

                                    jQ8l.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);

                                    jQ8l.lblNagStatusDesc.FontSize = 12;
                                    jQ8l.lblJunkItemFound.FontSize = 14;
                                    jQ8l.lblRagistryItemFound.FontSize = 14;
                                    jQ8l.lblMalwareDesc.FontSize = 11;

                                    jQ8l.BtnNagFixAllItems.FontSize = 14;
                                    break;

                                // ibw, iwp and iwd reuse the same four lblUnwantedItemsFound
                                // settings at font 18. They differ only in the description and
                                // icon lines that follow.
                                case "ibw":
                                    jQ8l.lblUnwantedItemsFound.FontSize = 18;
                                    jQ8l.lblUnwantedItemsFound.Width = 300;
                                    jQ8l.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    jQ8l.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);

                                    jQ8l.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);
                                    jQ8l.lblJunkItemFound.FontSize = 14;

                                    jQ8l.lblMalwareDesc.FontSize = 10;
                                    jQ8l.lblIdentityDesc.FontSize = 10;
                                    break;

                                // The malware description drops to 9 here against 10 in ibw, while
                                // the identity description stays at 10 in both.
                                case "iwp":
                                    jQ8l.lblUnwantedItemsFound.FontSize = 18;
                                    jQ8l.lblUnwantedItemsFound.Width = 300;
                                    jQ8l.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    jQ8l.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);

                                    jQ8l.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);

                                    jQ8l.lblMalwareDesc.FontSize = 9;
                                    jQ8l.lblIdentityDesc.FontSize = 10;
                                    break;

                                // TextWrapping is not assigned in this case, so the label keeps
                                // whatever wrapping it already has. lblNagStatusDesc's margin is
                                // also left unchanged.
                                case "ipw":
                                    jQ8l.lblUnwantedItemsFound.FontSize = 16;
                                    jQ8l.lblUnwantedItemsFound.Width = 300;
                                    jQ8l.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);

                                    jQ8l.lblNagStatusDesc.FontSize = 11;
                                    break;

                                // This case alone repositions NagAlertIcon.
                                case "iwd":
                                    jQ8l.lblUnwantedItemsFound.FontSize = 18;
                                    jQ8l.lblUnwantedItemsFound.Width = 300;
                                    jQ8l.lblUnwantedItemsFound.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    jQ8l.lblUnwantedItemsFound.Margin = new System.Windows.Thickness(75, 0, 0, 20);

                                    jQ8l.lblNagStatusDesc.Margin = new System.Windows.Thickness(80, 0, 0, 10);
                                    jQ8l.lblNagStatusDesc.FontSize = 12;

                                    // The right margin of 105 holds the icon 105 units in from the
                                    // right edge, with 5 units below it.
                                    jQ8l.NagAlertIcon.Margin = new System.Windows.Thickness(0, 0, 105, 5);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under a prefix separate from EQGG's, so the log shows which
                // view's adjustment threw.
                this.NQ4T.ucg("NagWarning: " + ex.Message);
            }
        }

        /// <summary>
        /// Uses the same guard chain to size the text and fix button on the eQ8c view. Codes
        /// without a case, for example ibw, iwp, ipw and iwd, hit the default and change nothing.
        /// </summary>
        private void oQGh() {
            try {
                if (cQUb.MQUf.yQf7() != null) {
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != "iqq") {
                        if (eQ8c != null) {
                            // Only iq6 sets lblLimitedOffer. The other cases touch
                            // lblAditionalDiscount, BtnFixNowItems or both.
                            switch (cQUb.MQUf.yQf7().KQUz().ToLower()) {
                                case "iq6":
                                    // iq6 and iqw give lblAditionalDiscount the same 20, and
                                    // BtnFixNowItems the same font of 17 and width of 280. iq6
                                    // differs only in also setting lblLimitedOffer.
                                    eQ8c.lblLimitedOffer.FontSize = 13;
                                    eQ8c.lblAditionalDiscount.FontSize = 20;

                                    eQ8c.BtnFixNowItems.FontSize = 17;
                                    eQ8c.BtnFixNowItems.Width = 280;
                                    break;

                                // Same as iq6 but without the lblLimitedOffer change.
                                case "iqw":
                                    eQ8c.lblAditionalDiscount.FontSize = 20;

                                    eQ8c.BtnFixNowItems.FontSize = 17;
                                    eQ8c.BtnFixNowItems.Width = 280;
                                    break;

                                // iq4 and izw share one block. They raise the discount label to 22
                                // but use a smaller button font of 16, still at width 280.
                                case "iq4":
                                case "izw":
                                    eQ8c.lblAditionalDiscount.FontSize = 22;

                                    eQ8c.BtnFixNowItems.FontSize = 16;
                                    eQ8c.BtnFixNowItems.Width = 280;
                                    break;

                                // ikp and ibp change only the button font, to 18. The button keeps
                                // its existing width and the discount label keeps its size.
                                case "ikp":
                                case "ibp":
                                    eQ8c.BtnFixNowItems.FontSize = 18;
                                    break;
                                // Explicit no-op for every other code, so eQ8c keeps its current
                                // layout.
                                default: break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged under its own prefix. As in the other methods, the exception is
                // swallowed, and changes made before it stay applied.
                this.NQ4T.ucg("LimitOfferBuy: " + ex.Message);
            }
        }
    }
}
