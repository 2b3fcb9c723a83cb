/*
 * Implements a custom modal message box window. It shows text, a title and a chosen set of
 * buttons, and can blur the window behind it through the DWM API. The static entry points each
 * build a fresh EPHJ and store it in the shared currentMessageBox field. Most then configure the
 * buttons on that field and call ShowDialog. When the user clicks a button or the image, the
 * handlers write the shared static messageBoxResult. Each entry point then returns that value
 * after ShowDialog comes back. aPHa also places a dimming overlay over the owner while the box is
 * open, then reactivates the owner afterwards.
 */
namespace LPH3
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using Application = System.Windows.Application;
    using Window = System.Windows.Window;

    public partial class EPHJ : Window
    {

        #region Transparent Window Mode
        /// <summary>
        /// Written by uPH6, but nothing in this class passes it to DwmExtendFrameIntoClientArea.
        /// </summary>
        static Margins nonClientMargins;
        /// <summary>
        /// Shared by every entry point: ConfigureMessageBoxButtons and SetImage act on whatever box
        /// this holds, so it must be assigned before they run.
        /// </summary>
        static EPHJ currentMessageBox;
        /// <summary>
        /// Field order Left, Right, Top, Bottom follows the native MARGINS layout, because the
        /// struct is passed by reference to dwmapi.
        /// </summary>
        private struct Margins
        {
            internal int Left;
            internal int Right;
            internal int Top;
            internal int Bottom;

            /// <summary>
            /// Each double is cast to int, so fractional thickness values lose their fraction; for
            /// example, 2000.7 becomes 2000.
            /// </summary>
            internal Margins(Thickness Thickness)
            {
                Left = (int)Thickness.Left;
                Right = (int)Thickness.Right;
                Top = (int)Thickness.Top;
                Bottom = (int)Thickness.Bottom;
            }
        }

        /// <summary>
        /// With PreserveSig set to false, a failing HRESULT is raised as an exception, and the
        /// native out parameter becomes the managed return value.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false)]
        static extern void DwmExtendFrameIntoClientArea(IntPtr hwnd, ref Margins margins);

        [DllImport("dwmapi.dll", PreserveSig = false)]
        static extern bool DwmIsCompositionEnabled();

        [DllImport("dwmapi.dll")]
        static extern IntPtr DwmEnableBlurBehindWindow(IntPtr hwnd, ref DwmBlurBehind blurBehind);

        /// <summary>
        /// A bit set that tells DWM which fields of DwmBlurBehind to read; only DWM_BB_ENABLE is
        /// set in this class.
        /// </summary>
        [FlagsAttribute]
        private enum DwmBlurBehindFlags : uint
        {
            DWM_BB_ENABLE = 0x00000001,
            DWM_BB_BLURREGION = 0x00000002,
            DWM_BB_TRANSITIONONMAXIMIZED = 0x00000004
        }
        /// <summary>
        /// Laid out in field order for DwmEnableBlurBehindWindow; each bool marshals as a four-byte
        /// Win32 BOOL by default.
        /// </summary>
        private struct DwmBlurBehind
        {
            public DwmBlurBehindFlags dwFlags;
            public bool fEnable;
            public System.IntPtr hRgnBlur;
            public bool fTransitionOnMaximized;
        }


        #endregion

        public enum MessageBoxType
        {
            ConfirmationWithYesNo,
            ConfirmationWithYesNoCancel,
            Information,
            Error,
            Warning
        };

        /// <summary>
        /// Several names share one value: Hand, Stop and Error are all 16, Exclamation and Warning
        /// are 48, and Asterisk and Information are 64. A switch on any of these therefore lands in
        /// the same case.
        /// </summary>
        public enum MessageBoxImage
        {
            None = 0,
            Hand = 0x00000010,
            Stop = 0x00000010,
            Error = 16,
            Question = 0x00000020,
            Exclamation = 0x00000030,
            Warning = 48,
            Asterisk = 0x00000040,
            Information = 64
        }

        /// <summary>
        /// Static and shared by all boxes, so the value survives from one box to the next. Only
        /// Button_Click and CloseWithoutResult change it, and every entry point returns whatever it
        /// holds once ShowDialog returns.
        /// </summary>
        private static MessageBoxResult messageBoxResult = MessageBoxResult.No;

        /// <summary>
        /// Button captions come from hPGs.BPGj.LoadString. Only the Cancel caption is upper-cased
        /// here; the other three are used exactly as loaded.
        /// </summary>
        public EPHJ()
        {
            InitializeComponent();
            btnOk.Content = hPGs.BPGj.LoadString("string8");
            btnYes.Content = hPGs.BPGj.LoadString("IDS_BTN_YES_CAPS");
            btnNo.Content = hPGs.BPGj.LoadString("IDS_BTN_NO_CAPS");
            var txt = hPGs.BPGj.LoadString("167");
            btnCancel.Content = txt.ToUpper();
        }

        #region MessageBoxformat

        /// <summary>
        /// Shows the MessageBox with the buttons and image of the given type
        /// </summary>
        public static MessageBoxResult oPHK(string Message, string Title, MessageBoxType messageBoxType)
        {
            // Maps each box type to a button set and image, then shows the box through oPH4, which
            // has no owner.
            switch (messageBoxType)
            {
                case MessageBoxType.ConfirmationWithYesNo:
                    return oPH4(Message, Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
                case MessageBoxType.ConfirmationWithYesNoCancel:
                    return oPH4(Message, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                case MessageBoxType.Information:
                    return oPH4(Message, Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                case MessageBoxType.Error:
                    return oPH4(Message, Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                case MessageBoxType.Warning:
                    return oPH4(Message, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // An unlisted enum value shows no window and returns No directly.
                default:
                    return MessageBoxResult.No;
            }
        }

        /// <summary>
        /// Shows the MessageBox with Multi Owner
        /// </summary>
        public static MessageBoxResult gPHF(Window ownerWindow, string Message)
        {
            // Unlike the oPH4 path, ConfigureMessageBoxButtons is never called, so button
            // visibility stays as the window markup sets it. The title comes from gPkG.GPkA.hPiD.
            EPHJ WPFMessageBox = new EPHJ();
            WPFMessageBox.txtMsg.Text = Message;
            WPFMessageBox.MessageTitle.Text = gPkG.GPkA.hPiD;
            currentMessageBox = WPFMessageBox;
            currentMessageBox.Owner = ownerWindow;
            currentMessageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            currentMessageBox.ShowDialog();
            return messageBoxResult;
        }

        /// <summary>
        /// Same as gPHF, except the caller supplies the title.
        /// </summary>
        public static MessageBoxResult cPHp(Window Owner, string Message, string Title)
        {
            EPHJ WPFMessageBox = new EPHJ();
            WPFMessageBox.txtMsg.Text = Message;
            WPFMessageBox.MessageTitle.Text = Title;
            currentMessageBox = WPFMessageBox;
            currentMessageBox.Owner = Owner;
            currentMessageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            currentMessageBox.ShowDialog();
            return messageBoxResult;
        }


        /// <summary>
        /// Uses gPkG.GPkA.hPiD as the title and otherwise defers to oPHK.
        /// </summary>
        public static MessageBoxResult WPHg(string Message, MessageBoxType messageBoxType)
        {
            return oPHK(Message, gPkG.GPkA.hPiD, messageBoxType);
        }

        /// <summary>
        /// Shows the MessageBox with Ok button
        /// </summary>
        public static MessageBoxResult IPH9(string Message)
        {
            return oPH4(Message, gPkG.GPkA.hPiD, MessageBoxButton.OK, MessageBoxImage.None);
        }


        /// <summary>
        /// Shows the MessageBox with Ok button
        /// </summary>
        public static MessageBoxResult iPHn(string Message, string Title)
        {
            return oPH4(Message, Title, MessageBoxButton.OK, MessageBoxImage.None);
        }


        /// <summary>
        /// Shows the MessageBox with custom button
        /// </summary>
        public static MessageBoxResult BPHj(string Message, string Title, MessageBoxButton messageBoxButton)
        {
            return oPH4(Message, Title, messageBoxButton, MessageBoxImage.None);
        }

        public static MessageBoxResult RPHs(Window Owner, string Message, string Title, MessageBoxButton messageBoxButton)
        {
            return aPHa(Owner, Message, Title, messageBoxButton, MessageBoxImage.None);
        }
        #endregion

        #region Internal use only

        /// <summary>
        /// used for most of our messageboxes that don't require an activation
        /// </summary>
        public static MessageBoxResult oPH4(string Message, string Title, MessageBoxButton messageBoxButton,
            MessageBoxImage messageBoxImage)
        {
            // Has no owner or startup location, and the messageBoxImage argument is not read in
            // this method.
            EPHJ WPFMessageBox = new EPHJ();

            WPFMessageBox.txtMsg.Text = Message;
            WPFMessageBox.MessageTitle.Text = Title;

            currentMessageBox = WPFMessageBox;

            // Must run after currentMessageBox is assigned, because it hides and focuses buttons
            // on that field.
            ConfigureMessageBoxButtons(messageBoxButton);

            // Blocks until a handler closes the window; messageBoxResult is read only after that.
            currentMessageBox.ShowDialog();

            return messageBoxResult;
        }

        /// <summary>
        /// Used whenever a messsage box needs to be activated since our Main window uses MDI pages 
        /// and the main window will always resume to the current/last opened MDI page
        /// we need to activate the param window or it will lay behind others
        /// if the main window is in fact open
        /// </summary>
        public static MessageBoxResult aPHa(Window Owner, string Message, string Title, MessageBoxButton messageBoxButton,
            MessageBoxImage messageBoxImage, bool isActivation = false)
        {
            // Owner must be non-null, since its Height, Width and window state are read and
            // changed unconditionally.
            EPHJ WPFMessageBox = new EPHJ();

            WPFMessageBox.txtMsg.Text = Message;
            WPFMessageBox.MessageTitle.Text = Title;

            currentMessageBox = WPFMessageBox;

            ConfigureMessageBoxButtons(messageBoxButton);

            currentMessageBox.Owner = Owner;
            currentMessageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // Runs after ConfigureMessageBoxButtons, so it only changes the OK caption; it does
            // not change which buttons are visible.
            if (isActivation)
            {
                currentMessageBox.btnOk.Content = hPGs.BPGj.LoadString("IDS_Register_ActivateNow").ToUpper();
            }

            #region Activate Windows For Blur Effect
            // A borderless, 70% opaque black window that stays out of the taskbar, shown
            // modelessly over the owner to dim it while the dialog is up.
            Window window = new Window
            {
                ShowInTaskbar = false,
                Background = System.Windows.Media.Brushes.Black,
                Opacity = 0.7,
                AllowsTransparency = true,
                WindowStyle = WindowStyle.None,
                WindowState = WindowState.Normal,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,

            };
            // Given the owner's size and centred on it, the overlay covers the owner's area.
            window.Height = Owner.Height;
            window.Width = Owner.Width;
            window.Owner = Owner;
            window.Show();
            #endregion

            currentMessageBox.ShowDialog();

            #region Un-blue Window
            // These steps run only after ShowDialog returns, so the overlay stays up for the whole
            // life of the box.
            window.Close();
            window = null;

            Owner.Activate();

            // A maximized or minimized owner is returned to Normal state when the box closes.
            Owner.WindowState = WindowState.Normal;

            Owner.Focus();
            Owner.Effect = null;
            #endregion
            return messageBoxResult;
        }

        /// <summary>
        /// helper method for our message box methods
        /// </summary>
        private static void ConfigureMessageBoxButtons(MessageBoxButton messageBoxButton)
        {
            // Hides the buttons that do not belong to the chosen set and focuses a default one.
            // YesNo focuses No, and both OKCancel and YesNoCancel focus Cancel. Unlisted values
            // change nothing.
            switch (messageBoxButton)
            {
                case MessageBoxButton.OK:
                    {
                        currentMessageBox.btnCancel.Visibility = Visibility.Collapsed;
                        currentMessageBox.btnNo.Visibility = Visibility.Collapsed;
                        currentMessageBox.btnYes.Visibility = Visibility.Collapsed;
                        currentMessageBox.btnOk.Focus();
                        break;
                    }
                case MessageBoxButton.OKCancel:
                    {
                        currentMessageBox.btnNo.Visibility = Visibility.Collapsed;
                        currentMessageBox.btnYes.Visibility = Visibility.Collapsed;
                        currentMessageBox.btnCancel.Focus();
                        break;
                    }
                case MessageBoxButton.YesNo:
                    {
                        currentMessageBox.btnOk.Visibility = Visibility.Collapsed;
                        currentMessageBox.btnCancel.Visibility = Visibility.Collapsed;
                        currentMessageBox.btnNo.Focus();
                        break;
                    }
                // Yes, No and Cancel all stay visible; only OK is hidden.
                case MessageBoxButton.YesNoCancel:
                    {
                        currentMessageBox.btnOk.Visibility = Visibility.Collapsed;
                        currentMessageBox.btnCancel.Focus();
                        break;
                    }
            }
        }
        /// <summary>
        /// Makes the given window transparent and turns on DWM blur behind it, but only when
        /// desktop composition is on. A missing dwmapi.dll is caught and leaves the window
        /// unchanged.
        /// </summary>
        internal static void uPH6(Window window)
        {
            try
            {
                if (DwmIsCompositionEnabled())
                {
                    // 2000 device units on every side is passed into Margins.
                    Thickness nonClientArea = new Thickness(2000);

                    nonClientMargins = new Margins(nonClientArea);

                    WindowInteropHelper windowInterop = new WindowInteropHelper(window);
                    IntPtr nativeWindow = windowInterop.Handle;
                    HwndSource hwndSource = HwndSource.FromHwnd(nativeWindow);
                    window.Background = System.Windows.Media.Brushes.Transparent;

                    // The HWND's composition background must be fully transparent (alpha 0), or
                    // the blurred area would be painted over.
                    HwndSource.FromHwnd(nativeWindow).CompositionTarget.BackgroundColor = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);

                    // A zero region handle with only DWM_BB_ENABLE set applies the blur to the
                    // whole window.
                    DwmBlurBehind blurBehind = new DwmBlurBehind
                    {
                        dwFlags = EPHJ.DwmBlurBehindFlags.DWM_BB_ENABLE,
                        fEnable = true,
                        hRgnBlur = System.IntPtr.Zero
                    };

                    DwmEnableBlurBehindWindow(nativeWindow, ref blurBehind);
                }
            }
            catch (DllNotFoundException)
            {
            }
        }
        private static void SetImage(MessageBoxImage image)
        {
            currentMessageBox.SetImageValue(image);
        }

        /// <summary>
        /// Because Stop and Error share Hand's value, they take the Hand branch, and None falls to
        /// the default branch. Every value ends by making img visible.
        /// </summary>
        private void SetImageValue(MessageBoxImage image)
        {

            switch (image)
            {
                case (MessageBoxImage.Hand):
                    {
                        var imgHand = System.Drawing.SystemIcons.Hand;

                        break;
                    }
                case (MessageBoxImage.Question):
                    {
                        var imgQuestion = System.Drawing.SystemIcons.Question;
                        break;
                    }
                case (MessageBoxImage.Exclamation):
                    {
                        var imgExclamation = System.Drawing.SystemIcons.Exclamation;
                        break;
                    }
                case (MessageBoxImage.Asterisk):
                    {
                        var imgAsterisk = System.Drawing.SystemIcons.Information;
                        break;
                    }
                default:
                    {
                        //we will set Information icon by default
                        var imgInfo = System.Drawing.SystemIcons.Information;
                        break;
                    }
            }
            img.Visibility = Visibility.Visible;
        }
        #endregion

        /// <summary>
        /// Get the Button click Event and assign the corresponding Messagebox results
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Identifies the clicked button by reference and stores the matching result. Any other
            // sender stores None.
            if (sender == btnOk)
                messageBoxResult = MessageBoxResult.OK;
            else if (sender == btnYes)
                messageBoxResult = MessageBoxResult.Yes;
            else if (sender == btnNo)
                messageBoxResult = MessageBoxResult.No;
            else if (sender == btnCancel)
                messageBoxResult = MessageBoxResult.Cancel;
            else
                messageBoxResult = MessageBoxResult.None;

            Close();
            // The field is cleared only if it still points at this box; a box opened later may
            // already have replaced it.
            if (currentMessageBox == this) currentMessageBox = null;
            if (Owner != null)
                Owner.Effect = null;
        }

        private void CreateImageUri(string imageName)
        {
            string u = $"/Resources/images/{imageName}";
            System.Uri uriSource = new System.Uri(u, System.UriKind.RelativeOrAbsolute);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // Applies the same transparent, whole-window blur as uPH6 to this box when it loads,
            // provided composition is on.
            if (DwmIsCompositionEnabled())
            {

                WindowInteropHelper WindowInterop = new WindowInteropHelper(this);
                IntPtr NativeWindow = WindowInterop.Handle;
                HwndSource HWSource = HwndSource.FromHwnd(NativeWindow);
                this.Background = System.Windows.Media.Brushes.Transparent;

                HwndSource.FromHwnd(NativeWindow).CompositionTarget.BackgroundColor = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);

                DwmBlurBehind BlurBehind = new DwmBlurBehind
                {
                    dwFlags = EPHJ.DwmBlurBehindFlags.DWM_BB_ENABLE,
                    fEnable = true,
                    hRgnBlur = System.IntPtr.Zero
                };

                DwmEnableBlurBehindWindow(NativeWindow, ref BlurBehind);
            }
        }

        /// <summary>
        /// Used when the box is dismissed without a button, for example from img_MouseDown, which
        /// passes nulls because neither argument is read.
        /// </summary>
        private void CloseWithoutResult(object sender, MouseButtonEventArgs e)
        {

            messageBoxResult = MessageBoxResult.None; // No button event is handled in this case, set the result as 'None' 
            Close();
            if (currentMessageBox == this) currentMessageBox = null;
            if (Owner != null)
                Owner.Effect = null;
        }

        private void img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CloseWithoutResult(null, null);
        }

        /// <summary>
        /// Alt combinations arrive with Key set to System and the pressed key in SystemKey. Marking
        /// the event handled stops the default close.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //Disable ALT+F4 when messagebox is opened
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
