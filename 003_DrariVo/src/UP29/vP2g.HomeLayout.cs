/*
 * Resizes, moves and hides home-screen and menu text on the main window so that translated strings
 * fit the active interface language. Both methods read the language code from
 * IPAP.LPAW.iPAd().VPAI() and lower-case it. RPqb sets properties on controls owned by this window
 * and on controls inside the child xPOK. NPq5 changes the fontSize of two shared PP31 resources
 * found by key. Each method catches any exception itself and reports it through IP12.gek, tagged
 * with its own label.
 */
using FontAwesome.WPF;
using GP3J;
using gPkG;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Concurrent;
using System.Management;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Xceed.FileSystem;

namespace UP29
{
    public partial class vP2g : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Nothing runs for "en", so English keeps the sizes and margins defined in markup. Every
        /// other code first gets a common block of settings. A code with no matching branch below,
        /// for example "pl", gets only that common block.
        /// </summary>
        public void RPqb()
        {
			try
			{
				// The null check on iPAd() guards the VPAI() call. If VPAI() itself returns null,
				// ToLower throws, and the catch at the end logs it. Because the code is
				// lower-cased, "DE" and "de" take the same path.
				if (IPAP.LPAW.iPAd() != null && IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
				{
					// The common block applies to every non-English language. A branch below can
					// overwrite these values because its assignments run later. For "de",
					// UCHomeItemsRemLabel3 is set to 20 here and then to 18, so it ends at 18.
					this.xPOK.UCHomeItemsRemLabel3.FontSize = 20.0;
					this.xPOK.UcHomeLastScan.FontSize = 13.0;
					this.xPOK.UcHomeRecommendedAction.FontSize = 13.0;
					this.xPOK.UcHomeFixNowSmall.FontSize = 13.0;
					this.TbASPHead_Free2.Visibility = Visibility.Hidden;
					this.TbAIPHead_Free2.Visibility = Visibility.Hidden;
					this.TbAIPHead_Free.Margin = new Thickness(46.0, 10.0, 0.0, 0.0);
					// All non-English languages get the "_ML" variant of the pro-features image.
					// The path is relative and is resolved against the application's resource
					// location, not an absolute file path.
					this.proFeatures.Source = new BitmapImage(new Uri("../Resources/Latest/pro-features-outline_ML.png", UriKind.Relative));
					// Each branch matches an exact lower-case code. The Brazilian Portuguese code
					// is compared as "ptbr" with no separator, so "pt-br" would match no branch
					// and would get only the common block.
					string text = IPAP.LPAW.iPAd().VPAI().ToLower();
					if (text == "da")
					{
						// Danish repeats the common values 20 and 13 for UCHomeItemsRemLabel3 and
						// UcHomeLastScan, so those two lines change nothing. Its own changes are
						// the remaining labels and the status margin.
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel3.FontSize = 20.0;
						this.xPOK.UcHomeLastScan.FontSize = 13.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						this.TbASPHead_Free2.Visibility = Visibility.Hidden;
						this.xPOK.HomeFeature3.FontSize = 14.0;
						// Across the branches only the left margin of UcHome_status changes, from
						// 27 to 50. The bottom margin stays at 17.277, so a new language branch
						// should keep that bottom value to stay aligned with the others.
						this.xPOK.UcHome_status.Margin = new Thickness(45.0, 0.0, 0.0, 17.277);
					}
					else if (text == "de")
					{
						// The German branch shrinks the start-scan button text and tightens the
						// buy-button captions.
						this.xPOK.StartScanBtn.FontSize = 18.0;
						// xPOK.btnBuyNowText sits in the child view, while btnBuyNowText and
						// btnBuyNowText1 belong to this window. Most branches keep all three
						// captions at the same margin, here 5, so the buy buttons line up across
						// views. Japanese leaves btnBuyNowText1 at default size.
						this.xPOK.btnBuyNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
						this.TxtUnlockNow.FontSize = 11.0;
						this.TxtUnlockNow2.FontSize = 11.0;
						this.btnBuyNowText.FontSize = 16.0;
						this.btnBuyNowText1.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText1.FontSize = 16.0;
						this.xPOK.btnBuyNowText.FontSize = 16.0;
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel3.FontSize = 18.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						this.xPOK.UcHomeJunkOnPC.FontSize = 13.0;
						this.xPOK.HomeFeature3.FontSize = 14.0;
						this.xPOK.UcHome_status.Margin = new Thickness(30.0, 0.0, 0.0, 17.277);
					}
					else if (text == "es")
					{
						this.TbASPHead_Free2.Visibility = Visibility.Hidden;
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel3.FontSize = 16.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						this.xPOK.UcHome_status.Margin = new Thickness(38.0, 0.0, 0.0, 17.277);
						this.xPOK.btnBuyNowText.Margin = new Thickness(3.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText.Margin = new Thickness(3.0, 0.0, 0.0, 0.0);
						this.xPOK.btnBuyNowText.FontSize = 15.0;
						this.btnBuyNowText.FontSize = 15.0;
						this.btnBuyNowText1.Margin = new Thickness(3.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText1.FontSize = 15.0;
						this.TxtUnlockNow.FontSize = 10.0;
						this.TxtUnlockNow2.FontSize = 10.0;
					}
					else if (text == "fi")
					{
						this.TbASPHead_Free2.Visibility = Visibility.Hidden;
						this.xPOK.btnBuyNowText.FontSize = 15.0;
						this.btnBuyNowText.FontSize = 15.0;
						this.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
						this.xPOK.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						this.xPOK.UcHome_status.Margin = new Thickness(30.0, 0.0, 0.0, 17.277);
						// The Finnish margin depends on rEDl(). When it is true, all three buy
						// captions move to a left margin of 45, overriding the 10 set just above.
						// When it is false, they stay at 10, and btnBuyNowText1 also gets 10.
						if (gPkG.GPkA.NEDg.rEDl())
						{
							this.btnBuyNowText1.FontSize = 15.0;
							this.btnBuyNowText1.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
							this.xPOK.btnBuyNowText.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
							this.btnBuyNowText.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
						}
						else
						{
							this.btnBuyNowText1.FontSize = 15.0;
							this.btnBuyNowText1.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.xPOK.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
							this.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
						}
						// In Finnish the unlock texts are 10 in both outcomes of the rEDl() test.
						this.TxtUnlockNow.FontSize = 10.0;
						this.TxtUnlockNow2.FontSize = 10.0;
					}
					else if (text == "fr")
					{
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel3.FontSize = 20.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						// A negative top margin of -10 pulls the recommended-action text up toward
						// the element above it. The "ru" and "sv" branches use the same offset
						// with a left margin of 25 instead of 36.
						this.xPOK.UcHomeRecommendedAction.Margin = new Thickness(36.0, -10.0, 0.0, 0.0);
						this.TbASPHead_Free2.Visibility = Visibility.Hidden;
						this.xPOK.HomeFeature3.FontSize = 12.0;
						this.xPOK.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText1.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
						// French uses the smallest unlock text size except Japanese, which uses 8.
						this.TxtUnlockNow.FontSize = 9.0;
						this.TxtUnlockNow2.FontSize = 9.0;
						this.xPOK.UCHome_ScanDesc.FontSize = 12.0;
					}
					else if (text == "it")
					{
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel3.FontSize = 18.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						this.xPOK.HomeFeature3.FontSize = 14.0;
						this.xPOK.UcHome_status.Margin = new Thickness(50.0, 0.0, 0.0, 17.277);
						this.xPOK.btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText1.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
						this.xPOK.UCHome_ScanDesc.FontSize = 13.0;
					}
					else if (text == "ja")
					{
						this.xPOK.btnBuyNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						this.xPOK.btnBuyNowText.FontSize = 11.0;
						this.btnBuyNowText.FontSize = 11.0;
						this.TxtUnlockNow.FontSize = 8.0;
						this.TxtUnlockNow2.FontSize = 8.0;
						this.xPOK.UpgradeNow.FontSize = 18.0;
						this.xPOK.HomeFeature2.FontSize = 12.0;
						this.xPOK.UcHomeLastScan.FontSize = 12.0;
						this.xPOK.UcHome_status.Margin = new Thickness(30.0, 0.0, 0.0, 17.277);
						this.xPOK.LicenseStatus.FontSize = 10.0;
						this.btnBuyNowText1.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText1.FontSize = 11.0;
					}
					else if (text == "nl")
					{
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel3.FontSize = 18.0;
						this.xPOK.UcHomeLastScan.FontSize = 13.0;
						this.xPOK.UcHomeJunkOnPC.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						// When rEDl() is true, Dutch changes only the caption margins, to 45, and
						// leaves their font sizes at the markup default. When it is false, the
						// three captions get size 15 and margin 15.
						if (gPkG.GPkA.NEDg.rEDl())
						{
							this.xPOK.btnBuyNowText.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
							this.btnBuyNowText.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
							this.btnBuyNowText1.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
						}
						else
						{
							this.btnBuyNowText.FontSize = 15.0;
							this.btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
							this.btnBuyNowText1.FontSize = 15.0;
							this.btnBuyNowText1.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
							this.xPOK.btnBuyNowText.FontSize = 15.0;
							this.xPOK.btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
						}
						this.TxtUnlockNow.FontSize = 10.0;
						this.TxtUnlockNow2.FontSize = 10.0;
						// Dutch also shrinks both free-version headers to 14. Brazilian Portuguese
						// uses 13 and Russian uses 12.
						this.TbASPHead_Free.FontSize = 14.0;
						this.TbAIPHead_Free.FontSize = 14.0;
					}
					else if (text == "no")
					{
						this.TbASPHead_Free2.Visibility = Visibility.Hidden;
						this.xPOK.btnBuyNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText1.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
					}
					else if (text == "ptbr")
					{
						// Brazilian Portuguese is the only branch that also resizes the
						// UcHome_status text itself (15) besides moving it.
						this.TbASPHead_Free2.Visibility = Visibility.Hidden;
						this.xPOK.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
						this.xPOK.btnBuyNowText.FontSize = 15.0;
						this.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText.FontSize = 15.0;
						this.btnBuyNowText1.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText1.FontSize = 15.0;
						this.TxtUnlockNow.FontSize = 9.0;
						this.TxtUnlockNow2.FontSize = 9.0;
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel3.FontSize = 18.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						this.xPOK.HomeFeature3.FontSize = 14.0;
						this.xPOK.UCHome_ScanDesc.FontSize = 11.0;
						this.xPOK.UcHome_status.Margin = new Thickness(30.0, 0.0, 0.0, 17.277);
						this.xPOK.UcHome_status.FontSize = 15.0;
						this.TbASPHead_Free.FontSize = 13.0;
						this.TbAIPHead_Free.FontSize = 13.0;
					}
					else if (text == "ru")
					{
						// The Russian branch makes the widest changes, including fixed widths on
						// the buy captions. btnBuyNowText and btnBuyNowText1 get width 200, and
						// the child caption gets 175.
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel3.FontSize = 18.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						this.xPOK.HomeFeature3.FontSize = 14.0;
						this.xPOK.UcHome_status.Margin = new Thickness(30.0, 0.0, 0.0, 17.277);
						this.xPOK.UCHome_ScanDesc.FontSize = 12.0;
						this.xPOK.UcHomeRecommendedAction.Margin = new Thickness(25.0, -10.0, 0.0, 0.0);
						this.xPOK.LicenseStatus.FontSize = 11.0;
						this.xPOK.UcHome_status.FontSize = 12.0;
						this.TbASPHead_Free.FontSize = 12.0;
						this.TbAIPHead_Free.FontSize = 12.0;
						this.xPOK.UcHomeRecommendedAction.FontSize = 11.0;
						// The registered-version text is given a fixed width of 180 with wrapping
						// on, so a long caption breaks onto a second line instead of widening the
						// layout. The icon gets a bottom margin of 15 to sit beside the taller
						// text.
						this.TxtRegisteredIcon.Margin = new Thickness(0.0, 0.0, 0.0, 15.0);
						this.TxtRegisteredVersion.Margin = new Thickness(20.0, 0.0, 0.0, 5.0);
						this.TxtRegisteredVersion.Width = 180.0;
						this.TxtRegisteredVersion.TextWrapping = TextWrapping.Wrap;
						this.TxtRegisteredVersion.FontSize = 12.0;
						this.TxtUnlockNow.FontSize = 11.0;
						this.TxtUnlockNow2.FontSize = 11.0;
						this.btnBuyNowText.FontSize = 13.0;
						this.btnBuyNowText.Width = 200.0;
						this.btnBuyNowText1.FontSize = 13.0;
						this.btnBuyNowText1.Width = 200.0;
						// Only btnBuyNowText1 gets an explicit height of 35, presumably to hold
						// the 13-point caption with its 200 width.
						this.btnBuyNowText1.Height = 35.0;
						this.xPOK.btnBuyNowText.FontSize = 13.0;
						this.xPOK.btnBuyNowText.Width = 175.0;
						this.xPOK.UpgradeNow.FontSize = 18.0;
					}
					else if (text == "sv")
					{
						// Swedish enlarges the start-scan button to 22 and the header to 24, while
						// trimming the status and description texts.
						this.xPOK.StartScanBtn.FontSize = 22.0;
						this.TbASPHead_Free2.Visibility = Visibility.Hidden;
						this.xPOK.btnBuyNowText.FontSize = 16.0;
						this.btnBuyNowText.FontSize = 16.0;
						this.btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
						this.xPOK.btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
						this.btnBuyNowText1.FontSize = 16.0;
						this.btnBuyNowText1.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
						this.xPOK.UCHomeHeaderText.FontSize = 24.0;
						this.xPOK.UCHomeItemsRemLabel.FontSize = 14.0;
						this.xPOK.UCHomeItemsRemLabel_status.FontSize = 18.0;
						this.xPOK.HomeFeature3.FontSize = 14.0;
						this.xPOK.UcHome_status.Margin = new Thickness(27.0, 0.0, 0.0, 17.277);
						this.xPOK.UcHome_status.FontSize = 14.0;
						this.xPOK.UCHome_ScanDesc.FontSize = 12.0;
						this.xPOK.LicenseStatus.FontSize = 12.0;
						this.xPOK.UcHomeRecommendedAction.Margin = new Thickness(25.0, -10.0, 0.0, 0.0);
					}
				}
			}
			catch (System.Exception ex)
			{
				// Any setters that ran before the exception stay applied, so a failure partway
				// through leaves the home layout partly adjusted. Only the message is passed on,
				// not the stack trace.
				this.IP12.gek("Home_Multilingual() ", ex.Message);
			}
		}

        /// <summary>
        /// NPq5 changes the fontSize field of the shared PP31 resources "FontDetails_new" and
        /// "FontDetails_Count". Every element that reads these resources is affected, not just one
        /// control.
        /// </summary>
        public void NPq5()
        {
			try
			{
				// Unlike RPqb, this method sets base sizes of 15 and 13 for any language once
				// iPAd() is non-null, before the language test. English and unmatched codes
				// therefore end at 15 and 13 instead of the markup values.
				if (IPAP.LPAW.iPAd() != null)
				{
					((PP31)base.FindResource("FontDetails_new")).fontSize = 15.0;
					((PP31)base.FindResource("FontDetails_Count")).fontSize = 13.0;
					// FindResource throws if a key is missing, and the cast throws if a resource
					// is not a PP31. Both cases end in the catch below with no size changes after
					// the failing line.
					if (IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
					{
						string text = IPAP.LPAW.iPAd().VPAI().ToLower();
						// Each branch overwrites the base pair. For example, "ptbr" gives 11.5 for
						// both resources, "fr" gives 11 for both, and "it" gives 14 and 12.
						if (text == "da")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 13.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
						else if (text == "de")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 12.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
						else if (text == "es")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 13.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
						else if (text == "fi")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 12.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
						else if (text == "fr")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 11.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 11.0;
						}
						else if (text == "it")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 14.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
						else if (text == "ja")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 13.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
						else if (text == "nl")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 14.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
						else if (text == "no")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 13.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
						else if (text == "ptbr")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 11.5;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 11.5;
						}
						else if (text == "ru")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 12.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
						else if (text == "sv")
						{
							((PP31)base.FindResource("FontDetails_new")).fontSize = 14.0;
							((PP31)base.FindResource("FontDetails_Count")).fontSize = 12.0;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Errors here are logged under their own label, so they can be told apart from
				// failures in RPqb.
				this.IP12.gek("MainWindowNavigationMenu_Multilingual() ", ex.Message);
			}
		}
	}
}
