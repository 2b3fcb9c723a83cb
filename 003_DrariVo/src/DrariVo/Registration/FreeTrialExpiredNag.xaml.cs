/*
 * Builds and runs a WPF dialog that shows one of several trial or upgrade messages, picked by the
 * static NagType. The Loaded handler calls LoadStrings. LoadStrings first calls
 * LoadLargeLengthStrings to resize and move controls for the current UI language. It then fills
 * every text from resource keys, changes the header and button when VlSF.hlSZ.xRGe.SRG1() is true,
 * and sets an icon and label from the value di2.ciu.ziX() returns. Each of the load, close and
 * unlock actions passes a nag name and an action name to Lard.za58.ua1h before it acts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenvobex;
using static Zenvobex.Lard;
using System.Windows.Media.Animation;

namespace DrariVo.Registration
{
	/// <summary>
	/// Interaction logic for FreeTrialExpiredNag.xaml
	/// </summary>
	public partial class FreeTrialExpiredNag : Window
	{
		#region Variables
		/// <summary>
		/// Takes errors from the constructor and handlers, passed to xkT with a context string or
		/// to Jkz as one message.
		/// </summary>
		public EkV.UkO Logger = new EkV.UkO();
        /// <summary>
        /// Static, so it is shared by every instance and must be set before the window's Loaded
        /// event fires. LoadStrings, Window_Loaded and both button handlers read it to choose texts
        /// and the nag name to report.
        /// </summary>
        public static eTrialNag NagType = eTrialNag.FreeTrialOver;
        /// <summary>
        /// Only BtnUnlockPRO_Click sets this to true, just before it closes the window, so code
        /// that holds the window can read it afterwards to tell an unlock click from a close.
        /// </summary>
        public bool IsUnlockProClicked = false;
		#endregion;

		/// <summary>
		/// Builds the controls from the XAML and hooks Loaded. Strings are not loaded here but in
		/// Window_Loaded, once the named controls exist and NagType has been set. Any exception is
		/// logged and the window is left partly built.
		/// </summary>
		public FreeTrialExpiredNag() 
		{
			try
			{
				this.InitializeComponent();

				// Removing the handler before adding it keeps Window_Loaded subscribed exactly
				// once, so LoadStrings and the Show report cannot run twice.
				this.Loaded -= this.Window_Loaded;
				this.Loaded += this.Window_Loaded;

			}
			catch (Exception ex)
			{
				Logger.xkT("FreeTrialExpiredNag()", ex.Message);
			}
		}

		
		/// <summary>
		/// Sets the header, description, the five feature rows, the button and the guarantee texts.
		/// The font sizes and margins are adjusted first, so each later step starts from the layout
		/// for the current language.
		/// </summary>
		public void LoadStrings()
		{
			try
			{
				LoadLargeLengthStrings();
				// This default stays in msg for any case that does not replace it. For
				// FreeTrialOverRCP, for example, the header ends up showing
				// IDS_STR_FREE_TRIAL_OVER as plain text.
				String msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER");
				switch (NagType)
				{
					case eTrialNag.FreeTrialOver:
						// Only this case builds HeaderText from inlines: the trial-over text, then
						// a space and the expired text as an orange run. The check after the
						// switch skips this type, so the Text assignment does not replace these
						// runs.
						HeaderText.Inlines.Clear();
						// The same flag picks the _NL variant of the key here and in the Junk,
						// Temp, RB and Malware cases below.
						if (Uaef.Saey.garP)
                        {
                            HeaderText.Inlines.Add(klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_NL"));
                        }
                        else
                        {
                            HeaderText.Inlines.Add(klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER"));
                        }

                        
						HeaderText.Inlines.Add(new Run(" " + klkx.Hlkr.LoadString("IDS_STR_EXPIRED")) { Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#EE6400")) });
						break;

					case eTrialNag.BeforeExit:
						msg = klkx.Hlkr.LoadString("IDS_MSG_HEADER_BEFORE_EXIT_NAG");
						break;

					case eTrialNag.UnlockProVersion:
						msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_VERSION");
                        // Runs after LoadLargeLengthStrings, so for de and da its sizes and
                        // margins override the ones already set for this nag type.
                        AdjustUnlockProStrings();
						break;

					case eTrialNag.FreeTrialOverJunk:
                        if (Uaef.Saey.garP)
                        {
                            msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_JUNK_NL");
                        }
                        else
                        {
                            msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_JUNK");
                        }
						break;

					case eTrialNag.FreeTrialOverTemp:
                        if (Uaef.Saey.garP)
                        {
                            msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_TEMP_NL");
                        }
                        else
                        {
                            msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_TEMP");
                        }
						break;

					case eTrialNag.FreeTrialOverRCP:
						break;

					case eTrialNag.FreeTrialOverRB:
                        if (Uaef.Saey.garP)
                        {
                            msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_RB_NL");
                        }
                        else
                        {
                            msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_RB");
                        }
						break;

					case eTrialNag.FreeTrialOverMalware:
                        if (Uaef.Saey.garP)
                        {
                            msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_MALWARE_NL");
                        }
                        else
                        {
                            msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_MALWARE");
                        }
						break;

					case eTrialNag.FreeTrialOverIdentity:
                        msg = klkx.Hlkr.LoadString("IDS_STR_FREE_TRIAL_OVER_IDENTITY");
						break;

					case eTrialNag.PlanExpired:
                        msg = klkx.Hlkr.LoadString("Subs_Exp_Error");
						break;
				}
				Table_Header.Text = klkx.Hlkr.LoadString("IDS_STR_FREE_TRAIL_NAG_UNLOCK_TO_PRO");

				// Writing Text replaces all inlines with one run, so every type except
				// FreeTrialOver shows msg as plain text.
				if (NagType != eTrialNag.FreeTrialOver)
				{
                    HeaderText.Text = msg;
				}
				Header_Desc.Text = klkx.Hlkr.LoadString("STR_FREETRIAL_HEADER");
				Table1.Text = klkx.Hlkr.LoadString("STR_FREETRIAL_FEATURE1");
				Table2.Text = klkx.Hlkr.LoadString("IDS_STR_HOME_FEATURE2");
				Table3.Text = klkx.Hlkr.LoadString("STR_FREETRIAL_FEATURE3");
				Table4.Text = klkx.Hlkr.LoadString("STR_FREETRIAL_FEATURE4");
				Table5.Text = klkx.Hlkr.LoadString("STR_FREETRIAL_FEATURE5");
				BtnUnlockPRO.Content = klkx.Hlkr.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
				SixtyDaysMoneyBack.Text = klkx.Hlkr.LoadString("IDS_Register_SixtyDaysMonoeyBack");
				SatisfactionGurantee.Text = klkx.Hlkr.LoadString("IDS_Register_SatisfactionGurantee");

                // Checked after the header has been set, so when this is true the header and
                // button text are replaced for every NagType, including FreeTrialOver's orange
                // inlines.
                if (VlSF.hlSZ.xRGe.SRG1())
                {
                    HeaderText.Text = klkx.Hlkr.LoadString("Subs_Exp_Error");
                    BtnUnlockPRO.Content = klkx.Hlkr.LoadString("IDS_BTN_RENEW_NOW");
                }

                // The other value is assigned first, then replaced by the value ziX returns. Only
                // the cases listed below change the image and label.
                EUU.rUw.eOS objOSName = EUU.rUw.eOS.other;

                objOSName = di2.ciu.ziX();

                switch (objOSName)
                {
                    case EUU.rUw.eOS.win7:
                        imgWindowsIcon_Nag.Source = new BitmapImage(new Uri("../Resources/Latest/windows-7.png", UriKind.Relative));
                        // The enum name with underscores turned into spaces becomes the label, so
                        // Windows_7 shows as "Windows 7".
                        lblosName_Nag.Content = EUU.rUw.eOSFullName.Windows_7.ToString().Replace("_", " ");
                        break;
                    case EUU.rUw.eOS.win8:
                        imgWindowsIcon_Nag.Source = new BitmapImage(new Uri("../Resources/Latest/windows-8.png", UriKind.Relative));
                        lblosName_Nag.Content = EUU.rUw.eOSFullName.Windows_8.ToString().Replace("_", " ");
                        break;
                    case EUU.rUw.eOS.win81:
                        break;
                    case EUU.rUw.eOS.win10:
                        imgWindowsIcon_Nag.Source = new BitmapImage(new Uri("../Resources/Latest/widnows-10.png", UriKind.Relative));
                        lblosName_Nag.Content = EUU.rUw.eOSFullName.Windows_10.ToString().Replace("_", " ");
                        break;
                    case EUU.rUw.eOS.other:
                        imgWindowsIcon_Nag.Source = new BitmapImage(new Uri("../Resources/Latest/windows-7-2.png", UriKind.Relative));
                        lblosName_Nag.Content = EUU.rUw.eOSFullName.Unknown.ToString().Replace("_", " ");
                        break;
                }

			}
			catch (Exception ex)
			{
				Logger.xkT("FreeTrialExpiredNag|loadStrings()", ex.Message);
			}
		}

		/// <summary>
		/// Applies per-language font sizes, margins and widths, then picks a localized money-back
		/// image. Both switches run only when Xl09() returns an object and its klmb() value,
		/// lowercased, is not "en". Languages not listed keep the XAML layout and image. Any
		/// exception is swallowed, so a failure part way leaves the controls adjusted so far.
		/// </summary>
		public void LoadLargeLengthStrings()
		{
			try
			{
				if (UlmE.blmv.Xl09() != null)
				{
					if (UlmE.blmv.Xl09().klmb().ToLower() != "en")
					{
						switch (UlmE.blmv.Xl09().klmb().ToLower())
						{
							case "fi": //Finnish
								// Several languages split on NagType and on whether
								// VlSF.hlSZ.QlG6() equals NL_ONE_TIME_EMAIL_REGISTER. When both
								// apply, the later assignments win, so for fi the header ends at
								// 18 instead of 21.
								if (NagType == eTrialNag.UnlockProVersion || NagType == eTrialNag.FreeTrialOver)
								{
									HeaderText.FontSize = 20;
									Header_Desc.FontSize = 13;
									Header_Desc.Margin = new Thickness(10, 60, 0, 0);
								}
								else
								{
									HeaderText.FontSize = 21;
									Header_Desc.FontSize = 13;
									Header_Desc.Margin = new Thickness(10, 10, 0, 0);
                                    if (VlSF.hlSZ.QlG6() == iFM.tFF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        HeaderText.FontSize = 18;
                                        Header_Desc.FontSize = 13;
                                    }
                                }
								break;
							case "fr": //French
								// Both branches set the same header size, description size and
								// margin. Only the Table4 and Table5 changes after them are
								// specific to French.
								if (NagType == eTrialNag.FreeTrialOver)
								{
									HeaderText.FontSize = 20;
									Header_Desc.FontSize = 13;
									Header_Desc.Margin = new Thickness(10, 60, 0, 0);
								}
								else
								{
									HeaderText.FontSize = 20;
									Header_Desc.FontSize = 13;
									Header_Desc.Margin = new Thickness(10, 60, 0, 0);
								}
								Table4.FontSize = 12;
								Table5.FontSize = 12;
								Table5.Margin = new Thickness(0, 0, 0, 2);
								Table5.Height = 35;
								break;

                            case "no": //NORWAY
                                if (VlSF.hlSZ.QlG6() == iFM.tFF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    HeaderText.FontSize = 18;
                                    Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                }
								break;

                            // The description is always 13 here. The header size and margin change
                            // only for the NL_ONE_TIME_EMAIL_REGISTER setup type.
                            case "nl":     //NETHERLAND
								Header_Desc.FontSize = 13;
								Table5.FontSize = 12;
								if (VlSF.hlSZ.QlG6() == iFM.tFF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    HeaderText.FontSize = 18;
                                    Header_Desc.FontSize = 13;
                                    Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                }
								break;
                            case "sv": //SWEDEN
								HeaderText.FontSize = 18;
								Header_Desc.FontSize = 13;
								Header_Desc.Margin = new Thickness(10, 60, 0, 0);
								break;

                            case "da": //DENMARK
								Header_Desc.FontSize = 13;
								if (VlSF.hlSZ.QlG6() == iFM.tFF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    Header_Desc.Margin = new Thickness(10, 65, 0, 0);
                                }
								break;

							case "ja": //Japan
								HeaderText.FontSize = 20;
								Header_Desc.FontSize = 12;
								BtnUnlockPRO.FontSize = 16;
								break;
                           

							case "de": //German
								// For FreeTrialOver, German takes a smaller header (18) and a
								// lower description (top margin 65). Other types keep 20 unless
								// the setup-type check lowers it to 18.
								if (NagType == eTrialNag.FreeTrialOver)
								{
									HeaderText.FontSize = 18;
									Header_Desc.FontSize = 12;
									Header_Desc.Margin = new Thickness(10, 65, 0, 0);
									Table5.FontSize = 12;
								}
								else
								{
									HeaderText.FontSize = 20;
									Header_Desc.FontSize = 13;
									Table5.FontSize = 12;
                                    if (VlSF.hlSZ.QlG6() == iFM.tFF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        HeaderText.FontSize = 18;
                                        Header_Desc.FontSize = 12;
                                        Header_Desc.Margin = new Thickness(10, 65, 0, 0);
                                    }
								}
								break;
                            // Russian also narrows the unlock button's font and sets its width to
                            // 370, besides the smaller header.
                            case "ru"://russia
                                HeaderText.FontSize = 16;
                                Header_Desc.FontSize = 13;
                                Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                BtnUnlockPRO.FontSize = 15;
                                BtnUnlockPRO.Width = 370;
                                break;

							// "ptbr" falls through to the Spanish layout. It still gets its own
							// image in the second switch.
							case "ptbr":
                            case "es": //SPANISH
								if (NagType == eTrialNag.UnlockProVersion || NagType == eTrialNag.FreeTrialOver)
								{
									HeaderText.FontSize = 20;
									Header_Desc.FontSize = 13;
									Header_Desc.Margin = new Thickness(10, 75, 0, 0);
								}
								else
								{
									Header_Desc.FontSize = 13;
                                    if (VlSF.hlSZ.QlG6() == iFM.tFF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        Header_Desc.Margin = new Thickness(10, 75, 0, 0);
                                    }
								}
								Table5.FontSize = 11;
								break;

                            case "it": //ITALIAN
								if (NagType == eTrialNag.UnlockProVersion || NagType == eTrialNag.FreeTrialOver)
								{
									HeaderText.FontSize = 20;
									Header_Desc.FontSize = 13;
									Header_Desc.Margin = new Thickness(10, 60, 0, 0);
								}
								else
								{
									HeaderText.FontSize = 22;
									Header_Desc.FontSize = 13;
									Header_Desc.Margin = new System.Windows.Thickness(10, 30, 0, 0);
                                    if (VlSF.hlSZ.QlG6() == iFM.tFF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        HeaderText.FontSize = 18;
                                        Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                    }
								}
								break;
						}

						// The second switch only sets the money-back image. Each listed language
						// loads sixty_days_<code>.png from a relative path.
						switch (UlmE.blmv.Xl09().klmb().ToLower())
						{
							case "ja": //Japan
								imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_ja.png", UriKind.Relative));
								break;

							case "de": //German
								imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_de.png", UriKind.Relative));
								break;

							case "fi": //Finnish
								imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_fi.png", UriKind.Relative));
								break;

							case "da": //DENMARK
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_da.png", UriKind.Relative));
								break;

							case "sv": //SWEDEN
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_sv.png", UriKind.Relative));
                                break;

							case "no": //NORWAY
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_no.png", UriKind.Relative));
                                break;

							case "ptbr":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_ptbr.png", UriKind.Relative));
                                break;

							case "it": //ITALIAN
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_it.png", UriKind.Relative));
                                break;

							case "es": //SPANISH
								imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_es.png", UriKind.Relative));
								break;
                            case "nl":     //NETHERLAND
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_nl.png", UriKind.Relative));
                                break;

                            case "ru":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_ru.png", UriKind.Relative));
                                break;                           
                            case "fr": //French
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_fr.png", UriKind.Relative));
                                break;

						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Called only from LoadStrings for the UnlockProVersion type, after
        /// LoadLargeLengthStrings. For de and da it resets header and description sizes and
        /// margins. It uses the same language lookup and null check, and it swallows any exception.
        /// </summary>
        public void AdjustUnlockProStrings()
        {
            try
            {
                if (UlmE.blmv.Xl09() != null)
                {
                    if (UlmE.blmv.Xl09().klmb().ToLower() != "en")
                    {
                        switch (UlmE.blmv.Xl09().klmb().ToLower())
                        {
                            case "de":
                                HeaderText.FontSize = 18;
                                Header_Desc.FontSize = 12;
                                HeaderText.Margin = new Thickness(10, 10, 0, 0);
                                Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                Table5.FontSize = 12;
                                break;
                            case "da":
                                HeaderText.FontSize = 22;
                                HeaderText.Margin = new Thickness(10, 10, 0, 0);
                                Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }


		/// <summary>
		/// The &amp;&amp; is evaluated before the ||, so the key is marked handled for Alt+F4
		/// (which arrives as Key.System with SystemKey F4) or for Tab on its own. This stops the
		/// keyboard close and Tab focus moves.
		/// </summary>
		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.Key == Key.System && e.SystemKey == Key.F4 || e.Key == Key.Tab)
				{
					e.Handled = true;
				}
			}
			catch (Exception ex)
			{
				Logger.Jkz("Exception | Window_KeyDown | " + ex.Message);
			}
		}


		

		/// <summary>
		/// Loads the strings and then reports a Show action. UnlockProVersion and BeforeExit have
		/// their own nag names. Every other type, including the Junk, Temp and PlanExpired types,
		/// is reported as NagFreeTrialOver.
		/// </summary>
		private void Window_Loaded(Object sender, RoutedEventArgs e)
		{
			try
			{
				LoadStrings();
				switch (NagType)
				{
					case eTrialNag.FreeTrialOver:
						Lard.za58.ua1h(Nags.NagFreeTrialOver.ToString(), AppActions.Show.ToString());
						break;

					case eTrialNag.BeforeExit:
						Lard.za58.ua1h(Nags.NagBeforeExit.ToString(), AppActions.Show.ToString());
						break;

					case eTrialNag.UnlockProVersion:
						Lard.za58.ua1h(Nags.NagUpgradeToPRO.ToString(), AppActions.Show.ToString());
						break;

					default:
						Lard.za58.ua1h(Nags.NagFreeTrialOver.ToString(), AppActions.Show.ToString());
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.xkT("FreeTrialExpiredNag|win_Registration_Loaded()", ex.Message);
			}
		}

		/// <summary>
		/// Reports BTN_Close under the same nag-name mapping as Window_Loaded, then closes the
		/// window.
		/// </summary>
		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				switch (NagType)
				{
					case eTrialNag.FreeTrialOver:
						Lard.za58.ua1h(Nags.NagFreeTrialOver.ToString(), AppActions.BTN_Close.ToString());
						break;

					case eTrialNag.BeforeExit:
						Lard.za58.ua1h(Nags.NagBeforeExit.ToString(), AppActions.BTN_Close.ToString());
						break;

					case eTrialNag.UnlockProVersion:
						Lard.za58.ua1h(Nags.NagUpgradeToPRO.ToString(), AppActions.BTN_Close.ToString());
						break;

					default:
						Lard.za58.ua1h(Nags.NagFreeTrialOver.ToString(), AppActions.BTN_Close.ToString());
						break;
				}
				this.Close();
				// For BeforeExit, closing the nag also ends the program: Application.Exit is
				// called, then Environment.Exit(0) ends the process with code 0.
				if (NagType == eTrialNag.BeforeExit)
				{
					System.Windows.Forms.Application.Exit();
					System.Environment.Exit(0);
				}
			}
			catch (Exception ex)
			{
				Logger.xkT("FreeTrialExpiredNag - btnClose_Click()", ex.Message);
			}
		}

		/// <summary>
		/// Passes the string from Lard.za58.Ga4a for gar2.Garu.var3 to Process.Start, which hands
		/// it to the shell. A failure to start is logged and the nag stays open.
		/// </summary>
		private void Image_MouseDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
                System.Diagnostics.Process.Start(Lard.za58.Ga4a(gar2.Garu.var3));
			}
			catch (Exception ex)
			{
				Logger.xkT("Image_MouseDown() - FreeTrialExpiredNag", ex.Message);
			}
		}

		/// <summary>
		/// Reports BTN_Unlock_PRO under the same nag-name mapping as Window_Loaded. The flag is set
		/// before Close so it is already true when closing completes.
		/// </summary>
		private void BtnUnlockPRO_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				switch (NagType)
				{
					case eTrialNag.FreeTrialOver:
						Lard.za58.ua1h(Nags.NagFreeTrialOver.ToString(), AppActions.BTN_Unlock_PRO.ToString());
						break;

					case eTrialNag.BeforeExit:
						Lard.za58.ua1h(Nags.NagBeforeExit.ToString(), AppActions.BTN_Unlock_PRO.ToString());
						break;

					case eTrialNag.UnlockProVersion:
						Lard.za58.ua1h(Nags.NagUpgradeToPRO.ToString(), AppActions.BTN_Unlock_PRO.ToString());
						break;

					default:
						Lard.za58.ua1h(Nags.NagFreeTrialOver.ToString(), AppActions.BTN_Unlock_PRO.ToString());
						break;
				}
				IsUnlockProClicked = true;
				this.Close();
			}
			catch (Exception ex)
			{
				Logger.xkT("BtnUnlockPRO_Click", ex.Message);
			}
		}
	}
}
