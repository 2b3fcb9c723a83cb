/*
 * Dialog that collects a registry root and path and adds the combined entry to a stored exclusion
 * list, turning away empty or already listed entries. The constructor loads localized labels and
 * fills the root combo box. On Add, the path gets a leading backslash if it lacks one and is
 * joined to the chosen root. The result is checked against the list returned by kP3j.tP3n.VP3S
 * and, if new, written with vP3H before the window closes. LoadForm, SetText,
 * FillRegistryLocations and the Add handler swallow exceptions silently, so a failure leaves the
 * dialog open with no message.
 */
using KPeD;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DrariVo
{
    public partial class AddExclusion : Window
    {
        #region Constructor
        public AddExclusion()
        {
            InitializeComponent();
            LoadForm();            
        }
        #endregion

        #region Methods
        private void LoadForm()
        {
            try
            {
                SetText();
                FillRegistryLocations();
            }
            catch (Exception) { }
        }

        private void SetText()
        {
            try
            {
                lblRegistryLocation.Content = hPGs.BPGj.LoadString("STR_Msg_Exclude_RegistryLocation");
                lblRegistryPath.Content = hPGs.BPGj.LoadString("STR_MSG_Exclude_RegistryPath");
                btnExclusionAdd.Content = hPGs.BPGj.LoadString("STR_MSG_Exclude_Add");
                tbAddExclusion.Text = hPGs.BPGj.LoadString("STR_MSG_Exclusion_Add_To_Exclusion");
                
            }
            catch (Exception) { }
        }

        private void FillRegistryLocations()
        {
            try
            {
                cboRegistryLocation.Items.Add("HKEY_CLASSES_ROOT");
                cboRegistryLocation.Items.Add("HKEY_CURRENT_USER");
                cboRegistryLocation.Items.Add("HKEY_LOCAL_MACHINE");
                // Selecting index 0 means the combo box starts on HKEY_CLASSES_ROOT, so its Text
                // is never empty unless filling failed.
                cboRegistryLocation.SelectedIndex = 0;
            }
            catch (Exception) { }
        }
        #endregion

        #region Events
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnExclusionAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A path of only spaces counts as empty here, so it shows the error label instead
                // of adding an entry.
                if (String.IsNullOrEmpty(tbRegistryPath.Text.Trim()))
                {
                    lblErrorMsg.Content = hPGs.BPGj.LoadString("STR_MSG_Err_ExcludeRegistryPath");
                    lblErrorMsg.Visibility = Visibility.Visible;
                }
                else if (!String.IsNullOrEmpty(cboRegistryLocation.Text))
                {
                    string registryPath = tbRegistryPath.Text;
                    // For example, "Software\X" becomes "\Software\X", which joins with the root
                    // as "HKEY_CURRENT_USER\Software\X".
                    if (!registryPath.StartsWith("\\"))
                        registryPath = "\\" + registryPath;
                    string[] strReg = null;
                    kP3j.tP3n.VP3S(KPeD.zPeL.qPec, KPeD.zPeL.IPeQ, out strReg);
                    if (strReg != null)
                    {
                        // Both sides are lowercased, so "hkey_current_user\software\x" counts as a
                        // duplicate of "HKEY_CURRENT_USER\Software\X".
                        var results = from i in strReg
                                      where (i.ToLower() == (this.cboRegistryLocation.Text + registryPath).ToLower())
                                      select i;
                        if (results.Count() > 0)
                        {
                            lblErrorMsg.Content = hPGs.BPGj.LoadString("STR_MSG_Exclusion_Duplicate");
                            lblErrorMsg.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    
                    string regLocationPath = cboRegistryLocation.Text + registryPath;
                    regLocationPath = regLocationPath.Replace("\\", "\\");
                    // Only the new entry is passed, as a one-element array with a count of 1.
                    kP3j.tP3n.vP3H(KPeD.zPeL.qPec, KPeD.zPeL.IPeQ, new string[] { regLocationPath }, 1);
                    Close();
                }
            }
            catch (Exception) { }
        }
        #endregion
    }
}
