/*
 * Shows a custom modal WPF message box through static Show overloads. Each overload builds a new
 * dialog, stores it in the static _WPFMessageBox, and then styles it through ShowButtons,
 * ModifyStyle and ShowIcon; these act on that static field, so they must run after it is assigned.
 * ShowDialog blocks until a click handler stores a result in the static _MessageBoxResult and
 * closes the window, and Show then returns that shared value. Overloads that take an owner blur it
 * while the box is open and center the box on it. On Loaded, and in ExtendGlassFrame, the window
 * background is made transparent and DWM blur behind is turned on when composition is enabled.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using cqVA;
using i6kl;
using vqdk;
using AppResource = vqdk.IqdW;

namespace MessageDialogs
{
	/// <summary>
	/// Interaction logic for WPFMessageBox.xaml
	/// </summary>
	public partial class WPFMessageBox
	{
		/// <summary>
		/// These are coarse kinds of box; the first Show overload turns each into a button set and
		/// an image, e.g. Error gives OK with the Hand image.
		/// </summary>
		public enum MessageBoxType
		{
			ConfirmationWithYesNo,
			ConfirmationWithYesNoCancel,
			Information,
			Error,
			Warning
		}

		/// <summary>
		/// Several names share a value (Stop, Hand and Error are all 0x10), so a switch case
		/// written for one name also catches the others.
		/// </summary>
		public enum MessageBoxImage
		{
			None = 0x00000000,
			Stop = 0x00000010,
			Hand = 0x00000010,
			Error = 0x00000010,
			Exclamation = 0x00000030,
			Warning = 0x00000030,
			Asterisk = 0x00000040,
			Information = 0x00000040,
			Question = 0x00000020
		}

		/// <summary>
		/// ExtendGlassFrame fills this from a 2000-pixel thickness on every side.
		/// </summary>
		private static MARGINS Margins;
		private static WPFMessageBox _WPFMessageBox;
		/// <summary>The dialog now open, for the main window to close it.</summary>
		public static WPFMessageBox OpenDialog { get { return _WPFMessageBox; } set { _WPFMessageBox = value; } }
		/// <summary>
		/// Every Show overload returns this after ShowDialog, and the click handlers write it; it
		/// starts as No. Nothing in the Show overloads resets it before a box opens, so it holds
		/// whatever the last handler stored.
		/// </summary>
		private static System.Windows.MessageBoxResult _MessageBoxResult = System.Windows.MessageBoxResult.No;

		[DllImport("dwmapi.dll", PreserveSig = false)]
		private static extern void DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

		/// <summary>
		/// PreserveSig is false, so a failing HRESULT is thrown and the native out flag becomes the
		/// bool result.
		/// </summary>
		[DllImport("dwmapi.dll", PreserveSig = false)]
		private static extern bool DwmIsCompositionEnabled();

		/// <summary>
		/// This keeps the default PreserveSig, so a failure comes back as the returned HRESULT
		/// instead of an exception; both callers ignore it.
		/// </summary>
		[DllImport("dwmapi.dll")]
		private static extern IntPtr DwmEnableBlurBehindWindow(IntPtr hwnd, ref DWM_BLURBEHIND blurBehind);

		/// <summary>
		/// Sequential layout matches the native MARGINS order: left, right, top, bottom, each a
		/// 32-bit int.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct MARGINS
		{
			/// <summary>
			/// The int cast truncates fractional device-independent values, e.g. 2.7 becomes 2.
			/// </summary>
			internal MARGINS(Thickness t)
			{
				Left = (int)t.Left;
				Right = (int)t.Right;
				Top = (int)t.Top;
				Bottom = (int)t.Bottom;
			}

			internal int Left;
			internal int Right;
			internal int Top;

			internal int Bottom;
		}


		/// <summary>
		/// These are the same bits as in OSDependency, here typed as uint to match the native
		/// DWORD.
		/// </summary>
		[Flags]
		private enum DwmBlurBehindFlags : uint
		{
			DWM_BB_ENABLE = 0x00000001,
			DWM_BB_BLURREGION = 0x00000002,
			DWM_BB_TRANSITIONONMAXIMIZED = 0x00000004
		}

		/// <summary>
		/// Field order must match the native DWM_BLURBEHIND. hRgnBlur is only read when
		/// DWM_BB_BLURREGION is set, so with just DWM_BB_ENABLE the whole window is blurred.
		/// </summary>
		private struct DWM_BLURBEHIND
		{
			public DwmBlurBehindFlags DWM_Flags;

			//Specifies whether the blur region should be on (enables blur)
			public bool enable;

			public IntPtr hRgnBlur;

			//Specifies whether the dwmapi.dll manages the transition of the blur behind value
			public bool TransitionOnMaximized;
		}

		/// <summary>
		/// Captions come from string resources by key; only Cancel's text is upper-cased here.
		/// </summary>
		public WPFMessageBox()
		{
			InitializeComponent();
			btnOk.Content = AppResource.LoadString("string8");
			btnYes.Content = AppResource.LoadString("IDS_BTN_YES_CAPS");
			btnNo.Content = AppResource.LoadString("IDS_BTN_NO_CAPS");
			string cancelText = AppResource.LoadString("167");
			btnCancel.Content = cancelText.ToUpper();
		}

		/// <summary>
		/// A value outside the enum reaches default and returns No without showing any box.
		/// </summary>
		public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxType messageBoxType)
		{
			MessageBoxResult messageBoxResult;
			switch (messageBoxType)
			{
				case MessageBoxType.ConfirmationWithYesNo:
					messageBoxResult = Show(messageBoxText, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
					break;
				case MessageBoxType.ConfirmationWithYesNoCancel:
					messageBoxResult = Show(messageBoxText, caption, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
					break;
				case MessageBoxType.Information:
					messageBoxResult = Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
					break;
				case MessageBoxType.Error:
					messageBoxResult = Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
					break;
				case MessageBoxType.Warning:
					messageBoxResult = Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					break;
				default:
					messageBoxResult = System.Windows.MessageBoxResult.No;
					break;
			}
			return messageBoxResult;
		}

		/// <summary>
		/// This overload and the next skip ShowButtons and ShowIcon, so the buttons and image stay
		/// as the window's markup leaves them, and the owner is not blurred.
		/// </summary>
		public static MessageBoxResult Show(Window Owner, string messageBoxText)
		{
			WPFMessageBox oWPFMsg = new WPFMessageBox();
			oWPFMsg.txtMsg.Text = messageBoxText;
			oWPFMsg.MessageTitle.Text = pqVB.ProductName;
			_WPFMessageBox = oWPFMsg;
			_WPFMessageBox.Owner = Owner;
			_WPFMessageBox.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
			_WPFMessageBox.ShowDialog();
			return _MessageBoxResult;
		}

		public static MessageBoxResult Show(Window Owner, string messageBoxText, string Title)
		{
			WPFMessageBox oWPFMsg = new WPFMessageBox();
			oWPFMsg.txtMsg.Text = messageBoxText;
			oWPFMsg.MessageTitle.Text = Title;
			_WPFMessageBox = oWPFMsg;
			_WPFMessageBox.Owner = Owner;
			_WPFMessageBox.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
			_WPFMessageBox.ShowDialog();
			return _MessageBoxResult;
		}

		public static MessageBoxResult Show(string messageBoxText, MessageBoxType messageBoxType)
		{
			return Show(messageBoxText, pqVB.ProductName, messageBoxType);
		}

		/// <summary>
		/// Image None falls to ShowIcon's default, so the box shows the info icon with an OK
		/// button.
		/// </summary>
		public static MessageBoxResult Show(string messageBoxText)
		{
			return Show(messageBoxText, pqVB.ProductName, System.Windows.MessageBoxButton.OK, MessageBoxImage.None);
		}

		public static MessageBoxResult Show(string messageBoxText, string caption)
		{
			return Show(messageBoxText, caption, System.Windows.MessageBoxButton.OK, MessageBoxImage.None);
		}

		public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton messageButton)
		{
			return Show(messageBoxText, caption, messageButton, MessageBoxImage.None);
		}

		public static MessageBoxResult Show(Window Owner, string messageBoxText, string caption, MessageBoxButton messageButton)
		{
			return Show(Owner, messageBoxText, caption, messageButton, MessageBoxImage.None);
		}

		/// <summary>
		/// With no owner, the box is neither centered on a window nor does it blur one.
		/// </summary>
		public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton messageButton, MessageBoxImage icon)
		{
			WPFMessageBox oWPFMsg = new WPFMessageBox();
			oWPFMsg.txtMsg.Text = messageBoxText;
			oWPFMsg.MessageTitle.Text = caption;
			_WPFMessageBox = oWPFMsg;
			ShowButtons(messageButton);
			ShowIcon(icon);
			_WPFMessageBox.ShowDialog();
			return _MessageBoxResult;
		}

		/// <summary>
		/// Owner is dereferenced for the blur, so a null owner throws before the box appears.
		/// </summary>
		public static MessageBoxResult Show(Window Owner, string messageBoxText, string caption, MessageBoxButton messageButton, MessageBoxImage icon, bool highLight = false)
		{
			WPFMessageBox oWPFMsg = new WPFMessageBox();
			oWPFMsg.txtMsg.Text = messageBoxText;
			oWPFMsg.MessageTitle.Text = caption;
			_WPFMessageBox = oWPFMsg;
			ShowButtons(messageButton);
			ModifyStyle(false);
			ShowIcon(icon);
			_WPFMessageBox.Owner = Owner;
			_WPFMessageBox.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

			// highLight swaps the OK caption for the upper-cased activation text from resources;
			// the other buttons keep their captions.
			if (highLight)
			{
				_WPFMessageBox.btnOk.Content = AppResource.LoadString("IDS_Register_ActivateNow").ToUpper();
			}
		    // The owner stays blurred for the whole modal session. Once a handler closes the box,
		    // the blur is removed, the owner is restored to Normal and it is focused.
		    Owner.Effect = new BlurEffect();
			_WPFMessageBox.ShowDialog();
		    Owner.Effect = null;
			Owner.WindowState = System.Windows.WindowState.Normal;
			Owner.Focus();
			return _MessageBoxResult;
		}

		public static MessageBoxResult Show(Window Owner, string messageBoxText, string title, string decsription, MessageBoxButton messageButton, MessageBoxImage icon, bool highLight = false)
		{
			WPFMessageBox oWPFMsg = new WPFMessageBox();
			oWPFMsg.txtMsg.Text = messageBoxText;
			oWPFMsg.txtMsgDesc.Text = decsription;
			oWPFMsg.MessageTitle.Text = title;
			_WPFMessageBox = oWPFMsg;
			ShowButtons(messageButton);
			// Passing true shows the description line and moves the main text to leave room for
			// it.
			ModifyStyle(true);
			ShowIcon(icon);
			_WPFMessageBox.Owner = Owner;
			_WPFMessageBox.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

			if (highLight)
			{
				_WPFMessageBox.btnOk.Content = AppResource.LoadString("IDS_Register_ActivateNow").ToUpper();
			}
		    Owner.Effect = new BlurEffect();
			_WPFMessageBox.ShowDialog();
		    Owner.Effect = null;
			// Unlike the shorter overload, this one also activates the owner before restoring it.
			Owner.Activate();
			Owner.WindowState = System.Windows.WindowState.Normal;
			Owner.Focus();
			return _MessageBoxResult;
		}

		/// <summary>
		/// Thickness order is left, top, right, bottom. With a description, the text sits 39 from
		/// the top with 65 below for txtMsgDesc; without one, it sits at 51 with 5 below and
		/// txtMsgDesc is collapsed. Exceptions are swallowed, which leaves the markup's layout.
		/// </summary>
		private static void ModifyStyle(bool flag)
		{
			try
			{
				if (flag)
				{
					_WPFMessageBox.txtMsg.Margin = new Thickness(107, 39, 20, 65);
					_WPFMessageBox.txtMsg.FontWeight = FontWeights.Medium;
					_WPFMessageBox.txtMsgDesc.Visibility = System.Windows.Visibility.Visible;
				}
				else
				{
					_WPFMessageBox.txtMsg.Margin = new Thickness(107, 51, 20, 5);
					_WPFMessageBox.txtMsgDesc.Visibility = System.Windows.Visibility.Collapsed;
				}
			}
			catch (Exception)
			{
				// To avoid proper return if any exception gets occurred.
			}
		}

		/// <summary>
		/// Collapses the buttons a button set does not use and focuses one of them: OK for OK,
		/// Cancel for OKCancel and YesNoCancel, and No for YesNo.
		/// </summary>
		private static void ShowButtons(MessageBoxButton a_messageButton)
		{
			MessageBoxButton messageBoxButton = a_messageButton;
			switch (messageBoxButton)
			{
				case System.Windows.MessageBoxButton.OK:
					_WPFMessageBox.btnCancel.Visibility = Visibility.Collapsed;
					_WPFMessageBox.btnNo.Visibility = Visibility.Collapsed;
					_WPFMessageBox.btnYes.Visibility = Visibility.Collapsed;
					_WPFMessageBox.btnOk.Focus();
					break;
				case System.Windows.MessageBoxButton.OKCancel:
					_WPFMessageBox.btnNo.Visibility = Visibility.Collapsed;
					_WPFMessageBox.btnYes.Visibility = Visibility.Collapsed;
					_WPFMessageBox.btnCancel.Focus();
					break;
				case System.Windows.MessageBoxButton.YesNoCancel:
					_WPFMessageBox.btnOk.Visibility = Visibility.Collapsed;
					_WPFMessageBox.btnCancel.Focus();
					break;
				case System.Windows.MessageBoxButton.YesNo:
					_WPFMessageBox.btnOk.Visibility = Visibility.Collapsed;
					_WPFMessageBox.btnCancel.Visibility = Visibility.Collapsed;
					_WPFMessageBox.btnNo.Focus();
					break;
			}
		}

		/// <summary>
		/// Returns early when composition is off. The window must already have a handle, or
		/// HwndSource.FromHwnd gets a zero handle and returns null. A missing dwmapi.dll during the
		/// blur call is swallowed.
		/// </summary>
		internal static void ExtendGlassFrame(Window window)
		{
			if (!DwmIsCompositionEnabled()) return;
			Thickness ms = new Thickness(2000);
			Margins = new MARGINS(ms);
			WindowInteropHelper wih = new WindowInteropHelper(window);
			IntPtr hwnd = wih.Handle;
			HwndSource mainWindowSrc = HwndSource.FromHwnd(hwnd);
			window.Background = System.Windows.Media.Brushes.Transparent;
			// Both the WPF background and the HWND composition target must be transparent, or they
			// would paint over the blurred surface behind the window.
			HwndSource.FromHwnd(hwnd).CompositionTarget.BackgroundColor = System.Windows.Media.Colors.Transparent;
			DWM_BLURBEHIND bb = new DWM_BLURBEHIND();
			bb.DWM_Flags = DwmBlurBehindFlags.DWM_BB_ENABLE;
			bb.enable = true;
			bb.hRgnBlur = IntPtr.Zero;
			try
			{
				DwmEnableBlurBehindWindow(hwnd, ref bb);
			}
			catch (DllNotFoundException)
			{

			}
		}

		/// <summary>
		/// Picks an image file for the kind. None, and any value not listed, fall to the info icon,
		/// while Error and Stop equal Hand and so get error.png.
		/// </summary>
		private static void ShowIcon(MessageBoxImage messageBoxIcon)
		{
			switch (messageBoxIcon)
			{
				case MessageBoxImage.Asterisk:
					_WPFMessageBox.SetImage("info_icon.png");
					break;
				case MessageBoxImage.Question:
					_WPFMessageBox.SetImage("question.png");
					break;
				case MessageBoxImage.Exclamation:
					_WPFMessageBox.SetImage("exclamation.png");
					break;
				case MessageBoxImage.Hand:
					_WPFMessageBox.SetImage("error.png");
					break;
				default:
					_WPFMessageBox.SetImage("info_icon.png");
					break;
			}
		}

		/// <summary>
		/// Maps each kind to a system icon the same way ShowIcon maps it to a file, with
		/// Information as the default, then makes img visible; img.Source is not changed here.
		/// </summary>
		private void ShowSystemIcon(MessageBoxImage messageBoxIcon)
		{
			Icon icon;
			switch (messageBoxIcon)
			{
				case MessageBoxImage.Asterisk:
					icon = SystemIcons.Information;
					break;
				case MessageBoxImage.Question:
					icon = SystemIcons.Question;
					break;
				case MessageBoxImage.Exclamation:
					icon = SystemIcons.Exclamation;
					break;
				case MessageBoxImage.Hand:
					icon = SystemIcons.Hand;
					break;
				default:
					icon = SystemIcons.Information;
					break;
			}
			img.Visibility = System.Windows.Visibility.Visible;
		}

		private void HandleResult(object target, RoutedEventArgs e)
		{
			// The sender is cast to object so each test compares references; a sender that matches
			// no button yields None.
			if ((object)target == btnOk)
			{
				_MessageBoxResult = System.Windows.MessageBoxResult.OK;
			}
			else if ((object)target == btnYes)
			{
				_MessageBoxResult = System.Windows.MessageBoxResult.Yes;
			}
			else if ((object)target == btnNo)
			{
				_MessageBoxResult = System.Windows.MessageBoxResult.No;
			}
			else if ((object)target == btnCancel)
			{
				_MessageBoxResult = System.Windows.MessageBoxResult.Cancel;
			}
			else
			{
				_MessageBoxResult = System.Windows.MessageBoxResult.None;
			}
			// This dialog is closed, and the static field is cleared only when it still names this
			// dialog, so a second box that is open keeps its own.
			Close();
			if (_WPFMessageBox == this) _WPFMessageBox = null;
			if (Owner != null)
			{
				Owner.Effect = null;
			}
		}

		private void SetImage(string strImageName)
		{
			// For example, error.png becomes ../Resources/Latest/error.png, and RelativeOrAbsolute
			// keeps it relative.
			string strFlruri = $"../Resources/Latest/{strImageName}";
			var uri = new Uri(strFlruri, UriKind.RelativeOrAbsolute);
			img.Source = new BitmapImage(uri);
		}

		/// <summary>
		/// Handles the Loaded event of the DialogWindow control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The instance containing the event data.</param>
		private void DialogWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Runs the same blur steps as ExtendGlassFrame once the window is loaded and has a
			// handle; here a missing dwmapi.dll is not caught.
			if (!DwmIsCompositionEnabled()) return;
			WindowInteropHelper wih = new WindowInteropHelper(this);
			IntPtr hwnd = wih.Handle;
			HwndSource mainWindowSrc = HwndSource.FromHwnd(hwnd);
			this.Background = System.Windows.Media.Brushes.Transparent;
			HwndSource.FromHwnd(hwnd).CompositionTarget.BackgroundColor = System.Windows.Media.Colors.Transparent;
			DWM_BLURBEHIND bb = new DWM_BLURBEHIND();
			bb.DWM_Flags = DwmBlurBehindFlags.DWM_BB_ENABLE;
			bb.enable = true;
			bb.hRgnBlur = IntPtr.Zero;
			DwmEnableBlurBehindWindow(hwnd, ref bb);
		}

		private void DialogWindowCloseBtn_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Closing through the close button reports None.
			_MessageBoxResult = System.Windows.MessageBoxResult.None;
			Close();
			if (_WPFMessageBox == this) _WPFMessageBox = null;
			// A dialog with no owner has no blur to clear.
			if (Owner != null)
			{
				Owner.Effect = null;
			}
		}

		private void DialogWindow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Any mouse down on the window closes it the same way, with None as the result; the
			// arguments are null since that handler ignores them.
			DialogWindowCloseBtn_MouseDown(null, null);
		}

		private void DialogWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			try
			{
				// Alt+F4 arrives as Key.System with the real key in SystemKey; marking it handled
				// stops that shortcut from closing the box, so only the handlers close it.
				if (e.Key == System.Windows.Input.Key.System && e.SystemKey == System.Windows.Input.Key.F4)
				{
					e.Handled = true;
				}
			}
			catch (Exception)
			{
				//To avoid improper termination while key down.
			}
		}

		/// <summary>
		/// Handles the MouseDown event of the CloseICon control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void CloseICon_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			try
			{
				// The close icon reports No, while the close button reports None.
				WPFMessageBox._MessageBoxResult = System.Windows.MessageBoxResult.No;
				// The visibility check stops a second click from calling Close on a dialog that is
				// already gone.
				if (IsVisible)
				{
					Close();
					if (_WPFMessageBox == this) _WPFMessageBox = null;
					Owner.Effect = null;
				}
			}
			catch (Exception ex)
			{
				bDP.yDo.YDJ("WpfMessagebox | CloseICon_MouseDown Exception: " + ex.Message);
			}
		}
	}
}
