/*
 * Shows a WPF prompt that asks the user to confirm a Windows password, either for the current
 * session account or for another account name typed into the dialog, and checks it with the Win32
 * LogonUser call. The OK button, or Enter in the password field, hands Authenticate to
 * i6kl.MainWindow.W6XH. Authenticate reads the PasswordBox, picks the account name from
 * accountChoice and calls ValidateCredentials. It then stores the outcome in IsAuthenticated and
 * AuthenticationResult, closing the window on success or restyling the form on failure. The other
 * handlers switch between current and other account, expand or collapse the extra choices, and
 * keep a plain TextBox (txtPass) and a PasswordBox (PassBoxPass) in step so the password can be
 * shown as placeholder text, masked or revealed.
 */
using JdY;
using System;
using System.DirectoryServices.AccountManagement;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using vqdk;

namespace DrariVo.Forms
{
    public partial class WindowsAuthentication : Window
    {
        /// <summary>
        /// True only while the most recent ValidateCredentials call succeeded; the constructor
        /// starts it at false.
        /// </summary>
        public bool IsAuthenticated;
        /// <summary>
        /// 0 until an attempt is made, 1 after a successful attempt and 2 after a failed one; a
        /// Cancel or close after a failure leaves it at 2.
        /// </summary>
        public int AuthenticationResult;
        public Window ParentWindow;
        public RdI Logger;

        /// <summary>
        /// Starts true, so the first click on the more-choices text collapses that section rather
        /// than opening it.
        /// </summary>
        private bool moreChoicesExpanded;
        /// <summary>
        /// 0 at start, 1 after the other-account column is clicked and 2 after the current-account
        /// column is clicked; only 1 makes Authenticate use the typed user name, so 0 and 2 both
        /// check the session user.
        /// </summary>
        private int accountChoice;

        /// <summary>
        /// Static constructor, so its single call runs once, before the first use of this type.
        /// </summary>
        static WindowsAuthentication()
        {
            gSXj.kSXC.BSXE();
        }

        public WindowsAuthentication(Window owner)
        {
            oSwT.HSwG.mSjp();
            IsAuthenticated = false;
            AuthenticationResult = 0;
            Logger = new RdI();
            moreChoicesExpanded = true;
            accountChoice = 0;
            InitializeComponent();
            ParentWindow = owner;
            tbUserDomainName.Text = tbDomain.Text = Environment.UserDomainName + "\\" + Environment.UserName;
            // DisplayName may be null or empty, so the next line falls back to the plain session
            // user name for both labels.
            tbUserDisplayName.Text = tbUserName.Text = UserPrincipal.Current.DisplayName;
            if (string.IsNullOrEmpty(tbUserName.Text)) tbUserDisplayName.Text = tbUserName.Text = Environment.UserName;
            tbDifferentuser.Text = IqdW.LoadString("IDS_WINDOW_AUTHENTICATION_DIFFERENT_ACCOUNT");
            tbheader.Text = tbAppName.Text = IqdW.LoadString("IDS_DU_APP_NAME");
            tbAppNameDesc.Text = IqdW.LoadString("IDS_WINDOW_AUTHENTICATION_APP_NAME_DESC");
            tbMoreOption.Text = IqdW.LoadString("IDS_WINDOW_AUTHENTICATION_MORE_CHOICES");
            btnOk.Content = IqdW.LoadString("string8");
            btnCancel.Content = IqdW.LoadString("167");
            tbInccorectPassword.Text = IqdW.LoadString("IDS_WINDOW_AUTHENTICATION_INCORRECT_DETAILS");
            tbInccorectUserName.Text = IqdW.LoadString("IDS_WINDOW_AUTHENTICATION_INCORRECT_DETAILS_USER");
            // These starting margins and row heights match the current-account view with no error
            // shown; Authenticate changes the same values when it reports a failure.
            tbInccorectPassword.Margin = new Thickness(0, -20, 45, 0);
            rwdPass.Height = new GridLength(80);
            rwdDomain.Height = new GridLength(30);
            rwdMoreChoice.Height = new GridLength(30);
            txtPass.Margin = new Thickness(20, 0, 43, 0);
            PassBoxPass.Margin = new Thickness(20, 0, 43, 0);
        }

        /// <summary>
        /// ValidateCredentials passes logon type 2 (interactive) and provider 0 (default), and the
        /// logon token comes back through the out parameter.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "LogonUser", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool LogonUser(string userName, string domain, string password, int logonType, int logonProvider, out IntPtr token);

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Authenticate is passed as a delegate rather than called directly; any exception
                // thrown here is swallowed, so the dialog stays open with no message.
                i6kl.MainWindow.W6XH(Authenticate);
            }
            catch (Exception) { }
        }

        public bool ValidateCredentials(string userName, string password, string domain)
        {
            try
            {
                // A wrong name or password makes LogonUser return false, not throw; only
                // exceptions from the call itself reach the catch below.
                var success = LogonUser(userName, domain, password, 2, 0, out var token);
                Logger.cV6(success ? "Login Successful" : "Login Failed");
                return success;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as a failed login, so Authenticate treats
                // them like a wrong password.
                Logger.wV9("Login Exception: ", $"{ex}");
                return false;
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TbMoreOption_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Toggling the section first clears any error markers and restores the grey borders,
            // so a red error state does not carry over into the new layout.
            tbInccorectUserName.Visibility = tbInccorectPassword.Visibility = Visibility.Collapsed;
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");

            if (!moreChoicesExpanded)
            {
                moreChoicesExpanded = true;
                grdMoreChices.Visibility = Visibility.Visible;
                // Expanded layout is a 570-high main grid with the buttons moved to row 4, below
                // the extra choices; the collapsed layout uses 420 and row 3.
                grdMain.Height = 570;
                Grid.SetRow(grdButtons, 4);
                if (accountChoice == 1)
                {
                    // Re-runs the other-account handler to reapply its editable username field,
                    // row height and highlight after the layout change; that handler ignores its
                    // arguments, so nulls are accepted.
                    GrdColumn2_MouseDown(null, null);
                    tbDomain.Margin = new Thickness(20, -5, 0, 0);
                    tbMoreOption.Margin = new Thickness(20, -5, 0, 0);
                    grdMoreChices.Margin = new Thickness(20, 5, 0, 0);
                }
            }
            else
            {
                moreChoicesExpanded = false;
                grdMoreChices.Visibility = Visibility.Collapsed;
                grdMain.Height = 420;
                Grid.SetRow(grdButtons, 3);
                if (accountChoice == 1)
                {
                    GrdColumn2_MouseDown(null, null);
                    tbDomain.Margin = new Thickness(20, -5, 0, 0);
                    tbMoreOption.Margin = new Thickness(20, -5, 0, 0);
                }
            }
        }

        /// <summary>
        /// Hover highlight only; it overwrites the selected-column colour set by the MouseDown
        /// handlers, and the other column becomes transparent.
        /// </summary>
        private void GrdColumn1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            grdColumn1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#D7EAFF");
            grdColumn2.Background = Brushes.Transparent;
        }

        private void GrdColumn2_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            grdColumn1.Background = Brushes.Transparent;
            grdColumn2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#D7EAFF");
        }

        private void GrdColumn2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Other-account mode shows the editable txtUser in place of the read-only name label
            // and grows the username row from 30 to 44 to fit the text box.
            accountChoice = 1;
            tbInccorectUserName.Visibility = tbInccorectPassword.Visibility = Visibility.Collapsed;
            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            grdColumn2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#8ABAE0");
            txtUser.Visibility = Visibility.Visible;
            tbUserName.Visibility = Visibility.Collapsed;
            txtPass.Margin = new Thickness(20, 0, 43, 0);
            PassBoxPass.Margin = new Thickness(20, 0, 43, 0);
            rwUserName.Height = new GridLength(44);
        }

        private void GrdColumn1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Current-account mode mirrors GrdColumn2_MouseDown: it hides txtUser, shows the
            // session name label and shrinks the username row back to 30.
            accountChoice = 2;
            tbInccorectUserName.Visibility = tbInccorectPassword.Visibility = Visibility.Collapsed;
            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            grdColumn1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#8ABAE0");
            txtUser.Visibility = Visibility.Collapsed;
            tbUserName.Visibility = Visibility.Visible;
            txtPass.Margin = new Thickness(20, 0, 43, 0);
            PassBoxPass.Margin = new Thickness(20, 0, 43, 0);
            rwUserName.Height = new GridLength(30);
        }

        private void BtnClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets IsAuthenticated and AuthenticationResult. On failure AuthenticationResult becomes 2
        /// and the window stays open with error styling. On success it becomes 1 and the window
        /// closes. The account name is the typed one when another account is chosen, otherwise the
        /// current session user; the domain comes from the current Windows session.
        /// </summary>
        private void Authenticate()
        {
            // Trimmed, so leading or trailing spaces never reach LogonUser; the value comes from
            // PassBoxPass, which Password_KeyDown keeps in step when the password is typed into
            // the plain txtPass box.
            var password = PassBoxPass.Password.Trim();
            // Only accountChoice 1 uses the typed name, and the domain is always the session
            // domain, so another account is checked against that same domain.
            var userName = accountChoice == 1 ? txtUser.Text : Environment.UserName;
            var domain = Environment.UserDomainName;
            IsAuthenticated = ValidateCredentials(userName, password, domain);
            if (!IsAuthenticated)
            {
                AuthenticationResult = 2;
                // The other-account error layout shows both the username and password messages, so
                // it moves the password boxes down by 30 and shrinks the domain and more-choice
                // rows to make room.
                if (accountChoice == 1)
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
                    // With the session user only the password can be wrong, so just the password
                    // message is shown.
                    tbInccorectUserName.Visibility = Visibility.Collapsed;
                    tbInccorectPassword.Visibility = Visibility.Visible;
                    tbInccorectPassword.Margin = new Thickness(0, -10, 45, 0);
                }
                txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff0000");
                PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff0000");
            }
            else
            {
                AuthenticationResult = 1;
                // The window closes only on success; after a failure it stays open so the user can
                // try again.
                Close();
            }
        }

        /// <summary>
        /// Hovering clears the error borders and removes the placeholder so the user can type; the
        /// placeholder is recognised by comparing with the localized string, so a real name equal
        /// to that text is also cleared.
        /// </summary>
        private void TxtUser_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            if ((txtUser.Text.Length == 0) || (txtUser.Text == IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_USERNAME")))
                txtUser.Text = "";
        }

        /// <summary>
        /// An empty field gets the placeholder back; that text stays in txtUser, so it becomes the
        /// user name if OK is pressed without typing.
        /// </summary>
        private void TxtUser_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if ((txtUser.Text.Length == 0))
                txtUser.Text = IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_USERNAME");
        }

        /// <summary>
        /// txtPass serves both as the placeholder and as the revealed-password box. When it holds
        /// real text, that text is copied into PassBoxPass; otherwise the placeholder is cleared
        /// and focus moves to the PasswordBox.
        /// </summary>
        private void Password_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if ((!string.IsNullOrEmpty(txtPass.Text)) && (txtPass.Text != IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_PASSWORDS")))
                    PassBoxPass.Password = txtPass.Text;
                else
                {
                    txtPass.Text = "";
                    PassBoxPass.Visibility = Visibility.Visible;
                    txtPass.Visibility = Visibility.Collapsed;
                    PassBoxPass.Focus();
                }
                // The reveal icon appears only once a password exists, and Enter submits through
                // the same path as the OK button.
                if (PassBoxPass.Password.Length > 0)
                {
                    imgHidePass.Visibility = Visibility.Visible;
                    if (e.Key == Key.Return)
                        BtnOk_Click(null, null);
                }
                else
                {
                    imgHidePass.Visibility = Visibility.Collapsed;
                    docImgShowPass.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reveals the password by copying the masked value into the plain text box and swapping
        /// which box is visible.
        /// </summary>
        private void ImgHidePass_MouseDown(object sender, MouseButtonEventArgs e)
        {
            txtPass.Text = "";
            txtPass.Text = PassBoxPass.Password;
            txtPass.Visibility = Visibility.Visible;
            PassBoxPass.Visibility = Visibility.Collapsed;
            imgHidePass.Visibility = Visibility.Collapsed;
            docImgShowPass.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Returns to the masked view; the plain copy left in txtPass is overwritten the next time
        /// the password is revealed.
        /// </summary>
        private void ShowPassword_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            txtPass.Visibility = Visibility.Collapsed;
            PassBoxPass.Visibility = Visibility.Visible;
            imgHidePass.Visibility = Visibility.Visible;
            docImgShowPass.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Hovering always switches to the PasswordBox, so a revealed password is masked again as
        /// soon as the pointer enters.
        /// </summary>
        private void Password_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            PassBoxPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtPass.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            txtUser.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4c4c4");
            PassBoxPass.Visibility = Visibility.Visible;
            txtPass.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// When the pointer leaves with no password typed, txtPass shows the placeholder text;
        /// otherwise the masked box stays visible.
        /// </summary>
        private void Password_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (PassBoxPass.Password.Length == 0)
            {
                txtPass.Visibility = Visibility.Visible;
                PassBoxPass.Visibility = Visibility.Collapsed;
                txtPass.Text = IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_PASSWORDS");
            }
            else
            {
                PassBoxPass.Visibility = Visibility.Visible;
                txtPass.Visibility = Visibility.Collapsed;
            }
        }

        private void ShowPassword_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }
    }
}
