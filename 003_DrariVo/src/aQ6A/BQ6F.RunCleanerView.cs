/*
 * Builds the scan-results panel of the window: the QQo2 view held in RQ41 is filled with PQoa item
 * tiles whose labels, sizes and counts come from the shared hQMj.gQMs and hQcn.QQc2 objects. iQZK
 * lazily creates the tiles, computes a headline total, sets text, images and border styling,
 * attaches click handlers, and then adds the tiles to SPScanItems. The tiles shown depend on the
 * IEwF check and the setup type: with the check passed, or with FullTrial, all six item tiles
 * appear. NL_ONE_TIME_EMAIL_REGISTER drops the shared-DLL tile, and any other setup type replaces
 * the last two tiles with nQoP locked tiles. The two handlers at the end respond to clicks on
 * those locked tiles and on the first item tile.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MQon;
using QQor;
using uQoN;
using Media = System.Windows.Media;
using uBN;

namespace aQ6A
{
  public partial class BQ6F : Window
  {
    #region Method

    #region RunCleanerUC
    /// <summary>
    /// Can be called again on each refresh: controls are reused, the panel is cleared and refilled,
    /// and handlers are detached before they are attached. It returns RQ41 even if a step throws
    /// part way through.
    /// </summary>
    public QQo2 iQZK()
    {
      try
      {
        // Each control is created only the first time, so state set on a tile in an earlier call,
        // such as a PQZs change, carries over into later calls.
        if (RQ41 == null)
          RQ41 = new QQo2();

        if (WQ4O == null)
          WQ4O = new PQoa();

        if (uQ4F == null)
          uQ4F = new PQoa();

        if (pQ4A == null)
          pQ4A = new PQoa();

        if (MQ4G == null)
          MQ4G = new PQoa();

        if (WQ4Z == null)
          WQ4Z = new PQoa();

        if (AQ4h == null)
          AQ4h = new PQoa();

        // The four base tiles always show their details image here; the two extra tiles are left
        // as they are.
        WQ4O.ItemDetailsImage.Visibility = Visibility.Visible;
        uQ4F.ItemDetailsImage.Visibility = Visibility.Visible;
        pQ4A.ItemDetailsImage.Visibility = Visibility.Visible;
        MQ4G.ItemDetailsImage.Visibility = Visibility.Visible;
        // A WPF element can have only one parent, so the reused tiles must be removed before they
        // are added back below. Without this step, a second call would throw.
        RQ41.SPScanItems.Children.Clear();

        // Only the branches below use setupType; the IEwF check takes priority over it.
        O8M.a8b.eSetupType setupType = hQMj.gQMs.oQW8();
        long TotalItem = 0;

        // When IEwF.lEwA() is true and PEw8() is false, all six counters are summed whatever the
        // setup type is.
        if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
        {
          TotalItem = hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck + hQMj.gQMs.QQ0d;
        }

        else
        {
          // FullTrial sums the same six counters as the branch above.
          if (setupType == O8M.a8b.eSetupType.FullTrial)//FullTrial
          {
            TotalItem = hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck + hQMj.gQMs.QQ0d;
          }
          else
          {
            // This setup type leaves out QQ0d, the counter of the tile that is not shown in this
            // mode.
            if (setupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
            {
              TotalItem = hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck;
            }
            else
            {
              // Any other setup type also leaves out gQgu. For example, pQgU=2, IQg0=3, XQ0E=0 and
              // eQck=1 give a total of 6.
              TotalItem = hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck;
            }
          }
        }

        // The recoverable-space total is stored back on the shared object, and it is made from the
        // three sizes shown by the tiles. It does not depend on the setup type.
        hQMj.gQMs.xQgl = hQMj.gQMs.YQgf + hQMj.gQMs.zQgT + hQMj.gQMs.TQgI;
        RQ41.ScanHeader1.Text = HQb2.uQbp.LoadString("BQFu");
        RQ41.ScanHeader2.Text = HQb2.uQbp.LoadString("AQF2");
        RQ41.ScanHeader3.Text = HQb2.uQbp.LoadString("CQFz");
        // The header text takes three forms: a plural format for more than one item, a separate
        // string without a number for zero, and a singular format otherwise. For example, a total
        // of 1 uses "8QFr" filled with "1".
        if (TotalItem > 1)
          RQ41.ScanHeaderText.Text = string.Format(HQb2.uQbp.LoadString("7QFL"), System.Convert.ToString(TotalItem));
        else if (TotalItem == 0)
          RQ41.ScanHeaderText.Text = HQb2.uQbp.LoadString("dQFA");
        else
          RQ41.ScanHeaderText.Text = string.Format(HQb2.uQbp.LoadString("8QFr"), System.Convert.ToString(TotalItem));

        // The sum from above is passed through ghW.nhM.ELZ before it is shown.
        RQ41.RecoverableSpace.Text = HQb2.uQbp.LoadString("3QFi") + " " + System.Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.xQgl));
        RQ41.RescanNowText.Text = HQb2.uQbp.LoadString("1QFP");
        RQ41.CleanNowText.Text = HQb2.uQbp.LoadString("2QFR");
        RQ41.CleanNowTextUpper.Text = HQb2.uQbp.LoadString("_QFU");
        RQ41.StopScanText.Text = HQb2.uQbp.LoadString("YQFw");
        RQ41.ExportLog.Text = HQb2.uQbp.LoadString("XQFq");
        // Each handler is removed before it is added, so repeated calls leave exactly one
        // subscription and a click does not run the handler several times.
        RQ41.ExportLog.MouseDown -= LQZq;
        RQ41.ExportLog.MouseDown += LQZq;

        // This is the same IEwF condition as the one used for the total. In that state the key
        // link is hidden, and the bottom border spans the full width with its own color.
        if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
        {
          RQ41.borderBottom.Margin = new Thickness(0, 0, 0, 0);
          RQ41.borderBottom.BorderThickness = new Thickness(0, 1, 0, 0);
          RQ41.borderBottom.BorderBrush = new SolidColorBrush((System.Windows.Media.Color)(ColorConverter.ConvertFromString("#ddd9c3")));

          RQ41.alreadyHaveKey.Visibility = Visibility.Collapsed;
        }
        else
        {
          RQ41.alreadyHaveKey.Text = HQb2.uQbp.LoadString("ZQ7o");
          RQ41.alreadyHaveKey.MouseDown -= tQZC;
          RQ41.alreadyHaveKey.MouseDown += tQZC;
          RQ41.alreadyHaveKey.Visibility = Visibility.Visible;

          // These two setup types get a full-width border. Every other type gets a border inset 15
          // on the left and right.
          if (setupType == O8M.a8b.eSetupType.FullTrial || setupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
          {
            RQ41.borderBottom.Margin = new Thickness(0, 0, 0, 0);
            RQ41.borderBottom.BorderThickness = new Thickness(0, 1, 0, 0);
            RQ41.borderBottom.BorderBrush = new SolidColorBrush(((Media.Color)ColorConverter.ConvertFromString(("#5aa8db"))));
          }
          else
          {
            RQ41.borderBottom.Margin = new Thickness(15, 0, 15, 0);
            RQ41.borderBottom.BorderThickness = new Thickness(0, 1, 0, 0);
            RQ41.borderBottom.BorderBrush = new SolidColorBrush(((Media.Color)ColorConverter.ConvertFromString(("#003879"))));
          }
        }

        // Each base tile is filled in the same order: image, name, description, size, then pQZw
        // with its count, then the view-details text chosen by plural form.
        WQ4O.ItemImage.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-1677025593 ^ -1677079971), UriKind.Relative));
        WQ4O.ItemName.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1441914217 << 5 ^ 1103532094));
        WQ4O.ItemNameDetails.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(807844602 << 2 ^ -1063767460));
        WQ4O.ItemSize.Text = System.Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.YQgf));
        // The count given to pQZw differs from the size field: this tile shows the size from YQgf
        // but is passed the count from pQgU.
        pQZw(WQ4O, hQMj.gQMs.pQgU);
        if (hQMj.gQMs.pQgU > 1)
          WQ4O.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(983407257 >> 1 ^ 491520030)), System.Convert.ToString(hQMj.gQMs.pQgU));
        else
          WQ4O.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(978155497 << 5 ^ 1236021306)), System.Convert.ToString(hQMj.gQMs.pQgU));
        // Each base tile has its own vQ4R counter. When that counter reaches the shared limit
        // XQg3, PQZs is applied to the tile after its text has been set.
        if (vQ4R.VQQI() >= hQMj.gQMs.XQg3)
          PQZs(WQ4O);

        uQ4F.ItemImage.Source = new BitmapImage(new Uri(hECL.BECh.EECs(1152919668 ^ 1153137798), UriKind.Relative));
        uQ4F.ItemName.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286521278));
        uQ4F.ItemNameDetails.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902864892));
        uQ4F.ItemSize.Text = System.Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.zQgT));
        pQZw(uQ4F, hQMj.gQMs.IQg0);
        if (hQMj.gQMs.IQg0 > 1)
          uQ4F.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978525635)), System.Convert.ToString(hQMj.gQMs.IQg0));
        else
          uQ4F.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677509772)), System.Convert.ToString(hQMj.gQMs.IQg0));
        if (vQ4R.TQQs() >= hQMj.gQMs.XQg3)
          PQZs(uQ4F);

        pQ4A.ItemImage.Source = new BitmapImage(new Uri(hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064792014), UriKind.Relative));
        pQ4A.ItemName.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941515647));
        pQ4A.ItemNameDetails.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-581889995 ^ -581810625));
        pQZw(pQ4A, hQMj.gQMs.XQ0E);
        // Log entries are written before and after lQZP runs, which marks that call in the log.
        NQ4T.HcS(hECL.BECh.EECs(421240864 ^ 421062824), hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801109516));
        lQZP();
        NQ4T.HcS(hECL.BECh.EECs(-2101895058 ^ -2102073114), hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1848962986));
        if (vQ4R.pQQK() >= hQMj.gQMs.XQg3)
          PQZs(pQ4A);

        MQ4G.ItemImage.Source = new BitmapImage(new Uri(hECL.BECh.EECs(1240669900 ^ 1240483842), UriKind.Relative));
        MQ4G.ItemName.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-132609970 ^ -132391072));
        MQ4G.ItemNameDetails.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1240878308 ^ -1240800192));
        // If either the mBP call or the later read throws, the error is caught here, so the fourth
        // tile and the rest of the panel are still built.
        try
        {
          mBP scanner = new mBP();
          scanner.sB0();
          scanner = null;
          // The count is read only after sB0 has run, and it picks the singular format when it is
          // 0 or 1.
          int entryCount = hQMj.gQMs.KQSI.Count;
          if (entryCount <= 1)
            MQ4G.ItemSize.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(1989783208 ^ 1989867836)), entryCount);
          else
            MQ4G.ItemSize.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391104066)), entryCount);
        }
        catch (Exception)
        {
          // On failure the size text is filled with a fixed number instead of a count that was
          // read.
          MQ4G.ItemSize.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1409255214 ^ -1409077398)), 12);
        }
        pQZw(MQ4G, hQcn.QQc2.eQck);
        if (hQcn.QQc2.eQck > 1)
          MQ4G.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(196081577 ^ 195902203)), hQcn.QQc2.eQck);
        else
          MQ4G.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(1660997191 ^ 1661076317)), hQcn.QQc2.eQck);

        // These are the panel buttons. Both clean buttons share the handler fQhB.
        RQ41.btnRescan.Click -= PQhl;
        RQ41.btnRescan.Click += PQhl;
        RQ41.btnCleanNow.Click -= fQhB;
        RQ41.btnCleanNow.Click += fQhB;
        RQ41.btnCleanNowUpper.Click -= fQhB;
        RQ41.btnCleanNowUpper.Click += fQhB;
        RQ41.btnStopScan.Click -= HQZj;
        RQ41.btnStopScan.Click += HQZj;

        WQ4O.MouseDown -= JQZ7;
        WQ4O.MouseDown += JQZ7;

        uQ4F.MouseDown -= aQZe;
        uQ4F.MouseDown += aQZe;

        pQ4A.MouseDown -= HQZD;
        pQ4A.MouseDown += HQZD;

        MQ4G.MouseDown -= AQZm;
        MQ4G.MouseDown += AQZm;

        WQ4Z.MouseDown -= sQZI;
        WQ4Z.MouseDown += sQZI;

        AQ4h.MouseDown -= uQZk;
        AQ4h.MouseDown += uQZk;

        // The base tiles are always added in this order, before any extra tiles, so they appear
        // first in the stack.
        RQ41.SPScanItems.Children.Add(WQ4O);
        RQ41.SPScanItems.Children.Add(uQ4F);
        RQ41.SPScanItems.Children.Add(pQ4A);
        RQ41.SPScanItems.Children.Add(MQ4G);

        // This branch repeats the IEwF condition. Both extra tiles are shown here without the vQ4R
        // limit check, and they are added after the calls to pQZw and kQZf.
        if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
        {
          AQ4h.ItemImage.Source = new BitmapImage(new Uri("pack://application:,,,/View/Images/ico_other_services.png", UriKind.Absolute));
          AQ4h.ItemName.Text = HQb2.uQbp.LoadString("Windows Update");
          AQ4h.ItemNameDetails.Text = HQb2.uQbp.LoadString("Windows Update Data Scan and Clean");
          // The size fields of the extra tiles show counts from tQMq and qQMC. The view-details
          // text uses gQgu and QQ0d instead, and 0 or 1 picks the singular form.
          int updateItemCount = hQMj.gQMs.tQMq();
          if (updateItemCount <= 1)
            AQ4h.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} item"), updateItemCount);
          else
            AQ4h.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} items"), updateItemCount);

          pQZw(AQ4h, hQMj.gQMs.gQgu);
          if (hQMj.gQMs.gQgu > 1)
            AQ4h.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} items"), System.Convert.ToString(hQMj.gQMs.gQgu));
          else
            AQ4h.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} item"), System.Convert.ToString(hQMj.gQMs.gQgu));

          pQZw(AQ4h, hQMj.gQMs.gQgu);

          WQ4Z.ItemImage.Source = new BitmapImage(new Uri("pack://application:,,,/View/Images/ico_other_services.png", UriKind.Absolute));
          WQ4Z.ItemName.Text = HQb2.uQbp.LoadString("Shared DLLs");
          WQ4Z.ItemNameDetails.Text = HQb2.uQbp.LoadString("Shared DLLs Data Scan and Clean");
          int dllItemCount = hQMj.gQMs.qQMC();
          if (dllItemCount <= 1)
            WQ4Z.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} item"), dllItemCount);
          else
            WQ4Z.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} items"), dllItemCount);
          pQZw(WQ4Z, hQMj.gQMs.QQ0d);
          if (hQMj.gQMs.QQ0d > 1)
            WQ4Z.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} items"), System.Convert.ToString(hQMj.gQMs.QQ0d));
          else
            WQ4Z.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} item"), System.Convert.ToString(hQMj.gQMs.QQ0d));

          // kQZf runs in each branch that shows an extra tile, after their text is set and before
          // they are added to the panel.
          kQZf();

          RQ41.SPScanItems.Children.Add(AQ4h);
          RQ41.SPScanItems.Children.Add(WQ4Z);

          NQ4T.HcS(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3568572), hECL.BECh.EECs(-(-88984879) ^ 89035803));
        }
        else
        {
          // FullTrial shows both extra tiles, but each one is checked against XQg3. When its
          // counter reaches the limit, PQZs is applied and the view-details text is not set.
          if (setupType == O8M.a8b.eSetupType.FullTrial)
          {
            AQ4h.ItemImage.Source = new BitmapImage(new Uri("pack://application:,,,/View/Images/ico_other_services.png", UriKind.Absolute));
            AQ4h.ItemName.Text = HQb2.uQbp.LoadString("Windows Update");
            AQ4h.ItemNameDetails.Text = HQb2.uQbp.LoadString("Windows Update Data");
            int updateItemCount = hQMj.gQMs.tQMq();
            if (updateItemCount <= 1)
              AQ4h.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} item"), updateItemCount);
            else
              AQ4h.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} items"), updateItemCount);

            pQZw(AQ4h, hQMj.gQMs.gQgu);
            pQZw(AQ4h, hQMj.gQMs.gQgu);

            WQ4Z.ItemImage.Source = new BitmapImage(new Uri("pack://application:,,,/View/Images/ico_other_services.png", UriKind.Absolute));
            WQ4Z.ItemName.Text = HQb2.uQbp.LoadString("Shared DLLs");
            WQ4Z.ItemNameDetails.Text = HQb2.uQbp.LoadString("Shared DLLs Data");
            int dllItemCount = hQMj.gQMs.qQMC();
            if (dllItemCount <= 1)
              WQ4Z.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} item"), dllItemCount);
            else
              WQ4Z.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} items"), dllItemCount);

            pQZw(WQ4Z, hQMj.gQMs.QQ0d);


            // The view-details text is written only in the else branch, so a tile that has reached
            // the limit keeps whatever text it had before.
            if (vQ4R.LQQq() >= hQMj.gQMs.XQg3)
              PQZs(AQ4h);
            else
            {
              if (hQMj.gQMs.gQgu > 1)
                AQ4h.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} items"), System.Convert.ToString(hQMj.gQMs.gQgu));
              else
                AQ4h.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} item"), System.Convert.ToString(hQMj.gQMs.gQgu));
            }


            if (vQ4R.MQQR() >= hQMj.gQMs.XQg3)
              PQZs(WQ4Z);

            else
            {
              if (hQMj.gQMs.QQ0d > 1)
                WQ4Z.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} items"), System.Convert.ToString(hQMj.gQMs.QQ0d));
              else
                WQ4Z.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} item"), System.Convert.ToString(hQMj.gQMs.QQ0d));
            }

            kQZf();

            RQ41.SPScanItems.Children.Add(AQ4h);
            RQ41.SPScanItems.Children.Add(WQ4Z);
          }
          else
          {
            // This setup type shows only the update tile, with the same limit check as in
            // FullTrial.
            if (setupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)//Onetime cleaning
            {
              AQ4h.ItemImage.Source = new BitmapImage(new Uri("pack://application:,,,/View/Images/ico_other_services.png", UriKind.Absolute));
              AQ4h.ItemName.Text = HQb2.uQbp.LoadString("Windows Update");
              AQ4h.ItemNameDetails.Text = HQb2.uQbp.LoadString("Windows Update Data Scan");
              int updateItemCount = hQMj.gQMs.tQMq();
              if (updateItemCount <= 1)
                AQ4h.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} item"), updateItemCount);
              else
                AQ4h.ItemSize.Text = string.Format(HQb2.uQbp.LoadString("{0} items"), updateItemCount);
              pQZw(AQ4h, hQMj.gQMs.gQgu);
              pQZw(AQ4h, hQMj.gQMs.gQgu);

              if (vQ4R.LQQq() >= hQMj.gQMs.XQg3)
                PQZs(AQ4h);
              else
              {
                if (hQMj.gQMs.gQgu > 1)
                  AQ4h.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} items"), System.Convert.ToString(hQMj.gQMs.gQgu));
                else
                  AQ4h.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString("View {0} item"), System.Convert.ToString(hQMj.gQMs.gQgu));
              }

              kQZf();
              RQ41.SPScanItems.Children.Add(AQ4h);
            }
            else
            {
              // Every other setup type shows two nQoP tiles instead. Their link and the whole tile
              // both lead to the same unlock actions.
              if (UQ4L == null)
                UQ4L = new nQoP();

              if (gQ44 == null)
                gQ44 = new nQoP();

              UQ4L.ItemImage.Source = new BitmapImage(new Uri("pack://application:,,,/View/Images/ico_other_services.png", UriKind.Absolute));
              UQ4L.ItemName.Text = HQb2.uQbp.LoadString("Windows Update");
              UQ4L.ItemNameDetails.Text = HQb2.uQbp.LoadString("Windows Update Data");
              UQ4L.TxtScanNotPer.Text = HQb2.uQbp.LoadString("Scan is not performed");
              UQ4L.HighlyRecommended.Text = HQb2.uQbp.LoadString("Highly Recommended");
              UQ4L.LinkUnlockPro.Text = HQb2.uQbp.LoadString("Unlock Pro");

              gQ44.ItemImage.Source = new BitmapImage(new Uri("pack://application:,,,/View/Images/ico_other_services.png", UriKind.Absolute));
              gQ44.ItemName.Text = HQb2.uQbp.LoadString("Windows Backup");
              gQ44.ItemNameDetails.Text = HQb2.uQbp.LoadString("Windows Backup Operation");
              gQ44.TxtScanNotPer.Text = HQb2.uQbp.LoadString("Backup is not performed");
              gQ44.HighlyRecommended.Text = HQb2.uQbp.LoadString("Recommended");
              gQ44.LinkUnlockPro.Text = HQb2.uQbp.LoadString("Unlock");

              UQ4L.LinkUnlockPro.MouseDown -= tQZC;
              UQ4L.LinkUnlockPro.MouseDown += tQZC;
              gQ44.LinkUnlockPro.MouseDown -= tQZC;
              gQ44.LinkUnlockPro.MouseDown += tQZC;
              // The two icon offsets differ only in the left margin: 93 and 13.
              UQ4L.proIcon.Margin = new Thickness(93, 0, 10, 17);
              gQ44.proIcon.Margin = new Thickness(13, 0, 10, 17);

              // AQZb runs after the text is set and before the click handlers are attached and the
              // tiles are added.
              AQZb();

              // Both tiles share the handler NQZi. It is removed from both before it is added, so
              // there are no duplicate subscriptions.
              UQ4L.MouseLeftButtonDown -= NQZi;
              gQ44.MouseLeftButtonDown -= NQZi;
              UQ4L.MouseLeftButtonDown += NQZi;
              gQ44.MouseLeftButtonDown += NQZi;

              RQ41.SPScanItems.Children.Add(UQ4L);
              RQ41.SPScanItems.Children.Add(gQ44);
            }
          }
        }

        // These last steps run only if nothing above has thrown. An exception skips them and goes
        // to the logging catch.
        kQ1P(true, false);
        aQZU();



      }
      catch (Exception ex)
      {
        // Only the message is logged. The panel may be partly filled, and RQ41 is still returned.
        NQ4T.HcS("Information: RunCleanerUC.cs::RunCleanerUCUserControl_Initialized()", ex.Message);
      }

      // The view may be partly filled if the try block above threw.
      return RQ41;
    }

    /// <summary>
    /// Handles a left-button press on either nQoP tile.
    /// </summary>
    private void NQZi(object sender, MouseButtonEventArgs e)
    {
      try
      {
        // The event is marked handled first, so the press does not bubble up to handlers of parent
        // elements in the panel.
        e.Handled = true;
        HQZQ(eTrialNag.UnlockProVersion);
      }
      catch (Exception ex)
      {
        NQ4T.HcS("Information: BCBA.cs::NQZi()", ex.Message);
      }
    }

    /// <summary>
    /// Handles a press on the first item tile, WQ4O.
    /// </summary>
    private void JQZ7(object sender, MouseButtonEventArgs e)
    {
      try
      {
        // The event is marked handled so the press stops at this tile, and oQGf is then called
        // with a string key and both flags set to true.
        e.Handled = true;
        oQGf(hECL.BECh.EECs(1948553402 ^ 1948768122), true, true);
      }
      catch (Exception ex)
      {
        NQ4T.HcS("Information: BCBA.cs::JQZ7()", ex.Message);
      }
    }
    #endregion
    #endregion
  }
}
