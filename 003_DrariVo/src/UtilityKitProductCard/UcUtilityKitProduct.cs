/*
 * Builds a product card whose texts come from localized string keys and whose font sizes and
 * margins are then tuned for the current interface language. The constructor loads the strings
 * before it applies the language tweaks. Each step catches and logs its own exceptions, so a
 * failure in one does not stop the other, and the outer catch mainly covers InitializeComponent.
 * Languages outside the switch, English included, keep the XAML values.
 */
using DrariVo.Logging;
using DrariVo.Helpers;
using DrariVo.Native;
using DrariVo.Settings;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace UtilityKitProductCard
{
    /// <summary>
    /// Interaction logic for UcUtilityKitProduct.xaml
    /// </summary>
    public partial class UcUtilityKitProduct : UserControl
    {
        #region new UK

        public UcUtilityKitProduct()
        {
            try
            {                
                InitializeComponent();
                LoadIniStrings();
                MultilingualChanges();
            }
            catch (Exception ex)
            {
                LogManager.WriteException("UcUtilityKitProduct | _Ex: " + ex.Message);
            }
        }

        /// <summary>
        /// Each text block is filled by key. If a lookup throws, the remaining blocks keep their
        /// XAML text and the error is only logged.
        /// </summary>
        private void LoadIniStrings()
        {
            try
            {
                productPP.Text = NativeMethods.LoadString("IDS_ABOUT_US_PP");
                productEula.Text = NativeMethods.LoadString("IDS_ABOUT_US_Eula");
                productSeprator.Text = NativeMethods.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR6");
                txtStartScan.Text = NativeMethods.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");
                txtTryItNow.Text = NativeMethods.LoadString("IDS_OFFERAIP10");
                txtStatus.Text = NativeMethods.LoadString("IDS_UK_PRD_INSTALLING");
            }
            catch (Exception ex)
            {
                LogManager.LogError("UcUtilityKitProduct | LoadIniStrings | Exception: ", ex.Message);
            }
        }

        /// <summary>
        /// This method only sets properties and never resets them. Each case touches a subset, so
        /// calling it again after a language change keeps values that were set for the earlier
        /// language.
        /// </summary>
        public void MultilingualChanges()
        {
            try
            {
                // The code is lower-cased before the comparison, so "DE" matches "de". A null
                // language makes ToLower throw, and the catch below logs it.
                if (Singleton.getObject() != null && Singleton.getObject().getLanguage().ToLower() != "en")
                {
                    switch (Singleton.getObject().getLanguage().ToLower())
                    {
                        // Russian changes the most properties: the description drops to 9, the
                        // name to 17, and the two button texts and the three texts assigned
                        // together below also shrink.
                        case "ru":
                            productDesc.FontSize = 9;
                            productName.FontSize = 17;
                            // The new Thickness replaces the whole margin, so any left, right or
                            // bottom margin from XAML becomes 0.
                            productDesc.Margin = new Thickness(0, 4, 0, 0);
                            // The chained assignment gives all three text blocks size 11.
                            productEula.FontSize = productSeprator.FontSize = productPP.FontSize = 11;
                            txtStartScan.FontSize = 11;
                            txtTryItNow.FontSize = 10;
                            break;
                        case "fi":
                            productDesc.FontSize = 11;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            break;
                        case "sv":
                            productDesc.FontSize = 10.5;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            break;
                        case "es":
                            productDesc.FontSize = 10.5;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            txtTryItNow.FontSize = 12;
                            break;
                        // The key has no separator, so a code such as "pt-br" matches no case and
                        // changes nothing.
                        case "ptbr":
                            productDesc.FontSize = 10.5;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            txtStartScan.FontSize = 12;
                            break;
                        case "no":
                            productDesc.FontSize = 11;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            break;
                        // Japanese only changes the description size; the name and margin keep
                        // their XAML values.
                        case "ja":
                            productDesc.FontSize = 11.5;
                            break;
                        case "it":
                            productDesc.FontSize = 10.5;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            txtStartScan.FontSize = 12;
                            txtTryItNow.FontSize = 12;
                            break;
                        // German and French receive identical values, including the smallest
                        // try-it text size, 9.
                        case "de":
                            productDesc.FontSize = 10.5;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            txtStartScan.FontSize = 12;
                            txtTryItNow.FontSize = 9;
                            break;
                        case "fr":
                            productDesc.FontSize = 10.5;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            txtStartScan.FontSize = 12;
                            txtTryItNow.FontSize = 9;
                            break;
                        case "nl":
                            productDesc.FontSize = 10.5;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            txtTryItNow.FontSize = 14;
                            break;
                        case "da":
                            productDesc.FontSize = 11.5;
                            productName.FontSize = 17;
                            productDesc.Margin = new Thickness(0, 3, 0, 0);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException("MultilingualChanges() " + ex.Message);
            }
        }
        #endregion
    }
}
