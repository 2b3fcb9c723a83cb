using hPGs;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BPsQ
{
    /// <summary>
    ///     Interaction logic for WindowsAuthentication.xaml
    /// </summary>
    public partial class UPsc : Window
    {
        public Window gP4q;

        public UPsc(Window owner)
        {
            InitializeComponent();

            gP4q = owner;
            tbUserDomainName.Text = tbDomain.Text = Environment.UserDomainName + "\\" + Environment.UserName;
            // DisplayName can be empty for local accounts; the next check falls back to the logon
            // name.
            tbUserDisplayName.Text = tbUserName.Text = System.DirectoryServices.AccountManagement.UserPrincipal.Current.DisplayName;

            if (string.IsNullOrEmpty(tbUserName.Text))
              tbUserDisplayName.Text = tbUserName.Text = Environment.UserName;

            tbDifferentuser.Text = BPGj.LoadString("IDS_WINDOW_AUTHENTICATION_DIFFERENT_ACCOUNT");
            tbheader.Text = BPGj.LoadString("IDS_DU_APP_NAME");
            tbAppName.Text = BPGj.LoadString("IDS_DU_APP_NAME");
            tbAppNameDesc.Text = BPGj.LoadString("IDS_WINDOW_AUTHENTICATION_APP_NAME_DESC");
            tbMoreOption.Text = BPGj.LoadString("IDS_WINDOW_AUTHENTICATION_MORE_CHOICES");
            btnOk.Content = BPGj.LoadString("string8");
            btnCancel.Content = BPGj.LoadString("167");
            tbInccorectPassword.Text = BPGj.LoadString("IDS_WINDOW_AUTHENTICATION_INCORRECT_DETAILS");
            tbInccorectUserName.Text = BPGj.LoadString("IDS_WINDOW_AUTHENTICATION_INCORRECT_DETAILS_USER");

            tbInccorectPassword.Margin = new Thickness(0, -20, 45, 0);
            rwdPass.Height = new GridLength(80);
            rwdDomain.Height = new GridLength(30);
            rwdMoreChoice.Height = new GridLength(30);

            txtPass.Margin = new Thickness(20, 0, 43, 0);
            PassBoxPass.Margin = new Thickness(20, 0, 43, 0);
        }

        [DllImport("advapi32.dll", EntryPoint = "LogonUser", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool uPsz(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        /// <summary>
        /// Handler arguments are never read, so the key handler can call this with nulls.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UP29.vP2g.rPB5(new Action(ValidateCredentials));
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Checks the user name typed into txtUser when the different-account option is chosen,
        /// and otherwise the signed-in Windows account from Environment.
        /// </summary>
        private void ValidateCredentials()
        {
            // Leading and trailing whitespace is removed before the check, so " pw " is tried as
            // "pw".
            string PassPass = PassBoxPass.Password.Trim();

            string UserStr = selectedAccountOption == 1 ? txtUser.Text : Environment.UserName;
            string DomainStr = Environment.UserDomainName;


            pP48 = fP4W(UserStr, PassPass, DomainStr);

            if (pP48 == false)
            {
                // jP4v reports the outcome to whoever opened the window: 0 when it is closed with
                // no attempt, 2 after a failed attempt, and 1 after success. A failure followed by
                // Cancel leaves 2.
                jP4v = 2;

                // In the different-account layout, both error lines are shown. The password box
                // moves down 30 so the user-name error fits above it in the same row.
                if (selectedAccountOption == 1)
                {
                    txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff0000");
                    tbInccorectUserName.Visibility = Visibility.Visible;
                    tbInccorectPassword.Visibility = Visibility.Visible;
                    tbInccorectPassword.Margin = new Thickness(0, 10, 45, 0);

                    txtPass.Margin = new Thickness(20, 30, 43, 0);
                    PassBoxPass.Margin = new Thickness(20, 30, 43, 0);
                    rwdPass.Height = new GridLength(80);
                    rwdDomain.Height = new GridLength(25);
                    rwdMoreChoice.Height = new GridLength(20);

                    tbDomain.Margin = new Thickness(20, 5, 0, 0);
                    tbMoreOption.Margin = new Thickness(20, 5, 0, 0);
                    grdMoreChices.Margin = new Thickness(20, 5, 0, 0);
                }
                else
                {
                    tbInccorectUserName.Visibility = Visibility.Hidden;
                    tbInccorectPassword.Visibility = Visibility.Visible;
                    tbInccorectPassword.Margin = new Thickness(0, -10, 45, 0);
                }

                // Red marks the error. Hovering over an input, or changing options, restores the
                // default #c4c4c4.
                txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff0000");
                PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff0000");


            }
            else
            {
                jP4v = 1;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        public bool fP4W(string userName, string password, string domain)
        {
            try
            {
                // Logon type 2 is LOGON32_LOGON_INTERACTIVE and provider 0 is
                // LOGON32_LOGON_PROVIDER_DEFAULT.
                bool loggedOn = uPsz(userName, domain, password, 2, 0, out IntPtr outToken);

                UP4m.nef(loggedOn ? "Login Successful" : "Login Failed");

                return loggedOn;
            }
            catch (Exception ex)
            {
                // Any exception counts as a failed sign-in, so the caller sees the same result as
                // a wrong password.
                UP4m.gek("Login Exception: ", ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Holds the result of the most recent check; it stays false until one succeeds.
        /// </summary>
        public bool pP48 = false;
        public int jP4v = 0;
        public ieA.yet UP4m = new ieA.yet();

        private void tbMoreOption_MouseDown(object sender, MouseButtonEventArgs e)
        {
            tbInccorectUserName.Visibility = Visibility.Hidden;
            tbInccorectPassword.Visibility = Visibility.Hidden;
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");

            // This flag starts true, matching the XAML where the choices grid is visible and
            // grdMain is 570 high.
            if (moreChoicesVisible == false)
            {
                moreChoicesVisible = true;
                grdMoreChices.Visibility = Visibility.Visible;

                // With SizeToContent="Height", the window follows grdMain: 570 when expanded and
                // 420 when collapsed, a change of 150.
                grdMain.Height = 570;
                Grid.SetRow(grdButtons, 4);

                if (selectedAccountOption == 1)
                {

                    // Re-applies the different-account layout after the toggle. Its arguments are
                    // not read, so nulls are accepted.
                    grdColumn2_MouseDown(null, null);

                    tbDomain.Margin = new Thickness(20, -5, 0, 0);
                    tbMoreOption.Margin = new Thickness(20, -5, 0, 0);
                    grdMoreChices.Margin = new Thickness(20, 5, 0, 0);
                }
            }
            else
            {

                moreChoicesVisible = false;
                grdMoreChices.Visibility = Visibility.Hidden;

                grdMain.Height = 420;
                // Row 3 is the row the hidden choices grid sits in; the buttons take its place.
                Grid.SetRow(grdButtons, 3);

                if (selectedAccountOption == 1)
                {

                    grdColumn2_MouseDown(null, null);

                    tbDomain.Margin = new Thickness(20, -5, 0, 0);
                    tbMoreOption.Margin = new Thickness(20, -5, 0, 0);
                }

            }
        }
        /// <summary>
        /// 0 means no choice yet, 1 means a different account (grdColumn2) and 2 means the current
        /// account (grdColumn1).
        /// </summary>
        private int selectedAccountOption = 0;
        private bool moreChoicesVisible = true;

        private void grdColumn1_MouseEnter(object sender, MouseEventArgs e)
        {
            grdColumn1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#D7EAFF");
            grdColumn2.Background = Brushes.Transparent;
        }

        private void grdColumn2_MouseEnter(object sender, MouseEventArgs e)
        {
            grdColumn1.Background = Brushes.Transparent;
            grdColumn2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#D7EAFF");

        }

        private void grdColumn2_MouseDown(object sender, MouseButtonEventArgs e)
        {

            selectedAccountOption = 1;

            tbInccorectUserName.Visibility = Visibility.Hidden;
            tbInccorectPassword.Visibility = Visibility.Hidden;
            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            grdColumn2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#8ABAE0");

            txtUser.Visibility = Visibility.Visible;
            tbUserName.Visibility = Visibility.Hidden;

            txtPass.Margin = new Thickness(20, 0, 43, 0);
            PassBoxPass.Margin = new Thickness(20, 0, 43, 0);
            // 44 fits the 32-high txtUser plus its 5 + 5 vertical margins.
            rwUserName.Height = new GridLength(44);
        }

        private void grdColumn1_MouseDown(object sender, MouseButtonEventArgs e)
        {

            selectedAccountOption = 2;

            tbInccorectUserName.Visibility = Visibility.Hidden;
            tbInccorectPassword.Visibility = Visibility.Hidden;
            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            grdColumn1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#8ABAE0");

            txtUser.Visibility = Visibility.Hidden;
            tbUserName.Visibility = Visibility.Visible;

            txtPass.Margin = new Thickness(20, 0, 43, 0);
            PassBoxPass.Margin = new Thickness(20, 0, 43, 0);
            // Back to the 30-high row used by the read-only name line.
            rwUserName.Height = new GridLength(30);
        }

        private void btnClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }



        private void Password_MouseLeave(object sender, MouseEventArgs e)
        {
            // With no password entered, txtPass is shown as a placeholder holding the localized
            // label.
            if (PassBoxPass.Password.Length == 0)
            {

                txtPass.Visibility = Visibility.Visible;
                PassBoxPass.Visibility = Visibility.Hidden;
                txtPass.Text = BPGj.LoadString("IDS_IDENTITY_PROTECTOR_COL_PASSWORDS");
            }
            else
            {

                PassBoxPass.Visibility = Visibility.Visible;
                txtPass.Visibility = Visibility.Hidden;

            }
        }

        private void Password_MouseEnter(object sender, MouseEventArgs e)
        {

            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");

            PassBoxPass.Visibility = Visibility.Visible;
            txtPass.Visibility = Visibility.Hidden;

        }

        private void txtUser_MouseEnter(object sender, MouseEventArgs e)
        {

            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");

            if (txtUser.Text.Length == 0 || txtUser.Text == BPGj.LoadString("IDS_IDENTITY_PROTECTOR_COL_USERNAME"))
            {
                txtUser.Text = "";
            }

        }

        private void txtUser_MouseLeave(object sender, MouseEventArgs e)
        {
            if (txtUser.Text.Length == 0)
            {
                txtUser.Text = BPGj.LoadString("IDS_IDENTITY_PROTECTOR_COL_USERNAME");
            }

        }

        private void Password_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // txtPass holds real text only while the password is revealed. Copying it keeps
                // the PasswordBox as the single source read by ValidateCredentials.
                if (txtPass.Visibility == Visibility.Visible && !string.IsNullOrEmpty(txtPass.Text) && txtPass.Text != BPGj.LoadString("IDS_IDENTITY_PROTECTOR_COL_PASSWORDS"))
                {
                    PassBoxPass.Password = txtPass.Text;
                }
                else
                {
                    // Clears the placeholder and moves focus, so further typing goes into the
                    // masked box.
                    txtPass.Text = "";
                    PassBoxPass.Visibility = Visibility.Visible;
                    txtPass.Visibility = Visibility.Hidden;
                    PassBoxPass.Focus();
                }

                // KeyDown fires before the key's character is added, so this length excludes the
                // current keystroke. Enter in an empty box therefore does nothing.
                if (PassBoxPass.Password.Length > 0)
                {
                    imgHidePass.Visibility = Visibility.Visible;

                    // Pressing enter key by default.
                    if (e.Key == Key.Return)
                    {
                        btnOk_Click(null, null);
                    }
                }
                else
                {
                    imgHidePass.Visibility = Visibility.Hidden;
                    docImgShowPass.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception)
            {

            }
        }

        private void imgHidePass_MouseDown(object sender, MouseButtonEventArgs e)
        {
            txtPass.Text = "";
            // Shows the password as plain text in txtPass. Mouse-up on either icon runs
            // ShowPass_PreviewMouseUp, which masks it again.
            txtPass.Text = PassBoxPass.Password;
            txtPass.Visibility = Visibility.Visible;
            PassBoxPass.Visibility = Visibility.Hidden;
            imgHidePass.Visibility = Visibility.Hidden;
            docImgShowPass.Visibility = Visibility.Visible;
        }

        private void ShowPass_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {

            // Returns to the masked box. PassBoxPass already holds the current value, since edits
            // in txtPass are copied into it on each key.
            txtPass.Visibility = Visibility.Hidden;
            PassBoxPass.Visibility = Visibility.Visible;
            imgHidePass.Visibility = Visibility.Visible;
            docImgShowPass.Visibility = Visibility.Hidden;
        }

        private void ShowPass_PreviewMouseMove(object sender, MouseEventArgs e)
        {
        }
    }
}
