using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace DriverDownloadDialogs
{
    /// <summary>
    /// Interaction logic for DriverDownloadSuccess.xaml
    /// </summary>
    public class DriverDownloadSuccess : Window, IComponentConnector
    {
        internal System.Windows.Controls.Grid MainGrid;
        internal System.Windows.Controls.RowDefinition RDFooter;
        internal System.Windows.Controls.TextBlock txtHeader;
        internal System.Windows.Controls.Image CloseICon;
        internal System.Windows.Controls.Image ImgIcon;
        internal System.Windows.Controls.TextBlock txtDriverName;
        internal System.Windows.Controls.TextBlock txtUpgradeNow;
        internal System.Windows.Controls.TextBlock txtWhyUpgradeNow;
        internal System.Windows.Controls.Grid grdSuccess;
        internal System.Windows.Controls.TextBlock txtfeature1;
        internal System.Windows.Controls.TextBlock txtfeature2;
        internal System.Windows.Controls.TextBlock txtfeature3;
        internal System.Windows.Controls.TextBlock txtfeature4;
        internal System.Windows.Controls.TextBlock txtfeature5;
        internal System.Windows.Controls.Button btnCancel;
        internal System.Windows.Controls.Button btnUpgradeNow;
        private bool _contentLoaded;

        /// <summary>
        /// Constructor for nag
        /// </summary>
        public DriverDownloadSuccess()
        {
            InitializeComponent();
            LoadIniStrings();
        }

        /// <summary>
        /// Load Ini strings
        /// </summary>
        private void LoadIniStrings()
        {
            try
            {
                btnCancel.Content = vqdk.IqdW.LoadString("IDS_MSG_RESULT_OFFER_FINISH");
                btnUpgradeNow.Content = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                txtfeature1.Text = vqdk.IqdW.LoadString("IDS_DU_SUCCESS_NEW_FEATURE_1");
                txtfeature2.Text = vqdk.IqdW.LoadString("IDS_DU_SUCCESS_NEW_FEATURE_2");
                txtfeature3.Text = vqdk.IqdW.LoadString("IDS_DU_SUCCESS_NEW_FEATURE_3");
                txtfeature4.Text = vqdk.IqdW.LoadString("IDS_DU_SUCCESS_NEW_FEATURE_4");
                txtfeature5.Text = vqdk.IqdW.LoadString("IDS_DU_SUCCESS_NEW_FEATURE_5");
                txtWhyUpgradeNow.Text = vqdk.IqdW.LoadString("STR_WHY_UPGRADE");

                txtUpgradeNow.Inlines.Clear();
                txtUpgradeNow.Foreground = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                txtUpgradeNow.IsEnabled = true;

                Style style = new Style(typeof(Hyperlink));
                style.Setters.Add(new Setter(TextElement.ForegroundProperty,
                    new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1091FF"))));
                Trigger prop = new Trigger { Property = ContentElement.IsMouseOverProperty, Value = true };
                prop.Setters.Add(new Setter(TextElement.ForegroundProperty, Brushes.White));
                style.Triggers.Add(prop);

                Hyperlink hypLink = new Hyperlink(new Run(vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW")))
                {
                    Style = style,
                    Cursor = Cursors.Hand
                };
                hypLink.Click += new RoutedEventHandler(ShowUpgradeNow);
                txtUpgradeNow.Inlines.Add(hypLink);
                txtUpgradeNow.Inlines.Add(" " + vqdk.IqdW.LoadString("IDS_DU_SUCCESS_NEW_DESC_2"));
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("LoadIniStrings() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Show upgrade now nag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowUpgradeNow(object sender, RoutedEventArgs e)
        {
            try
            {
                i6kl.MainWindow.W6XH(delegate
                {
                    this.Close();
                    i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
                    i6kl.MainWindow.E62n = "DUSuccessNag";
                    i6kl.MainWindow.h6CL.O6Tw(sender, e);
                });
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("ShowUpgradeNow() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Close nag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseICon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            i6kl.MainWindow.W6XH(delegate
            {
                Close();
                i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
            });
        }

        /// <summary>
        /// ThankYou close in finish button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            i6kl.MainWindow.W6XH(delegate
            {
                this.Close();
                i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
            });
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocator = new System.Uri("/DrariVo;component/forms/driverdownloadsuccess.xaml", System.UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.MainGrid = (System.Windows.Controls.Grid)target;
                    return;
                case 2:
                    this.RDFooter = (System.Windows.Controls.RowDefinition)target;
                    return;
                case 3:
                    this.txtHeader = (System.Windows.Controls.TextBlock)target;
                    return;
                case 4:
                    this.CloseICon = (System.Windows.Controls.Image)target;
                    this.CloseICon.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.CloseICon_MouseDown);
                    return;
                case 5:
                    this.ImgIcon = (System.Windows.Controls.Image)target;
                    return;
                case 6:
                    this.txtDriverName = (System.Windows.Controls.TextBlock)target;
                    return;
                case 7:
                    this.txtUpgradeNow = (System.Windows.Controls.TextBlock)target;
                    return;
                case 8:
                    this.txtWhyUpgradeNow = (System.Windows.Controls.TextBlock)target;
                    return;
                case 9:
                    this.grdSuccess = (System.Windows.Controls.Grid)target;
                    return;
                case 10:
                    this.txtfeature1 = (System.Windows.Controls.TextBlock)target;
                    return;
                case 11:
                    this.txtfeature2 = (System.Windows.Controls.TextBlock)target;
                    return;
                case 12:
                    this.txtfeature3 = (System.Windows.Controls.TextBlock)target;
                    return;
                case 13:
                    this.txtfeature4 = (System.Windows.Controls.TextBlock)target;
                    return;
                case 14:
                    this.txtfeature5 = (System.Windows.Controls.TextBlock)target;
                    return;
                case 15:
                    this.btnCancel = (System.Windows.Controls.Button)target;
                    this.btnCancel.Click += new System.Windows.RoutedEventHandler(this.BtnCancel_Click);
                    return;
                case 16:
                    this.btnUpgradeNow = (System.Windows.Controls.Button)target;
                    this.btnUpgradeNow.Click += new System.Windows.RoutedEventHandler(this.ShowUpgradeNow);
                    return;
                default:
                    this._contentLoaded = true;
                    return;
            }
        }
    }
}
