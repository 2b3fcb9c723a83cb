#pragma warning disable 1591

namespace sPpf {
    
    
    public partial class QPpk : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        
        #line 131 "..\..\usercontrols\ucidentityprotector.xaml"
        /// <summary>
        /// Window given to the constructor; every LPH3.EPHJ.RPHs prompt on this screen receives it
        /// as its first argument.
        /// </summary>
        public System.Windows.Window YPg7;
        
        #line default
        #line hidden
        
        
        #line 148 "..\..\usercontrols\ucidentityprotector.xaml"
        public System.Windows.Controls.TextBlock TxtAppHeading;
        
        #line default
        #line hidden
        
        
        #line 149 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.TextBlock AppHeading_Desc;
        
        #line default
        #line hidden
        
        
        #line 156 "..\..\usercontrols\ucidentityprotector.xaml"
        internal FontAwesome.WPF.ImageAwesome scanLoading;
        
        #line default
        #line hidden
        
        
        #line 166 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.TextBlock txtNoItemfound;
        
        #line default
        #line hidden
        
        
        #line 176 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.CheckBox chkSelectAll;
        
        #line default
        #line hidden
        
        
        #line 192 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.CheckBox chkSelectAll_new;
        
        #line default
        #line hidden
        
        
        #line 207 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.TextBlock txtBrowser;
        
        #line default
        #line hidden
        
        
        #line 216 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.TextBlock txtUserName;
        
        #line default
        #line hidden
        
        
        #line 224 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.TextBlock txtPassword;
        
        #line default
        #line hidden
        
        
        #line 232 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.TextBlock txtSeverity;
        
        #line default
        #line hidden
        
        
        #line 243 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.ListView dgIdentyProtectorList;
        
        #line default
        #line hidden
        
        
        #line 314 "..\..\usercontrols\ucidentityprotector.xaml"
        /// <summary>
        /// Filled as inlines, not Text: a count Run in the highlight brush, then a singular or
        /// plural label chosen by whether the count exceeds 1. Setting Text replaces those inlines.
        /// </summary>
        public System.Windows.Controls.TextBlock txtTotalTraces;
        
        #line default
        #line hidden
        
        
        #line 320 "..\..\usercontrols\ucidentityprotector.xaml"
        /// <summary>
        /// Shows the checked-item count through the IDS_STR_SCAN_TRACES_MARKED format. It is reset
        /// to 0 on construction and after each reload.
        /// </summary>
        public System.Windows.Controls.TextBlock txtTotalTracesMarked;
        
        #line default
        #line hidden
        
        
        #line 333 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.Button AIPRescanBtn;
        
        #line default
        #line hidden
        
        
        #line 336 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.Image RescanIcon;
        
        #line default
        #line hidden
        
        
        #line 337 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.TextBlock AIPRescanNowText;
        
        #line default
        #line hidden
        
        
        #line 344 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.Button AIPStopScanBtn;
        
        #line default
        #line hidden
        
        
        #line 347 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.Image StopIcon;
        
        #line default
        #line hidden
        
        
        #line 348 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.TextBlock AIPStopScanText;
        
        #line default
        #line hidden
        
        
        #line 355 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.Button AIPCleanBtn;
        
        #line default
        #line hidden
        
        
        #line 357 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.Image DeleteIcon;
        
        #line default
        #line hidden
        
        
        #line 358 "..\..\usercontrols\ucidentityprotector.xaml"
        internal System.Windows.Controls.TextBlock AIPCleanNowText;
        
        #line default
        #line hidden
        
        /// <summary>
        /// Makes InitializeComponent load the XAML only once per instance.
        /// </summary>
        private bool contentLoaded;
        
        /// <summary>
        /// Called with index -20 (GWL_EXSTYLE) and bit 0x80 (WS_EX_TOOLWINDOW) to keep the Windows
        /// Security prompt off the taskbar.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetWindowLong")]
        public static extern int BPg8(System.IntPtr p0, int p1, int p2);
        
        /// <summary>
        /// The style is read first so the OR keeps the window's other extended-style bits.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetWindowLong")]
        public static extern int gPgq(System.IntPtr p0, int p1);

        /// <summary>
        /// Called with logon type 2 (interactive) and the default provider. A true result means the
        /// typed password matches the current account.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("advapi32.dll", EntryPoint="LogonUser", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        public static extern bool yPg0(string p0, string p1, string p2, int p3, int p4, out System.IntPtr p5);

        #region AutoGenerated
        
        /// <summary>
        /// The list is static, so every instance shares it. It stays null until a load finds at
        /// least one row.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<HP9e.uP9r> bPgH() {
            return identityItems;
        }
        
        /// <summary>
        /// Replacing the list does not rebind the ListView. iPpc assigns ItemsSource after filling
        /// the new one.
        /// </summary>
        public static void TPgo(System.Collections.ObjectModel.ObservableCollection<HP9e.uP9r> a) {
            identityItems = a;
        }
        #endregion AutoGenerated
    }
}

#pragma warning restore 1591
