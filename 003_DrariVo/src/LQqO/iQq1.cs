/*
 * A custom modal message box window with the same call shapes as the standard WPF MessageBox, plus
 * optional DWM blur behind it. Each static Show overload creates a new iQq1 and stores it in the
 * shared _msg field. It then sets the text and caption, may hide some buttons and set an owner,
 * and blocks on ShowDialog. The button and mouse handlers write the outcome into the shared static
 * _result, close the dialog and clear _msg. Show returns _result once ShowDialog returns, and all
 * dialogs share both static fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Input;
using LQqO;


namespace LQqO
{
    /// <summary>
    /// Interaction logic for iQq1.xaml
    /// </summary>

    public partial class iQq1 : Window
    {
        #region variables
        /// <summary>
        /// MakeBlurWin writes _thick with a 2000-unit margin on every side.
        /// </summary>
        private static MARGINS _thick;
        /// <summary>
        /// _msg points at the dialog being shown. SetMessageBoxButton and the close handlers act
        /// through it, so it must be set before either runs.
        /// </summary>
        static iQq1 _msg;

        /// <summary>
        /// All dialogs share _result. The handlers overwrite it, and every Show overload returns
        /// whatever it holds once ShowDialog returns. It starts as No.
        /// </summary>
        static MessageBoxResult _result = MessageBoxResult.No;
        #endregion



        #region Win10 Blur Effect

        /// <summary>
        /// These DWM declarations are private to this class and separate from DwmNativeMethods. The
        /// struct below must keep the field order of the native DWM_BLURBEHIND.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false)]
        static extern void DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS margins);

        [DllImport("dwmapi.dll", PreserveSig = false)]
        static extern bool DwmIsCompositionEnabled();

        /// <summary>
        /// Without PreserveSig = false, this call hands back the native HRESULT as an IntPtr
        /// instead of throwing on failure.
        /// </summary>
        [DllImport("dwmapi.dll")]
        static extern IntPtr DwmEnableBlurBehindWindow(IntPtr hwnd, ref DWM_BLURBEHIND blurBehind);

        [Flags]
        private enum DwmBlurBehindFlags : uint
        {
            DWM_BB_ENABLE = 0x00000001,
            DWM_BB_BLURREGION = 0x00000002,
            DWM_BB_TRANSITIONONMAXIMIZED = 0x00000004
        }
        private struct DWM_BLURBEHIND
        {
            public DwmBlurBehindFlags dwFlags;
            public bool fEnable;
            public IntPtr hRegionBlur;
            public bool fTransitionOnMaximized;
        }
        private struct MARGINS
        {
            internal int Left;
            internal int Right;
            internal int Top;
            internal int Bottom;

            /// <summary>
            /// The int casts truncate toward zero, so 2.7 becomes 2, while the 2000 passed by
            /// MakeBlurWin stays 2000.
            /// </summary>
            internal MARGINS(Thickness th)
            {
                Left = (int)th.Left;
                Right = (int)th.Right;
                Top = (int)th.Top;
                Bottom = (int)th.Bottom;
            }
        }
        #endregion

        #region enums

        public enum MessageBoxType
        {
            ConfirmationWithYesNo = 0,

            ConfirmationWithYesNoCancel = 1,

            Information = 2,

            Error = 3,

            Warning = 4
        }

        /// <summary>
        /// The values follow the numbering of System.Windows.MessageBoxImage, so aliases share a
        /// number: Hand, Stop and Error are all 16, and looking up by value cannot tell them apart.
        /// </summary>
        public enum MessageBoxImage
        {
            None = 0,
            Hand = 16,
            Stop = 16,
            Error = 16,
            Question = 32,
            Exclamation = 48,
            Warning = 48,
            Asterisk = 64,
            Information = 64
        }


        #endregion

        #region public Methods

        /// <summary>
        /// Maps each preset type to a button set and an icon, then delegates to the four-argument
        /// Show, which has no owner. A type value outside the enum shows nothing and returns No at
        /// once.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText,
                                            string caption,
                                            MessageBoxType type)
        {
            switch (type)
            {
                case MessageBoxType.ConfirmationWithYesNo:
                    return Show(messageBoxText,
                                caption,
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Question);

                case MessageBoxType.ConfirmationWithYesNoCancel:
                    return Show(messageBoxText,
                                caption,
                                MessageBoxButton.YesNoCancel,
                                MessageBoxImage.Question);

                case MessageBoxType.Information:
                    return Show(messageBoxText,
                                caption,
                                MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);

                case MessageBoxType.Error:
                    return Show(messageBoxText,
                                caption,
                                MessageBoxButton.OK,
                                MessageBoxImage.Hand);

                case MessageBoxType.Warning:
                    return Show(messageBoxText,
                                caption,
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
                default:
                    return MessageBoxResult.No;
            }
        }
        /// <summary>
        /// Uses hQMj.gQMs.JQSr as the title and never calls SetMessageBoxButton, so button
        /// visibility stays as the markup defines it.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText)
        {
            iQq1 msgBox = new iQq1();
            msgBox.txtMsg.Text = messageBoxText;
            msgBox.MessageTitle.Text = hQMj.gQMs.JQSr;
            _msg = msgBox;
            _msg.Owner = owner;
            _msg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _msg.ShowDialog();

            return _result;
        }
        /// <summary>
        /// Same as the two-argument owner overload, but with an explicit title.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string title)
        {
            iQq1 msgBox = new iQq1();
            msgBox.txtMsg.Text = messageBoxText;
            msgBox.MessageTitle.Text = title;
            _msg = msgBox;
            _msg.Owner = owner;
            _msg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _msg.ShowDialog();

            return _result;
        }

        /// <summary>
        /// Fills in the default caption and goes through the type mapping above.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, MessageBoxType type)
        {
            return Show(messageBoxText, hQMj.gQMs.JQSr, type);
        }

        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, hQMj.gQMs.JQSr, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return Show(messageBoxText, caption, button, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button)
        {
            return Show(owner, messageBoxText, caption, button, MessageBoxImage.None);
        }

        /// <summary>
        /// Shown without an owner, so CenterOwner is not applied and the window uses its own
        /// startup location.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            iQq1 msgBox = new iQq1();
            msgBox.txtMsg.Text = messageBoxText;
            msgBox.MessageTitle.Text = caption;
            _msg = msgBox;
            SetMessageBoxButton(button);
            _msg.ShowDialog();
            return _result;
        }

        /// <summary>
        /// Dims the owner while the dialog is open. A borderless, 70% opaque black window, owned by
        /// the owner and sized like it, is shown first, then the modal dialog. The overlay is
        /// closed after ShowDialog returns. Example: an 800x600 owner gets an 800x600 overlay
        /// centred on it.
        /// </summary>
        public static MessageBoxResult Show(Window windows, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, bool okOnly = false)
        {
            iQq1 msgBox = new iQq1();
            msgBox.txtMsg.Text = messageBoxText;
            msgBox.MessageTitle.Text = caption;
            _msg = msgBox;
            SetMessageBoxButton(button);
            _msg.Owner = windows;
            _msg.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // okOnly only relabels the OK button with the upper-cased localized Ok text; it does
            // not change which buttons are visible.
            if (okOnly)
            {
                _msg.btnOk.Content = HQb2.uQbp.LoadString("Ok").ToUpper();
            }

            Window blackWin = new Window();
            blackWin.ShowInTaskbar = false;
            blackWin.Background = System.Windows.Media.Brushes.Black;
            blackWin.Opacity = 0.7;
            // AllowsTransparency needs WindowStyle.None, which the next line sets before the
            // window is shown.
            blackWin.AllowsTransparency = true;
            blackWin.WindowStyle = WindowStyle.None;
            blackWin.WindowState = WindowState.Normal;
            blackWin.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // Only the size is copied from the owner; the position comes from CenterOwner.
            blackWin.Height = windows.Height;
            blackWin.Width = windows.Width;

            blackWin.Owner = windows;
            blackWin.Show();
            _msg.ShowDialog();


            blackWin.Close();
            blackWin = null;

            // After the overlay closes, the owner is reactivated, put back into the Normal state
            // (leaving a minimized or maximized state) and stripped of any Effect.
            windows.Activate();
            windows.WindowState = WindowState.Normal;
            windows.Focus();
            windows.Effect = null;

            return _result;
        }

        #endregion

        #region private
        /// <summary>
        /// Hides the buttons that are not in the requested set and focuses the least committal one
        /// left: No or Cancel, or OK when it stands alone. It reads _msg, so the caller must assign
        /// that first. Values not listed leave every button as the markup has it.
        /// </summary>
        private static void SetMessageBoxButton(MessageBoxButton button)
        {
            switch (button)
            {
                case MessageBoxButton.OK:
                    _msg.btnCancel.Visibility = Visibility.Hidden;
                    _msg.btnNo.Visibility = Visibility.Hidden;
                    _msg.btnYes.Visibility = Visibility.Hidden;
                    _msg.btnOk.Focus();
                    break;

                case MessageBoxButton.OKCancel:
                    _msg.btnNo.Visibility = Visibility.Hidden;
                    _msg.btnYes.Visibility = Visibility.Hidden;
                    _msg.btnCancel.Focus();
                    break;

                case MessageBoxButton.YesNo:
                    _msg.btnOk.Visibility = Visibility.Hidden;
                    _msg.btnCancel.Visibility = Visibility.Hidden;
                    _msg.btnNo.Focus();
                    break;

                // Yes, No and Cancel stay visible; only OK is hidden.
                case MessageBoxButton.YesNoCancel:
                    _msg.btnOk.Visibility = Visibility.Hidden;
                    _msg.btnCancel.Focus();
                    break;
            }
        }

        /// <summary>
        /// Applies the same blur as MessageBox_Loaded, but to another window. That window must
        /// already have its native handle, because before then WindowInteropHelper.Handle is
        /// IntPtr.Zero and HwndSource.FromHwnd finds no source.
        /// </summary>
        internal static void MakeBlurWin(Window windows)
        {
            // If dwmapi.dll cannot be loaded, the DllNotFoundException is swallowed and the window
            // simply stays unblurred.
            try
            {
                // Without desktop composition the blur cannot apply, so the window is left
                // unchanged.
                if (!DwmIsCompositionEnabled())
                    return;

                Thickness margin = new Thickness(2000);
                _thick = new MARGINS(margin);

                var interopHelper = new System.Windows.Interop.WindowInteropHelper(windows);
                var nhwnd = interopHelper.Handle;

                var mainWindowSrc = System.Windows.Interop.HwndSource.FromHwnd(nhwnd);

                // Both the WPF background and the HwndSource composition target are made
                // transparent so that the DWM blur shows through the client area.
                windows.Background = System.Windows.Media.Brushes.Transparent;
                System.Windows.Interop.HwndSource.FromHwnd(nhwnd).CompositionTarget.BackgroundColor = System.Windows.Media.Colors.Transparent;
                DWM_BLURBEHIND bb = new DWM_BLURBEHIND();

                bb.dwFlags = DwmBlurBehindFlags.DWM_BB_ENABLE;
                bb.fEnable = true;

                // A zero region with only DWM_BB_ENABLE set applies the blur to the whole client
                // area.
                bb.hRegionBlur = IntPtr.Zero;

                IntPtr DwmHandled = DwmEnableBlurBehindWindow(nhwnd, ref bb);

            }
            catch (DllNotFoundException)
            {

            }
        }

        private static void SetIcon(MessageBoxImage msgIcon)
        {
            // Forwards to the instance method on the dialog currently held in _msg.
            _msg.UpdateIcon(msgIcon);
        }

        private void UpdateIcon(MessageBoxImage icon)
        {
            img.Visibility = System.Windows.Visibility.Visible;
        }

        #endregion

        #region Events
        /// <summary>
        /// One Click handler serves all four buttons, and the sender tells which one was pressed.
        /// Any other sender gives None.
        /// </summary>
        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            if (sender == btnOk)
            {
                _result = MessageBoxResult.OK;
            }
            else if (sender == btnYes)
            {
                _result = MessageBoxResult.Yes;
            }
            else if (sender == btnNo)
            {
                _result = MessageBoxResult.No;
            }
            else if (sender == btnCancel)
            {
                _result = MessageBoxResult.Cancel;
            }
            else
            {
                _result = MessageBoxResult.None;
            }

            // While a dialog is open, _msg is the same window as this. Clearing it leaves the next
            // Show to assign a fresh instance.
            _msg.Close();
            _msg = null;

            // Clears the owner's Effect before control returns to the waiting Show call.
            if (Owner != null)
                Owner.Effect = null;
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the named buttons. The labels come
        /// from HQb2.uQbp.LoadString, and only Cancel is upper-cased here.
        /// </summary>
        public iQq1()
        {
            InitializeComponent();

            btnOk.Content = HQb2.uQbp.LoadString("Ok");
            btnYes.Content = HQb2.uQbp.LoadString("Yes");
            btnNo.Content = HQb2.uQbp.LoadString("No");
            string txtCancel = HQb2.uQbp.LoadString("Cancel");
            btnCancel.Content = txtCancel.ToUpper();
        }
        private void LinkOnClick(string dest)
        {

            string destination = string.Format("https://www.support.example/support/error-messages/?error={0}", dest);
            Uri destinationUri = new Uri(destination, UriKind.RelativeOrAbsolute);
        }

        #region for Blur

        /// <summary>
        /// Runs when the dialog loads, by which point its window handle exists. It turns on DWM
        /// blur behind the whole client area in the same steps as MakeBlurWin.
        /// </summary>
        private void MessageBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (!DwmIsCompositionEnabled())
                return;


            var interopHelper = new System.Windows.Interop.WindowInteropHelper(this);
            var nhwnd = interopHelper.Handle;

            var mainWindowSrc = System.Windows.Interop.HwndSource.FromHwnd(nhwnd);

            this.Background = System.Windows.Media.Brushes.Transparent;
            System.Windows.Interop.HwndSource.FromHwnd(nhwnd).CompositionTarget.BackgroundColor = System.Windows.Media.Colors.Transparent;
            DWM_BLURBEHIND bb = new DWM_BLURBEHIND();
            bb.dwFlags = DwmBlurBehindFlags.DWM_BB_ENABLE;
            bb.fEnable = true;
            bb.hRegionBlur = IntPtr.Zero;

            IntPtr DwmHandled = DwmEnableBlurBehindWindow(nhwnd, ref bb);
        }

        #endregion

        /// <summary>
        /// A mouse press that reaches the window closes the dialog with the result None.
        /// </summary>
        private void Window1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _result = MessageBoxResult.None;
            _msg.Close();
            _msg = null;

            if (Owner != null)
                Owner.Effect = null;
        }

        /// <summary>
        /// Passes nulls, since Window1_MouseDown does not read its arguments.
        /// </summary>
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Window1_MouseDown(null, null);
        }
        /// <summary>
        /// Alt+F4 arrives as Key.System with SystemKey F4. Marking it handled consumes the
        /// keystroke here, so it does not reach the default close behaviour.
        /// </summary>
        private void MessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
