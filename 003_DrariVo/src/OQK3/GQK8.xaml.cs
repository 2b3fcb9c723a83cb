using cQUb;
using hECL;
using hQMj;
using IEJ6;
using IOR;
using lcM;
using pXU;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace OQK3
{
  public class GQK8 : UserControl, IComponentConnector
  {
    public mXv WQKn;
    public Ucb qQKX;
    internal Image btnBack;
    internal TextBlock lblAboutUs;
    internal TextBlock lblAboutUs_Desc;
    internal TextBlock lblCurrentVersionText;
    internal TextBlock lblCurrentVersion;
    internal TextBlock lblStatusText;
    internal TextBlock lblStatus;
    internal TextBlock lblSupportEmailText;
    internal TextBlock lblSupportEmail;
    internal TextBlock lblDatabaseVersionText;
    internal TextBlock lblDatabaseVersion;
    internal TextBlock lblWarning;
    internal TextBlock tbAboutEulalink;
    internal Hyperlink ABOUT_EULALink;
    internal TextBlock ABOUT_EULALinkText;
    internal TextBlock ABOUT_Part1;
    internal TextBlock ABOUT_PPBlock;
    internal Hyperlink ABOUT_PPLink;
    internal TextBlock ABOUT_PPLinkText;
    internal TextBlock ABOUT_Part2;
    internal TextBlock ABOUT_RefundBlock;
    internal Hyperlink ABOUT_CancelLink;
    internal TextBlock ABOUT_CancelLinkText;
    internal TextBlock ABOUT_Part3;
    internal TextBlock ABOUT_UnInstallInstBlock;
    internal Hyperlink ABOUT_InstallInsLink;
    internal TextBlock ABOUT_InstallInsLinkText;
    internal TextBlock Copyright;
    private bool _contentLoaded;

    static GQK8()
    {
      BECh.uEC7();
    }

    public GQK8()
    {
      jEJB.PE0K();
      this.WQKn = new mXv();
      this.qQKX = new Ucb();
      this.InitializeComponent();
      this.EQK2();
      this.AdjustFontSizes();
    }

    private void AdjustFontSizes()
    {
      if (MQUf.yQf7() == null)
        return;
      if (MQUf.yQf7().KQUz().ToLower() == BECh.EECs(1617951909 ^ 1617841745))
        return;
      if (MQUf.yQf7().KQUz().ToLower() == BECh.EECs(-1542796188 ^ -1542858826))
      {
        this.lblStatusText.FontSize = 12.5;
        this.lblStatus.FontSize = 12.5;
        this.lblCurrentVersionText.FontSize = 12.5;
        this.lblCurrentVersion.FontSize = 12.5;
        this.lblSupportEmailText.FontSize = 12.5;
        this.lblSupportEmail.FontSize = 12.5;
        this.lblDatabaseVersionText.FontSize = 12.5;
        this.lblDatabaseVersion.FontSize = 12.5;
      }
    }

    public void EQK2()
    {
      try
      {
        this.lblAboutUs.Text = HQb2.uQbp.LoadString(BECh.EECs(1240669900 ^ 1240589710));
        this.lblAboutUs_Desc.Text = HQb2.uQbp.LoadString(BECh.EECs(-1409255214 ^ -1409039852));
        this.lblCurrentVersionText.Text = HQb2.uQbp.LoadString(BECh.EECs(unchecked (1984771549 - 891640157) ^ 1092904556));
        this.lblCurrentVersion.Text = this.WQKn.pPA();
        this.lblStatusText.Text = HQb2.uQbp.LoadString(BECh.EECs(66614342 ^ 66834272));
        if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
          this.lblStatus.Text = HQb2.uQbp.LoadString(BECh.EECs(unchecked (310109674 + 723481454) ^ 1033429512));
        else if (hQMj.gQMs.IEwF.PEw8())
        {
          this.lblStatus.Text = HQb2.uQbp.LoadString(BECh.EECs(-895421876 >> 5 ^ -27902110));
        }
        else if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
        {
          this.lblStatus.Text = aQ6A.BQ6F.CQ8R.vQ4R.aQQf() == BECh.EECs(608453493 ^ -296661541 ^ -904575770) ? HQb2.uQbp.LoadString(BECh.EECs(1035437447 ^ 1035222551)) : HQb2.uQbp.LoadString(BECh.EECs(-1069958030 ^ -1069938782));
        }
        else
        {
          this.lblStatus.Text = HQb2.uQbp.LoadString(BECh.EECs(unchecked (-143771532 + -1136448815) ^ -1280123067));
        }
        this.lblSupportEmailText.Text = HQb2.uQbp.LoadString(BECh.EECs(~-939776427 ^ 939550108));
        this.lblSupportEmail.Text = hQMj.gQMs.vQSG;
        this.lblWarning.Text = HQb2.uQbp.LoadString(BECh.EECs(-955516151 ^ 47848162 ^ -976069241));
        this.ABOUT_EULALinkText.Text = HQb2.uQbp.LoadString(BECh.EECs(419175247 >> 2 ^ 104643145));
        this.ABOUT_PPLinkText.Text = HQb2.uQbp.LoadString(BECh.EECs(-385934304 ^ -386096928));
        this.ABOUT_CancelLinkText.Text = HQb2.uQbp.LoadString(BECh.EECs(unchecked (1733858519 + 1626168627) ^ -934916376));
        this.ABOUT_InstallInsLinkText.Text = HQb2.uQbp.LoadString(BECh.EECs(1948553402 ^ 1948724670));
        this.Copyright.Text = hQMj.gQMs.TQWH();
        this.lblDatabaseVersionText.Text = HQb2.uQbp.LoadString(BECh.EECs(unchecked (1297646057 + -259955095) ^ 1037591824)) + BECh.EECs(-1852618802 << 4 ^ 422869028);
        this.lblDatabaseVersion.Text = FOu.VGF.ToString();
      }
      catch (Exception ex)
      {
        this.qQKX.HcS(BECh.EECs(-193179289 ^ -192943039), ex.Message);
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
        return;
      this._contentLoaded = true;
      Uri resourceLocator = new Uri(BECh.EECs(unchecked (-207905666 + 494406522) ^ 286268102), UriKind.Relative);
      Application.LoadComponent((object) this, resourceLocator);
    }

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerNonUserCode]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      switch (connectionId)
      {
        case 1:
          this.btnBack = (Image) target;
          break;
        case 2:
          this.lblAboutUs = (TextBlock) target;
          break;
        case 3:
          this.lblAboutUs_Desc = (TextBlock) target;
          break;
        case 4:
          this.lblCurrentVersionText = (TextBlock) target;
          break;
        case 5:
          this.lblCurrentVersion = (TextBlock) target;
          break;
        case 6:
          this.lblStatusText = (TextBlock) target;
          break;
        case 7:
          this.lblStatus = (TextBlock) target;
          break;
        case 8:
          this.lblSupportEmailText = (TextBlock) target;
          break;
        case 9:
          this.lblSupportEmail = (TextBlock) target;
          break;
        case 10:
          this.lblDatabaseVersionText = (TextBlock) target;
          break;
        case 11:
          this.lblDatabaseVersion = (TextBlock) target;
          break;
        case 12:
          this.lblWarning = (TextBlock) target;
          break;
        case 13:
          this.tbAboutEulalink = (TextBlock) target;
          break;
        case 14:
          this.ABOUT_EULALink = (Hyperlink) target;
          break;
        case 15:
          this.ABOUT_EULALinkText = (TextBlock) target;
          break;
        case 16:
          this.ABOUT_Part1 = (TextBlock) target;
          break;
        case 17:
          this.ABOUT_PPBlock = (TextBlock) target;
          break;
        case 18:
          this.ABOUT_PPLink = (Hyperlink) target;
          break;
        case 19:
          this.ABOUT_PPLinkText = (TextBlock) target;
          break;
        case 20:
          this.ABOUT_Part2 = (TextBlock) target;
          break;
        case 21:
          this.ABOUT_RefundBlock = (TextBlock) target;
          break;
        case 22:
          this.ABOUT_CancelLink = (Hyperlink) target;
          break;
        case 23:
          this.ABOUT_CancelLinkText = (TextBlock) target;
          break;
        case 24:
          this.ABOUT_Part3 = (TextBlock) target;
          break;
        case 25:
          this.ABOUT_UnInstallInstBlock = (TextBlock) target;
          break;
        case 26:
          this.ABOUT_InstallInsLink = (Hyperlink) target;
          break;
        case 27:
          this.ABOUT_InstallInsLinkText = (TextBlock) target;
          break;
        case 28:
          this.Copyright = (TextBlock) target;
          break;
        default:
          this._contentLoaded = true;
          break;
      }
    }
  }
}
