/*
 * A modal dialog for entering a registry exclusion. Construction loads the localized captions and
 * fills the hive combo box with three root keys, selecting the first. Clicking Add checks that a
 * path was typed and, if so, closes with DialogResult true. Cancel closes without setting it, so
 * ShowDialog returns false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;


namespace Exclusions
{
    /// <summary>
    /// Interaction logic for addexclusion.xaml
    /// </summary>
    public partial class AddExclusion : Window
    {
        static AddExclusion()
        {
            gSXj.kSXC.BSXE();
        }

        public AddExclusion()
        {
            oSwT.HSwG.mSjp();
            InitializeComponent();
            // Runs after InitializeComponent because SetFonts and RegistryLocation_Combobox write
            // to controls that exist only once the XAML has been loaded.
            AddItems();
        }

        /// <summary>
        /// Add Items to list
        /// Add Initial Values to addexclusion list
        /// </summary>
        private void AddItems()
        {
            try
            {
                // Setting Languages
                SetFonts();
                RegistryLocation_Combobox();
            }
            catch (Exception)
            {

            }
        }

        //Setting the texts based on the language
        private void SetFonts()
        {
            try
            {
                lblRegistryLocation.Content = vqdk.IqdW.LoadString("STR_Msg_Exclude_RegistryLocation");
                lblRegistryPath.Content = vqdk.IqdW.LoadString("STR_MSG_Exclude_RegistryPath");
                btnExclusionAdd.Content = vqdk.IqdW.LoadString("STR_MSG_Exclude_Add");
                btnExclusionCancel.Content = vqdk.IqdW.LoadString("167");
                tbAddExclusion.Text = vqdk.IqdW.LoadString("STR_MSG_Exclusion_Add_To_Exclusion");
            }
            catch (Exception)
            {

            }
        }
        private void RegistryLocation_Combobox()
        {
            try
            {
                cboRegistryLocation.Items.Add("HKEY_CLASSES_ROOT");
                cboRegistryLocation.Items.Add("HKEY_CURRENT_USER");
                cboRegistryLocation.Items.Add("HKEY_LOCAL_MACHINE");
                // Index 0 preselects HKEY_CLASSES_ROOT, so the combo box's Text is non-empty by
                // default and the hive check in the Add handler passes unless the selection is
                // cleared.
                cboRegistryLocation.SelectedIndex = 0;
            }
            catch (Exception)
            {

            }
        }
        private void Button_Close(object sender, RoutedEventArgs e)
        {
            Close();
        }


        /// <summary>
        /// event triggered on click on Add button in manual exclusion window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_exclusionAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Trim makes a path of only spaces count as empty. The localized error label is
                // then shown and the dialog stays open.
                if (string.IsNullOrEmpty(tbRegistryPath.Text.Trim()))
                {
                    lblErrorMsg.Content = vqdk.IqdW.LoadString("STR_MSG_Err_ExcludeRegistryPath");
                    lblErrorMsg.Visibility = Visibility.Visible;
                    return;
                }

                // With no hive chosen, the dialog stays open and no message is shown.
                if (string.IsNullOrEmpty(cboRegistryLocation.Text))
                {
                    return;
                }

                // Setting DialogResult makes ShowDialog return true, which is how the caller tells
                // Add apart from Cancel or the window's own close.
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception)
            {

            }
        }

    }
}
