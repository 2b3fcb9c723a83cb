/*
 * Builds HTML report fragments from DataTables and runs the update check and download flow for
 * this WPF window. Both report builders append a fixed header (a localized title, a description
 * and the current time), then render each table as a header row of column names followed by one
 * row per DataRow. On any exception they log it through NQ4T.Oc0 and return an empty string. The
 * update button starts worker hQ4C with a true argument. A DoWork handler resets the shared flags
 * IOR.FOu.LG8, IOR.FOu.DG3, IQ35.Stop and EQ3p, then maps the status from IQ35.Qiw to dispatcher
 * callbacks. A separate worker asks IQ35.tik for the update type, calls IQ35.miv only for app
 * updates, and on completion closes hQ83 and this window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Data;
using System.Text;
using System.Threading;
using System.Timers;
using System.Linq;

namespace DrariVo
{
    public partial class BQ6F : Window
    {
        /// <summary>
        /// Renders a single table. When isAddTotalRow is true, one extra row of non-breaking-space
        /// cells is added, one cell per column, so a 3-column table ends with a row of 3 blank
        /// cells.
        /// </summary>
        public string GetDataTableHtml(System.Data.DataTable dtInput, bool isAddTotalRow)
        {
            StringBuilder sb = new StringBuilder();
            // If dtInput is null, the first Columns access throws. The catch below then logs it
            // and the method returns an empty string instead of partial HTML.
            try
            {
                sb.Append("<center>");
                sb.Append("<div class=\"info\">");
                sb.Append("");
                sb.Append("<h1>" + HQb2.uQbp.LoadString("$str_installer_info_body_title") + "</h1>");
                sb.Append("<h2>" + "</h2>");
                // The loaded description is concatenated with the CQMW() result here.
                // GetScanSummaryHtml instead uses the same string as a format pattern.
                sb.Append("<p>" + HQb2.uQbp.LoadString("$str_installer_info_body_desc") + "" + hQMj.gQMs.CQMW() + ( "" ));
                sb.Append("<br/>");
                sb.Append("<br/>");
                // DateTime.Now goes through its default ToString, so the timestamp format follows
                // the current culture.
                sb.Append("<p>" + HQb2.uQbp.LoadString("") + DateTime.Now + "</p>");
                sb.Append("<br/>");
                sb.Append("<br/>");
                sb.Append("<br/>");
                sb.Append("<h1>&nbsp;</h1>");
                sb.Append("");
                sb.Append("<br/>");
                sb.Append("<table border=\"1\" class=\"dataTable mlistings resultsTable dataTable\" width=\"80%\">");
                sb.Append("<tr>");

                // Header cells follow the table's column order, and the row loop below walks the
                // same collection, so each data cell lines up under its header.
                foreach (DataColumn dc in dtInput.Columns)
                {
                    sb.Append("<th>");
                    sb.Append(dc.ColumnName);
                    sb.Append("</th>");
                }

                sb.Append("</tr>");

                foreach (DataRow dr in dtInput.Rows)
                {
                    sb.Append("<tr width=\"100%\">");
                    foreach (DataColumn dc in dtInput.Columns)
                    {
                        sb.Append("\t\t<td>");
                        // Cells are read by column name and turned into text with ToString. A
                        // DBNull value becomes an empty cell.
                        sb.Append(dr[dc.ColumnName].ToString());
                        sb.Append("</td>");
                    }

                    sb.Append("</tr>");
                }

                // The extra row holds only placeholders; no values are summed into it.
                if (isAddTotalRow == true)
                {
                    sb.Append("\t\t<tr width=\"100%\">");
                    foreach (DataColumn dc in dtInput.Columns)
                    {
                        sb.Append("\t\t<td>&nbsp;");
                        sb.Append("</td>");
                    }
                    sb.Append("\t</tr>");
                }

                sb.Append("</table>");
                sb.Append("</div>");
                sb.Append("</center>");

                string result = sb.ToString();
                return result;
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(ex.Message, ex);
                return string.Empty;
            }
            finally
            {
                // The finally block runs after result has already been built, so clearing sb does
                // not affect the returned string.
                sb = null;
            }
        }

        /// <summary>
        /// Renders the sections in a fixed order: version, system, tasks, then services, plus
        /// startup and summary only when the condition further down holds. When that condition is
        /// false, dtStarUp and dtSummary are never dereferenced.
        /// </summary>
        public string GetScanSummaryHtml(DataTable dtVersion, DataTable dtSystem, DataTable dtStarUp, DataTable dtServices, DataTable dtTasks, DataTable dtSummary)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("<center>");
                sb.Append("<div class=\"info\">");
                sb.Append("");
                sb.Append("<h1>" + HQb2.uQbp.LoadString("$str_installer_info_body_title") + "</h1>");
                sb.Append("<h2>" +  "</h2>");
                // Unlike GetDataTableHtml, the description is used as a format string with two
                // arguments, CQMW() and PQ3Z.pPA(). A placeholder above {1} would throw a
                // FormatException, which makes the whole method return an empty string.
                sb.Append("<p>" + string.Format(HQb2.uQbp.LoadString("$str_installer_info_body_desc"), hQMj.gQMs.CQMW(), PQ3Z.pPA()) + (    ""));
                sb.Append("<br/>");
                sb.Append("<br/>");
                sb.Append("<p>" + HQb2.uQbp.LoadString("") + DateTime.Now + "</p>");
                sb.Append("<h1>&nbsp;</h1>");
                sb.Append("");
                sb.Append("<br/>");
                sb.Append("<br/>");
                // The heading for the first section is written before its table; the following
                // sections write theirs after their own header cells.
                sb.Append("<h1>" + HQb2.uQbp.LoadString("$str_advanced_cleanup_log_style_1") + "</h1>");
                sb.Append("<table border=\"1\" class=\"dataTable mlistings resultsTable dataTable\" width=\"100%\">");
                sb.Append("<tr>");

                foreach (DataColumn dc in dtVersion.Columns)
                {
                    sb.Append("\t\t<th>");
                    sb.Append(dc.ColumnName);
                    sb.Append("</th>");
                }

                sb.Append("</tr>");

                foreach (DataRow dr in dtVersion.Rows)
                {
                    sb.Append("<tr width=\"100%\">");
                    foreach (DataColumn dc in dtVersion.Columns)
                    {
                        sb.Append("\t\t<td>");
                        sb.Append(dr[dc.ColumnName].ToString());
                        sb.Append("</td>");
                    }

                    sb.Append("</tr>");
                }

                sb.Append("<br/>");
                sb.Append("\t\t<table border=\"1\" class=\"dataTable mlistings resultsTable\" width=\"100%\">");
                sb.Append("\t\t<tr>");

                foreach (DataColumn dc in dtSystem.Columns)
                {
                    sb.Append("\t\t<th>");
                    sb.Append(dc.ColumnName);
                    sb.Append("</th>");
                }

                // The heading for the system section, taken from the style_2 key, is appended at
                // this point, between the header cells and the closing of the header row.
                sb.Append("<h1>" + HQb2.uQbp.LoadString("$str_advanced_cleanup_log_style_2") + "</h1>");
                sb.Append("\t\t</tr>");

                foreach (DataRow dr in dtSystem.Rows)
                {
                    sb.Append("\t\t<tr width=\"100%\">");
                    foreach (DataColumn dc in dtSystem.Columns)
                    {
                        sb.Append("\t\t<td>");
                        sb.Append(dr[dc.ColumnName].ToString());
                        sb.Append("</td>");
                    }

                    sb.Append("\t\t</tr>");
                }

                sb.Append("<br/>");
                sb.Append("\t<table border=\"1\" class=\"dataTable mlistings resultsTable\" width=\"100%\">");
                sb.Append("\t\t<tr>");

                foreach (DataColumn dc in dtTasks.Columns)
                {
                    sb.Append("\t\t<th>");
                    sb.Append(dc.ColumnName);
                    sb.Append("</th>");
                }

                // The tasks section uses the style_5 heading key, and the services section below
                // uses style_4, so key numbers do not follow section order.
                sb.Append("<h1>" + HQb2.uQbp.LoadString("$str_advanced_cleanup_log_style_5") + "</h1>");
                sb.Append("\t\t</tr>");

                foreach (DataRow dr in dtTasks.Rows)
                {
                    sb.Append("\t\t<tr width=\"100%\">");
                    foreach (DataColumn dc in dtTasks.Columns)
                    {
                        sb.Append("\t\t<td>");
                        sb.Append(dr[dc.ColumnName].ToString());
                        sb.Append("</td>");
                    }

                    sb.Append("\t\t</tr>");
                }

                sb.Append("<br/>");
                sb.Append("\t<table border=\"1\" class=\"dataTable mlistings resultsTable\" width=\"100%\">");
                sb.Append("\t\t<tr>");

                foreach (DataColumn dc in dtServices.Columns)
                {
                    sb.Append("\t\t<th>");
                    sb.Append(dc.ColumnName);
                    sb.Append("</th>");
                }

                sb.Append("<h1>" + HQb2.uQbp.LoadString("$str_advanced_cleanup_log_style_4") + "</h1>");
                sb.Append("\t\t</tr>");

                foreach (DataRow dr in dtServices.Rows)
                {
                    sb.Append("\t\t<tr width=\"100%\">");
                    foreach (DataColumn dc in dtServices.Columns)
                    {
                        sb.Append("\t\t<td>");
                        sb.Append(dr[dc.ColumnName].ToString());
                        sb.Append("</td>");
                    }

                    sb.Append("\t\t</tr>");
                }

                // The startup and summary sections, and the closing message, are added only when
                // lEwA() returns true and PEw8() returns false.
                if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                {
                    sb.Append("<br/>");
                    sb.Append("\t<table border=\"1\" class=\"dataTable mlistings resultsTable\" width=\"100%\">");
                    sb.Append("\t<tr>");

                    foreach (DataColumn dc in dtStarUp.Columns)
                    {
                        sb.Append("\t\t<th>");
                        sb.Append(dc.ColumnName);
                        sb.Append("</th>");
                    }

                    sb.Append("\t</tr>");

                    foreach (DataRow dr in dtStarUp.Rows)
                    {
                        sb.Append("<tr width=\"100%\">");
                        foreach (DataColumn dc in dtStarUp.Columns)
                        {
                            sb.Append("\t\t<td>");
                            sb.Append(dr[dc.ColumnName].ToString());
                            sb.Append("</td>");
                        }

                        sb.Append("</tr>");
                    }

                    // The style_3 heading sits between the startup rows and the summary table.
                    sb.Append("<h1>" + HQb2.uQbp.LoadString("$str_advanced_cleanup_log_style_3") + "</h1>");
                    sb.Append("\t<table border=\"1\" class=\"dataTable mlistings resultsTable\" width=\"100%\">");
                    sb.Append("\t<tr>");

                    foreach (DataColumn dc in dtSummary.Columns)
                    {
                        sb.Append("\t\t<th>");
                        sb.Append(dc.ColumnName);
                        sb.Append("</th>");
                    }

                    sb.Append("\t</tr>");

                    foreach (DataRow dr in dtSummary.Rows)
                    {
                        sb.Append("<tr width=\"100%\">");
                        foreach (DataColumn dc in dtSummary.Columns)
                        {
                            sb.Append("\t\t<td>");
                            sb.Append(dr[dc.ColumnName].ToString());
                            sb.Append("</td>");
                        }

                        sb.Append("</tr>");
                    }

                    sb.Append("<br/>");
                    // The shutdown/restart message is the last element appended, and only inside
                    // the conditional branch.
                    sb.Append("<h1>" +
                        HQb2.uQbp.LoadString("$str_shutdown_restart_scan_message") + "</h1>");
                }

                // The closing tags are appended once, whichever branch ran.
                sb.Append("</table>");
                sb.Append("</div>");
                sb.Append("</center>");

                string result = sb.ToString();
                return result;
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(ex.Message, ex);
                return string.Empty;
            }
            finally
            {
                sb = null;
            }

        }
        
        /// <summary>
        /// CheckInternetConnection runs first. If hQ4C is already busy, the click is ignored. This
        /// matters because calling RunWorkerAsync on a busy BackgroundWorker throws
        /// InvalidOperationException.
        /// </summary>
        private void btnCheckforUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckInternetConnection();
                if (!hQ4C.IsBusy)
                {
                    TrackAppAction(qmW.GmM.eUTM_BTN_TYPE.btnCheckForUpdate.ToString(),
                        AppActions.BTN_Click.ToString(), true, false);
                    // Passing true marks the run as manual; the DoWork handler reads it back from
                    // e.Argument.
                    hQ4C.RunWorkerAsync(true);
                }
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(ex.Message, ex);
            }
        }

        // Step 1 : Chencking Upadte Avilable Or Not
        private void bgWorkerForUpdateCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // All flags are cleared before every check, so results from an earlier run do not
                // carry over into this one.
                IOR.FOu.LG8 = false;
                IOR.FOu.DG3 = false;
                IQ35.Stop = false;
                EQ3p = false;

                // Qiw returns an eUpdateStatus that decides which branch of the switch below runs.
                var updateAvailable =
                    IQ35.Qiw(false, true);
                bool isManualUpdate = false;

                // A null argument means an automatic check, so isManualUpdate stays false.
                if (e.Argument != null)
                {
                    isManualUpdate = Convert.ToBoolean(e.Argument);
                }

                if (isManualUpdate)
                {
                    // A manual check sets DG3 before the status is known.
                    IOR.FOu.DG3 = true;
                }

                switch (updateAvailable)
                {
                    // Error and NoInternetConnection share one branch. The failure dialog is shown
                    // even for automatic checks, and DG3 is forced to true.
                    case qmW.GmM.eUpdateStatus.Error:
                    case qmW.GmM.eUpdateStatus.NoInternetConnection:
                        IOR.FOu.LG8 = false;
                        IOR.FOu.DG3 = true;
                        InvokeOnDispatcher(ShowUpdateCheckFailed);
                        break;

                    // LG8 ends up true only for an optional app update. For example, an automatic
                    // check that returns NewAppUpdateAvailable sets LG8 to true but shows no
                    // dialog.
                    case qmW.GmM.eUpdateStatus.NewAppUpdateAvailable:
                        IOR.FOu.LG8 = true;
                        if (isManualUpdate)
                        {
                            InvokeOnDispatcher(ShowAppUpdateAvailable);
                        }
                        break;

                    case qmW.GmM.eUpdateStatus.NewDatabaseUpdateAvailable:
                        IOR.FOu.LG8 = false;
                        if (isManualUpdate)
                        {
                            InvokeOnDispatcher(ShowDatabaseUpdateAvailable);
                        }
                        break;

                    // The mandatory case never assigns LG8, so it keeps the false value set at the
                    // start of the handler.
                    case qmW.GmM.eUpdateStatus.NewAppUpdateAvailableMandatory:
                        if (isManualUpdate)
                        {
                            InvokeOnDispatcher(ShowMandatoryUpdateAvailable);
                        }
                        break;

                    case qmW.GmM.eUpdateStatus.UpToDate:
                        break;
                }

                // OnUpdateCheckCompleted is queued after every status, including UpToDate. An
                // exception skips it, because the catch only logs.
                InvokeOnDispatcher(OnUpdateCheckCompleted);
            }
            catch (Exception ex)
            {
                // Failures here are reported through u1n.l12.b1X, not through NQ4T.Oc0 as in the
                // click handlers.
                u1n.l12.b1X(
                    string.Format("$str_exception_source_contents", this.Name, ex.Message));
            }
        }

        private void btnClose_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Setting IQ35.Stop to true must happen before the window closes. The check
                // handler resets it to false at the start of the next run.
                IQ35.Stop = true;

                // hQ83 may be null, so it is closed only when present.
                if (hQ83 != null)
                {
                    hQ83.Close();
                }

                CloseWindow(this);
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(ex.Message, ex);
            }
        }

        private void bgWorkerForUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Step 2 : when Update is Avilable Checking How Type Of Update Avilable
                qmW.GmM.eUpdateStatus updateStatus = qmW.GmM.eUpdateStatus.None;
                // A second status query with tik(true) decides whether to download. Only the two
                // app-update statuses lead to a download; a database update or any other status
                // leaves this handler doing nothing.
                updateStatus = IQ35.tik(true);

                // Step 3 : when User Click for Update Start Downloading
               if (updateStatus == qmW.GmM.eUpdateStatus.NewAppUpdateAvailable ||
                    updateStatus == qmW.GmM.eUpdateStatus.NewAppUpdateAvailableMandatory)
                {
                    TrackAppAction(Nags.NagUpdateDownloading.ToString(), AppActions.Show.ToString(), true, true);
                    // The worker thread waits one second after tracking the downloading nag and
                    // before calling miv.
                    System.Threading.Thread.Sleep(1000);

                    // The download itself runs here, on the background thread.
                    IQ35.miv();


                }
            }
            catch (Exception exBgWorkerForUpdate)
            {
                u1n.l12.b1X(
                    string.Format("$str_exception_source_contents_v2", this, exBgWorkerForUpdate.Message));
            }
        }

        private void bgWorkerForUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // hQ83 and this window are closed whatever the outcome; e.Error and e.Cancelled
                // are not checked.
                if (hQ83 != null)
                {
                    hQ83.Close();
                }

                CloseWindow(this);

                // OnUpdateDownloadCompleted is queued only when MQ3U is true, and only after the
                // window has been closed.
                if (MQ3U)
                {
                    InvokeOnDispatcher(OnUpdateDownloadCompleted);
                }
            }
            catch (Exception exception)
            {
                u1n.l12.b1X(
                    string.Format("$str_exception_source_contents_v3", this,
                        exception.Message));
            }
        }
    }
}
