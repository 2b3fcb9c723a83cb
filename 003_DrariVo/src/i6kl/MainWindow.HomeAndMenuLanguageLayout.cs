/*
 * Resizes home-screen and navigation-menu text to fit a non-English interface language, using the
 * lowercase code read from gqNH.AqN5.rqZp().YqNf(). Home_Multilingual writes font sizes, margins,
 * wrapping and widths directly onto controls reached through L67G and onto a few controls of this
 * window, picking one fixed block per recognised code. MainWindowNavigationMenu_Multilingual
 * instead changes the fontSize of two FontSizeSource resources, FontDetails_new and
 * FontDetails_Count, so every element that uses them follows. Neither method keeps state of its
 * own: each call re-reads the language and overwrites control properties in place. Any exception
 * ends the call early and is passed to U62d.wV9 with the method name.
 */
using FontSizeSources;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace i6kl
{
	public partial class MainWindow : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Applies the home-screen layout for the current language. For "en" or a null rqZp()
		/// result nothing is written, so values set by an earlier non-English call stay on the
		/// controls. Codes outside the twelve handled ones get only the shared adjustments below.
		/// </summary>
		public void Home_Multilingual()
		{
			try
			{
				// rqZp() is called again for each read rather than cached. If a later call
				// returned null, the dereference would throw NullReferenceException, which the
				// catch below hands to U62d.wV9.
				if (gqNH.AqN5.rqZp() != null)
				{
					// ToLower makes the match case-insensitive, so "DE" and "de" pick the same
					// block. The same lowered string is read again for the branch tests.
					if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
					{
						// These shared adjustments run for every non-English code, including
						// unrecognised ones. They come before the per-language block, which may
						// override them; for example, "nl" later lowers UCHomeItemsRemLabel3 from
						// 20 to 18.
						L67G.UCHomeItemsRemLabel3.FontSize = 20.0;
						L67G.UcHomeLastScan.FontSize = 13.0;
						L67G.UcHomeRecommendedAction.FontSize = 13.0;
						L67G.UcHomeFixNowSmall.FontSize = 13.0;
						txtRegisterVer.FontSize = 11.0;
						txtRegisterVer.TextWrapping = TextWrapping.Wrap;
						txtRegisterVer.TextAlignment = TextAlignment.Center;
						string language = gqNH.AqN5.rqZp().YqNf().ToLower();
						// Each test is negated, so a code's block is the else of its own test and
						// the blocks appear in reverse order. "ru" lands in the outermost else.
						// "es" passes the ru, de, fi and sv tests, fails the es test and runs the
						// else paired with it. A code matching none falls through every test and
						// past the final "da" check with no further change.
						if (!(language == "ru"))
						{
							if (!(language == "de"))
							{
								if (!(language == "fi"))
								{
									if (!(language == "sv"))
									{
										if (!(language == "es"))
										{
											if (!(language == "ptbr"))
											{
												if (!(language == "fr"))
												{
													if (!(language == "it"))
													{
														if (!(language == "nl"))
														{
															if (!(language == "no"))
															{
																if (!(language == "ja"))
																{
																	if (language == "da")
																	{
																		// Block for "da".
																		L67G.UCHomeItemsRemLabel.FontSize = 14.0;
																		L67G.UCHomeItemsRemLabel3.FontSize = 20.0;
																		L67G.UcHomeLastScan.FontSize = 13.0;
																		L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
																		L67G.HomeFeature3.FontSize = 14.0;
																		// Every status margin keeps the 17.277 bottom and
																		// varies only the left inset: 17 here, ranging from
																		// 12 for "ru" to 30 for "es" and "ja".
																		L67G.UcHome_status.Margin = new Thickness(17.0, 0.0, 0.0, 17.277);
																		L67G.DefenderStatus.FontSize = 12.0;
																		L67G.FirewalStatus.FontSize = 12.0;
																		L67G.UpdateStatus.FontSize = 12.0;
																		// A negative top margin moves the recommended-action
																		// element up within its layout slot. "da" uses a
																		// left margin of 40 and a top margin of -34.
																		L67G.UcHomeRecommendedAction.Margin = new Thickness(40.0, -34.0, 0.0, 0.0);
																		// UcHomeLastScan is set to 13 in the shared block
																		// and again in this block; 13.2 is the value that
																		// remains, together with wrapping.
																		L67G.UcHomeLastScan.FontSize = 13.2;
																		L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
																	}
																}
																else
																{
																	// Block for "ja". The L67G copy of btnBuyNowText and
																	// this window's own btnBuyNowText get the same
																	// margin and size, so the two buy-now captions stay
																	// alike. TxtUnlockNow2 drops to 8, the smallest size
																	// set in this method.
																	L67G.btnBuyNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
																	btnBuyNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
																	L67G.UCHomeItemsRemLabel.FontSize = 14.0;
																	L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
																	L67G.btnBuyNowText.FontSize = 11.0;
																	btnBuyNowText.FontSize = 11.0;
																	TxtUnlockNow2.FontSize = 8.0;
																	L67G.UpgradeNow.FontSize = 18.0;
																	L67G.HomeFeature2.FontSize = 12.0;
																	L67G.UcHomeLastScan.FontSize = 12.0;
																	L67G.UcHome_status.Margin = new Thickness(30.0, 0.0, 0.0, 17.277);
																	L67G.LicenseStatus.FontSize = 10.0;
																	L67G.DefenderStatus.FontSize = 12.0;
																	L67G.FirewalStatus.FontSize = 12.0;
																	L67G.UpdateStatus.FontSize = 12.0;
																}
															}
															else
															{
																// Block for "no". Only the two label sizes, the
																// three status sizes, the buy-now margins and
																// last-scan wrapping change; everything else keeps
																// whatever value it already had.
																L67G.btnBuyNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
																btnBuyNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
																L67G.UCHomeItemsRemLabel.FontSize = 14.0;
																L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
																L67G.DefenderStatus.FontSize = 12.0;
																L67G.FirewalStatus.FontSize = 12.0;
																L67G.UpdateStatus.FontSize = 12.0;
																L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
															}
														}
														else
														{
															// Block for "nl".
															L67G.UCHomeItemsRemLabel.FontSize = 14.0;
															L67G.UCHomeItemsRemLabel3.FontSize = 18.0;
															L67G.UcHomeLastScan.FontSize = 13.0;
															L67G.UcHomeJunkOnPC.FontSize = 14.0;
															L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
															// The buy-now margin depends on
															// cqVA.pqVB.GSUt.HSUT(). When it is true, both
															// buy-now captions get a left margin of 45. When it
															// is false, they get 15, and their font is raised to
															// 15.
															if (cqVA.pqVB.GSUt.HSUT())
															{
																L67G.btnBuyNowText.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
																btnBuyNowText.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
															}
															else
															{
																btnBuyNowText.FontSize = 15.0;
																btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
																L67G.btnBuyNowText.FontSize = 15.0;
																L67G.btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
															}
															// Status lines go down to 10 here and the scan
															// button goes up to 24, the largest StartScanBtn
															// size in this method.
															TxtUnlockNow2.FontSize = 10.0;
															L67G.DefenderStatus.FontSize = 10.0;
															L67G.FirewalStatus.FontSize = 10.0;
															L67G.UpdateStatus.FontSize = 10.0;
															L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
															L67G.UcHomeRecommendedAction.Margin = new Thickness(45.0, -32.0, 0.0, 0.0);
															L67G.StartScanBtn.FontSize = 24.0;
														}
													}
													else
													{
														// Block for "it". Besides sizes, it moves
														// UcHomeLastScan with a margin of 33,0,0,34, the
														// same margin "fr" and "de" use.
														L67G.UCHomeItemsRemLabel.FontSize = 14.0;
														L67G.UCHomeItemsRemLabel3.FontSize = 18.0;
														L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
														L67G.HomeFeature3.FontSize = 14.0;
														L67G.UcHome_status.Margin = new Thickness(20.0, 0.0, 0.0, 17.277);
														L67G.btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
														btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
														L67G.UCHome_ScanDesc.FontSize = 13.0;
														L67G.lblWindowsDefenderTitle.FontSize = 14.0;
														L67G.lblWindowsFirewall.FontSize = 14.0;
														L67G.lblWindowsUpdate.FontSize = 14.0;
														L67G.DefenderStatus.FontSize = 11.0;
														L67G.FirewalStatus.FontSize = 11.0;
														L67G.UpdateStatus.FontSize = 11.0;
														L67G.StartScanBtn.FontSize = 17.0;
														L67G.UcHomeLastScan.FontSize = 13.0;
														L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
														L67G.UcHomeLastScan.Margin = new Thickness(33.0, 0.0, 0.0, 34.0);
													}
												}
												else
												{
													// Block for "fr".
													L67G.UCHomeItemsRemLabel.FontSize = 14.0;
													L67G.UCHomeItemsRemLabel3.FontSize = 20.0;
													L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
													L67G.HomeFeature3.FontSize = 12.0;
													L67G.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
													btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
													TxtUnlockNow2.FontSize = 9.0;
													L67G.UCHome_ScanDesc.FontSize = 12.0;
													L67G.DefenderStatus.FontSize = 11.0;
													L67G.FirewalStatus.FontSize = 11.0;
													L67G.UpdateStatus.FontSize = 11.0;
													L67G.UcHome_status.Margin = new Thickness(20.0, 0.0, 0.0, 17.277);
													L67G.UcHomeLastScan.FontSize = 13.0;
													L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
													L67G.UcHomeLastScan.Margin = new Thickness(33.0, 0.0, 0.0, 34.0);
													L67G.UcHomeRecommendedAction.Margin = new Thickness(25.0, -33.0, 0.0, 0.0);
													L67G.StartScanBtn.FontSize = 18.0;
												}
											}
											else
											{
												// Block for "ptbr".
												L67G.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
												L67G.btnBuyNowText.FontSize = 15.0;
												btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
												btnBuyNowText.FontSize = 15.0;
												TxtUnlockNow2.FontSize = 9.0;
												L67G.UCHomeItemsRemLabel.FontSize = 14.0;
												L67G.UCHomeItemsRemLabel3.FontSize = 18.0;
												L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
												L67G.HomeFeature3.FontSize = 14.0;
												L67G.UCHome_ScanDesc.FontSize = 11.0;
												L67G.UcHome_status.Margin = new Thickness(16.0, 0.0, 0.0, 17.277);
												L67G.UcHome_status.FontSize = 15.0;
												L67G.DefenderStatus.FontSize = 10.0;
												L67G.FirewalStatus.FontSize = 10.0;
												L67G.UpdateStatus.FontSize = 10.0;
												L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
												L67G.StartScanBtn.FontSize = 20.0;
												Label lblWindowsDefenderTitle = L67G.lblWindowsDefenderTitle;
												Label lblWindowsFirewall = L67G.lblWindowsFirewall;
												Label lblWindowsUpdate = L67G.lblWindowsUpdate;
												// In the chained assignment each assignment yields
												// 14, so all three labels end at 14.
												lblWindowsUpdate.FontSize = (lblWindowsFirewall.FontSize = (lblWindowsDefenderTitle.FontSize = 14.0));
											}
										}
										else
										{
											// Block for "es". It is the only block that also
											// shifts grdSecuirty (-10 left, 10 top) and the one
											// with the smallest status size, 9.
											L67G.UCHomeItemsRemLabel.FontSize = 14.0;
											L67G.UCHomeItemsRemLabel3.FontSize = 16.0;
											L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
											L67G.UcHome_status.Margin = new Thickness(30.0, 0.0, 0.0, 17.277);
											L67G.btnBuyNowText.Margin = new Thickness(3.0, 0.0, 0.0, 0.0);
											btnBuyNowText.Margin = new Thickness(3.0, 0.0, 0.0, 0.0);
											L67G.btnBuyNowText.FontSize = 15.0;
											btnBuyNowText.FontSize = 15.0;
											L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
											L67G.StartScanBtn.FontSize = 16.0;
											TxtUnlockNow2.FontSize = 10.0;
											L67G.DefenderStatus.FontSize = 9.0;
											L67G.FirewalStatus.FontSize = 9.0;
											L67G.UpdateStatus.FontSize = 9.0;
											L67G.UcHomeRecommendedAction.Margin = new Thickness(30.0, -33.0, 0.0, 0.0);
											Label lblWindowsDefenderTitle = L67G.lblWindowsDefenderTitle;
											Label lblWindowsFirewall = L67G.lblWindowsFirewall;
											Label lblWindowsUpdate = L67G.lblWindowsUpdate;
											lblWindowsUpdate.FontSize = (lblWindowsFirewall.FontSize = (lblWindowsDefenderTitle.FontSize = 14.0));
											L67G.grdSecuirty.Margin = new Thickness(-10.0, 10.0, 0.0, 0.0);
										}
									}
									else
									{
										// Block for "sv", the only one that resizes
										// UCHomeHeaderText, to 24.
										L67G.StartScanBtn.FontSize = 22.0;
										L67G.btnBuyNowText.FontSize = 16.0;
										btnBuyNowText.FontSize = 16.0;
										btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
										L67G.btnBuyNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
										L67G.UCHomeHeaderText.FontSize = 24.0;
										L67G.UCHomeItemsRemLabel.FontSize = 14.0;
										L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
										L67G.HomeFeature3.FontSize = 14.0;
										L67G.UcHome_status.Margin = new Thickness(18.0, 0.0, 0.0, 17.277);
										L67G.UcHome_status.FontSize = 14.0;
										L67G.UCHome_ScanDesc.FontSize = 12.0;
										L67G.LicenseStatus.FontSize = 12.0;
										L67G.UcHomeRecommendedAction.Margin = new Thickness(20.0, -10.0, 0.0, 0.0);
										L67G.DefenderStatus.FontSize = 12.0;
										L67G.FirewalStatus.FontSize = 12.0;
										L67G.UpdateStatus.FontSize = 12.0;
										L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
										L67G.UcHomeFixNowSmall.Margin = new Thickness(15.0, -6.0, 0.0, 0.0);
									}
								}
								else
								{
									// Block for "fi".
									L67G.btnBuyNowText.FontSize = 15.0;
									btnBuyNowText.FontSize = 15.0;
									btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
									L67G.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
									L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
									L67G.UcHome_status.Margin = new Thickness(20.0, 0.0, 0.0, 17.277);
									// The buy-now margin that remains is chosen here and replaces
									// the one set just above: 45 when HSUT() is true, 10
									// otherwise.
									if (cqVA.pqVB.GSUt.HSUT())
									{
										L67G.btnBuyNowText.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
										btnBuyNowText.Margin = new Thickness(45.0, 0.0, 0.0, 0.0);
									}
									else
									{
										L67G.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
										btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
									}
									TxtUnlockNow2.FontSize = 10.0;
									L67G.DefenderStatus.FontSize = 11.0;
									L67G.FirewalStatus.FontSize = 11.0;
									L67G.UpdateStatus.FontSize = 11.0;
									L67G.StartScanBtn.FontSize = 22.0;
									L67G.UcHomeFixNowSmall.Margin = new Thickness(15.0, -31.0, 0.0, 0.0);
								}
							}
							else
							{
								// Block for "de".
								L67G.UCHomeItemsRemLabel.FontSize = 14.0;
								L67G.UCHomeItemsRemLabel3.FontSize = 20.0;
								L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
								L67G.HomeFeature3.FontSize = 12.0;
								L67G.btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
								btnBuyNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
								TxtUnlockNow2.FontSize = 9.0;
								L67G.UCHome_ScanDesc.FontSize = 12.0;
								// UCHomeItemsRemLabel was set to 14 a few lines above; this later
								// value of 13 is the one that stays.
								L67G.UCHomeItemsRemLabel.FontSize = 13.0;
								L67G.DefenderStatus.FontSize = 12.0;
								L67G.FirewalStatus.FontSize = 12.0;
								L67G.UpdateStatus.FontSize = 12.0;
								L67G.UcHome_status.FontSize = 14.0;
								L67G.UcHomeLastScan.FontSize = 13.0;
								L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
								L67G.UcHomeLastScan.Margin = new Thickness(33.0, 0.0, 0.0, 34.0);
								L67G.UcHomeRecommendedAction.Margin = new Thickness(30.0, -32.0, 0.0, 0.0);
								L67G.StartScanBtn.FontSize = 18.0;
							}
						}
						else
						{
							// Block for "ru", the longest one. It also reshapes this window's
							// TxtRegisteredIcon and TxtRegisteredVersion and gives the buy-now
							// captions fixed widths.
							L67G.UCHomeItemsRemLabel.FontSize = 14.0;
							L67G.UCHomeItemsRemLabel3.FontSize = 18.0;
							L67G.UCHomeItemsRemLabel_status.FontSize = 18.0;
							L67G.HomeFeature3.FontSize = 14.0;
							L67G.UcHome_status.Margin = new Thickness(12.0, 0.0, 0.0, 17.277);
							L67G.UCHome_ScanDesc.FontSize = 12.0;
							L67G.UcHomeRecommendedAction.Margin = new Thickness(25.0, -10.0, 0.0, 0.0);
							L67G.LicenseStatus.FontSize = 11.0;
							L67G.UcHome_status.FontSize = 12.0;
							L67G.UcHomeRecommendedAction.FontSize = 11.0;
							TxtRegisteredIcon.Margin = new Thickness(0.0, 0.0, 0.0, 15.0);
							TxtRegisteredVersion.Margin = new Thickness(20.0, 0.0, 0.0, 5.0);
							TxtRegisteredVersion.Width = 180.0;
							TxtRegisteredVersion.TextWrapping = TextWrapping.Wrap;
							TxtRegisteredVersion.FontSize = 12.0;
							TxtUnlockNow2.FontSize = 11.0;
							// The two buy-now captions share a font size of 13 but get different
							// widths: 200 on this window's copy and 175 on the L67G copy.
							btnBuyNowText.FontSize = 13.0;
							btnBuyNowText.Width = 200.0;
							L67G.btnBuyNowText.FontSize = 13.0;
							L67G.btnBuyNowText.Width = 175.0;
							L67G.UpgradeNow.FontSize = 18.0;
							L67G.DefenderStatus.FontSize = 10.0;
							L67G.FirewalStatus.FontSize = 10.0;
							L67G.UpdateStatus.FontSize = 10.0;
							L67G.StartScanBtn.FontSize = 18.0;
							L67G.UcHomeLastScan.TextWrapping = TextWrapping.Wrap;
							L67G.UcHomeFixNowSmall.Margin = new Thickness(15.0, -8.0, 0.0, 0.0);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Only the exception message reaches U62d.wV9. Controls changed before the failing
				// line keep their new values.
				U62d.wV9("Home_Multilingual() ", ex.Message);
			}
		}

		/// <summary>
		/// Sets the navigation menu's two shared font sizes for the current language. Unlike
		/// Home_Multilingual, it first writes the defaults 15 and 13 whenever rqZp() is non-null.
		/// Switching back to "en" or to an unrecognised code therefore restores them, while a
		/// recognised code replaces both right away.
		/// </summary>
		public void MainWindowNavigationMenu_Multilingual()
		{
			try
			{
				// FindResource throws if a key is missing, and the cast throws if the resource is
				// not a FontSizeSource; both cases end in the catch below. The two statements
				// after this check write the defaults before any language test.
				if (gqNH.AqN5.rqZp() != null)
				{
					((FontSizeSource)FindResource("FontDetails_new")).fontSize = 15.0;
					((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 13.0;
					// Codes map as follows (FontDetails_new / FontDetails_Count): ru 9.5/9, de
					// 11/9.5, fi 9.8/9.5, sv 9.5/9, es 9/9, ptbr 10/9, fr 10/9.5, it and nl
					// 10.3/9.8, and no, ja and da 10.8/9.8.
					if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
					{
						// The code is lowered once more here, so the branch tests compare against
						// lowercase literals only.
						string language = gqNH.AqN5.rqZp().YqNf().ToLower();
						// This uses the same reversed nesting as Home_Multilingual: each code's
						// sizes sit in the else of its own negated test, so "ru" is handled by the
						// outermost else.
						if (!(language == "ru"))
						{
							if (!(language == "de"))
							{
								if (!(language == "fi"))
								{
									if (!(language == "sv"))
									{
										if (!(language == "es"))
										{
											if (!(language == "ptbr"))
											{
												if (!(language == "fr"))
												{
													if (!(language == "it"))
													{
														if (!(language == "nl"))
														{
															if (!(language == "no"))
															{
																if (!(language == "ja"))
																{
																	// A code that fails this last test keeps the
																	// defaults of 15 and 13 written above.
																	if (language == "da")
																	{
																		((FontSizeSource)FindResource("FontDetails_new")).fontSize = 10.8;
																		((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.8;
																	}
																}
																else
																{
																	((FontSizeSource)FindResource("FontDetails_new")).fontSize = 10.8;
																	((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.8;
																}
															}
															else
															{
																((FontSizeSource)FindResource("FontDetails_new")).fontSize = 10.8;
																((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.8;
															}
														}
														else
														{
															((FontSizeSource)FindResource("FontDetails_new")).fontSize = 10.3;
															((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.8;
														}
													}
													else
													{
														((FontSizeSource)FindResource("FontDetails_new")).fontSize = 10.3;
														((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.8;
													}
												}
												else
												{
													((FontSizeSource)FindResource("FontDetails_new")).fontSize = 10.0;
													((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.5;
												}
											}
											else
											{
												((FontSizeSource)FindResource("FontDetails_new")).fontSize = 10.0;
												((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.0;
											}
										}
										else
										{
											((FontSizeSource)FindResource("FontDetails_new")).fontSize = 9.0;
											((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.0;
										}
									}
									else
									{
										((FontSizeSource)FindResource("FontDetails_new")).fontSize = 9.5;
										((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.0;
									}
								}
								else
								{
									((FontSizeSource)FindResource("FontDetails_new")).fontSize = 9.8;
									((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.5;
								}
							}
							else
							{
								((FontSizeSource)FindResource("FontDetails_new")).fontSize = 11.0;
								((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.5;
							}
						}
						else
						{
							((FontSizeSource)FindResource("FontDetails_new")).fontSize = 9.5;
							((FontSizeSource)FindResource("FontDetails_Count")).fontSize = 9.0;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A failure after the defaults were written leaves 15 and 13 in place; only the
				// message reaches U62d.wV9.
				U62d.wV9("MainWindowNavigationMenu_Multilingual() ", ex.Message);
			}
		}
	}
}
