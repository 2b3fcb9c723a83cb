/*
 * A dialog that adds one registry path to an exclusion list kept through RcpNativeMethods. The
 * user picks one of three hive prefixes and types a path. On Add, an empty path is rejected, the
 * current list is read with TQpp, and a combined hive and path that already appears is refused.
 * Otherwise the entry is written with XQpo and the window closes. Both native calls take the same
 * two builders, made from cqVA.pqVB.GqUe() and wCA.pCB().GetDataPath(). Each step swallows
 * exceptions, so a failure during Add leaves the dialog open with no message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using RegistryCleanerInterop;
using System.Windows;
using System.Windows.Controls;

namespace DrariVo.UI
{
    public partial class OptDontClean : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        public OptDontClean()
        {
            IEJ6.jEJB.PE0K();
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            try
            {
                // LoadLanguage catches its own errors, so a missing string does not stop the hive
                // list from being filled.
                LoadLanguage();
                FillRegistryLocations();
            }
            catch (Exception)
            {
            }
        }

        private void LoadLanguage()
        {
            try
            {
                lblRegistryLocation.Content = vqdk.IqdW.LoadString("STR_Msg_Exclude_RegistryLocation");
                lblRegistryPath.Content = vqdk.IqdW.LoadString("STR_MSG_Exclude_RegistryPath");
                btnExclusionAdd.Content = vqdk.IqdW.LoadString("STR_MSG_Exclude_Add");
                tbAddExclusion.Text = vqdk.IqdW.LoadString("STR_MSG_Exclusion_Add_To_Exclusion");
            }
            catch (Exception)
            {
            }
        }

        private void FillRegistryLocations()
        {
            try
            {
                // Each hive ends in a backslash so a typed path can be appended directly.
                cboRegistryLocation.Items.Add("HKEY_LOCAL_MACHINE\\");
                cboRegistryLocation.Items.Add("HKEY_CURRENT_USER\\");
                cboRegistryLocation.Items.Add("HKEY_CLASSES_ROOT\\");
                // Preselecting the first hive means the empty-location check in the Add handler
                // normally passes.
                cboRegistryLocation.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void BtnExclusionAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A whitespace-only path counts as empty and shows an error, but the untrimmed
                // text is what gets stored later.
                if (string.IsNullOrEmpty(tbRegistryPath.Text.Trim()))
                {
                    lblErrorMsg.Content = vqdk.IqdW.LoadString("STR_MSG_Err_ExcludeRegistryPath");
                    lblErrorMsg.Visibility = Visibility.Visible;
                    return;
                }
                // A missing hive returns with no message shown.
                if (string.IsNullOrEmpty(cboRegistryLocation.Text))
                {
                    return;
                }

                string registryPath = tbRegistryPath.Text;

                // A leading backslash is dropped so hive and path join cleanly, e.g.
                // "HKEY_CURRENT_USER\" + "Software" gives "HKEY_CURRENT_USER\Software".
                if (registryPath.StartsWith(@"\"))
                {
                    registryPath = registryPath.TrimStart('\\');
                }

                string[] registryKeyValues = null;

                // The existing exclusions come back through the out array; if it stays null, the
                // duplicate check is skipped and the path is added.
                RcpNativeMethods.TQpp(new StringBuilder(cqVA.pqVB.GqUe()), new StringBuilder(new wCA.pCB().GetDataPath()), out registryKeyValues);

                if (registryKeyValues != null)
                {
                    // Matching ignores case, so "hkey_current_user\software" counts as a duplicate
                    // of "HKEY_CURRENT_USER\Software".
                    IEnumerable<string> NewRegistryKeys = from i in registryKeyValues where i.ToLower() == (cboRegistryLocation.Text + registryPath).ToLower() select i;

                    if (NewRegistryKeys.Count() > 0)
                    {
                        lblErrorMsg.Content = vqdk.IqdW.LoadString("STR_MSG_Exclusion_Duplicate");
                        lblErrorMsg.Visibility = Visibility.Visible;
                        return;
                    }
                }

                string regPath = cboRegistryLocation.Text + registryPath;
                // Forward slashes become backslashes, e.g. "Software/Vendor" under the first hive
                // is stored as "HKEY_LOCAL_MACHINE\Software\Vendor".
                regPath = regPath.Replace("/", @"\");

                // Passes a one-element array with a count of 1; the window closes only after this
                // call returns.
                RcpNativeMethods.XQpo(new StringBuilder(cqVA.pqVB.GqUe()), new StringBuilder(new wCA.pCB().GetDataPath()), new string[] { regPath }, 1);

                Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
