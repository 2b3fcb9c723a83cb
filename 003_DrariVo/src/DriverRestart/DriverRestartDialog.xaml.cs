using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace DriverRestart
{
    /// <summary>
    /// Interaction logic for DriverRestartDialog.xaml
    /// </summary>
    public class DriverRestartDialog : Window, IComponentConnector
    {
        internal System.Windows.Controls.Image CloseICon;
        internal System.Windows.Controls.Border ScanHeader;
        internal System.Windows.Controls.Image imgAlert;
        internal System.Windows.Controls.TextBlock TxtAppHeading;
        internal System.Windows.Controls.TextBlock Temporary_Desc;
        internal System.Windows.Controls.TextBlock txtClickRestart;
        internal System.Windows.Controls.TextBlock txtRestartLaterText;
        internal System.Windows.Controls.TextBlock txtNote;
        internal System.Windows.Controls.Button btnRestartlater;
        internal System.Windows.Controls.TextBlock txtRestartlater;
        internal System.Windows.Controls.Button btnRestartNow;
        internal System.Windows.Controls.TextBlock DriverCleanNowText;
        private bool _contentLoaded;

        public DriverRestartDialog(wbp.NbF.eRestartNagType eType)
        {
            InitializeComponent();
            LoadIniStrings(eType);
        }

        private void LoadIniStrings(wbp.NbF.eRestartNagType eRestartNagTypeVal)
        {
            try
            {
                TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_DU_RESTART_DIALOG_HEADER");
                Temporary_Desc.Text = vqdk.IqdW.LoadString("IDS_DU_RESTART_DIALOG_HEADER_DESC");
                txtRestartlater.Text = vqdk.IqdW.LoadString("IDS_DU_RESTART_DIALOG_BTN_RESTART_LATER");
                txtRestartlater.Text = vqdk.IqdW.LoadString("IDS_DU_RESTART_DIALOG_BTN_RESTART_LATER");
                DriverCleanNowText.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_RESTART_NOW");
                txtClickRestart.Text = vqdk.IqdW.LoadString("IDS_DU_RESTART_DIALOG_CLICK_RESTART_NOW_TEXT");
                txtRestartLaterText.Text = vqdk.IqdW.LoadString("IDS_DU_RESTART_DIALOG_CLICK_RESTART_LATER_TEXT");
                txtNote.Text = vqdk.IqdW.LoadString("IDS_DU_RESTART_DIALOG_CLICK_NOTE");

                if (eRestartNagTypeVal == wbp.NbF.eRestartNagType.OCC)
                {
                    txtNote.Text = vqdk.IqdW.LoadString("IDS_OCC_RESTART_NOTE");
                }
                else if (eRestartNagTypeVal == wbp.NbF.eRestartNagType.ASP)
                {
                    txtNote.Text = vqdk.IqdW.LoadString("IDS_ASP_RESTART_NOTE");
                }
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("LoadIniStrings", ex.Message);
            }
        }

        private void CloseICon_MouseDown(System.Object sender, MouseButtonEventArgs e)
        {
            try
            {
                i6kl.MainWindow.W6XH(delegate {

                    Close();
                    i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
                });
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("CloseICon_MouseDown", ex.Message);
            }
        }

        private void BtnRestartNow_Click(System.Object sender, RoutedEventArgs e)
        {
            try
            {
                i6kl.MainWindow.h6CL.U62d.cV6("Driver Restart Dialog - Rebooting System");
                i6kl.MainWindow.h6CL.w6C0.Ujo(6);
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("BtnRestartNow_Click", ex.Message);
            }
        }

        private void BtnRestartlater_Click(System.Object sender, RoutedEventArgs e)
        {
            try
            {
                i6kl.MainWindow.W6XH(delegate
                {
                    Close();
                    i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
                });
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("BtnRestartlater_Click", ex.Message);
            }
        }
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocator = new System.Uri("/DrariVo;component/forms/driverrestartdialog.xaml", System.UriKind.Relative);			
            Application.LoadComponent(this, resourceLocator);
        }

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            int num = connectionId;
            switch (num - 1)
            {
                case 0:
                    this.CloseICon = (System.Windows.Controls.Image)target;
                    this.CloseICon.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.CloseICon_MouseDown);
                    break;
                case 1:
                    this.ScanHeader = (System.Windows.Controls.Border)target;
                    break;
                case 2:
                    this.imgAlert = (System.Windows.Controls.Image)target;
                    break;
                case 3:
                    this.TxtAppHeading = (System.Windows.Controls.TextBlock)target;
                    break;
                case 4:
                    this.Temporary_Desc = (System.Windows.Controls.TextBlock)target;
                    break;
                case 5:
                    this.txtClickRestart = (System.Windows.Controls.TextBlock)target;
                    break;
                case 6:
                    this.txtRestartLaterText = (System.Windows.Controls.TextBlock)target;
                    break;
                case 7:
                    this.txtNote = (System.Windows.Controls.TextBlock)target;
                    break;
                case 8:
                    this.btnRestartlater = (System.Windows.Controls.Button)target;
                    this.btnRestartlater.Click += new System.Windows.RoutedEventHandler(this.BtnRestartlater_Click);
                    break;
                case 9:
                    this.txtRestartlater = (System.Windows.Controls.TextBlock)target;
                    break;
                case 10:
                    this.btnRestartNow = (System.Windows.Controls.Button)target;
                    this.btnRestartNow.Click += new System.Windows.RoutedEventHandler(this.BtnRestartNow_Click);
                    break;
                case 11:
                    this.DriverCleanNowText = (System.Windows.Controls.TextBlock)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}
