/*
 * Turns scan results into window items and starts two kinds of scans. OQZ2 reads the per-key
 * result lists in pZj.ihi and totals them per key into rows, adding the L8k sums into BQ6F.dQ3s.
 * It expands each row of the first table into WE21 items in bQ3w, then sets gQMs.IQg0 and
 * dispatches VQLJ. OQZn runs BQ4n.mQNI on a BackgroundWorker. dQZo starts a tEE6 scan whose status
 * and row callbacks, like the worker's completion handler, bump the vQ4R counter and dispatch
 * follow-up actions.
 */
using bZC;
using FEdv;
using ghW;
using hECL;
using HQb2;
using hQcn;
using hQMj;
using I8N;
using O8M;
using fQNN;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using uBN;
using xEE1;

namespace aQ6A
{
  public partial class BQ6F : Window, IComponentConnector, IStyleConnector
  {
    private void OQZ2()
    {
      try
      {
        bool localServiceAvailable = nhM.iLm();
        Dictionary<string, List<o8P>> allscan = pZj.ihi;
        mBP fetchdetails = new mBP();
        // The total is reset before the loop, so it reflects only the current contents of pZj.ihi.
        BQ6F.dQ3s = 0L;
        if (allscan.Count <= 0)
        {
          // With no keys the list is still cleared and MBq is still called, so the same cleanup
          // runs on the empty path.
          this.bQ3w.Clear();
          mBP emptyDetails = new mBP();
          emptyDetails.MBq(allscan);
        }
        else
        {
          this.bQ3w.Clear();
          DataTable dataTable1 = new DataTable();
          dataTable1.Columns.Add(BECh.EECs(1035437447 ^ 1035441773), typeof (string));
          dataTable1.Columns.Add(BECh.EECs(2131299451 ^ 2131492313), typeof (long));
          dataTable1.Columns.Add(BECh.EECs(-918912688 ^ -919047958), typeof (string));
          dataTable1.Columns.Add(BECh.EECs(-509315241 ^ -509180281), typeof (bool));
          // Clone copies only the four-column schema, so both tables accept the same row layout.
          DataTable dataTable2 = dataTable1.Clone();
          List<FileInfo> fileInfoList;
          nhM scanHelper = new nhM();
          foreach (string hSKey in allscan.Keys)
          {
            try
            {
              // The two sums are kept apart. With results whose z8s are 3 and 5 and whose L8k are
              // 100 and 200, the row shows 8 in column 1 and nhM.ELZ(300) in column 2, and 300 is
              // added to dQ3s.
              long num3 = 0;
              long num4 = 0;
              List<o8P> scanResultsList;
              allscan.TryGetValue(hSKey, out scanResultsList);
              foreach (o8P scanResults in scanResultsList)
              {
                // Null entries in a result list are skipped rather than failing the whole key.
                if (scanResults != null)
                {
                  num3 += scanResults.z8s;
                  num4 += scanResults.L8k;
                }
              }
              // L8k is added to the grand total even when the count is zero and no row is made for
              // the key.
              BQ6F.dQ3s += num4;
              if (num3 > 0L)
              {
                string str = hSKey;
                DataRow row;
                DataTable targetTable;
                // Keys equal to any of these four strings go to the second table. The expansion
                // loop below only walks the first table.
                if (str != null && (str == BECh.EECs(-568599570 ^ -568635398) || str == BECh.EECs(1297646057 + -259955095 ^ 1037663434) || str == BECh.EECs(-934661261 - -1876099894 ^ 941465735) || str == BECh.EECs(667014037 + 515275649 ^ 1182323870)))
                {
                  row = dataTable2.NewRow();
                  targetTable = dataTable2;
                }
                else
                {
                  row = dataTable1.NewRow();
                  targetTable = dataTable1;
                }
                // The label comes from the key's vBm value passed through xBI. The loop below maps
                // the label back to its key by comparing vBm values again, so each key should give
                // the same vBm as its label.
                row[0] = (object) fetchdetails.xBI(Convert.ToInt32(fetchdetails.vBm(hSKey.ToString()))).ToString().Replace(BECh.EECs(-1572253437 ^ -1572244955), BECh.EECs(1868497485 >> 6 ^ 29190135));
                row[1] = (object) num3;
                row[2] = (object) nhM.ELZ(num4);
                row[3] = (object) true;
                targetTable.Rows.Add(row);
              }
            }
            catch (Exception ex)
            {
            }
          }
          Dictionary<string, List<o8P>> allscanResults = pZj.ihi;
          foreach (DataRow row in dataTable1.Rows)
          {
            // The file list is rebuilt for each row, so files from one category never carry into
            // the next.
            fileInfoList = new List<FileInfo>();
            foreach (KeyValuePair<string, List<o8P>> keyValuePair in allscanResults)
            {
              List<o8P> scanResultsList;
              // Both sides are trimmed before vBm, so padding in the label or the key does not
              // stop the match.
              if (fetchdetails.vBm(row[0].ToString().Trim()) == fetchdetails.vBm(keyValuePair.Key.ToString().Trim()))
              {
                allscanResults.TryGetValue(keyValuePair.Key, out scanResultsList);
                foreach (o8P result in scanResultsList)
                  fileInfoList.AddRange((IEnumerable<FileInfo>) scanHelper.vLK(result));
              }
            }
            // The loop walks a copy made by ToList.
            foreach (FileInfo fileInfo in fileInfoList.ToList<FileInfo>())
            {
              try
              {
                DEKt dekt = new DEKt();
                dekt.lEK5 = new WE21();
                // Each file becomes a fresh WE21 wrapped in a DEKt. GEKl is dispatched with that
                // DEKt before the item is added to bQ3w.
                dekt.lEK5.DetectedItem = uQbp.LoadString(BECh.EECs(807844602 << 2 ^ -1063552692));
                dekt.lEK5.ItemScanArea = fetchdetails.qBk(Convert.ToInt32(fetchdetails.vBm(row[0].ToString().Trim().ToString())));
                dekt.lEK5.ScanArea = fileInfo.Name.ToString();
                dekt.lEK5.FileSize = nhM.ELZ(fileInfo.Length);
                dekt.lEK5.DateModified = Convert.ToString(fileInfo.LastAccessTime);
                dekt.lEK5.uE2X(fileInfo.FullName.ToString());
                this.IQ6v(new Action(dekt.GEKl));
                this.bQ3w.Add((object) dekt.lEK5);
                dekt.lEK5 = (WE21) null;
              }
              catch (Exception ex)
              {
              }
            }
          }
          mBP fetchdetails2 = new mBP();
          fetchdetails2.MBq(allscan);
        }
        if (this.bQ3w != null)
        {
          if (gQMs.lQgS && gQMs.sQgg)
          {
            // When both flags are set, the list is cut to its first kQca(count) entries. GetRange
            // throws if that is more than Count, and the outer catch then logs it.
            this.bQ3w = this.bQ3w.GetRange(0, (int) QQc2.kQca(this.bQ3w.Count));
            gQMs.zQgT = QQc2.kQca(Convert.ToInt32(gQMs.zQgT));
            gQMs.IQg0 = (long) this.bQ3w.Count;
            BQ6F.bQ3j = true;
          }
          // The count is set again here, so IQg0 matches bQ3w whether or not the list was cut.
          gQMs.IQg0 = (long) this.bQ3w.Count;
        }
        else
          gQMs.IQg0 = 0L;
        // Availability was sampled before the work began, so ULI runs only if the service was up
        // then.
        if (localServiceAvailable)
          nhM.ULI();
        this.IQ6v(new Action(this.VQLJ));
      }
      catch (Exception ex)
      {
        this.NQ4T.HcS(BECh.EECs(-121654585 ^ -121838687), ex.Message);
      }
    }

    public void OQZn()
    {
      try
      {
        // The worker is not started once pQQK() reaches the gQMs.XQg3 limit.
        if (this.vQ4R.pQQK() >= gQMs.XQg3)
          return;
        this.IQ6v(new Action(this.zQLu));
        // BQ4n is created once, owned by this window, and reused on later runs.
        if (this.BQ4n == null)
          this.BQ4n = new oQNP((Window) this);
        // Each call makes a new worker, so the handlers are attached only to this instance.
        BackgroundWorker backgroundWorker = new BackgroundWorker();
        backgroundWorker.WorkerReportsProgress = true;
        backgroundWorker.DoWork -= new DoWorkEventHandler(this.OnSharedFilesWorkerDoWork);
        backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.OnSharedFilesWorkerCompleted);
        backgroundWorker.DoWork += new DoWorkEventHandler(this.OnSharedFilesWorkerDoWork);
        backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnSharedFilesWorkerCompleted);
        if (!backgroundWorker.IsBusy)
          backgroundWorker.RunWorkerAsync((object) 1000);
      }
      catch (Exception ex)
      {
        this.NQ4T.HcS(BECh.EECs(-193179289 ^ -193003291), ex.Message);
      }
    }

    private void OnSharedFilesWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      try
      {
        // RunWorkerCompleted is raised through the context captured by RunWorkerAsync. The counter
        // is read with TQQp, raised by one and stored with bQQ2, the same way as when a shared
        // scan completes.
        this.vQ4R.bQQ2(this.vQ4R.TQQp() + 1);
        this.gQ1X(true, false);
        this.NQ4T.HcS(BECh.EECs(419175247 >> 2 ^ 104617851), BECh.EECs(~-280075899 ^ 280196686));
        this.IQ6v(new Action(this.AQLR));
      }
      catch (Exception ex)
      {
        this.NQ4T.HcS(BECh.EECs(1801452870 ^ 1801235606), ex.Message);
      }
    }

    public void lQZP()
    {
      try
      {
        // lQZP only dispatches lQLv through IQ6v, and any exception there is logged.
        this.IQ6v(new Action(this.lQLv));
      }
      catch (Exception ex)
      {
        this.NQ4T.HcS(BECh.EECs(1349317165 ^ 1349492797), ex.Message);
      }
    }

    private void OnSharedFilesWorkerDoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        // Runs on the worker thread. mQNI(true) is the whole background task, and its exceptions
        // are logged here, so the completed handler still runs.
        this.BQ4n.mQNI(true);
      }
      catch (Exception ex)
      {
        this.NQ4T.HcS(BECh.EECs(-955516151 ^ 47848162 ^ -976047151), ex.Message);
      }
    }

    public void dQZo(bool nsfCheckone = false)
    {
      try
      {
        // The flag is stored before the setup-type checks, so it is set even when the method
        // returns early.
        BQ6F.KQ3o = nsfCheckone;
        a8b.eSetupType setupType = gQMs.oQW8();
        if (setupType == a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
          return;
        if (setupType == a8b.eSetupType.FullTrial)
        {
          // Only FullTrial setups check the MQQR count against XQg3. Every other setup, except the
          // one-time email register type, which returns above, is stopped only by qQ09.
          if (this.vQ4R.MQQR() >= gQMs.XQg3 || gQMs.qQ09)
            return;
          this.IQ6v(new Action(this.pQLU));
          gQMs.yQ0Y = false;
          BQ6F.oQ3m = BQ6F.APCAction.AIPScan;
          gQMs.QQ0d = 0;
          // Both callbacks are attached before rEEo is called. The two branches differ only in the
          // limit check and in which actions are dispatched before and after.
          tEE6 sharedScan = new tEE6();
          sharedScan.vEdZ(new tEE6.aEjX(this.OnSharedScanStatus));
          sharedScan.WEd4(new tEE6.OEjP(this.OnSharedScanRow));
          sharedScan.rEEo();
          this.bQOL();
          this.IQ6v(new Action(this.tQLf));
        }
        else
        {
          if (gQMs.qQ09)
            return;
          this.IQ6v(new Action(this.uQLb));
          gQMs.yQ0Y = false;
          BQ6F.oQ3m = BQ6F.APCAction.AIPScan;
          gQMs.QQ0d = 0;
          tEE6 sharedScan = new tEE6();
          sharedScan.vEdZ(new tEE6.aEjX(this.OnSharedScanStatus));
          sharedScan.WEd4(new tEE6.OEjP(this.OnSharedScanRow));
          sharedScan.rEEo();
          this.bQOL();
          this.IQ6v(new Action(this.aQLM));
        }
      }
      catch (Exception ex)
      {
        this.NQ4T.HcS(BECh.EECs(1216175568 ^ 1216221106), ex.Message);
      }
    }

    private void OnSharedScanStatus(LEdR e)
    {
      try
      {
        // Every other status value is ignored. Only this one marks the action complete and moves
        // the counter on.
        if (!(e.KEd0() == BECh.EECs(-1240878308 ^ -1240800886)))
          return;
        BQ6F.oQ3m = BQ6F.APCAction.AIPScanComplete;
        this.vQ4R.bQQ2(this.vQ4R.TQQp() + 1);
        this.gQ1X(true, false);
        this.NQ4T.HcS(BECh.EECs(-2101895058 ^ -2102070590), BECh.EECs(196081577 ^ 195895197));
        this.IQ6v(new Action(this.wQLW));
      }
      catch (Exception ex)
      {
        this.NQ4T.HcS(BECh.EECs(-1542796188 ^ -1542873430), ex.Message);
      }
    }

    private void OnSharedScanRow(int iQueryFlag, object[] objValues)
    {
      BQ6F.gEKc gekc = new BQ6F.gEKc();
      gekc.FEK6 = this;
      gekc.eEK1 = iQueryFlag;
      // Calls from other threads re-enter this method through Dispatcher.Invoke, which blocks
      // until the UI thread has run it. As a result, mQpH is only touched on the dispatcher
      // thread.
      if (!this.Dispatcher.CheckAccess())
      {
        this.Dispatcher.Invoke((Delegate) new BQ6F.VEXh(this.OnSharedScanRow), (object) gekc.eEK1, (object) objValues);
      }
      else
      {
        try
        {
          // The table is created lazily with no columns defined here, and each callback appends
          // one row of objValues.
          if (this.mQpH == null)
            this.mQpH = new DataTable();
          if (this.mQpH != null)
            this.mQpH.Rows.Add(objValues);
          // gekc carries this window and the query flag into VEKB, which runs after the row is
          // stored.
          this.IQ6v(new Action(gekc.VEKB));
        }
        catch (Exception ex)
        {
          this.NQ4T.HcS(BECh.EECs(1801132821 ^ 1800948203), ex.Message);
        }
      }
    }
  }
}
