using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace Zenvobex
{
    /// <summary>
    /// Interaction logic for Lard.xaml
    /// </summary>
    public partial class Lard : Window, System.Windows.Markup.IComponentConnector, IStyleConnector
    {
        public enum eTrayNagEvents
        {
            RecycleBinAlert = 1,
            CrashProgramAlert = 2,
            NewDeviceAlert = 3,
            StartupAlert = 4,
            SoftwareInstallAlert = 5,
            SoftwareUninstallAlert = 6,
            SoftwareUpdateAlert = 7
        };
        public enum eTrialNag
        {
            FreeTrialOver = 0,
            BeforeExit = 1,
            UnlockProVersion = 2,
            FreeTrialOverJunk = 3,
            FreeTrialOverTemp = 4,
            FreeTrialOverRCP = 5,
            FreeTrialOverRB = 6,
            FreeTrialOverMalware = 7,
            FreeTrialOverIdentity = 8,
            PlanExpired = 9,
        };
        public struct jldi
        {
            public Aldk FldP;
            public Aldk ylde;
            public Aldk Ildr;
            public Aldk Fldx;
            public Aldk XldB;
        }
    }
}
namespace NaHp
{
    public class EaHK : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, IStyleConnector
    {
        public System.Windows.Window oaHx;
        public EkV.UkO qaHB;
        public static List<Na2X.Ya2N> EaH4;
        Xrk.Fr0[] driverItems;
        public static bool UaHf;
        uaHM.aaHF backupTree;
        internal System.Windows.Controls.TextBlock txtRestoreDriverHeader;
        internal System.Windows.Controls.TextBlock txtLocation;
        internal System.Windows.Controls.TreeView treeView1;
        public System.Windows.Controls.Grid grdRestoreDetails;
        internal System.Windows.Controls.Label lblBackupLoc;
        internal System.Windows.Controls.TextBlock lblBackupLocPath;
        internal System.Windows.Controls.Label lblBackupDate;
        internal System.Windows.Controls.Label lblBackupDateVal;
        internal System.Windows.Controls.Label lblBackupTime;
        internal System.Windows.Controls.Label lblBackupTimeVal;
        public EaHK(Window owner)
        {
            qaHB = new EkV.UkO();
            driverItems = null;
            backupTree = new uaHM.aaHF("", null, "", 0, 0, new bool?(false), false, false, 0, null, false);
            try
            {
                this.InitializeComponent();
                LoadIniStrings();
                this.oaHx = owner;
            }
            catch (Exception ex)
            {
                qaHB.xkT("UCDriverRestore() | Exception - ", ex.Message);
            }
        }
        void LoadIniStrings()
        {
            try
            {
                txtRestoreDriverHeader.Text = klkx.Hlkr.LoadString("IDS_RESCUE_CENTER_DRIVER_RESTORE_HEADER");
                txtLocation.Text = klkx.Hlkr.LoadString("IDS_DRIVER_BACKUP_FOLDER");
                lblBackupLoc.Content = klkx.Hlkr.LoadString("IDS_STR_BACKUP_LOCATION");
                lblBackupDate.Content = klkx.Hlkr.LoadString("IDS_STR_BACKUP_DATE");
                lblBackupTime.Content = klkx.Hlkr.LoadString("IDS_STR_BACKUP_TIME");
                return;
            }
            catch (Exception ex)
            {
                qaHB.xkT("LoadIniStrings() | Exception - ", ex.Message);
            }
        }
        public void CaH8()
        {
            try
            {
                EaH4 = new List<Na2X.Ya2N>();
                if (Zenvobex.Lard.za58.Va9N == null)
                {
                    Zenvobex.Lard.za58.Va9N = new ia7G.fa7S();
                }
                Zenvobex.Lard.za58.Va9N.Ja79(null, null);
                vaHD();
                return;
            }
            catch (Exception ex)
            {
                qaHB.xkT("UCDriverBackup | loadDrivers() | Exception - ", ex.Message);
            }
        }
        public void vaHD()
        {
            try
            {
                backupTree.GaHg();
                Zenvobex.Lard.raxE(new System.Action(SetTree));
                return;
            }
            catch (Exception ex)
            {
                qaHB.xkT("UCDriverRestore | loadTVData() | Exception - ", ex.Message);
            }
        }
        private void UCDriverRestore_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }
        void chkMain_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                uaHM.aaHF node = (uaHM.aaHF)((FrameworkElement)e.Source).DataContext;
                bool? wasChecked = node.IsChecked;
                string location = node.Location;
                Zenvobex.Lard.raxE(new System.Action(() =>
                {
                    EaH4.ForEach((Na2X.Ya2N driver) =>
                    {
                        if (driver.Ga2J() == location && (wasChecked == false || !wasChecked.HasValue))
                        {
                            driver.ua2O(true);
                        }
                        else
                        {
                            driver.ua2O(false);
                        }
                    });
                }));
                this.UnCheckAllOther(node);
                bool hasNoChildren = node.Children.Count == 0;
                if (hasNoChildren)
                {
                    node.daHc(node, node.oaHj());
                }
                bool? checkedState = wasChecked;
                if (checkedState.GetValueOrDefault() == false && checkedState != null)
                {
                    node.IsChecked = true;
                    foreach (uaHM.aaHF child in node.Children)
                    {
                        child.IsChecked = true;
                    }
                }
                else
                {
                    checkedState = wasChecked;
                    if (checkedState.GetValueOrDefault() == true && checkedState != null)
                    {
                        node.IsChecked = false;
                        foreach (uaHM.aaHF child in node.Children)
                        {
                            child.IsChecked = false;
                        }
                    }
                    else
                    {
                        node.IsChecked = false;
                        foreach (uaHM.aaHF child in node.Children)
                        {
                            child.IsChecked = false;
                        }
                    }
                }
                this.eaH0();
            }
            catch (Exception ex)
            {
                qaHB.xkT("UCDriverRestore | chkMain_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }
        public void eaH0()
        {
            try
            {
                Zenvobex.Lard.raxE(new System.Action(this.RefreshTreeView));
            }
            catch (Exception e)
            {
                this.qaHB.xkT("UCDriverRestore | RefreshList() | Exception - ", e.Message);
            }
        }
        void UnCheckAllOther(uaHM.aaHF node)
        {
            try
            {
                backupTree.iaLp.ForEach((uaHM.aaHF item) => item.IsChecked = false);
                this.eaH0();
            }
            catch (Exception ex)
            {
                qaHB.xkT("UCDriverRestore | UnCheckAllOther() | Exception - ", ex.Message);
            }
        }
        void treeViewItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Zenvobex.Lard.raxE(new System.Action(() =>
                {
                    uaHM.aaHF node = ((FrameworkElement)sender).DataContext as uaHM.aaHF;
                    if (node != null)
                    {
                        this.updateLocationDetails(node);
                    }
                }));
            }
            catch (Exception ex)
            {
                this.qaHB.xkT("UCDriverRestore | treeViewItem_MouseLeftButtonUp() | Exception - ", ex.Message);
            }
        }
        void updateLocationDetails(uaHM.aaHF node)
        {
            try
            {
                string[] nameParts = node.Name.Split(' ');
                if (nameParts.Length >= 2)
                {
                    lblBackupLocPath.Text = Path.GetDirectoryName(node.Location);
                    this.lblBackupLocPath.ToolTip = Path.GetDirectoryName(node.Location);
                    this.lblBackupDateVal.Content = nameParts.First();
                    this.lblBackupTimeVal.Content = nameParts[1];
                }
            }
            catch (Exception ex)
            {
                this.qaHB.xkT("UCDriverRestore | updateLocationDetails() | Exception - ", ex.Message);
            }
        }
        void treeView1_Selected(object sender, RoutedEventArgs e)
        {

        }
        void ImgDeleteRestore_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                uaHM.aaHF backup = (uaHM.aaHF)((FrameworkElement)sender).DataContext;
                if (System.IO.File.Exists(backup.Location))
                {
                    if (Zenvobex.Lard.za58.YayF(this.oaHx, string.Format(klkx.Hlkr.LoadString("IDS_DELETE_BACKUP_CONFIRM"), Path.GetFileName(backup.Location)), true, false))
                    {
                        System.IO.File.Delete(backup.Location);
                        this.backupTree.iaLp.Remove(backup);
                        EaH4.RemoveAll((Na2X.Ya2N driver) => driver.Ga2J() == backup.Location);
                        this.eaH0();
                    }
                }
            }
            catch (Exception exception)
            {
                this.qaHB.xkT("UCDriverRestore | ImgDeleteRestore_MouseLeftButtonDown() | Exception - ", exception.Message);
            }
        }
        private bool contentLoaded;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this.contentLoaded)
            {
                return;
            }
            this.contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/DrariVo;component/usercontrols/ucdriverrestore.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((EaHK)(target)).Loaded += new System.Windows.RoutedEventHandler(this.UCDriverRestore_Loaded);
                    return;
                case 2:

                    break;
                case 3:

                    break;
                case 4:

                    break;
                case 5:
                    this.txtRestoreDriverHeader = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 6:
                    this.txtLocation = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 7:
                    this.treeView1 = ((System.Windows.Controls.TreeView)(target));

                    this.treeView1.AddHandler(System.Windows.Controls.TreeViewItem.SelectedEvent, new System.Windows.RoutedEventHandler(this.treeView1_Selected));
                    return;
                case 8:
                    this.grdRestoreDetails = ((System.Windows.Controls.Grid)(target));
                    return;
                case 9:
                    this.lblBackupLoc = ((System.Windows.Controls.Label)(target));
                    return;
                case 10:
                    this.lblBackupLocPath = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 11:
                    this.lblBackupDate = ((System.Windows.Controls.Label)(target));
                    return;
                case 12:
                    this.lblBackupDateVal = ((System.Windows.Controls.Label)(target));
                    return;
                case 13:
                    this.lblBackupTime = ((System.Windows.Controls.Label)(target));
                    return;
                case 14:
                    this.lblBackupTimeVal = ((System.Windows.Controls.Label)(target));
                    return;
            }
            this.contentLoaded = true;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 2:

                    System.Windows.EventSetter eventSetter = new System.Windows.EventSetter();
                    eventSetter.Event = System.Windows.UIElement.MouseLeftButtonUpEvent;
                    eventSetter.Handler = new System.Windows.Input.MouseButtonEventHandler(this.treeViewItem_MouseLeftButtonUp);
                    ((System.Windows.Style)(target)).Setters.Add(eventSetter);
                    break;
                case 3:
                    ((System.Windows.Controls.CheckBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.chkMain_PreviewMouseLeftButtonDown);
                    break;
                case 4:
                    ((System.Windows.Controls.Image)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ImgDeleteRestore_MouseLeftButtonDown);
                    break;
            }
        }
        private void SetTree()
        {
            try
            {
                if (this.treeView1 != null && this.treeView1.Items.Count > 0)
                {
                    this.treeView1.ItemsSource = null;
                }
                if (this.backupTree.iaLp != null && this.backupTree.iaLp.Count > 0)
                {
                    this.backupTree.iaLp.ForEach((u) => u.IsExpanded = false);
                    this.treeView1.ItemsSource = this.backupTree.iaLp;
                    if (!EaHK.UaHf)
                    {
                        uaHM.aaHF firstNode = (uaHM.aaHF)this.treeView1.Items[0];
                        if (firstNode != null)
                        {
                            firstNode.IsSelected = true;
                            treeView1.Items.Refresh();
                            this.updateLocationDetails(firstNode);
                        }
                        this.grdRestoreDetails.Visibility = System.Windows.Visibility.Visible;
                        return;
                    }
                    this.grdRestoreDetails.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                di2.ciu.IiH("SetTree()| cTreeViewModel: " + ex.Message);
            }
        }
        private void RefreshTreeView()
        {
            this.treeView1.Items.Refresh();
            if (this.backupTree.iaLp.Count > 0)
            {
                if (EaH4.Where((Na2X.Ya2N driver) => driver.va2A() == true).Count() > 0)
                {
                    Zenvobex.Lard.za58.fa9E.btnDriverBackupRestore.IsEnabled = true;
                    return;
                }
                Zenvobex.Lard.za58.fa9E.btnDriverBackupRestore.IsEnabled = false;
                return;
            }
            else
            {
                this.grdRestoreDetails.Visibility = System.Windows.Visibility.Collapsed;
                Zenvobex.Lard.za58.fa9E.btnDriverBackupRestore.IsEnabled = false;
                this.vaHD();
            }
        }
    }
}
