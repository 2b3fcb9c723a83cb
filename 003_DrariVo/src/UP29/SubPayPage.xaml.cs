/*
 * Adjusts the fonts, margins and widths of three nag controls held by the window (GP1Y, jP13 and
 * LP1M) to fit longer or differently shaped text in languages other than English. It also shows
 * the upgrade nag dialog, or a renew prompt when the subscription state calls for it. Each layout
 * method reads the current language code from LPAW.iPAd().VPAI() and lowercases it. It then
 * applies a fixed set of values for that language and leaves the control's own defaults for any
 * code it does not list. The layout methods skip English and a null control, and every method
 * sends exceptions to the IP12 logger instead of letting them reach the caller.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Threading;
using FontAwesome.WPF;
using System.Windows.Controls.Ribbon;
using QPLl = IAPXPCL.XPCOneClick.ES3.PPage1;
using LPLa = IAPXPCL.XPCOneClick.ES3.PPage2;
using JPLm = IAPXPCL.XPCOneClick.ES3.PPage3;
using VPLn = IAPXPCL.XPCOneClick.ES3.PPage4;
using uPLp = IAPXPCL.XPCOneClick.ES3.CleanUpFixNow;
using dPLh = IAPXPCL.XPCOneClick.ES3.SPage1;
using LPLb = IAPXPCL.XPCOneClick.ES3.SPage2;
using IAP.Partner;
using System.Security.Policy;
using System.Windows.Media.Animation;
using GPLr=IAPXPCL.XPCOneClick.ES3.StartAlert;
using FPLf = IAPXPCL.XPCOneClick.ES3.PUpsellHomeScreen;
using ieA = IAPWindows.WindowsTransaction;
using OPe=IAPAlert.ES3.AlertUI;
using CPh = IAPAlert.ES3.AlertUI_Rightnav;
using wPLd = IAPXPCL.XPCOneClick.ES3.FullScan;
using ELEV=IAPExceptionLogger.ExceptionLogEverywhere;
using UP29;
using gPsv = IAPUI.ucSubscriptionPayLogFake;
using ACIHelper = ACI.LoggingHelper;
using hPGs = IAPSetupUI.CleanerBranding;
using gPCY = IAPSetupUI.AppInfo;
using IAP;
using GPFB;
using H1A = IAPUpsell.Upsell;
using LPC3 = IAPSetupUI.AppInfo;
using vRNm = IAPAppInfo.IAPAppInfo;
using aRA1 = IAP.Xceed.Zip._XZipArchiveProperties;
using V1n = IAPAlert.ES3.AlertUI;
using LPH3 = IAPSetupUI.SetupUIHelper;
using nPCN = IAPSetupUI.CleanerBranding;
using tTJ = IAPXPCL.XPCOneClick.ES3.CleanUpFixNow;
using rPH = IAP.Properties.Settings;
using qYF = IAP.IAPGobalClass;
using mQI = IAP.IDSNAH;
using LPAW = IPAP.LPAW;

using FAL1e=FontAwesome.WPF.FontAwesome;
using H1o = IAPUpsell.Upsell;
using GPkA = IAPPartner.IAPPartner;
using ERNdF = IAPExceptionLogger.ExceptionLogEverywhere;
using gPJE = IAP_Embedded_WebBrowser.IAPEmbeddedWebBrowser;
using GXNC = IAP.Partner.GlobalClass;
using NVJY = IAP.Partner.CsvParser;
using mQNF = IAPWinAnalytic.AnalyticsLog;
using A3R = Newtonsoft.Json.JsonSerializer;
using eEE = System.IO.FileMode;
using T1I = Microsoft.Win32.TaskScheduler.TaskService;
using TEH = Microsoft.Win32.TaskScheduler.TaskFolder;
using QS7 = IAPWindows.WindowsTransaction;
using AAqK = IAPWebSettings.WebSettings;
using lBKj = IAP.Properties.Settings;
namespace UP29
{
	public partial class vP2g : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		#region Other languages changes

		/// <summary>
		/// Method to change the Count nag language font and settings.
		/// </summary>		
		private void cP8n()
		{
			// Any exception, such as VPAI() returning null or a missing element on GP1Y, is caught
			// and logged. Values already assigned earlier in the same case stay applied, so the
			// layout can be left partly adjusted.
			try
			{
				// Nothing is changed for English or when the count nag control has not been
				// created. The language is fetched again, and lowercased, for each test.
				if (LPAW.iPAd() != null && LPAW.iPAd().VPAI().ToLower()!= "en" && this.GP1Y != null)
				{
					// The setup type is read once before the switch, but only the ptbr, fr, de and
					// ja cases look at it.
					H1A.M1t.eSetupType eSetupType = gPkG.GPkA.uPf9();
					string language = LPAW.iPAd().VPAI().ToLower();

					if (language != null)
					{
						// Matching is on the lowercased code, so "PTBR" and "ptbr" both take the
						// first case. A code with no case here leaves every control at its default
						// values.
						switch (language)
						{
							// Portuguese (ptbr) moves the count header up by 30 and pushes the
							// registry line down to 55. It shrinks most text to 11–13 points.
							case "ptbr":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, -30.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 7.0, 0.0, 0.0);
								this.GP1Y.NagJunkFound.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 55.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.FontSize = 11.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 12.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;
								this.GP1Y.NagHeaderCountDesc.FontSize = 11.0;
								// For FullTrial and NL_ONE_TIME_EMAIL_REGISTER setups this
								// overrides the values set just above. For example, in ptbr the
								// malware header goes from a top margin of 50 and size 12 to a top
								// margin of 65 and size 11.
								if ((eSetupType == H1A.M1t.eSetupType.FullTrial) || (eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER))
								{
									this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 65.0, 0.0, 0.0);
									this.GP1Y.NagMalwareHead.FontSize = 11.0;
								}
								break;
							// Spanish raises the count description by 25 and sets the junk count
							// top margin to 10. The malware header and registry line sit lower
							// than in the other languages, at top margins of 70 and 80.
							case "es":
								this.GP1Y.NagHeaderCount.FontSize = 12.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, -30.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, -25.0, 0.0, 0.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 10.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 70.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 11.0;
								this.GP1Y.NagIdentityHead.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 80.0, 0.0, 0.0);
								break;
							case "it":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, -30.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 7.0, 0.0, 0.0);
								this.GP1Y.NagJunkFound.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 55.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.FontSize = 11.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 12.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;
								break;
							// Russian is the only case that changes lblAttention and narrows the
							// malware header to a width of 70. It also uses the smallest header
							// fonts, 10 points, and lifts the count header by 40.
							case "ru":
								this.GP1Y.lblAttention.FontSize = 14.0;
								this.GP1Y.NagHeaderCount.FontSize = 12.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, -40.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.FontSize = 11.0;
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, -14.0, 0.0, 0.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagRegistryFound.FontSize = 12.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 70.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.Width = 70.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(12.0, 60.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 10.0;
								this.GP1Y.NagIdentityHead.FontSize = 10.0;
								break;
							// Swedish does not set the NagHeaderCount margin, so that element
							// keeps its default position. It only gets a 10 bottom margin on the
							// description.
							case "sv":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 10.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 7.0, 0.0, 0.0);
								this.GP1Y.NagJunkFound.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 55.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.FontSize = 11.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 70.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 11.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;
								break;
							case "fr":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, 0.0, 0.0, 50.0);
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.FontSize = 12.0;
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 7.0, 0.0, 0.0);
								this.GP1Y.NagJunkFound.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 55.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.FontSize = 11.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 12.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;
								// French uses the same setup-type override as ptbr, but with a 60
								// top margin and a fractional 11.5 point malware header.
								if ((eSetupType == H1A.M1t.eSetupType.FullTrial) || (eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER))
								{
									this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 60.0, 0.0, 0.0);
									this.GP1Y.NagMalwareHead.FontSize = 11.5;
								}
								break;
							case "da":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, -30.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 10.0, 0.0, 0.0);
								this.GP1Y.NagJunkFound.FontSize = 10.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.FontSize = 10.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 12.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;
								break;
							case "de":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, -30.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.FontSize = 12.0;
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 7.0, 0.0, 0.0);
								this.GP1Y.NagJunkFound.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.FontSize = 11.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 12.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;
								// German only moves the malware header down to 60 for these setup
								// types and keeps its 12 point size.
								if ((eSetupType == H1A.M1t.eSetupType.FullTrial) || (eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER))
								{
									this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 60.0, 0.0, 0.0);
								}
								break;
							case "fi":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, -30.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 10.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 12.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;
								break;
							// Norwegian matches the Swedish values apart from the malware header,
							// which stays at a top margin of 50 with 12 point text.
							case "no":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 10.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 7.0, 0.0, 0.0);
								this.GP1Y.NagJunkFound.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 55.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.FontSize = 11.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 12.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;
								break;
							case "ja":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, -30.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 7.0, 0.0, 0.0);
								this.GP1Y.NagJunkFound.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 55.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.FontSize = 11.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 12.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;

								// Japanese changes the identity header font here, not the malware
								// header font as the ptbr and fr cases do.
								if ((eSetupType == H1A.M1t.eSetupType.FullTrial) || (eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER))
								{
									this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 60.0, 0.0, 0.0);
									this.GP1Y.NagIdentityHead.FontSize = 11.0;
								}
								break;
							case "nl":
								this.GP1Y.NagHeaderCount.FontSize = 13.0;
								this.GP1Y.NagHeaderCount.Margin = new Thickness(0.0, -30.0, 0.0, 0.0);
								this.GP1Y.NagHeaderCountDesc.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
								this.GP1Y.NagHeader2.FontSize = 13.0;
								this.GP1Y.NagJunkCount.Margin = new Thickness(0.0, 7.0, 0.0, 0.0);
								this.GP1Y.NagJunkFound.FontSize = 11.0;
								this.GP1Y.NagRegistryFound.Margin = new Thickness(0.0, 55.0, 0.0, 0.0);
								this.GP1Y.NagRegistryFound.FontSize = 11.0;
								this.GP1Y.NagMalwareHead.Margin = new Thickness(16.0, 50.0, 0.0, 0.0);
								this.GP1Y.NagMalwareHead.FontSize = 12.0;
								this.GP1Y.NagIdentityHead.FontSize = 12.0;
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Only the message is logged, and the stack trace is dropped.
				this.IP12.nef("Exception | OtherLangChanges_CountNag | " + ex.Message);
			}
		}


		/// <summary>
		/// Method to change the Segmented Count nag language font and settings.
		/// </summary>
		private void PP8j()
		{
			// Errors are handled as in cP8n: they are logged under their own tag, and any
			// assignments made before the failure remain.
			try
			{
				// The segmented count nag (jP13) is adjusted only for non-English languages and
				// only once that control exists.
				if (LPAW.iPAd() != null && LPAW.iPAd().VPAI().ToLower() != "en" && this.jP13 != null)
				{
					string language = LPAW.iPAd().VPAI().ToLower();

					if (language != null)
					{
						switch (language)
						{
							// These six languages share one layout. The headline is widened to
							// 300, wrapped, given 16 point text and shifted right by 75. The
							// status description and fix-all button are set to 12 and 14 points.
							case "ptbr":
							case "es":
							case "it":
							case "ru":
							case "de":
							case "fi":
								this.jP13.lblUnwantedItemsFound.FontSize = 16.0;
								this.jP13.lblUnwantedItemsFound.Width = 300.0;
								this.jP13.lblUnwantedItemsFound.TextWrapping = TextWrapping.Wrap;
								this.jP13.lblUnwantedItemsFound.Margin = new Thickness(75.0, 0.0, 0.0, 20.0);
								this.jP13.lblNagStatusDesc.Margin = new Thickness(80.0, 0.0, 0.0, 10.0);
								this.jP13.BtnNagFixAllItems.FontSize = 14.0;
								this.jP13.lblNagStatusDesc.FontSize = 12.0;
								break;
							// Swedish widens and shifts the headline but does not turn on wrapping
							// or move the status description. Its description text is set to 11
							// points.
							case "sv":
								this.jP13.lblUnwantedItemsFound.FontSize = 16.0;
								this.jP13.lblUnwantedItemsFound.Width = 300.0;
								this.jP13.lblUnwantedItemsFound.Margin = new Thickness(75.0, 0.0, 0.0, 20.0);
								this.jP13.lblNagStatusDesc.FontSize = 11.0;
								break;
							// French is the only case that changes the junk, registry and malware
							// description labels together, and it uses a 15 point headline.
							case "fr":
								this.jP13.lblUnwantedItemsFound.FontSize = 15.0;
								this.jP13.lblUnwantedItemsFound.Width = 300.0;
								this.jP13.lblUnwantedItemsFound.TextWrapping = TextWrapping.Wrap;
								this.jP13.lblUnwantedItemsFound.Margin = new Thickness(75.0, 0.0, 0.0, 20.0);
								this.jP13.lblNagStatusDesc.Margin = new Thickness(80.0, 0.0, 0.0, 10.0);
								this.jP13.lblNagStatusDesc.FontSize = 12.0;
								this.jP13.lblJunkItemFound.FontSize = 14.0;
								this.jP13.lblRagistryItemFound.FontSize = 14.0;
								this.jP13.lblMalwareDesc.FontSize = 11.0;
								this.jP13.BtnNagFixAllItems.FontSize = 14.0;
								break;
							// Danish keeps an 18 point headline and sets the junk label to 12.5
							// points. Its status description font is left unchanged.
							case "da":
								this.jP13.lblUnwantedItemsFound.FontSize = 18.0;
								this.jP13.lblUnwantedItemsFound.Width = 300.0;
								this.jP13.lblUnwantedItemsFound.TextWrapping = TextWrapping.Wrap;
								this.jP13.lblUnwantedItemsFound.Margin = new Thickness(75.0, 0.0, 0.0, 20.0);
								this.jP13.lblNagStatusDesc.Margin = new Thickness(80.0, 0.0, 0.0, 10.0);
								this.jP13.lblJunkItemFound.FontSize = 12.5;
								this.jP13.lblRagistryItemFound.FontSize = 14.0;
								break;
							// Norwegian is the only case that moves the NagAlertIcon, giving it a
							// 105 right margin and a 5 bottom margin.
							case "no":
								this.jP13.lblUnwantedItemsFound.FontSize = 18.0;
								this.jP13.lblUnwantedItemsFound.Width = 300.0;
								this.jP13.lblUnwantedItemsFound.TextWrapping = TextWrapping.Wrap;
								this.jP13.lblUnwantedItemsFound.Margin = new Thickness(75.0, 0.0, 0.0, 20.0);
								this.jP13.lblNagStatusDesc.Margin = new Thickness(80.0, 0.0, 0.0, 10.0);
								this.jP13.lblNagStatusDesc.FontSize = 12.0;
								this.jP13.NagAlertIcon.Margin = new Thickness(0.0, 0.0, 105.0, 5.0);
								break;
							// Japanese and Dutch both shrink the malware and identity
							// descriptions. Dutch goes furthest, to 9 points for the malware text.
							case "ja":
								this.jP13.lblUnwantedItemsFound.FontSize = 18.0;
								this.jP13.lblUnwantedItemsFound.Width = 300.0;
								this.jP13.lblUnwantedItemsFound.TextWrapping = TextWrapping.Wrap;
								this.jP13.lblUnwantedItemsFound.Margin = new Thickness(75.0, 0.0, 0.0, 20.0);
								this.jP13.lblNagStatusDesc.Margin = new Thickness(80.0, 0.0, 0.0, 10.0);
								this.jP13.lblJunkItemFound.FontSize = 14.0;
								this.jP13.lblMalwareDesc.FontSize = 10.0;
								this.jP13.lblIdentityDesc.FontSize = 10.0;
								break;
							case "nl":
								this.jP13.lblUnwantedItemsFound.FontSize = 18.0;
								this.jP13.lblUnwantedItemsFound.Width = 300.0;
								this.jP13.lblUnwantedItemsFound.TextWrapping = TextWrapping.Wrap;
								this.jP13.lblUnwantedItemsFound.Margin = new Thickness(75.0, 0.0, 0.0, 20.0);
								this.jP13.lblNagStatusDesc.Margin = new Thickness(80.0, 0.0, 0.0, 10.0);
								this.jP13.lblMalwareDesc.FontSize = 9.0;
								this.jP13.lblIdentityDesc.FontSize = 10.0;
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The log tag names this method so its failures can be told apart from the count
				// nag's.
				this.IP12.nef("Exception | OtherLangChanges_SegeratedCountNag | " + ex.Message);
			}
		}

		/// <summary>
		/// Adjusts the discount nag (LP1M) for some non-English languages through a nested if chain
		/// that works like a switch. Russian goes to the innermost else, French to the next,
		/// Spanish and Italian to the third, and Finnish or ptbr to the innermost if. For example,
		/// "it" fails the ru and fr tests, then fails the es/it negation, so it gets a 22 point
		/// discount label and a 16 point button 280 wide. Every other language is left untouched.
		/// </summary>
		private void SP8s()
		{
			try
			{
				if (LPAW.iPAd() != null && LPAW.iPAd().VPAI().ToLower() != "en" && this.LP1M != null)
				{
					string language = LPAW.iPAd().VPAI().ToLower();

					if (language != null)
					{
						// Only Russian also shrinks lblLimitedOffer, to 13 points.
						if (!(language == "ru"))
						{
							if (!(language == "fr"))
							{
								if (!(language == "es") && !(language == "it"))
								{
									// Finnish and ptbr only enlarge the button font to 18 points
									// and keep its default width.
									if (language == "fi" || language == "ptbr")
									{
										this.LP1M.BtnFixNowItems.FontSize = 18.0;
									}
								}
								else
								{
									this.LP1M.lblAditionalDiscount.FontSize = 22.0;
									this.LP1M.BtnFixNowItems.FontSize = 16.0;
									this.LP1M.BtnFixNowItems.Width = 280.0;
								}
							}
							else
							{
								this.LP1M.lblAditionalDiscount.FontSize = 20.0;
								this.LP1M.BtnFixNowItems.FontSize = 17.0;
								this.LP1M.BtnFixNowItems.Width = 280.0;
							}
						}
						else
						{
							this.LP1M.lblLimitedOffer.FontSize = 13.0;
							this.LP1M.lblAditionalDiscount.FontSize = 20.0;
							this.LP1M.BtnFixNowItems.FontSize = 17.0;
							this.LP1M.BtnFixNowItems.Width = 280.0;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// As in the other layout methods, a failure is logged and any values already set
				// remain.
				this.IP12.nef("Exception | OtherLangChanges_50PerDiscountNag | " + ex.Message);
			}
		}

		#endregion

		#region Show  upgrade Nag

		/// <summary>
		/// Shows the upgrade now nag, or the renew prompt when the subscription has expired.
		/// </summary>
		public void  AP84(bool isCleanDone)
		{
			// Exceptions from loading strings, wiring the dialog or showing the message box are
			// logged through gek with a fixed label and the message.
			try
			{
				// The nag is shown only when both oED9() and rEDl() are false. When rEDl() is true
				// the renew prompt is shown instead. When only oED9() is true, nothing is shown.
				if (!gPkG.GPkA.NEDg.oED9() && !gPkG.GPkA.NEDg.rEDl())
				{
					// The dialog object is created once and reused on later calls, so all its
					// texts and handlers are set again each time.
					if (this.wP19 == null)
					{
						this.wP19 = new gPsv.SPs8();
					}
					// Every visible string is looked up by resource key, so the dialog shows
					// whatever language the branding resources are loaded for.
					this.wP19.lblHeaderTextDesc.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_HEADER_DESC");
					this.wP19.lblEnterActCode.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_ENTER_ACT_CODE");
					this.wP19.lblProductCompare.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_PRODUCT_COMPARATION");
					this.wP19.lblFeatures.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES_BENEFITS");
					this.wP19.lblYOURCURRENT.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_YOUR_CURRENT");
					this.wP19.lblBasicVersion.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_VERSION_BASIC");
					this.wP19.lblUPGRADETO.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_TO");
					this.wP19.lblFreeVersion.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FULL_VERSION");
					this.wP19.lblFeature1.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES1");
					this.wP19.lblFeature1Desc1.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES1_DESC");
					this.wP19.lblFeature2.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES2");
					this.wP19.lblFeature2Desc2.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES2_DESC");
					this.wP19.lblFeature3.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES3");
					this.wP19.lblFeature3Desc3.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES3_DESC");
					this.wP19.lblFeature4.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES4");
					this.wP19.lblFeature4Desc4.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES4_DESC");
					this.wP19.lblFeature5.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES5");
					this.wP19.lblFeature5Desc5.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES5_DESC");
					this.wP19.lblFeature7.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES7");
					this.wP19.lblFeature7Desc7.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES7_DESC");
					this.wP19.lblFeature8.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES8");
					this.wP19.lblFeature8Desc8.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES8_DESC");
					this.wP19.btnNagFixNow.Content = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FIX_NOW");
					this.wP19.btnNagUpgradeNow.Content = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
					this.wP19.lblNagRecommended.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_RECOMMENDED");
					// The money-back image is loaded from a relative path rather than a localized
					// resource, so it is the same in every language.
					this.wP19.NagimgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days.png", UriKind.Relative));
					this.wP19.NaglblNoQueAsk.Text = hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_NoQuestionsAsked");
					this.wP19.NaglblFullRefund.Text = hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_FullRefund");
					// Each handler is removed before it is added. Because the dialog object is
					// reused, this keeps repeated calls from attaching the same handler more than
					// once and firing it several times per click.
					this.wP19.btnEnterActCode.Click -= new RoutedEventHandler(this.uP8a);
					this.wP19.btnEnterActCode.Click += new RoutedEventHandler(this.uP8a);
					this.wP19.btnNagUpgradeNow.Click -= new RoutedEventHandler(this.dP8l);
					this.wP19.btnNagUpgradeNow.Click += new RoutedEventHandler(this.dP8l);
					this.wP19.btnUpgradeNagClose.MouseDown -= new MouseButtonEventHandler(this.WP8S);
					this.wP19.btnUpgradeNagClose.MouseDown += new MouseButtonEventHandler(this.WP8S);
					// Before cleaning, the header asks the user to fix items and the fix-now
					// button is shown and wired to RP86. After cleaning, a different header is
					// used and the button is hidden.
					if (!isCleanDone)
					{
						this.wP19.lblHeaderText.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_HEADER");
						this.wP19.btnNagFixNow.Visibility = Visibility.Visible;
						this.wP19.btnNagFixNow.Click -= new RoutedEventHandler(this.RP86);
						this.wP19.btnNagFixNow.Click += new RoutedEventHandler(this.RP86);
					}
					else
					{
						this.wP19.lblHeaderText.Text = hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_HEADER_CLEANED");
						this.wP19.btnNagFixNow.Visibility = Visibility.Hidden;
					}
					// UP8L and the zP8O call both run before the dialog opens. zP8O receives the
					// NagUpgradeNow and Show names as strings, plus fixed flags and a trailing
					// "1".
					this.UP8L();
					this.zP8O(vP2g.Nags.NagUpgradeNow.ToString(), vP2g.AppActions.Show.ToString(), true, true, "", "", "", "", "1");
					// Setting the owner ties the modal dialog to this window.
					this.wP19.Owner = this;
					// uPBV and JPBR are called with this window immediately before and after the
					// modal dialog, bracketing it.
					this.uPBV(this);
					this.wP19.Activate();
					// ShowDialog blocks here until the nag is closed, and its result is discarded.
					_ = this.wP19.ShowDialog();
					// JPBR runs only after the dialog has closed. If ShowDialog throws, this call
					// is skipped and the catch below logs the error.
					this.JPBR(this);
				}
				else
				{
					// This branch is reached when oED9() or rEDl() is true, but the prompt is
					// shown only for rEDl().
					if (gPkG.GPkA.NEDg.rEDl())
					{
						// The generic subscription-expired text is the default. English replaces
						// it with the renew-now wording, and other languages keep the default.
						string text = hPGs.BPGj.LoadString("Subs_Exp_Error").ToString();
						if (LPAW.iPAd().VPAI().ToLower() == "en")
						{
							text = hPGs.BPGj.LoadString("IDS_MSG_SUB_EXP_RENEW_NOW");
						}
						// The message box is owned by this window and offers OK and Cancel under
						// the product title from gPCY.LPC3.dPCc.
						MessageBoxResult messageBoxResult = LPH3.EPHJ.aPHa(this, text, gPCY.LPC3.dPCc, MessageBoxButton.OKCancel, LPH3.EPHJ.MessageBoxImage.Asterisk, true);
						if (messageBoxResult == MessageBoxResult.OK)
						{
							// Only OK leads on, to IP8b(false). Cancel or closing the box does
							// nothing further.
							this.IP8b(false);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The label passed to the logger does not match this method's own name, so search
				// for that label to find these errors in the logs.
				this.IP12.gek("is25PerCleanDone() ", ex.Message);
			}
		}
		#endregion
	}
}
