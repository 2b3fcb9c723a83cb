/*
 * Builds an HTML report of scan results from several DataTables, runs the update check and the
 * updater on background workers, and shows the modal jP13 tray nag. BPwS writes each table as a
 * bordered HTML table with its column names as a grey header row and every row's values as text.
 * Two of those tables are added only when a pair of checks on gPkG.GPkA.NEDg allow it. The update
 * check is started from the button handler, runs on a worker thread, and hands each UI action back
 * through CallUIThread. dPwd shows the nag when gPkG.GPkA reports found items, then saves a
 * display count and passes a startup command on. The nag's button handlers close jP13 and set it
 * to null, so a later dPwd builds a new window.
 */
using System;
using System.ComponentModel;
using System.Windows;

using System.Text;
using System.Data;
namespace UP29
{
    public partial class vP2g
    {

        /// <summary>
        /// Returns the whole report as one string, or string.Empty after logging if anything
        /// throws, for example a null table among the first four. Tables are written in the order
        /// junk, temp, privacy, registry, then antispyware and identity protection, which differs
        /// from the parameter order. Each cell is row[...].ToString(), so a DBNull value shows as
        /// an empty cell.
        /// </summary>
        public string BPwS(DataTable dtjunkFiles, DataTable dtTempFiles, DataTable dtAntiSpyware, DataTable dtRegistry, DataTable dtPrivacy, DataTable dtAntiIdentityProtection  )
        {
            StringBuilder strbuilder = new StringBuilder();
            try
            {
               

                strbuilder.Append("<html >");
                strbuilder.Append("<head>");
                strbuilder.Append("<h3>");
                // The application name, fetched by key, is centred in an h3 at the top.
                strbuilder.Append("<center>" + hPGs.BPGj.LoadString("IDS_DU_APP_NAME") + "</center>");
                strbuilder.Append("</h3>");
                // IDS_CREATED_WITH is used as a format string with two arguments from
                // gPkG.GPkA.KPfb() and YPJj.tKR(); a placeholder index above 1 would throw
                // FormatException and end in the catch with an empty result.
                strbuilder.Append("<center> <b>" +string.Format( hPGs.BPGj.LoadString("IDS_CREATED_WITH"),gPkG.GPkA.KPfb(),YPJj.tKR()) + " </center> </b>");
                strbuilder.Append("</br>");
                strbuilder.Append("</br>");
                // DateTime.Now is appended in the current culture's default format, directly after
                // the label text with no separator.
                strbuilder.Append("<b>" + hPGs.BPGj.LoadString("IDS_DATE") + DateTime.Now + "</b>");
                strbuilder.Append("</head>");
                strbuilder.Append("<body>");
                strbuilder.Append("</br>");
                strbuilder.Append("</br>");
                // The junk heading is written before its table, unlike the later sections.
                strbuilder.Append("</br> <b> " + hPGs.BPGj.LoadString("STR_MSG_JUNK_FOUND") + " </b>");
                strbuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                strbuilder.Append("<tr >");
                // Header row: one grey cell per column, showing the DataColumn name.
                foreach (DataColumn clmn in dtjunkFiles.Columns)
                {
                    strbuilder.Append("<td  bgcolor='#E1E1E1'>");
                    strbuilder.Append(clmn.ColumnName);
                    strbuilder.Append("</td>");
                }
                strbuilder.Append("</tr>");
                // Body rows: one cell per column in column order, looked up by name; a table with
                // columns but no rows yields only the header row.
                foreach (DataRow row in dtjunkFiles.Rows)
                {
                    strbuilder.Append("<tr >");
                    foreach (DataColumn clmn in dtjunkFiles.Columns)
                    {
                        strbuilder.Append("<td >");
                        strbuilder.Append(row[clmn.ColumnName].ToString());
                        strbuilder.Append("</td>");
                    }
                    strbuilder.Append("</tr>");
                }
                strbuilder.Append("</br>");
                strbuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                strbuilder.Append("<tr >");
                foreach (DataColumn clmn in dtTempFiles.Columns)
                {
                    strbuilder.Append("<td  bgcolor='#E1E1E1'>");
                    strbuilder.Append(clmn.ColumnName);
                    strbuilder.Append("</td>");
                }
                // For the temp-file table the heading text is appended after the header cells,
                // inside the still-open header row.
                strbuilder.Append("</br> <b> " + hPGs.BPGj.LoadString("IDS_STR_TEMPFILE_HEADING") + " </b>");

                strbuilder.Append("</tr>");
                foreach (DataRow row in dtTempFiles.Rows)
                {
                    strbuilder.Append("<tr >");
                    foreach (DataColumn clmn in dtTempFiles.Columns)
                    {
                        strbuilder.Append("<td >");
                        strbuilder.Append(row[clmn.ColumnName].ToString());
                        strbuilder.Append("</td>");
                    }
                    strbuilder.Append("</tr>");
                }
                strbuilder.Append("</br>");

                strbuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                strbuilder.Append("<tr >");
                foreach (DataColumn clmn in dtPrivacy.Columns)
                {
                    strbuilder.Append("<td  bgcolor='#E1E1E1'>");
                    strbuilder.Append(clmn.ColumnName);
                    strbuilder.Append("</td>");
                }
                // The privacy section, keyed IDS_RB_ITEMS, places its heading the same way as the
                // temp-file section.
                strbuilder.Append("</br> <b> " + hPGs.BPGj.LoadString("IDS_RB_ITEMS") + " </b>");
                
                strbuilder.Append("</tr>");
                foreach (DataRow row in dtPrivacy.Rows)
                {
                    strbuilder.Append("<tr >");
                    foreach (DataColumn clmn in dtPrivacy.Columns)
                    {
                        strbuilder.Append("<td >");
                        strbuilder.Append(row[clmn.ColumnName].ToString());
                        strbuilder.Append("</td>");
                    }
                    strbuilder.Append("</tr>");
                }
                strbuilder.Append("</br>");
                strbuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                strbuilder.Append("<tr >");
                foreach (DataColumn clmn in dtRegistry.Columns)
                {
                    strbuilder.Append("<td  bgcolor='#E1E1E1'>");
                    strbuilder.Append(clmn.ColumnName);
                    strbuilder.Append("</td>");
                }
                // The registry heading is also appended inside its header row.
                strbuilder.Append("</br> <b> " + hPGs.BPGj.LoadString("IDS_MSG_Invalid_Registry_Scan") + " </b>");
                strbuilder.Append("</tr>");
                foreach (DataRow row in dtRegistry.Rows)
                {
                    strbuilder.Append("<tr >");
                    foreach (DataColumn clmn in dtRegistry.Columns)
                    {
                        strbuilder.Append("<td >");
                        strbuilder.Append(row[clmn.ColumnName].ToString());
                        strbuilder.Append("</td>");
                    }
                    strbuilder.Append("</tr>");
                }
                // The last two tables are written only when NEDg.oED9() is true and NEDg.rEDl() is
                // false; otherwise dtAntiSpyware and dtAntiIdentityProtection are never read, so
                // they may be null without error.
                if ((gPkG.GPkA.NEDg.oED9()) && !(gPkG.GPkA.NEDg.rEDl()))
                {

                

                    strbuilder.Append("</br>");
                    strbuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                    strbuilder.Append("<tr >");
                    foreach (DataColumn clmn in dtAntiSpyware.Columns)
                    {
                        strbuilder.Append("<td  bgcolor='#E1E1E1'>");
                        strbuilder.Append(clmn.ColumnName);
                        strbuilder.Append("</td>");
                    }
                    strbuilder.Append("</tr>");
                    foreach (DataRow row in dtAntiSpyware.Rows)
                    {
                        strbuilder.Append("<tr >");
                        foreach (DataColumn clmn in dtAntiSpyware.Columns)
                        {
                            strbuilder.Append("<td >");
                            strbuilder.Append(row[clmn.ColumnName].ToString());
                            strbuilder.Append("</td>");
                        }
                        strbuilder.Append("</tr>");
                    }
                    // Here the malware-protection heading follows the antispyware rows instead of
                    // preceding them.
                    strbuilder.Append("</br> <b> " + hPGs.BPGj.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION") + " </b>");
                    strbuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                    strbuilder.Append("<tr >");
                    foreach (DataColumn clmn in dtAntiIdentityProtection.Columns)
                    {
                        strbuilder.Append("<td  bgcolor='#E1E1E1'>");
                        strbuilder.Append(clmn.ColumnName);
                        strbuilder.Append("</td>");
                    }
                    strbuilder.Append("</tr>");
                    foreach (DataRow row in dtAntiIdentityProtection.Rows)
                    {
                        strbuilder.Append("<tr >");
                        foreach (DataColumn clmn in dtAntiIdentityProtection.Columns)
                        {
                            strbuilder.Append("<td >");
                            strbuilder.Append(row[clmn.ColumnName].ToString());
                            strbuilder.Append("</td>");
                        }
                        strbuilder.Append("</tr>");
                    }
                    strbuilder.Append("</br>");
                    // The identity-traces heading likewise comes after its table's rows.
                    strbuilder.Append("</br> <b> " + hPGs.BPGj.LoadString("IDS_STR_SCAN_IDENTITY_TRACES") + " </b>");
                }
                // The closing tags are appended once, after whichever tables were written.
                strbuilder.Append("</table>");
                strbuilder.Append("</body>");
                strbuilder.Append("</html>");
                string str = strbuilder.ToString();
                return str;

            }
            catch (Exception ex)
            {
                // After logging, control leaves the try and reaches the empty return below.
                IP12.fei("Exception | ExportDatatableToHtml() | DAPForm.cs", ex);
            }
            finally
            {
                // This runs before either return; str already holds the built text, so clearing
                // the builder does not change the result.
                strbuilder = null;
            }
            // Reached only when the try block threw.
            return string.Empty;
        }
        /// <summary>
        /// Starts an update check on kPOz only when it is not already running, so clicks during a
        /// check are ignored instead of making RunWorkerAsync throw InvalidOperationException. The
        /// click is first recorded through SetNag.
        /// </summary>
        private void btnCheckforUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetInnActvCntr();
                if (kPOz.IsBusy != true)
                {
                    SetNag(p6u.m6y.eUTM_BTN_TYPE.btnCheckForUpdate.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                    // oBgCheckForUpdate_DoWork reads a true argument from e.Argument as a
                    // nag-driven check.
                    kPOz.RunWorkerAsync(true);
                }
            }
            catch (Exception ex)
            {
                IP12.fei("btnCheckforUpdate_Click", ex);
            }
        }
        /// <summary>
        /// Performs the customer update check.
        /// Uses a background thread to look for new updates and update the UI accordingly.
        /// </summary>
        /// <param name="sender">Background Worker Thread object</param>
        /// <param name="e">Thread specific arguments</param>
        private void oBgCheckForUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Both flags and aPJY.Stop are cleared at the start of each check, so results and
                // the stop request left by btnUpdateClose_MouseDown do not carry into this run.
                AVo.gVH.p8O = false;
                AVo.gVH.N81 = false;
                aPJY.Stop = false;
                OPJS = false;
                // The status is fetched before the argument is examined; its value alone picks the
                // branch of the switch below.
                p6u.m6y.eUpdateStatus m_eUpdateStatusincludeProduct = aPJY.Kjk(false, true);
                bool bisNagUpdateCheck = false;

                // A null argument leaves the check non-nag; Convert.ToBoolean accepts a bool or a
                // "True"/"False" string, and any other value throws into the catch.
                if (e.Argument != null)
                {
                    bisNagUpdateCheck = Convert.ToBoolean(e.Argument);
                }
                if (bisNagUpdateCheck)
                {
                    // N81 marks a nag check; the None/NoUpdateResponse branch also sets it true
                    // whatever the argument was.
                    AVo.gVH.N81 = true;
                }
                // Example: a nag check that gets NewAppUpdateAvailable ends with p8O true and N81
                // true and queues NewUpdateNagAvailableHandler; the same status from a non-nag
                // check only sets p8O. A status not listed here causes no branch action.
                switch (m_eUpdateStatusincludeProduct)
                {
                    case p6u.m6y.eUpdateStatus.None:
                    case p6u.m6y.eUpdateStatus.NoUpdateResponse:
                        {
                            AVo.gVH.p8O = false;
                            AVo.gVH.N81 = true;
                            // No update or no response always queues the not-available handler,
                            // nag check or not.
                            CallUIThread(new Action(UpdateNotAvailableHandler));
                        }
                        break;
                    case p6u.m6y.eUpdateStatus.NewAppUpdateAvailable:
                        AVo.gVH.p8O = true;
                        if (bisNagUpdateCheck)
                        {
                            CallUIThread(new Action(NewUpdateNagAvailableHandler));
                        }
                        break;
                    case p6u.m6y.eUpdateStatus.NewAppUpdateAvailableMandatory:
                        // A mandatory update leaves p8O false, unlike the optional case above.
                        AVo.gVH.p8O = false;

                        if (bisNagUpdateCheck)
                        {
                            CallUIThread(new Action(NewUpdateNagAvailableMandatory));
                        }
                        break;
                    // A same-version result shows the unable-to-check handler only for a nag
                    // check.
                    case p6u.m6y.eUpdateStatus.NewAvailableSameVersion:
                        {
                            if (bisNagUpdateCheck)
                            {
                                CallUIThread(new Action(UnableCheckUpdateHandler));
                            }
                        }
                        break;
                }

                // Queued after every switch outcome, but not after an exception, because the catch
                // only logs.
                CallUIThread(new Action(HandleUpdateCheckCompleted));
            }
            catch (Exception ex)
            {
                // Only the window Name and the exception message are logged, not the stack trace.
                YBY.OB3.cBM(string.Format("{0}|oBgCheckForUpdate_DoWork()|Error:{1}", Name, ex.Message));
             }
        }

        /// <summary>
        /// Sets aPJY.Stop, closes wP16 if present, and always reports app usage; the next update
        /// check clears Stop again.
        /// </summary>
        private void btnUpdateClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                aPJY.Stop = true;

                if (wP16 != null)
                {
                    wP16.Close();
                }
                ReportAppusagereport(this);
            }
            catch (Exception ex)
            {
                IP12.fei("btnUpdateClose_MouseDown() | ", ex);
            }
        }
        /// <summary>
        /// The status stays None when aPJY is null, so nothing further happens. Only the two
        /// new-update statuses record a NagUpdateDownloading show, wait one second, and then call
        /// aPJY.VsP().
        /// </summary>
        private void oBgUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            p6u.m6y.eUpdateStatus m_eUpdateStatus;
            try
            {
                m_eUpdateStatus = p6u.m6y.eUpdateStatus.None;
                if (aPJY != null)
                { m_eUpdateStatus = aPJY.wjG(true); }

                if (m_eUpdateStatus == p6u.m6y.eUpdateStatus.NewAppUpdateAvailable || m_eUpdateStatus == p6u.m6y.eUpdateStatus.NewAppUpdateAvailableMandatory)
                {
                    SetNag(Nags.NagUpdateDownloading.ToString(), AppActions.Show.ToString(), true, true, "", "", "", "", "");
                    // The 1000 ms pause blocks only this worker thread, between the SetNag record
                    // and the VsP call.
                    System.Threading.Thread.Sleep(1000);
                    if (aPJY != null)
                    { aPJY.VsP(); }
                }
            }
            catch (Exception ex)
            {
                // Unlike the check worker, this logs the window's ToString() rather than its Name.
                YBY.OB3.cBM(string.Format("{0}|oBgUpdater_DoWork()|exception:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// The worker's exceptions are caught inside DoWork, so this still runs after a failed
        /// update. It does the same closing and reporting as the close button, and queues
        /// Infoclosehandler only when xP3y is set.
        /// </summary>
        private void oBgUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (wP16 != null)
                {
                    wP16.Close();
                }
                ReportAppusagereport(this);
                if (xP3y)
                {
                    CallUIThread(new Action(Infoclosehandler));
                }
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("{0}|oBgUpdater_RunWorkerCompleted()|exception:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Calls InitializeNagwindow first, then does nothing more when gPkG.GPkA.oPip is true.
        /// When AVo.gVH.fvJ.Mf6() is false it removes the "_PM" task and passes the startup50pernag
        /// command. When Mf6() is true and ePQ5 is false it does nothing further. When ePQ5 is true
        /// and HPcB is above zero it shows the nag; when HPcB is zero or less it only reschedules
        /// the segrattedcount command. Errors are logged under the label
        /// ShowTraySegrattedCountNag().
        /// </summary>
        public void dPwd()
        {
            try
            {
                InitializeNagwindow();

                if (!gPkG.GPkA.oPip)
                {
                    if (AVo.gVH.fvJ.Mf6())
                    {
                        if (gPkG.GPkA.ePQ5)
                        {
                            if (gPkG.GPkA.HPcB > 0)
                            {
                                // A new nag window is built on every display, so nothing from an
                                // earlier window is reused.
                                jP13 = new uPLj.VPLn();
                                jP13.lblSegCountNagAttention.Text = hPGs.BPGj.LoadString("IDS_DU_APP_NAME");
                                jP13.lblUnwantedItemsFound.Inlines.Clear();
                                // The count is shown in uP17 colour, followed by the singular or
                                // plural status text.
                                jP13.lblUnwantedItemsFound.Inlines.Add(new System.Windows.Documents.Run(Convert.ToString(gPkG.GPkA.HPcB) + " ") { Foreground = uP17 });
                                // Within this branch HPcB is at least 1, so the singular text is
                                // used only for exactly 1.
                                if (gPkG.GPkA.HPcB <= 1)
                                {
                                    jP13.lblUnwantedItemsFound.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("IDS_SYSTEM_STATUS2_One")));
                                }
                                else
                                {
                                    jP13.lblUnwantedItemsFound.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("IDS_SYSTEM_STATUS2")));

                                }
                                // The last-checked line is filled only when a stored ScanDateTime
                                // value is non-empty; otherwise the label keeps its existing text.
                                string str = Convert.ToString(gPCY.LPC3.EPCK("ScanDateTime", ""));
                                if (!string.IsNullOrEmpty(str))
                                {
                                    jP13.lblNagStatusDesc.Text = string.Format("{0} {1}", hPGs.BPGj.LoadString("IDS_NAG_TRAYNAG2_LASTCHECKED"), str);
                                }
                                jP13.lnkCleanAll.Text = hPGs.BPGj.LoadString("IDS_NAG_TRAYNAG2_CLEANALL");
                                jP13.lblItemsFound.Text = string.Concat(hPGs.BPGj.LoadString("IDS_STR_NAG_ITEMSFOUND"), " (", Convert.ToString(gPkG.GPkA.HPcB), ")"); ;
                                jP13.lblJunkItemFound.Inlines.Clear();
                                // The first number is the sum fPcz + nPQu + SPQC, and the
                                // bracketed value is OqG.PqA.rm8 applied to zPQW + UPQU + HPcX.
                                // For example, counts 3, 2 and 1 show "6 (" + rm8(total) + ") " in
                                // uP17, followed by the junk text.
                                jP13.lblJunkItemFound.Inlines.Add(new System.Windows.Documents.Run(Convert.ToString(gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC) + " (" + Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.zPQW + gPkG.GPkA.UPQU + gPkG.GPkA.HPcX)) + ") ") { Foreground = uP17 });
                                jP13.lblJunkItemFound.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("STR_MSG_JUNK_FOUND")));
                                jP13.lblRagistryItemFound.Inlines.Clear();
                                jP13.lblRagistryItemFound.Inlines.Add(new System.Windows.Documents.Run(Convert.ToString(KPeD.zPeL.tPei) + " ") { Foreground = uP17 });
                                // The singular registry text is used when tPei is 1 or less,
                                // including 0.
                                if (KPeD.zPeL.tPei <= 1)
                                {
                                    // Formatting with an empty string fills any {0} placeholder
                                    // with nothing.
                                    jP13.lblRagistryItemFound.Inlines.Add(string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_REGFixedForFree_ONE"), ""));
                                }
                                else
                                {
                                    jP13.lblRagistryItemFound.Inlines.Add(string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_REGFixedForFree"), ""));
                                }
                                jP13.lblMalwareHeading.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION");
                                jP13.lblMalwareDesc.Text = hPGs.BPGj.LoadString("IDS_STR_ASP_HEAD_2");
                                jP13.lblIdentityHeading.Text = hPGs.BPGj.LoadString("IDS_STR_AIP_HEADING");
                                jP13.lblIdentityDesc.Text = hPGs.BPGj.LoadString("IDS_STR_AIP_HEAD_2");
                                jP13.lblHighlyRecommended.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_HIGHLY_RECOMMENDED");
                                jP13.BtnNagFixAllItems.Content = hPGs.BPGj.LoadString("IDS_STR_NAG_FIXALLITEMS");
                                // The setup type selects the layout. FullTrial meets both
                                // conditions below, so its layout is applied twice with the same
                                // values, while NL_ONE_TIME_EMAIL_REGISTER meets only the second.
                                // Any other type keeps the description labels and icons visible.
                                H1A.M1t.eSetupType m_eSetupType = gPkG.GPkA.uPf9();

                                if (m_eSetupType == H1A.M1t.eSetupType.FullTrial)
                                {

                                    jP13.lblMalwareDesc.Visibility = Visibility.Hidden;
                                    jP13.borderCommon.Visibility = Visibility.Hidden;
                                    jP13.NagPROIcon.Visibility = Visibility.Hidden;
                                    jP13.lblIdentityDesc.Visibility = Visibility.Hidden;
                                    jP13.brdrHR.Visibility = Visibility.Hidden;
                                    jP13.NagAlertIcon.Visibility = Visibility.Hidden;
                                    jP13.lblHighlyRecommended.Visibility = Visibility.Hidden;
                                    jP13.brdrNew.Visibility = Visibility.Visible;
                                    // The inner border is narrowed to 333 and the headings get
                                    // left margins of 60 to fit the alternate layout.
                                    jP13.brderInner.Width = 333;
                                    jP13.lblMalwareHeading.Margin = new Thickness(60, 0, 0, 50);
                                    jP13.lblIdentityHeading.Margin = new Thickness(60, 0, 0, 30);
                                    jP13.lblMalwareHeading.Inlines.Clear();
                                    // In this layout the malware and identity headings are
                                    // replaced by counts oPcc and RPQ2 in uP17 colour, followed by
                                    // their label text.
                                    jP13.lblMalwareHeading.Inlines.Add(new System.Windows.Documents.Run(Convert.ToString(gPkG.GPkA.oPcc)+ "  ") {Foreground = uP17});
                                    jP13.lblMalwareHeading.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("IDS_CATEGORY_ASP_ITEMS")));
                                    jP13.lblIdentityHeading.Inlines.Clear();
                                    jP13.lblIdentityHeading.Inlines.Add(new System.Windows.Documents.Run(Convert.ToString(gPkG.GPkA.RPQ2) + "  ") { Foreground = uP17 });
                                    jP13.lblIdentityHeading.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("IDS_STR_SCAN_IDENTITY_TRACES")));

                                }
                                if (m_eSetupType == H1A.M1t.eSetupType.FullTrial || m_eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    jP13.lblMalwareDesc.Visibility = Visibility.Hidden;
                                    jP13.borderCommon.Visibility = Visibility.Hidden;
                                    jP13.NagPROIcon.Visibility = Visibility.Hidden;
                                    jP13.lblIdentityDesc.Visibility = Visibility.Hidden;
                                    jP13.brdrHR.Visibility = Visibility.Hidden;
                                    jP13.NagAlertIcon.Visibility = Visibility.Hidden;
                                    jP13.lblHighlyRecommended.Visibility = Visibility.Hidden;
                                    jP13.brdrNew.Visibility = Visibility.Visible;
                                    jP13.brderInner.Width = 333;
                                    jP13.lblMalwareHeading.Margin = new Thickness(60, 0, 0, 50);
                                    jP13.lblIdentityHeading.Margin = new Thickness(60, 0, 0, 30);
                                    jP13.lblMalwareHeading.Inlines.Clear();
                                    jP13.lblMalwareHeading.Inlines.Add(new System.Windows.Documents.Run(Convert.ToString(gPkG.GPkA.oPcc) + "  ") { Foreground = uP17 });
                                    jP13.lblMalwareHeading.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("IDS_CATEGORY_ASP_ITEMS")));
                                    jP13.lblIdentityHeading.Inlines.Clear();
                                    jP13.lblIdentityHeading.Inlines.Add(new System.Windows.Documents.Run(Convert.ToString(gPkG.GPkA.RPQ2) + "  ") { Foreground = uP17 });
                                    jP13.lblIdentityHeading.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("IDS_STR_SCAN_IDENTITY_TRACES")));

                                }
                                // SetFoundItems runs after the layout is chosen and before the
                                // handlers are attached.
                                SetFoundItems();
                                // Removing each handler before adding it keeps exactly one
                                // subscription; removing one that is not attached does nothing.
                                // BtnNagCleanNow_Click can serve MouseDown because
                                // MouseButtonEventArgs derives from RoutedEventArgs.
                                jP13.lnkCleanAll.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(BtnNagCleanNow_Click);
                                jP13.lnkCleanAll.MouseDown += new System.Windows.Input.MouseButtonEventHandler(BtnNagCleanNow_Click);
                                jP13.BtnNagFixAllItems.Click -= new System.Windows.RoutedEventHandler(BtnNagCleanNow_Click);
                                jP13.BtnNagFixAllItems.Click += new System.Windows.RoutedEventHandler(BtnNagCleanNow_Click);
                                jP13.CloseICon.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(btnNagCloseClose_MouseDown);
                                jP13.CloseICon.MouseDown += new System.Windows.Input.MouseButtonEventHandler(btnNagCloseClose_MouseDown);
                                jP13.BtnSettings.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(btnSettings_MouseDown);
                                jP13.BtnSettings.MouseDown += new System.Windows.Input.MouseButtonEventHandler(btnSettings_MouseDown);
                                jP13.Activate();
                                jP13.Topmost = true;
                                // ShowDialog blocks here until the nag closes, so the count and
                                // scheduling steps below run only afterwards.
                                jP13.ShowDialog();
                                // The stored display count is read, raised by one and saved
                                // through qPWP. The value reported as cP1x is one higher still
                                // when wPiC() converts to 0. For example, stored 4 is saved as 5
                                // and reported as 6 when wPiC is 0, otherwise as 5.
                                int num = QP1b.Gzh();
                                num++;
                                QP1b.qPWP(num);
                                if (Convert.ToInt32(gPkG.GPkA.wPiC()) == 0)
                                {
                                    num++;
                                }
                                cP1x = Convert.ToString(num);
                                // cP1x is also sent by the nag's clean and close handlers when
                                // they record their clicks.
                                SetNag(Nags.NagSegratedCountTray.ToString(), AppActions.Show.ToString(), true, true, "", "", cP1x, "", "");
                                // After display, the "_PM" task is removed; wPcH chooses between
                                // UpdateBatchFile("_PM") and passing the startup command to
                                // fvJ.kkZ.
                                DeleteScheduleTask("_PM");
                                if (gPkG.GPkA.wPcH)
                                {
                                    UpdateBatchFile("_PM");
                                }
                                else
                                {
                                    // When AutoLaunch is set, the command passed to kkZ is
                                    // prefixed with "autolaunch ".
                                    if (AVo.gVH.fvJ.AutoLaunch)
                                    {
                                        AVo.gVH.fvJ.kkZ("autolaunch /startupsegrattedcountnag");
                                    }
                                    else
                                    {
                                        AVo.gVH.fvJ.kkZ("/startupsegrattedcountnag");
                                    }
                                }
                            }
                            else
                            {
                                // With no items found, the same reschedule happens without showing
                                // the window and without the batch-file option.
                                DeleteScheduleTask("_PM");
                                if (AVo.gVH.fvJ.AutoLaunch)
                                {
                                    AVo.gVH.fvJ.kkZ("autolaunch /startupsegrattedcountnag");
                                }
                                else
                                {
                                    AVo.gVH.fvJ.kkZ("/startupsegrattedcountnag");
                                }
                            }
                        }
                    }
                    else
                    {
                        // The Mf6() false path passes the startup50pernag command instead, with
                        // the same autolaunch prefix rule.
                        DeleteScheduleTask("_PM");
                        if (AVo.gVH.fvJ.AutoLaunch)
                        {
                            AVo.gVH.fvJ.kkZ("autolaunch /startup50pernag");
                        }
                        else
                        {
                            AVo.gVH.fvJ.kkZ("/startup50pernag");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                IP12.fei("ShowTraySegrattedCountNag()", ex);
            }
        }
        /// <summary>
        /// Records the clean click with cP1x, closes the nag, restores the main window and starts
        /// DelayOnAdvanceScan("ActivateNow"). Closing jP13 ends the ShowDialog in dPwd, which then
        /// continues with its count and scheduling steps.
        /// </summary>
        private void BtnNagCleanNow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                SetNag(Nags.NagSegratedCountTray.ToString(), AppActions.BTN_CleanNow.ToString(), true, true, "", "", cP1x, "", "");
                // When jP13 is null, a new VPLn is created and closed at once, so the block below
                // always runs and leaves jP13 null.
                if (jP13 == null)
                {
                    jP13 = new uPLj.VPLn();
                }
                if (jP13 != null)
                {
                    jP13.Close();
                    jP13 = null;
                }
                Show();
                WindowState = System.Windows.WindowState.Normal;
                // sP1S and DP1D are set before DelayOnAdvanceScan is called, which records where
                // this activation came from.
                sP1S = "UpgradeNowsystraySegretedCountNag";
                DP1D = Nags.NagSegratedCountTray.ToString();
                DelayOnAdvanceScan("ActivateNow");
                // The product mode switches only when ePQ5 holds and at least one of QP1b.iPPK(),
                // CPPY() or OPPg() is true.
                if (gPkG.GPkA.ePQ5 && (QP1b.iPPK() || QP1b.CPPY() || QP1b.OPPg()))
                {
                    SwitchProductMode(true);
                }
            }
            catch (Exception ex)
            {
                IP12.gek("BtnNagCleanNow_Click()", ex.Message);
            }
        }
        /// <summary>
        /// Records the close click with cP1x, then closes jP13 and sets it to null in the same way
        /// as the clean handler. Unlike that handler, it does not show or restore the main window.
        /// </summary>
        private void btnNagCloseClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                SetNag(Nags.NagSegratedCountTray.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", cP1x, "", "");
                if (jP13 == null)
                {
                    jP13 = new uPLj.VPLn();
                }
                if (jP13 != null)
                {
                    jP13.Close();
                    jP13 = null;
                }
            }
            catch (Exception ex)
            {
                IP12.gek("btnNagClose_MouseDown()", ex.Message);
            }
        }
      
    }
}
