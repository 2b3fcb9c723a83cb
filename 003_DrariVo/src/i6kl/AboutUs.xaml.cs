/*
 * Adjusts margins and font sizes of named elements inside ucAboutUs so the About page fits a
 * language other than English. s6B1 reads a code string through gqNH.AqN5.rqZp().YqNf() and
 * lowercases it. It then picks a switch case holding fixed Thickness values (left, top, right,
 * bottom) and font sizes for that code. The code "en", a null rqZp() result and any code without a
 * case all leave the elements as they are. Several cases also write a Thickness to the
 * MainWindow's own Margin. Exceptions raised inside the try are caught and passed, with a fixed
 * tag, to U62d.cV6.
 */
using System;
using System.Windows;

namespace i6kl {
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        /// <summary>
        /// The method only ever sets properties and never restores them. If it runs twice with
        /// different codes, any property the second case does not touch keeps the value from the
        /// first. For example, going from "ru" to "no" leaves lblAboutUs_Desc at a left margin of
        /// -170, because the "no" case never sets it.
        /// </summary>
        private void s6B1() {
            // The whole body sits in one try. If an element access or the YqNf() call throws
            // partway through a case, every assignment before the failing line stays applied and
            // the rest of that case is skipped.
            try {
                // rqZp() is called again here and in the two lines below rather than stored, so
                // each check and the switch work on whatever that call returns at that moment.
                if (gqNH.AqN5.rqZp() != null) {
                    // ToLower runs before the comparison, so "EN" or "En" is also treated as
                    // English and skipped. If YqNf() returns null, ToLower throws a
                    // NullReferenceException, which lands in the catch below.
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en") {
                        // ucAboutUs holds the named elements being adjusted. When it is null nothing is
                        // changed and nothing is logged.
                        if (ucAboutUs != null) {
                            // Case labels are matched exactly against the lowercased string, so a
                            // code such as "pt-br" would not reach the "ptbr" case and would fall
                            // to default.
                            switch (gqNH.AqN5.rqZp().YqNf().ToLower()) {
                                // The Thickness constructor order is left, top, right, bottom.
                                // Here lblAboutUs_Desc gets a negative left of -155, which pulls
                                // it 155 units left of where its layout slot would place it, and a
                                // right margin of 40.
                                case "fi":
                                    ucAboutUs.lblAboutUs_Desc.Margin = new System.Windows.Thickness(-155, 35, 40, 0);
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(180, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(180, 98, 0, 0);
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(180, 135, 0, 0);
                                    // The four value labels keep the same vertical spacing in most
                                    // cases: tops of 20, 60, 98 and 135 for current version,
                                    // status, support email and database version. The cases mostly
                                    // differ only in the shared left offset, 180 here.
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(180, 20, 0, 0);
                                    // The link row pairs each Part element with a block placed a
                                    // little to its right. Here Part1 is at left 135 and PPBlock
                                    // at 140, Part2 at 245 and RefundBlock at 255, Part3 at 360
                                    // and UnInstallInstBlock at 370. Part1 sits one unit higher,
                                    // at top 279 against 280.
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(135, 279, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(140, 280, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(245, 280, 0, 0);
                                    // The chained assignment evaluates right to left. The new
                                    // Thickness is first assigned to this.Margin, the MainWindow's
                                    // own margin, and that value is then assigned to
                                    // tbAboutEulalink. Thickness is a struct, so each property
                                    // holds its own copy.
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 280, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(255, 280, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(360, 280, 0, 0);
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(370, 280, 0, 0);
                                    break;
                                // Unlike "fi", this case also shrinks the whole link row's text to
                                // 12.
                                case "nl":
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(180, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(180, 98, 0, 0);
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(180, 20, 0, 0);
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(180, 135, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 280, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    ucAboutUs.lblAboutUs_Desc.Margin = new System.Windows.Thickness(-75, 35, 40, 0);
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(35, 310, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(45, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(120, 310, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(130, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(247, 310, 0, 0);
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(255, 310, 0, 0);
                                    // This chained assignment also runs right to left, so all
                                    // seven text elements of the link row end up at FontSize 12,
                                    // in WPF device-independent units.
                                    ucAboutUs.ABOUT_EULALinkText.FontSize = ucAboutUs.ABOUT_Part1.FontSize = ucAboutUs.ABOUT_PPBlock.FontSize = ucAboutUs.ABOUT_Part2.FontSize = ucAboutUs.ABOUT_RefundBlock.FontSize = ucAboutUs.ABOUT_Part3.FontSize = ucAboutUs.ABOUT_UnInstallInstBlock.FontSize = 12;
                                    break;
                                // Only this case and "ru" also resize the four caption elements
                                // whose names end in Text, alongside the value labels.
                                case "es":
                                    ucAboutUs.lblAboutUs_Desc.Margin = new System.Windows.Thickness(-170, 35, 40, 0);
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(210, 20, 0, 0);
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(210, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(210, 98, 0, 0);
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(210, 135, 0, 0);
                                    // The same chained margin assignment is repeated two lines
                                    // below with an identical Thickness, so the second one leaves
                                    // both margins at top 310 as already set here.
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    ucAboutUs.lblCurrentVersion.FontSize = ucAboutUs.lblStatus.FontSize = ucAboutUs.lblSupportEmail.FontSize = ucAboutUs.lblDatabaseVersion.FontSize = 12;
                                    ucAboutUs.lblCurrentVersionText.FontSize = ucAboutUs.lblStatusText.FontSize = ucAboutUs.lblSupportEmailText.FontSize = ucAboutUs.lblDatabaseVersionText.FontSize = 12;
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    // The link row font drops to 11 in this case, one step smaller
                                    // than in most other cases that set it.
                                    ucAboutUs.ABOUT_EULALinkText.FontSize = ucAboutUs.ABOUT_Part1.FontSize = ucAboutUs.ABOUT_PPBlock.FontSize = ucAboutUs.ABOUT_Part2.FontSize = ucAboutUs.ABOUT_RefundBlock.FontSize = ucAboutUs.ABOUT_Part3.FontSize = ucAboutUs.ABOUT_UnInstallInstBlock.FontSize = 11;
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(30, 310, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(40, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(150, 310, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(160, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(285, 310, 0, 0);
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(295, 310, 0, 0);
                                    break;
                                // This case uses the largest value-label left offset, 255, shared
                                // only with "ru". It moves lblAboutUs_Desc the furthest left of
                                // any case, to -190.
                                case "fr":
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(255, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(255, 98, 0, 0);
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(255, 135, 0, 0);
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(255, 20, 0, 0);
                                    ucAboutUs.lblAboutUs_Desc.Margin = new System.Windows.Thickness(-190, 35, 40, 0);
                                    // Only the support email label gets a FontSize change here, to
                                    // 15, while its three sibling labels keep their existing size.
                                    ucAboutUs.lblSupportEmail.FontSize = 15;
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(35, 310, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(45, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(190, 310, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(195, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(350, 310, 0, 0);
                                    // UnInstallInstBlock is placed at left 0 and top 328, below
                                    // the row at 310 and back at the left edge, so it starts a
                                    // second line instead of following Part3 at left 350.
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(0, 328, 0, 0);
                                    ucAboutUs.ABOUT_EULALinkText.FontSize = ucAboutUs.ABOUT_Part1.FontSize = ucAboutUs.ABOUT_PPBlock.FontSize = ucAboutUs.ABOUT_Part2.FontSize = ucAboutUs.ABOUT_RefundBlock.FontSize = ucAboutUs.ABOUT_Part3.FontSize = ucAboutUs.ABOUT_UnInstallInstBlock.FontSize = 12;
                                    break;
                                case "no":
                                    ucAboutUs.tbAboutEulalink.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(45, 310, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(65, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(200, 310, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(220, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(320, 310, 0, 0);
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(340, 310, 0, 0);
                                    ucAboutUs.ABOUT_EULALinkText.FontSize = ucAboutUs.ABOUT_Part1.FontSize = ucAboutUs.ABOUT_PPBlock.FontSize = ucAboutUs.ABOUT_Part2.FontSize = ucAboutUs.ABOUT_RefundBlock.FontSize = ucAboutUs.ABOUT_Part3.FontSize = ucAboutUs.ABOUT_UnInstallInstBlock.FontSize = 12;
                                    break;
                                // The label column here uses left 175, the same as "it" and "de",
                                // apart from the status label, which those two cases place at 173.
                                case "da":
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(175, 20, 0, 0);
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(175, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(175, 98, 0, 0);
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(175, 135, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    // The font sizes are set before the link-row margins in this
                                    // case. The order makes no difference, because each line
                                    // writes a different property.
                                    ucAboutUs.ABOUT_EULALinkText.FontSize = ucAboutUs.ABOUT_Part1.FontSize = ucAboutUs.ABOUT_PPBlock.FontSize = ucAboutUs.ABOUT_Part2.FontSize = ucAboutUs.ABOUT_RefundBlock.FontSize = ucAboutUs.ABOUT_Part3.FontSize = ucAboutUs.ABOUT_UnInstallInstBlock.FontSize = 11;
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(30, 310, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(40, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(210, 310, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(220, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(340, 310, 0, 0);
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(350, 310, 0, 0);
                                    break;
                                // Like "fi" and "sv", this case keeps the link row at top 280
                                // instead of 310 and changes no font sizes.
                                case "ja":
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(230, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(230, 98, 0, 0);
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(230, 135, 0, 0);
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(230, 20, 0, 0);
                                    // Part1 is placed at top 279 while the other row elements use
                                    // 280, the same one-unit offset seen in "fi" and "sv".
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(150, 279, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(160, 280, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(275, 280, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(285, 280, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(345, 280, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 280, 0, 0);
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(355, 280, 0, 0);
                                    break;
                                // "it" has no statements of its own and falls through to the "de"
                                // label, so both codes get exactly the same margins and font
                                // sizes.
                                case "it":
                                case "de":
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(175, 20, 0, 0);
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(173, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(175, 98, 0, 0);
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(175, 135, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(40, 310, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(50, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(180, 310, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(190, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(310, 310, 0, 0);
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(320, 310, 0, 0);
                                    ucAboutUs.ABOUT_EULALinkText.FontSize = ucAboutUs.ABOUT_Part1.FontSize = ucAboutUs.ABOUT_PPBlock.FontSize = ucAboutUs.ABOUT_Part2.FontSize = ucAboutUs.ABOUT_RefundBlock.FontSize = ucAboutUs.ABOUT_Part3.FontSize = ucAboutUs.ABOUT_UnInstallInstBlock.FontSize = 12;
                                    break;
                                // The label "ptbr" is written without a separator, and it is
                                // compared against the lowercased YqNf() value.
                                case "ptbr":
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(230, 135, 0, 0);
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(230, 20, 0, 0);
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(230, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(230, 98, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(35, 310, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(45, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(175, 310, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(185, 310, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(310, 310, 0, 0);
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(320, 310, 0, 0);
                                    // The link row gets a fractional FontSize of 12.5. This is the
                                    // only non-integer size in the method, and FontSize accepts it
                                    // because it is a double.
                                    ucAboutUs.ABOUT_EULALinkText.FontSize = ucAboutUs.ABOUT_Part1.FontSize = ucAboutUs.ABOUT_PPBlock.FontSize = ucAboutUs.ABOUT_Part2.FontSize = ucAboutUs.ABOUT_RefundBlock.FontSize = ucAboutUs.ABOUT_Part3.FontSize = ucAboutUs.ABOUT_UnInstallInstBlock.FontSize = 12.5;
                                    break;
                                // This case is the only one that sets lblCurrentVersion at top 25
                                // instead of 20, five units lower than in every other case that
                                // moves it.
                                case "sv":
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(180, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(180, 98, 0, 0);
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(180, 135, 0, 0);
                                    // With lblStatus at top 60, the gap between current version
                                    // and status shrinks here from 40 to 35.
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(180, 25, 0, 0);
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(40, 279, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(50, 280, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(140, 280, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 280, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(150, 280, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(270, 280, 0, 0);
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(280, 280, 0, 0);
                                    ucAboutUs.ABOUT_EULALinkText.FontSize = ucAboutUs.ABOUT_Part1.FontSize = ucAboutUs.ABOUT_PPBlock.FontSize = ucAboutUs.ABOUT_Part2.FontSize = ucAboutUs.ABOUT_RefundBlock.FontSize = ucAboutUs.ABOUT_Part3.FontSize = ucAboutUs.ABOUT_UnInstallInstBlock.FontSize = 12;
                                    break;
                                // This case changes the most properties, including the
                                // description's FontSize and the sizes of both the value labels
                                // and their Text captions.
                                case "ru":
                                    ucAboutUs.lblAboutUs_Desc.Margin = new System.Windows.Thickness(-170, 35, 40, 0);
                                    ucAboutUs.lblCurrentVersion.Margin = new System.Windows.Thickness(255, 20, 0, 0);
                                    ucAboutUs.lblStatus.Margin = new System.Windows.Thickness(255, 60, 0, 0);
                                    ucAboutUs.lblSupportEmail.Margin = new System.Windows.Thickness(255, 98, 0, 0);
                                    ucAboutUs.lblDatabaseVersion.Margin = new System.Windows.Thickness(255, 135, 0, 0);
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    // lblAboutUs_Desc gets FontSize 14 only in this case. Every
                                    // other case leaves its size alone and changes only its
                                    // margin.
                                    ucAboutUs.lblAboutUs_Desc.FontSize = 14;
                                    ucAboutUs.lblCurrentVersion.FontSize = ucAboutUs.lblStatus.FontSize = ucAboutUs.lblSupportEmail.FontSize = ucAboutUs.lblDatabaseVersion.FontSize = 11;
                                    ucAboutUs.lblCurrentVersionText.FontSize = ucAboutUs.lblStatusText.FontSize = ucAboutUs.lblSupportEmailText.FontSize = ucAboutUs.lblDatabaseVersionText.FontSize = 11;
                                    ucAboutUs.tbAboutEulalink.Margin = this.Margin = new System.Windows.Thickness(0, 310, 0, 0);
                                    ucAboutUs.ABOUT_EULALinkText.FontSize = ucAboutUs.ABOUT_Part1.FontSize = ucAboutUs.ABOUT_PPBlock.FontSize = ucAboutUs.ABOUT_Part2.FontSize = ucAboutUs.ABOUT_RefundBlock.FontSize = ucAboutUs.ABOUT_Part3.FontSize = ucAboutUs.ABOUT_UnInstallInstBlock.FontSize = 11;
                                    // In this case the link row wraps. Part1 stays on the first
                                    // line at left 280, top 310, and UnInstallInstBlock sits at
                                    // left 290, top 310. PPBlock, Part2, RefundBlock and Part3
                                    // move to a second line at top 326, starting from left 0.
                                    ucAboutUs.ABOUT_Part1.Margin = new System.Windows.Thickness(280, 310, 0, 0);
                                    ucAboutUs.ABOUT_PPBlock.Margin = new System.Windows.Thickness(0, 326, 0, 0);
                                    ucAboutUs.ABOUT_Part2.Margin = new System.Windows.Thickness(170, 326, 0, 0);
                                    ucAboutUs.ABOUT_RefundBlock.Margin = new System.Windows.Thickness(180, 326, 0, 0);
                                    ucAboutUs.ABOUT_Part3.Margin = new System.Windows.Thickness(285, 326, 0, 0);
                                    // UnInstallInstBlock keeps top 310 on the first line while
                                    // Part3 is on the second line at 326, so the two are stacked
                                    // 16 units apart rather than side by side.
                                    ucAboutUs.ABOUT_UnInstallInstBlock.Margin = new System.Windows.Thickness(290, 310, 0, 0);
                                    break;
                                // Any other code, for example "pl", leaves every ucAboutUs element
                                // unchanged and logs nothing.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                // The message passed to U62d.cV6 joins "Exception", the fixed tag
                // OtherLangChanges_AboutUsNag and ex.Message with " | " separators. Only the
                // message is included, not the exception type or stack trace.
                U62d.cV6("Exception | " + "OtherLangChanges_AboutUsNag" + " | " + ex.Message);
            }
        }
    }
}
