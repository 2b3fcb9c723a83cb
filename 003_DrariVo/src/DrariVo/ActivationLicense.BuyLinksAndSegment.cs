/*
 * Handles the purchase and money-back links of the license window and picks the money-back image
 * for the product's current segment. Both buy handlers record a registration-nag log entry, store
 * a URL from LangManager.uMsg in the static NagBll.buyUrl and open it through NagBll. Each handler
 * catches its own exceptions and writes them to loggerAct, so a failing link never leaves the
 * window. currentSegment runs from the constructor after updateControlsOnStartup and only ever
 * changes imgMoneyBack.Source.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace DrariVo
{
    //For Licencing and activation
    public partial class ActivationLicense : Window
    {
        //Taking to Online for purchase of the license
        private void btnBuyNow_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                // The shared nag type is set before logging and opening, so OpenNagWebSiteLink
                // receives the registration nag type from this handler.
                NagBll.NagType = NagBll.Nags.NagRegistration.ToString();
                NagBll.Instance.Log(NagBll.Nags.NagRegistration.ToString(), NagBll.AppActions.BTN_BuyNow.ToString(), true, true, "", "", "", "", "");
                // The URL is kept in the static NagBll.buyUrl field before being passed on, so it
                // stays readable after this handler returns.
                NagBll.buyUrl = LangManager.uMsg(-564397374 ^ -564652004);
                NagBll.Instance.OpenNagWebSiteLink(NagBll.buyUrl, NagBll.NagType);
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(-1852618802 << 4 ^ 423075820), ex.Message);
            }
        }
        //Taking to Online for purchase of the license
        private void btnBuyNowlink_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                // Unlike btnBuyNow_Click, this handler does not set NagBll.NagType, so the link
                // opens with whatever nag type was stored last, by the other buy handler or
                // elsewhere.
                NagBll.buyUrl = LangManager.uMsg(66614342 ^ 66819736);
                NagBll.Instance.Log(NagBll.Nags.NagRegistration.ToString(), NagBll.AppActions.BTN_BuyNow.ToString(), true, true, "", "", "", "", "");
                NagBll.Instance.OpenNagWebSiteLink(NagBll.buyUrl, NagBll.NagType);
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(1216175568 ^ 1216265862), ex.Message);
            }
        }
        private void imgMoneyBack_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Process.Start hands the money-back URL to the shell; if no handler can open it,
                // the call throws and the catch below logs the message.
                Process.Start(LicenceUtil.MoneyBackUrl);
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(unchecked(2086800401 + -285767151) ^ 1801090654), ex.Message);
            }
        }
        //Update according to current segment
        private void currentSegment()
        {
            try
            {
                // ProductManager.currentSegment() is called again for each check; a null segment
                // skips every image change.
                if (ProductManager.currentSegment() != null)
                {
                    // The id is lower-cased before each comparison, so a string returned by uMsg
                    // matches only if it is lower-case as well.
                    if (ProductManager.currentSegment().GetSegmentId().ToLower() != LangManager.uMsg(919184007 ^ -140047460 ^ -1049682961))
                    {
                        string segmentId = ProductManager.currentSegment().GetSegmentId().ToLower();
                        // The first matching branch wins; an id that matches none of them leaves
                        // imgMoneyBack with its existing Source.
                        if (segmentId == LangManager.uMsg(unchecked(667014037 + 515275649) ^ 1182487772))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(unchecked(391004589 + -812945615) ^ -421885350), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(unchecked(-934661261 - -1876099894) ^ 941501763))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(unchecked(-1278293086 + -708055610) ^ -1986427946), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(unchecked(2086800401 + -285767151) ^ 1801095720))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(376761963 ^ 376951955), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(-564397374 ^ -564600544))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(-266048011 ^ -265857089), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(-1010377067 << 4 ^ 1013893088))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(1372389571 ^ 1372470257), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(unchecked(918127470 - 899143994) ^ 19050958))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(-564397374 ^ -564608594), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(~-1002102642 ^ 1001941477))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(976093984 ^ 976042118), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(unchecked(2086800401 + -285767151) ^ 1801096656))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(-1618007840 ^ -1149081445 ^ 604928927), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(1902352182 ^ -833897428 ^ -1087686888))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(-193179289 ^ -192975495), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(-1069958030 ^ -1069977776))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(unchecked(1922003088 + -769976085) ^ 1151972643), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(-638836791 ^ -638647269))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(-1069958030 ^ -1069907744), UriKind.Relative));
                        else if (segmentId == LangManager.uMsg(~979156240 ^ -979347147))
                            imgMoneyBack.Source = new BitmapImage(new Uri(LangManager.uMsg(2142345303 ^ 2142413979), UriKind.Relative));
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch passes one concatenated string to WriteLog, while the other handlers
                // pass a label and the message separately to WriteLogs.
                loggerAct.WriteLog(LangManager.uMsg(-730138224 ^ -730260940) + ex.Message);
            }
        }
    }
}
