/*
 * Builds, fills and shows two modal tray nag windows, one for each public method, from counts held
 * in shared static state and from strings looked up through LoadString. Once the user closes the
 * window, the method records the show event through kQG9 and picks a startup action. Both cQAN and
 * dQA7 call VQ64 first and do nothing more when hQMj.gQMs.iQSL is true. When IOR.FOu.aZp.eSn()
 * returns false, they only delete the scheduled task and pick an action. The dialog in jQ8l or
 * hQ85 is the state the button handlers close and set to null, and kQ8X carries the counter string
 * that every handler passes back to kQG9.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace aQ6A
{
    public partial class BQ6F : System.Windows.Window
    {
        /// <summary>
        /// Shows the jQ8l nag when xQgH is above zero. It runs only when iQSL is false, eSn() is
        /// true and lQgS is true; with lQgS false the method ends without showing a window or
        /// choosing an action. Any exception goes to NQ4T.Oc0 with the code NS256 and does not
        /// reach the caller.
        /// </summary>
        public void cQAN()
        {
            try
            {
                // VQ64 runs on every call, before any of the flags below are read, even when no
                // window is shown afterwards.
                VQ64();
                if (!hQMj.gQMs.iQSL)
                {
                    if (IOR.FOu.aZp.eSn())
                    {
                        if (hQMj.gQMs.lQgS)
                        {
                            if (hQMj.gQMs.xQgH > 0)
                            {
                                // A new window is built on each call, and the handlers below set
                                // jQ8l back to null when they close it.
                                jQ8l = new QQkp.cQk3();
                                jQ8l.lblSegCountNagAttention.Text = HQb2.uQbp.LoadString("segnagattention");
                                jQ8l.lblUnwantedItemsFound.Inlines.Clear();
                                // The count goes in its own Run with a trailing space, coloured
                                // with the shared brush aQ8i, so the localized text added next
                                // reads after the number in the default colour.
                                System.Windows.Documents.Run run03 = new System.Windows.Documents.Run(System.Convert.ToString(hQMj.gQMs.xQgH) + " ");
                                run03.Foreground = aQ8i;
                                jQ8l.lblUnwantedItemsFound.Inlines.Add(run03);
                                // Chooses singular or plural by count: a count of 1 takes the
                                // singular key and 2 or more the plural key.
                                if (hQMj.gQMs.xQgH > 1)
                                {
                                    jQ8l.lblUnwantedItemsFound.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("BrokenSegrationofunwantedsitemsfound")));
                                }
                                else
                                {
                                    jQ8l.lblUnwantedItemsFound.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("aNewlybrokenunwantedsitemfound")));
                                }
                                // FQB5.PQBl.bQB6 is given "" as its default. The status line is
                                // written only when the result is non-empty; otherwise
                                // lblNagStatusDesc keeps the text it already had.
                                string statusDesc = System.Convert.ToString(FQB5.PQBl.bQB6("NagStatusDesc", ""));
                                if (!(string.IsNullOrEmpty(statusDesc)))
                                {
                                    jQ8l.lblNagStatusDesc.Text = string.Format("{0} {1}", HQb2.uQbp.LoadString("status"), statusDesc);
                                }
                                jQ8l.lnkCleanAll.Text = HQb2.uQbp.LoadString("CleanAll");
                                // "FoundBracket" is looked up through LoadString like the other
                                // labels, so its localized text follows the count.
                                jQ8l.lblItemsFound.Text = HQb2.uQbp.LoadString("Items") + " - " + System.Convert.ToString(hQMj.gQMs.xQgH) + HQb2.uQbp.LoadString("FoundBracket");
                                jQ8l.lblJunkItemFound.Inlines.Clear();
                                // Three counts are summed and shown first, then ELZ of the sum of
                                // three other values. For example, with pQgU 3, IQg0 2 and XQ0E 1,
                                // the Run starts "6 ", followed by ELZ's result and a space.
                                System.Windows.Documents.Run run13 = new System.Windows.Documents.Run(System.Convert.ToString(hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E) + " " + System.Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.YQgf + hQMj.gQMs.zQgT + hQMj.gQMs.TQgI)) + " ");
                                run13.Foreground = aQ8i;
                                jQ8l.lblJunkItemFound.Inlines.Add(run13);
                                jQ8l.lblJunkItemFound.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("Junkfound")));
                                jQ8l.lblRagistryItemFound.Inlines.Clear();
                                System.Windows.Documents.Run run15 = new System.Windows.Documents.Run(System.Convert.ToString(hQcn.QQc2.eQck) + " ");
                                run15.Foreground = aQ8i;
                                jQ8l.lblRagistryItemFound.Inlines.Add(run15);
                                // Uses the same plural rule for the registry count eQck. Because
                                // the test is "> 1", both 0 and 1 take the singular key.
                                if (hQcn.QQc2.eQck > 1)
                                {
                                    // Formatting with "" fills the {0} placeholder of the
                                    // localized pattern with nothing, and
                                    // InlineCollection.Add(string) wraps the result in a Run.
                                    jQ8l.lblRagistryItemFound.Inlines.Add(string.Format(HQb2.uQbp.LoadString("Registryissuesfound"), ""));
                                }
                                else
                                {
                                    jQ8l.lblRagistryItemFound.Inlines.Add(string.Format(HQb2.uQbp.LoadString("Registryissuefound"), ""));
                                }
                                jQ8l.lblMalwareHeading.Text = HQb2.uQbp.LoadString("Malwareviruses");
                                jQ8l.lblMalwareDesc.Text = HQb2.uQbp.LoadString("Maliciousprogramswhichsaveorstealdatafromyourdevicesandorbecometotransmitthemtoanotherdevice");
                                jQ8l.lblIdentityHeading.Text = HQb2.uQbp.LoadString("Transactionhijackers");
                                jQ8l.lblIdentityDesc.Text = HQb2.uQbp.LoadString("Scriptsbrowser-extensionsthatinjectcodeintobankreditcardandotherfinancialwebsitestosteal");
                                jQ8l.lblHighlyRecommended.Text = HQb2.uQbp.LoadString("highlyRecommendedtoo");
                                jQ8l.BtnNagFixAllItems.Content = HQb2.uQbp.LoadString("FixAllItems");
                                // The setup type is read once and used for both layout checks
                                // below.
                                O8M.a8b.eSetupType type = hQMj.gQMs.oQW8();
                                // In the compact FullTrial layout, the description texts, icons
                                // and borders are collapsed and brdrNew is shown. The inner border
                                // is fixed at width 333, and each heading's text is rebuilt with
                                // its own count in front.
                                if (type == O8M.a8b.eSetupType.FullTrial)
                                {
                                    jQ8l.lblMalwareDesc.Visibility = Visibility.Collapsed;
                                    jQ8l.borderCommon.Visibility = Visibility.Collapsed;
                                    jQ8l.NagPROIcon.Visibility = Visibility.Collapsed;
                                    jQ8l.lblIdentityDesc.Visibility = Visibility.Collapsed;
                                    jQ8l.brdrHR.Visibility = Visibility.Collapsed;
                                    jQ8l.NagAlertIcon.Visibility = Visibility.Collapsed;
                                    jQ8l.lblHighlyRecommended.Visibility = Visibility.Collapsed;
                                    jQ8l.brdrNew.Visibility = Visibility.Visible;
                                    jQ8l.brderInner.Width = 333;
                                    jQ8l.lblMalwareHeading.Margin = new Thickness(60, 0, 0, 50);
                                    jQ8l.lblIdentityHeading.Margin = new Thickness(60, 0, 0, 30);

                                    // Clearing Inlines removes the text set on the heading
                                    // earlier, so the heading becomes a coloured count Run
                                    // followed by the same localized label.
                                    jQ8l.lblMalwareHeading.Inlines.Clear();
                                    System.Windows.Documents.Run run16 = new System.Windows.Documents.Run(System.Convert.ToString(hQMj.gQMs.gQgu) + " ");
                                    run16.Foreground = aQ8i;
                                    jQ8l.lblMalwareHeading.Inlines.Add(run16);
                                    jQ8l.lblMalwareHeading.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("Malwareviruses")));
                                    jQ8l.lblIdentityHeading.Inlines.Clear();
                                    System.Windows.Documents.Run run17 = new System.Windows.Documents.Run(System.Convert.ToString(hQMj.gQMs.QQ0d) + " ");
                                    run17.Foreground = aQ8i;
                                    jQ8l.lblIdentityHeading.Inlines.Add(run17);
                                    jQ8l.lblIdentityHeading.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("Transactionhijackers")));
                                }
                                // Applies the same compact layout for both FullTrial and
                                // NL_ONE_TIME_EMAIL_REGISTER.
                                if ((type == O8M.a8b.eSetupType.FullTrial) || (type == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER))
                                {
                                    jQ8l.lblMalwareDesc.Visibility = Visibility.Collapsed;
                                    jQ8l.borderCommon.Visibility = Visibility.Collapsed;
                                    jQ8l.NagPROIcon.Visibility = Visibility.Collapsed;
                                    jQ8l.lblIdentityDesc.Visibility = Visibility.Collapsed;
                                    jQ8l.brdrHR.Visibility = Visibility.Collapsed;
                                    jQ8l.NagAlertIcon.Visibility = Visibility.Collapsed;
                                    jQ8l.lblHighlyRecommended.Visibility = Visibility.Collapsed;
                                    jQ8l.brdrNew.Visibility = Visibility.Visible;
                                    jQ8l.brderInner.Width = 333;
                                    jQ8l.lblMalwareHeading.Margin = new Thickness(60, 0, 0, 50);
                                    jQ8l.lblIdentityHeading.Margin = new Thickness(60, 0, 0, 30);

                                    jQ8l.lblMalwareHeading.Inlines.Clear();
                                    System.Windows.Documents.Run run18 = new System.Windows.Documents.Run(System.Convert.ToString(hQMj.gQMs.gQgu) + " ");
                                    run18.Foreground = aQ8i;
                                    jQ8l.lblMalwareHeading.Inlines.Add(run18);
                                    jQ8l.lblMalwareHeading.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("Malwareviruses")));
                                    jQ8l.lblIdentityHeading.Inlines.Clear();
                                    System.Windows.Documents.Run run19 = new System.Windows.Documents.Run(System.Convert.ToString(hQMj.gQMs.QQ0d) + " ");
                                    run19.Foreground = aQ8i;
                                    jQ8l.lblIdentityHeading.Inlines.Add(run19);
                                    jQ8l.lblIdentityHeading.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("Transactionhijackers")));
                                }
                                // BQGZ is called after every label is filled and before the
                                // handlers are attached and the window is shown.
                                BQGZ();
                                // MQAo takes RoutedEventArgs, so it can handle both MouseDown and
                                // Click, because MouseButtonEventArgs derives from
                                // RoutedEventArgs. Removing each handler before adding it keeps at
                                // most one subscription of that handler on the control.
                                jQ8l.lnkCleanAll.MouseDown -= new MouseButtonEventHandler(MQAo);
                                jQ8l.lnkCleanAll.MouseDown += new MouseButtonEventHandler(MQAo);
                                jQ8l.BtnNagFixAllItems.Click -= new RoutedEventHandler(MQAo);
                                jQ8l.BtnNagFixAllItems.Click += new RoutedEventHandler(MQAo);
                                jQ8l.CloseICon.MouseDown -= new MouseButtonEventHandler(SQAa);
                                jQ8l.CloseICon.MouseDown += new MouseButtonEventHandler(SQAa);
                                jQ8l.BtnSettings.MouseDown -= new MouseButtonEventHandler(xQAr);
                                jQ8l.BtnSettings.MouseDown += new MouseButtonEventHandler(xQAr);
                                // ShowDialog blocks until the window closes, so everything after
                                // it runs only once a handler or the user has closed the nag.
                                jQ8l.Activate();
                                jQ8l.Topmost = true;
                                jQ8l.ShowDialog();
                                // The stored counter is read, raised by one and written back. For
                                // example, 4 read from hzj is stored as 5 through PzJ.
                                int count = vQ4R.hzj();
                                count = count + 1;
                                vQ4R.PzJ(count);
                                // The reported value gets one more when CQSE converts to zero:
                                // with 5 stored, kQ8X becomes "6", while the stored value stays 5.
                                if (System.Convert.ToInt32(hQMj.gQMs.CQSE()) == 0)
                                {
                                    count = count + 1;
                                }
                                kQ8X = System.Convert.ToString(count);
                                // kQ8X is kept in a field so that each button handler reports the
                                // same value with its own action.
                                kQG9(Nags.NagSegratedCountTray.ToString(), AppActions.Show.ToString(), true, true, "", "", kQ8X, "", "");
                                // The task named "Scheduledailyscan" is deleted on every path that
                                // gets past the eSn() check.
                                DeleteScheduleTask("Scheduledailyscan");
                                // When AQge is true the maximised state wins; otherwise AutoLaunch
                                // chooses between the two action names passed to QWa.
                                if (hQMj.gQMs.AQge)
                                {
                                    MQAb("MaximisedState");
                                }
                                else
                                {
                                    if (IOR.FOu.aZp.AutoLaunch)
                                    {
                                        IOR.FOu.aZp.QWa("LoadapprestartTrgetwithResolution");
                                    }
                                    else
                                    {
                                        IOR.FOu.aZp.QWa("StartupLoadWithWindowsTray");
                                    }
                                }
                            }
                            else
                            {
                                // With a zero count, no window is built and the counter is left
                                // alone; only the task deletion and the startup action run.
                                DeleteScheduleTask("Scheduledailyscan");
                                if (IOR.FOu.aZp.AutoLaunch)
                                {
                                    IOR.FOu.aZp.QWa("LoadapprestartTrgetwithResolution");
                                }
                                else
                                {
                                    IOR.FOu.aZp.QWa("StartupWithtrayApp");
                                }
                            }
                        }
                    }
                    else
                    {
                        // This path is taken when eSn() is false. It uses different action names
                        // from the zero-count path and does not check AQge.
                        DeleteScheduleTask("Scheduledailyscan");
                        if (IOR.FOu.aZp.AutoLaunch)
                        {
                            IOR.FOu.aZp.QWa("StartupLoadWithWindows");
                        }
                        else
                        {
                            IOR.FOu.aZp.QWa("StartupLoadWithWindowsTray");
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // The exception object itself is passed to Oc0, while the handlers below pass only
                // its message to HcS.
                NQ4T.Oc0("NS256", er);
            }
        }

        /// <summary>
        /// Clean handler for the jQ8l nag, attached to both the link and the fix-all button. It
        /// logs BTN_CleanNow with the saved kQ8X, closes the nag and restores this window. It then
        /// sets qQ8p and zQ8n just before calling CQFs("historyAvgTrigger").
        /// </summary>
        private void MQAo(object sender, System.Windows.RoutedEventArgs e)
        {

            try
            {
                kQG9(Nags.NagSegratedCountTray.ToString(), AppActions.BTN_CleanNow.ToString(), true, true, "", "", kQ8X, "", "");

                if (jQ8l == null)
                {
                    jQ8l = new QQkp.cQk3();
                }
                // After this block jQ8l is null, so a later cQAN call starts from a new window.
                if (jQ8l != null)
                {
                    jQ8l.Close();
                    jQ8l = null;
                }
                // Show together with WindowState.Normal brings this window back whether it was
                // hidden or minimized.
                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;

                qQ8p = "Scheduledailyscan";
                zQ8n = Nags.NagSegratedCountTray.ToString();
                CQFs("historyAvgTrigger");

                // hQGL(true) runs only when lQgS is true and at least one of the three vQ4R checks
                // passes. The "||" stops at the first check that returns true.
                if (hQMj.gQMs.lQgS && (vQ4R.JQQ6() || vQ4R.JQQ5() || vQ4R.tQQF()))
                {
                    hQGL(true);
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message is logged, under NBN274.
                NQ4T.HcS("NBN274", ex.Message);
            }

        }

        /// <summary>
        /// Close-icon handler for the jQ8l nag. It logs BTN_Close and closes the window without
        /// showing this one, after which cQAN resumes past ShowDialog.
        /// </summary>
        private void SQAa(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            try
            {
                kQG9(Nags.NagSegratedCountTray.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", kQ8X, "", "");

                if (jQ8l == null)
                {
                    jQ8l = new QQkp.cQk3();
                }
                if (jQ8l != null)
                {
                    jQ8l.Close();
                    jQ8l = null;
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS("NBN349", ex.Message);
            }
        }

        /// <summary>
        /// Settings handler for the jQ8l nag. It logs BTN_Settings, closes the nag, restores this
        /// window and calls fQFr with null for both the sender and the event arguments.
        /// </summary>
        private void xQAr(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            try
            {
                kQG9(Nags.NagSegratedCountTray.ToString(), AppActions.BTN_Settings.ToString(), true, true, "", "", kQ8X, "", "");

                if (jQ8l == null)
                {
                    jQ8l = new QQkp.cQk3();
                }
                if (jQ8l != null)
                {
                    jQ8l.Close();
                    jQ8l = null;
                }
                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;
                fQFr(null, null);
            }
            catch (Exception ex)
            {
                NQ4T.HcS("NBN386", ex.Message);
            }
        }

        /// <summary>
        /// Settings handler for the hQ85 nag built in dQA7. It does the same steps as xQAr but tags
        /// the event with NagCountTray.
        /// </summary>
        private void BQAK(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            try
            {
                kQG9(Nags.NagCountTray.ToString(), AppActions.BTN_Settings.ToString(), true, true, "", "", kQ8X, "", "");

                if (hQ85 == null)
                {
                    hQ85 = new nQkP.uQkX();
                }
                if (hQ85 != null)
                {
                    hQ85.Close();
                    hQ85 = null;
                }
                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;
                fQFr(null, null);
            }
            catch (Exception er)
            {
                NQ4T.HcS("NBN804", er.Message);
            }
        }

        /// <summary>
        /// Settings handler that applies the same steps to eQ8c and tags the event with
        /// Nag50PerTray.
        /// </summary>
        private void fQAi(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            try
            {
                kQG9(Nags.Nag50PerTray.ToString(), AppActions.BTN_Settings.ToString(), true, true, "", "", kQ8X, "", "");

                if (eQ8c == null)
                {
                    eQ8c = new XQkL.RQkh();
                }
                if (eQ8c != null)
                {
                    eQ8c.Close();
                    eQ8c = null;
                }
                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;
                fQFr(null, null);
            }
            catch (Exception ex)
            {
                NQ4T.HcS("NBN428", ex.Message);
            }
        }

        /// <summary>
        /// Shows the hQ85 nag under the same guards as cQAN. It differs in these ways: a larger
        /// count font, plain Text fields, a different counter update, AutoScan taking part in the
        /// action choice, and an AQge check on the zero-count path. Exceptions go to Oc0 under
        /// NS487.
        /// </summary>
        public void dQA7()
        {
            try
            {
                VQ64();
                if (!hQMj.gQMs.iQSL)
                {
                    if (IOR.FOu.aZp.eSn())
                    {
                        if (hQMj.gQMs.lQgS)
                        {
                            if (hQMj.gQMs.xQgH > 0)
                            {
                                hQ85 = new nQkP.uQkX();
                                hQ85.lblAttention.Text = HQb2.uQbp.LoadString("segnagattention");
                                hQ85.NagHeaderCount.Inlines.Clear();
                                System.Windows.Documents.Run run34 = new System.Windows.Documents.Run(System.Convert.ToString(hQMj.gQMs.xQgH) + " ");
                                run34.Foreground = aQ8i;
                                // Only the count Run is enlarged, to 22; the label that follows
                                // keeps the window's font size.
                                run34.FontSize = 22;
                                hQ85.NagHeaderCount.Inlines.Add(run34);
                                if (hQMj.gQMs.xQgH > 1)
                                {
                                    hQ85.NagHeaderCount.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("BrokenSegrationofunwantedsitemsfound")));
                                }
                                else
                                {
                                    hQ85.NagHeaderCount.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString("aNewlybrokenunwantedsitemfound")));
                                }
                                hQ85.NagHeaderCountDesc.Text = HQb2.uQbp.LoadString("segregationBrokensitesfixitquick");
                                // The second header reuses the plural key with "!" appended,
                                // whatever the count is.
                                hQ85.NagHeader2.Text = HQb2.uQbp.LoadString("BrokenSegrationofunwantedsitemsfound") + "!";
                                // Builds the same junk figure as cQAN's label, written here as
                                // plain Text with no separately coloured count.
                                hQ85.NagJunkCount.Text = System.Convert.ToString(hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E) + " " + System.Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.YQgf + hQMj.gQMs.zQgT + hQMj.gQMs.TQgI)) + " ";
                                hQ85.NagJunkFound.Text = HQb2.uQbp.LoadString("Junkfound");
                                // The registry count is written alone, and the label next to it
                                // follows the same plural rule, so 0 and 1 take the singular key.
                                hQ85.NagRegistryCount.Text = System.Convert.ToString(hQcn.QQc2.eQck);
                                if (hQcn.QQc2.eQck > 1)
                                {
                                    hQ85.NagRegistryFound.Text = string.Format(HQb2.uQbp.LoadString("Registryissuesfound"), "");
                                }
                                else
                                {
                                    hQ85.NagRegistryFound.Text = string.Format(HQb2.uQbp.LoadString("Registryissuefound"), "");
                                }
                                O8M.a8b.eSetupType type = hQMj.gQMs.oQW8();
                                // For the two setup types, the upgrade cues are collapsed and the
                                // malware and identity borders are shown with their counts gQgu
                                // and QQ0d. The headings are moved and recoloured.
                                if ((type == O8M.a8b.eSetupType.FullTrial) || (type == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER))
                                {
                                    hQ85.NagPROIcon.Visibility = Visibility.Collapsed;
                                    hQ85.NagRecommended.Visibility = Visibility.Collapsed;
                                    hQ85.bordrCenter.Visibility = Visibility.Collapsed;
                                    hQ85.BorderCommon.Visibility = Visibility.Collapsed;
                                    hQ85.BorderCommon.Visibility = Visibility.Collapsed;
                                    hQ85.borderMalwr.Visibility = Visibility.Visible;
                                    hQ85.borderidnty.Visibility = Visibility.Visible;
                                    hQ85.NagMalwareCount.Text = System.Convert.ToString(hQMj.gQMs.gQgu);
                                    hQ85.NagIdentityCount.Text = System.Convert.ToString(hQMj.gQMs.QQ0d);
                                    hQ85.NagMalwareCount.Visibility = Visibility.Visible;
                                    hQ85.NagIdentityCount.Visibility = Visibility.Visible;
                                    hQ85.NagMalwareHead.Margin = new Thickness(15, 67, 0, 0);
                                    hQ85.NagIdentityHead.Margin = new Thickness(15, 67, 10, 0);
                                    hQ85.NagMalwareIcon.Margin = new Thickness(30, 25, 0, 0);
                                    hQ85.NagIdentityIcon.Margin = new Thickness(0, 25, 25, 0);
                                    // BrushConverter parses the hex colour string into a new
                                    // SolidColorBrush for each heading.
                                    hQ85.NagMalwareHead.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#41B2C1");
                                    hQ85.NagIdentityHead.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#41B2C1");
                                }
                                // The headings and button texts are set for every setup type,
                                // after the layout block, so they apply whichever branch ran.
                                hQ85.NagMalwareHead.Text = HQb2.uQbp.LoadString("Malwareviruses");
                                hQ85.NagIdentityHead.Text = HQb2.uQbp.LoadString("Transactionhijackers");
                                hQ85.NagRecommended.Text = HQb2.uQbp.LoadString("highlyRecommendedtoo");
                                hQ85.BtnNagUpgradeNow.Content = HQb2.uQbp.LoadString("UpgradeNow");
                                // EQGG is called once the labels are filled and before the
                                // handlers are attached.
                                EQGG();
                                // Each handler is removed before it is added, so only one
                                // subscription of it stays on the control.
                                hQ85.BtnNagUpgradeNow.Click -= new RoutedEventHandler(nQAe);
                                hQ85.BtnNagUpgradeNow.Click += new RoutedEventHandler(nQAe);
                                hQ85.CloseICon.MouseDown -= new MouseButtonEventHandler(BQAD);
                                hQ85.CloseICon.MouseDown += new MouseButtonEventHandler(BQAD);
                                hQ85.BtnSettings.MouseDown -= new MouseButtonEventHandler(BQAK);
                                hQ85.BtnSettings.MouseDown += new MouseButtonEventHandler(BQAK);
                                hQ85.Activate();
                                hQ85.Topmost = true;
                                // ShowDialog blocks, so the counter update and logging below
                                // happen after hQ85 has been closed.
                                hQ85.ShowDialog();
                                // OzR receives 1 and fzu is read back. kQ8X is whatever fzu
                                // returns, with no added step and no CQSE adjustment as in cQAN.
                                vQ4R.OzR(1);
                                int count = vQ4R.fzu();
                                kQ8X = count.ToString();
                                kQG9(Nags.NagCountTray.ToString(), AppActions.Show.ToString(), true, true, "", "", kQ8X, "", "");
                                DeleteScheduleTask("Scheduledailyscan");
                                // Unlike cQAN, AutoScan being true also leads to the restart
                                // action when AQge is false.
                                if (hQMj.gQMs.AQge)
                                {
                                    MQAb("MaximisedState");
                                }
                                else
                                {
                                    if (IOR.FOu.aZp.AutoLaunch || IOR.FOu.aZp.AutoScan)
                                    {
                                        IOR.FOu.aZp.QWa("LoadapprestartTrgetwithResolution");
                                    }
                                    else
                                    {
                                        IOR.FOu.aZp.QWa("StartupLoadWithWindowsTray");
                                    }
                                }
                            }
                            else
                            {
                                // With a zero count, no window is shown and no counter changes,
                                // but AQge is still checked before the AutoLaunch choice.
                                DeleteScheduleTask("Scheduledailyscan");
                                if (hQMj.gQMs.AQge)
                                {
                                    MQAb("MaximisedState");
                                }
                                else
                                {
                                    if (IOR.FOu.aZp.AutoLaunch)
                                    {
                                        IOR.FOu.aZp.QWa("LoadapprestartTrgetwithResolution");
                                    }
                                    else
                                    {
                                        IOR.FOu.aZp.QWa("StartupWithtrayApp");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // This path is taken when eSn() is false and uses the same action names as
                        // cQAN's matching branch.
                        DeleteScheduleTask("Scheduledailyscan");
                        if (IOR.FOu.aZp.AutoLaunch)
                        {
                            IOR.FOu.aZp.QWa("StartupLoadWithWindows");
                        }
                        else
                        {
                            IOR.FOu.aZp.QWa("StartupLoadWithWindowsTray");
                        }
                    }
                }
            }
            catch (Exception er)
            {
                NQ4T.Oc0("NS487", er);
            }
        }

        /// <summary>
        /// Upgrade handler for the hQ85 nag. It is attached only to hQ85's button in dQA7, so hQ85
        /// is set when it fires. It logs BTN_UpgradeNow, closes the nag, restores this window, sets
        /// the two fields and calls CQFs, the same steps MQAo takes.
        /// </summary>
        private void nQAe(object sender, System.Windows.RoutedEventArgs e)
        {

            try
            {
                kQG9(Nags.NagCountTray.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", kQ8X, "", "");

                hQ85.Close();
                hQ85 = null;
                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;

                qQ8p = "Scheduledailyscan";
                zQ8n = Nags.NagCountTray.ToString();
                CQFs("historyAvgTrigger");

                // Uses the same "||" short-circuit rule as MQAo: hQGL(true) needs lQgS and at
                // least one passing vQ4R check.
                if (hQMj.gQMs.lQgS && (vQ4R.JQQ6() || vQ4R.JQQ5() || vQ4R.tQQF()))
                {
                    hQGL(true);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS("NBN483", ex.Message);
            }
        }

        /// <summary>
        /// Close-icon handler for hQ85. It logs BTN_Close with the saved kQ8X, then closes the
        /// window and clears the field, so dQA7 resumes after ShowDialog.
        /// </summary>
        private void BQAD(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            try
            {
                kQG9(Nags.NagCountTray.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", kQ8X, "", "");

                hQ85.Close();
                hQ85 = null;
            }
            catch (Exception gf)
            {
                NQ4T.HcS("NBN531", gf.Message);
            }
        }
       
    }
}
