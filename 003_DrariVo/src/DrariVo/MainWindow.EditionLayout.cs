/*
 * Sizes and places controls of the main window according to the license type reported by the
 * UserInfo singleton. ExistCheck moves the labels and about-text blocks of IQ8Y by assigning a
 * hard-coded set of margins for each license string, and btn_Click picks the font size of the
 * eight menu buttons the same way. Both methods compare the lowercased license string, so matching
 * ignores case, and both do nothing for "trial". For a string with no case, ExistCheck leaves the
 * layout untouched while btn_Click still applies its default size. Any exception is shown through
 * NQ4T.MessageDisplay and not rethrown.
 */
using System;
using System.IO.IsolatedStorage;
using System.Management;
using System.Windows;
using System.Windows.Controls;

namespace DrariVo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Rearranges the About area of IQ8Y for the current license type. It reads the license
        /// string again at each use rather than caching it, and each branch only assigns margins,
        /// so calling it twice for the same license gives the same layout.
        /// </summary>
        private void ExistCheck()
        {
            try
            {
                // With no UserInfo instance the method returns without touching any control.
                if (UserInfoData.UserInfo.GetInstance() != null)
                {
                    // If LicenseType() returns null, ToLower throws; the catch below reports it
                    // and the layout stays as it was.
                    if (UserInfoData.UserInfo.GetInstance().LicenseType().ToLower() != "trial")
                    {
                        // IQ8Y may not exist yet, for example before it is created; in that case
                        // nothing is moved.
                        if (IQ8Y != null)
                        {
                            // There is no default branch, so a license string not listed here
                            // keeps the current margins of every control.
                            switch (UserInfoData.UserInfo.GetInstance().LicenseType().ToLower())
                            {
                                case "windowspro":
                                    {
                                        // Thickness takes left, top, right and bottom; only left
                                        // and top are set, so each control is placed from the
                                        // top-left of its container. The four labels share one
                                        // left value and stack at tops 20, 60, 98 and 135, so a
                                        // branch moves the whole column by changing that single
                                        // left value.
                                        IQ8Y.lblStatus.Margin = new Thickness(180, 60, 0, 0);
                                        IQ8Y.lblSupportEmail.Margin = new Thickness(180, 98, 0, 0);
                                        IQ8Y.lblDatabaseVersion.Margin = new Thickness(180, 135, 0, 0);
                                        IQ8Y.lblCurrentVersion.Margin = new Thickness(180, 20, 0, 0);
                                        // Part1 sits at top 279 while the blocks beside it sit at
                                        // 280; every branch except the monthly one keeps this
                                        // one-unit offset on the bottom row.
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(130, 279, 0, 0);
                                        // The bottom row alternates text parts and blocks, each
                                        // block placed just right of the part before it. Here
                                        // PPBlock is 10 right of Part1 (130 to 140), RefundBlock
                                        // 13 right of Part2 (242 to 255) and UnInstallInstBlock 10
                                        // right of Part3 (360 to 370).
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(140, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(242, 280, 0, 0);
                                        // tbAboutEulalink gets left 0 and top 280 in every branch.
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(255, 280, 0, 0);
                                        IQ8Y.ABOUT_Part3.Margin = new Thickness(360, 280, 0, 0);
                                        IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(370, 280, 0, 0);

                                        break;
                                    }
                                case "windowsfree":
                                    {
                                        // Same label column as windowspro at left 180, but the
                                        // bottom row starts further left: Part1 moves from 130 to
                                        // 50 and PPBlock from 140 to 70.
                                        IQ8Y.lblStatus.Margin = new Thickness(180, 60, 0, 0);
                                        IQ8Y.lblSupportEmail.Margin = new Thickness(180, 98, 0, 0);
                                        IQ8Y.lblCurrentVersion.Margin = new Thickness(180, 20, 0, 0);
                                        IQ8Y.lblDatabaseVersion.Margin = new Thickness(180, 135, 0, 0);
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(165, 280, 0, 0);
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(185, 280, 0, 0);
                                        IQ8Y.ABOUT_Part3.Margin = new Thickness(325, 280, 0, 0);
                                        IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(345, 280, 0, 0);

                                        break;
                                    }
                                case "windowspro3":
                                    {
                                        // The label column moves to left 310, the furthest right
                                        // of the non-monthly cases.
                                        IQ8Y.lblStatus.Margin = new Thickness(310, 60, 0, 0);
                                        IQ8Y.lblSupportEmail.Margin = new Thickness(310, 98, 0, 0);
                                        IQ8Y.lblDatabaseVersion.Margin = new Thickness(310, 135, 0, 0);
                                        IQ8Y.lblCurrentVersion.Margin = new Thickness(310, 20, 0, 0);
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(45, 279, 0, 0);
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(65, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(200, 280, 0, 0);
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(220, 280, 0, 0);
                                        IQ8Y.ABOUT_Part3.Margin = new Thickness(370, 280, 0, 0);
                                        IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(390, 280, 0, 0);

                                        break;
                                    }
                                case "windowspro5":
                                    {
                                        // Labels at left 255. The bottom row is wider here: Part3
                                        // at 440 and UnInstallInstBlock at 460.
                                        IQ8Y.lblStatus.Margin = new Thickness(255, 60, 0, 0);
                                        IQ8Y.lblSupportEmail.Margin = new Thickness(255, 98, 0, 0);
                                        IQ8Y.lblDatabaseVersion.Margin = new Thickness(255, 135, 0, 0);
                                        IQ8Y.lblCurrentVersion.Margin = new Thickness(255, 20, 0, 0);
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(240, 280, 0, 0);
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(260, 280, 0, 0);
                                        IQ8Y.ABOUT_Part3.Margin = new Thickness(440, 280, 0, 0);
                                        IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(460, 280, 0, 0);

                                        break;
                                    }
                                case "windowsprolifetime":
                                    {
                                        // Only the bottom row is assigned; the four labels keep
                                        // whatever margins they already have.
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(45, 279, 0, 0);
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(65, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(200, 280, 0, 0);
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(220, 280, 0, 0);
                                        IQ8Y.ABOUT_Part3.Margin = new Thickness(320, 280, 0, 0);
                                        IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(340, 280, 0, 0);

                                        break;
                                    }
                                case "pwindowspro":
                                    {
                                        // Labels at left 175; the bottom row matches windowspro5
                                        // except Part2 and RefundBlock sit 30 further right (270
                                        // and 290).
                                        IQ8Y.lblCurrentVersion.Margin = new Thickness(175, 20, 0, 0);
                                        IQ8Y.lblStatus.Margin = new Thickness(175, 60, 0, 0);
                                        IQ8Y.lblSupportEmail.Margin = new Thickness(175, 98, 0, 0);
                                        IQ8Y.lblDatabaseVersion.Margin = new Thickness(175, 135, 0, 0);
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(270, 280, 0, 0);
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(290, 280, 0, 0);
                                        IQ8Y.ABOUT_Part3.Margin = new Thickness(440, 280, 0, 0);
                                        IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(460, 280, 0, 0);

                                        break;
                                    }
                                case "pwindowsfree":
                                    {
                                        // Labels at left 230 and the bottom row starts at 160.
                                        // Assignments are listed in a different order than in
                                        // other branches, which makes no difference because each
                                        // sets an independent property.
                                        IQ8Y.lblStatus.Margin = new Thickness(230, 60, 0, 0);
                                        IQ8Y.lblSupportEmail.Margin = new Thickness(230, 98, 0, 0);
                                        IQ8Y.lblDatabaseVersion.Margin = new Thickness(230, 135, 0, 0);
                                        IQ8Y.lblCurrentVersion.Margin = new Thickness(230, 20, 0, 0);
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(160, 279, 0, 0);
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(175, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(315, 280, 0, 0);
                                        IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(330, 280, 0, 0);
                                        IQ8Y.ABOUT_Part3.Margin = new Thickness(400, 280, 0, 0);
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(420, 280, 0, 0);

                                        break;
                                    }
                                // Both strings share the label column and the first four
                                // bottom-row margins; only the last three differ, so the license
                                // string is read again below to split them.
                                case "pwindowspro3":
                                case "pwindowspro5":
                                    {
                                        IQ8Y.lblCurrentVersion.Margin = new Thickness(175, 20, 0, 0);
                                        // lblStatus uses left 173 while the other three labels in
                                        // this branch use 175.
                                        IQ8Y.lblStatus.Margin = new Thickness(173, 60, 0, 0);
                                        IQ8Y.lblSupportEmail.Margin = new Thickness(175, 98, 0, 0);
                                        IQ8Y.lblDatabaseVersion.Margin = new Thickness(175, 135, 0, 0);
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(220, 280, 0, 0);
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        // Either case can only reach here with "pwindowspro3" or
                                        // "pwindowspro5", so the else branch handles pwindowspro5.
                                        if (UserInfoData.UserInfo.GetInstance().LicenseType().ToLower() == "pwindowspro3")
                                        {
                                            // pwindowspro3 puts Part3 at 380 and
                                            // UnInstallInstBlock at 400.
                                            IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(240, 280, 0, 0);
                                            IQ8Y.ABOUT_Part3.Margin = new Thickness(380, 280, 0, 0);
                                            IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(400, 280, 0, 0);

                                        }
                                        else
                                        {
                                            // pwindowspro5 keeps RefundBlock at 240 but pulls
                                            // Part3 and UnInstallInstBlock 10 further left, to 370
                                            // and 390.
                                            IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(240, 280, 0, 0);
                                            IQ8Y.ABOUT_Part3.Margin = new Thickness(370, 280, 0, 0);
                                            IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(390, 280, 0, 0);

                                        }

                                        break;
                                    }
                                case "pwindowsprooffer":
                                    {
                                        // Labels at left 230; the bottom row matches the
                                        // pwindowspro3 values exactly.
                                        IQ8Y.lblDatabaseVersion.Margin = new Thickness(230, 135, 0, 0);
                                        IQ8Y.lblCurrentVersion.Margin = new Thickness(230, 20, 0, 0);
                                        IQ8Y.lblStatus.Margin = new Thickness(230, 60, 0, 0);
                                        IQ8Y.lblSupportEmail.Margin = new Thickness(230, 98, 0, 0);
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(50, 279, 0, 0);
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(70, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(220, 280, 0, 0);
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(240, 280, 0, 0);
                                        IQ8Y.ABOUT_Part3.Margin = new Thickness(380, 280, 0, 0);
                                        IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(400, 280, 0, 0);

                                        break;
                                    }
                                case "pwindowsmonth":
                                    {
                                        IQ8Y.lblStatus.Margin = new Thickness(180, 60, 0, 0);
                                        IQ8Y.lblSupportEmail.Margin = new Thickness(180, 98, 0, 0);
                                        IQ8Y.lblDatabaseVersion.Margin = new Thickness(180, 135, 0, 0);
                                        // In this branch lblCurrentVersion sits at top 25 instead
                                        // of 20, narrowing its gap to lblStatus at 60.
                                        IQ8Y.lblCurrentVersion.Margin = new Thickness(180, 25, 0, 0);
                                        IQ8Y.ABOUT_Part1.Margin = new Thickness(60, 279, 0, 0);
                                        IQ8Y.ABOUT_PPBlock.Margin = new Thickness(80, 280, 0, 0);
                                        IQ8Y.ABOUT_Part2.Margin = new Thickness(190, 280, 0, 0);
                                        IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                        IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(210, 280, 0, 0);
                                        IQ8Y.ABOUT_Part3.Margin = new Thickness(350, 280, 0, 0);
                                        IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(370, 280, 0, 0);

                                        break;
                                    }
                                case "windowspromonthly":
                                    {
                                        if (IQ8Y != null)
                                        {
                                            // The monthly layout puts the label column at left
                                            // 378.
                                            IQ8Y.lblStatus.Margin = new Thickness(378, 60, 0, 0);
                                            IQ8Y.lblDatabaseVersion.Margin = new Thickness(378, 135, 0, 0);
                                            IQ8Y.lblCurrentVersion.Margin = new Thickness(378, 20, 0, 0);
                                            IQ8Y.lblSupportEmail.Margin = new Thickness(378, 98, 0, 0);
                                            // Part1 and PPBlock stay on the first line of the
                                            // bottom row at 279 and 280.
                                            IQ8Y.ABOUT_Part1.Margin = new Thickness(310, 279, 0, 0);
                                            IQ8Y.ABOUT_PPBlock.Margin = new Thickness(320, 280, 0, 0);
                                            // Collapsed removes Part2 from layout entirely, not
                                            // just from view. No branch in this method sets
                                            // Visibility back, so after this runs Part2 stays
                                            // collapsed even if a later call takes another branch.
                                            IQ8Y.ABOUT_Part2.Visibility = Visibility.Collapsed;
                                            // With Part2 gone, RefundBlock drops to a second line
                                            // at top 300 starting from left 0, followed by Part3
                                            // at 299 and UnInstallInstBlock at 300, again with the
                                            // one-unit offset.
                                            IQ8Y.ABOUT_RefundBlock.Margin = new Thickness(0, 300, 0, 0);
                                            IQ8Y.ABOUT_Part3.Margin = new Thickness(170, 299, 0, 0);
                                            IQ8Y.tbAboutEulalink.Margin = new Thickness(0, 280, 0, 0);
                                            IQ8Y.ABOUT_UnInstallInstBlock.Margin = new Thickness(185, 300, 0, 0);
                                            IQ8Y.Copyright.Margin = new Thickness(0, 340, 0, 0);
                                        }

                                        break;
                                    }
                            }
                        }

                    }
                }
            }
            catch (Exception msg)
            {
                // Only the exception message is shown, after a fixed prefix; the method then
                // returns normally with any margins set before the failure still in place.
                NQ4T.MessageDisplay("Error-->WinTemp/MainWindow.Existence " + msg.Message);
            }
        }

        /// <summary>
        /// Sets the font size of the eight menu buttons for the current license type. Despite its
        /// name it takes no sender or event arguments, so it is called directly rather than wired
        /// as a click handler.
        /// </summary>
        private void btn_Click()
        {
            try
            {
                if (UserInfoData.UserInfo.GetInstance() != null)
                {
                    // A trial license, a missing UserInfo instance or a failing LicenseType() call
                    // leaves every button font unchanged.
                    if (UserInfoData.UserInfo.GetInstance().LicenseType().ToLower() != "trial")
                    {
                        // Every non-trial license first gets a baseline of 15. The switch below
                        // only overrides this, so this order matters: a license with no case, or a
                        // case that sets only some buttons, keeps 15 on the rest.
                        btnSetting.FontSize = 15;
                        btnRegisternow.FontSize = 15;
                        btnCheckforUpdate.FontSize = 15;
                        btnTechnicalSupport.FontSize = 15;
                        btnFaq.FontSize = 15;
                        btnStartupManager.FontSize = 15;
                        btnWebsite.FontSize = 15;
                        btnAboutUs.FontSize = 15;

                        switch (UserInfoData.UserInfo.GetInstance().LicenseType().ToLower())
                        {
                            case "pwindowsprooffer":
                                {
                                    // All eight buttons are set to 13 first.
                                    btnSetting.FontSize = 13;
                                    btnRegisternow.FontSize = 13;
                                    btnCheckforUpdate.FontSize = 13;
                                    btnTechnicalSupport.FontSize = 13;
                                    btnFaq.FontSize = 13;
                                    btnStartupManager.FontSize = 13;
                                    btnWebsite.FontSize = 13;
                                    btnAboutUs.FontSize = 13;
                                    // btnStartupManager was just set to 13; this later assignment
                                    // wins, so it ends at 12 while the other seven stay at 13.
                                    btnStartupManager.FontSize = 12;
                                    break;
                                }
                            // Both license strings share one branch, so all eight buttons end at
                            // 13.
                            case "windowsfree":
                            case "windowspro5":
                                {
                                    btnSetting.FontSize = 13;
                                    btnRegisternow.FontSize = 13;
                                    btnCheckforUpdate.FontSize = 13;
                                    btnTechnicalSupport.FontSize = 13;
                                    btnFaq.FontSize = 13;
                                    btnStartupManager.FontSize = 13;
                                    btnWebsite.FontSize = 13;
                                    btnAboutUs.FontSize = 13;
                                    break;
                                }
                            case "pwindowspro3":
                            case "windowsprolifetime":
                                {
                                    // FontSize is a double, so fractional sizes such as 14.5 are
                                    // valid.
                                    btnSetting.FontSize = 14.5;
                                    btnRegisternow.FontSize = 14.5;
                                    btnCheckforUpdate.FontSize = 14.5;
                                    btnTechnicalSupport.FontSize = 14.5;
                                    btnFaq.FontSize = 14.5;
                                    btnStartupManager.FontSize = 14.5;
                                    btnWebsite.FontSize = 14.5;
                                    btnAboutUs.FontSize = 14.5;
                                    break;
                                }
                            case "windowspromonthly":
                                {
                                    // Only these three buttons drop to 14; the other five keep the
                                    // baseline 15.
                                    btnCheckforUpdate.FontSize = 14;
                                    btnTechnicalSupport.FontSize = 14;
                                    btnStartupManager.FontSize = 14;
                                    break;
                                }
                            case "pwindowsfree":
                                {
                                    // Only btnStartupManager changes, to 13; the other seven keep
                                    // 15.
                                    btnStartupManager.FontSize = 13;
                                    break;
                                }

                        }
                    }
                }
            }
            catch (Exception msg)
            {
                // Same handling as ExistCheck: the message gets a fixed prefix, is displayed and
                // not rethrown. Fonts set before the failure stay as they are.
                NQ4T.MessageDisplay("Error-->WinTemp.btn_Click " + msg.Message);
            }
        }


    }

}
