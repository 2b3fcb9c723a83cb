/*
 * Fills a header and its description from localized string keys, then shrinks the description's
 * font for some languages. The strings load first and the language tweak runs second. Each has its
 * own catch, so a failure in one still lets the other run. Unlisted languages and English keep the
 * XAML size.
 */
using DrariVo.Logging;
using DrariVo.Helpers;
using DrariVo.Native;
using DrariVo.Settings;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace UtilityKitView
{
    public partial class UcUtilityKit : UserControl
    {
        /// <summary>
        /// This logs failures from the constructor and from string loading; the language step logs
        /// through LogManager instead.
        /// </summary>
        public DllHelper objDll = new DllHelper();

        public UcUtilityKit()
        {
            try
            {                
                this.InitializeComponent();                
                this.loadStringsFromINI();
                this.MultilingualChanges();
            }
            catch (Exception ex)
            {
                objDll.LogError("UcUtilityKit() | Exception:", ex.Message);
            }
        }

        public void loadStringsFromINI()
        {
            try
            {
                txtActionCenter.Text = NativeMethods.LoadString("IDS_ACTION_CENTER_HEADER");
                txtActionCenterDesc.Text = NativeMethods.LoadString("IDS_ACTION_CENTER_HEADER_DESC");
            }
            catch (Exception ex)
            {
                objDll.LogError("loadStringsFromINI() | Exception:", ex.Message);
            }
        }

        public void MultilingualChanges()
        {
            try
            {
                // The code is compared lower-cased, so letter case in the stored code does not
                // matter. A null code throws in ToLower and the error is logged.
                if (Singleton.getObject() != null && Singleton.getObject().getLanguage().ToLower() != "en")
                {
                    switch (Singleton.getObject().getLanguage().ToLower())
                    {
                        // Russian, Spanish and "ptbr" use 12.5, while German and French use the
                        // smaller 12.
                        case "ru":
                            txtActionCenterDesc.FontSize = 12.5;
                            break;
                        // Empty cases behave like unlisted languages, so the XAML font size stays.
                        case "fi":
                            break;
                        case "sv":
                            break;
                        case "es":
                            txtActionCenterDesc.FontSize = 12.5;
                            break;
                        case "ptbr":
                            txtActionCenterDesc.FontSize = 12.5;
                            break;
                        case "no":
                            break;
                        case "ja":
                            break;
                        case "it":
                            break;
                        case "de":
                            txtActionCenterDesc.FontSize = 12;
                            break;
                        case "fr":
                            txtActionCenterDesc.FontSize = 12;
                            break;
                        case "nl":
                            break;
                        case "da":
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException("MultilingualChanges() " + ex.Message);
            }
        }
    }
}
