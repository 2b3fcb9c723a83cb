/*
 * Part of a WPF window class that handles window sizing, creating and removing scheduled tasks,
 * the notification icon and its menu, key filtering and usage logging. Scheduled task names are
 * built from the prefix hQMj.gQMs.PQWE() plus a schedule name, so CreateScheduleTask and
 * DeleteScheduleTask must get the same name to refer to the same task. The logging entry points
 * copy their arguments into small state objects and hand them to a new thread, the thread pool, a
 * dispatcher or IQ6v, so callers return without waiting. BuildAppActionQuery and BuildLogUrl build
 * query strings from their arguments and shared settings; on an exception they return their
 * unmodified input. Most methods catch exceptions and pass the message to a logger instead of
 * rethrowing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32.TaskScheduler;
using Application = System.Windows.Forms.Application;
using ContextMenu = System.Windows.Forms.ContextMenu;
using MenuItem = System.Windows.Forms.MenuItem;

namespace aQ6A
{
	public partial class BQ6F : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Reads the structure that lParam points to and finds the monitor for hwnd. When a monitor
		/// is found, one field pair is set to the work area's offset from the monitor's edges and
		/// another to the work area's spans. For example, a work-area left edge of 40 and a monitor
		/// left edge of 0 give ME2b = 40.
		/// </summary>
		private static void SetMinMaxTrackingSize(IntPtr hwnd, IntPtr lParam)
		{
			try
			{
				BQ6F.tE2W minMaxInfo = (BQ6F.tE2W)Marshal.PtrToStructure(lParam, typeof(BQ6F.tE2W));
				int monitorDefaultToNearest = 2;
				IntPtr monitor = BQ6F.vQAz(hwnd, monitorDefaultToNearest);
				// With no monitor found, the structure is written back unchanged.
				if (monitor != IntPtr.Zero) {
					BQ6F.UE2z monitorInfo = new BQ6F.UE2z();
					BQ6F.hQAx(monitor, monitorInfo);
					BQ6F.eEnH workArea = monitorInfo.JEnE;
					BQ6F.eEnH monitorArea = monitorInfo.tEnQ;
					minMaxInfo.XE20.ME2b = Math.Abs(workArea.left - monitorArea.left);
					minMaxInfo.XE20.sE2M = Math.Abs(workArea.PEnl - monitorArea.PEnl);
					minMaxInfo.VE2g.ME2b = Math.Abs(workArea.NEn5 - workArea.left);
					minMaxInfo.VE2g.sE2M = Math.Abs(workArea.SEnc - workArea.PEnl);
				}
				// PtrToStructure returned a copy, so the edits only reach the caller once they are
				// written back to lParam.
				Marshal.StructureToPtr(minMaxInfo, lParam, true);
			}
			catch (Exception ex) {
				u1n.l12.b1X("SetMinMaxTrackingField:" + ex.Message);
			}
		}

		/// <summary>
		/// Builds a task definition that runs this executable with taskArguments. It registers the
		/// task in the root folder only if iQYr accepts the schedule. Failures are logged and not
		/// rethrown.
		/// </summary>
		private void CreateScheduleTask(string taskArguments, string scheduleName)
		{
			TaskService taskService = new TaskService();
			string taskName = string.Empty;
			bool scheduled = true;
			try {
				taskName = hQMj.gQMs.PQWE() + scheduleName;
				// Rebuilds XQ4u at one-second precision, so 10:30:15.750 becomes 10:30:15.
				DateTime startTime = new DateTime(this.XQ4u.Year, this.XQ4u.Month, this.XQ4u.Day, this.XQ4u.Hour, this.XQ4u.Minute, this.XQ4u.Second);
				TaskDefinition taskDefinition = taskService.NewTask();
				taskDefinition.RegistrationInfo.Author = Environment.UserName;
				taskDefinition.RegistrationInfo.Description = taskName;
				taskDefinition.Principal.LogonType = TaskLogonType.InteractiveToken;
				// The highest run level is requested only when the OS major version is above 5. On
				// version 5 the default run level stays.
				if (Environment.OSVersion.Version.Major > 5) {
					taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
				}
				cQYN.CQYP scheduler = new cQYN.CQYP();
				// eQY7 is assigned on the type, not on the scheduler instance, so every CQYP user
				// shares this start time.
				cQYN.CQYP.eQY7 = startTime;
				cQYN.CQYP.mE8T scheduleSettings = new cQYN.CQYP.mE8T();
				scheduleSettings.jE3F().Active = true;
				scheduleSettings.jE3F().Date = startTime;
				scheduleSettings.FE8z(true);
				// Both arguments go by ref and can be changed by iQYr. When it returns false, no
				// action is added and nothing is registered.
				scheduled = scheduler.iQYr(ref scheduleSettings, ref taskDefinition);
				if (scheduled) {
					string path = Application.ExecutablePath;
					string arguments = taskArguments;
					taskDefinition.Actions.Add(new ExecAction(path, arguments, null));
					// Registering the task under the prefixed name ties it to the name
					// DeleteScheduleTask rebuilds.
					taskService.RootFolder.RegisterTaskDefinition(taskName, taskDefinition);
				}
			}
			catch (Exception ex) {
				this.NQ4T.HcS("ScheduleTask", ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds the same prefixed task name that CreateScheduleTask registers and passes it to
		/// KQYa. Errors are only logged.
		/// </summary>
		public void DeleteScheduleTask(string NLScheduleName)
		{
			try {
				cQYN.CQYP scheduler = new cQYN.CQYP();
				string taskName = hQMj.gQMs.PQWE() + NLScheduleName;
				scheduler.KQYa(taskName);
				scheduler = null;
			}
			catch (Exception ex) {
				this.NQ4T.HcS("ScheduleTask", ex.Message);
			}
		}

		/// <summary>
		/// Searches depth-first and returns the first descendant of type T. Each child is tested
		/// before its own subtree is searched. Returns null when there are no children or no match.
		/// </summary>
		private static T FindVisualChild<T>(DependencyObject parent) where T : Visual
		{
			T child = default(T);
			int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
			for (int i = 0; i < childrenCount; i++) {
				Visual visual = (Visual)VisualTreeHelper.GetChild(parent, i);
				child = (visual as T);
				bool notFound = child == null;
				if (notFound) {
					// A match found deeper in this child's subtree ends the loop through the break
					// below.
					child = BQ6F.FindVisualChild<T>(visual);
				}
				bool found = child != null;
				if (found) {
					break;
				}
			}
			return child;
		}

		/// <summary>
		/// Shows the window if it is hidden and then restores it from the minimized state.
		/// Exceptions are logged under a location-changed label.
		/// </summary>
		private void RestoreWindow()
		{
			try {
				bool hidden = !this.IsVisible;
				if (hidden) {
					base.Show();
				}
				bool minimized = base.WindowState == WindowState.Minimized;
				if (minimized) {
					base.WindowState = WindowState.Normal;
				}
			}
			catch (Exception ex) {
				this.NQ4T.HcS("Window_LocationChanged", ex.Message);
			}
		}

		/// <summary>
		/// Maps count to an icon file: 0 through 9 give "N.ico", and anything above 9 gives
		/// "9+.ico". For example, 12 gives "9+.ico", while -1 stays "-1.ico". When the file exists,
		/// the method rewrites a Start Menu shortcut to use that icon and sets BQ8x.Icon.
		/// </summary>
		public void ChangeIcon(int count)
		{
			try {
				string iconFile = count.ToString() + ".ico";
				bool overNine = count > 9;
				if (overNine) {
					iconFile = "9+.ico";
				}
				else {
					bool none = count == 0;
					if (none) {
						iconFile = "0.ico";
					}
				}
				string iconPath = Path.Combine(this.PQ3Z.HP3(), "notification");
				iconPath = Path.Combine(iconPath, iconFile);
				// A missing icon file leaves both the shortcut and BQ8x unchanged, and no error is
				// raised.
				bool missing = !File.Exists(iconPath);
				if (!missing) {
					// The COM object is created late-bound from its CLSID. That is why
					// CreateShortcut, TargetPath, IconLocation and Save are reached through
					// InvokeMember.
					Type shellType = Type.GetTypeFromCLSID(new Guid("F935DC22-1CF0-11D0-ADB9-00C04FD58A0B"));
					object shell = Activator.CreateInstance(shellType);
					try {
						string programsPath = Path.Combine(Environment.GetEnvironmentVariable("AppData"), "Microsoft\\Windows\\Start Menu\\Programs\\");
						// The shortcut sits in the current user's Start Menu Programs folder and
						// is named from nQWd(). Each call overwrites it.
						string shortcutPath = Path.Combine(programsPath, hQMj.gQMs.nQWd() + ".lnk");
						object shortcut = shellType.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[]
						{
							shortcutPath
						});
						try {
							shellType.InvokeMember("TargetPath", BindingFlags.SetProperty, null, shortcut, new object[]
							{
								Application.ExecutablePath
							});
							shellType.InvokeMember("IconLocation", BindingFlags.SetProperty, null, shortcut, new object[]
							{
								iconPath
							});
							shellType.InvokeMember("Save", BindingFlags.InvokeMethod, null, shortcut, null);
						}
						finally {
							// The nested finally blocks release both COM objects even if setting a
							// property or saving fails.
							Marshal.FinalReleaseComObject(shortcut);
						}
					}
					finally {
						Marshal.FinalReleaseComObject(shell);
					}
					this.BQ8x.Icon = new System.Drawing.Icon(iconPath);
				}
			}
			catch (Exception ex) {
				hQcn.QQc2.IQce.Oc0("ChangeIcon", ex);
			}
		}

		/// <summary>
		/// Builds a two-item menu whose handlers are oQ1l and VQ1c, and each item's Tag refers back
		/// to the menu. If an exception occurs, the menu is still returned with whatever items were
		/// added, so the result is never null.
		/// </summary>
		protected virtual ContextMenu CreateNotifiedContextMenu()
		{
			ContextMenu contextMenu = new ContextMenu();
			try {
				MenuItem openItem = new MenuItem();
				openItem.Text = HQb2.uQbp.LoadString("Open");
				openItem.Tag = contextMenu;
				openItem.Click += new EventHandler(this.oQ1l);
				contextMenu.MenuItems.Add(openItem);
				MenuItem closeItem = new MenuItem();
				closeItem.Text = HQb2.uQbp.LoadString("Close");
				closeItem.Tag = contextMenu;
				closeItem.Click += new EventHandler(this.VQ1c);
				contextMenu.MenuItems.Add(closeItem);
			}
			catch (Exception ex) {
				this.NQ4T.HcS("ContextMenu", ex.Message);
			}
			return contextMenu;
		}

		/// <summary>
		/// Runs CQ6P first. It then queues kQLN through IQ6v only when lEwA() is true and PEw8() is
		/// false.
		/// </summary>
		public void iQGH()
		{
			try {
				this.CQ6P();
				bool updateAvailable = hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8();
				if (updateAvailable) {
					this.IQ6v(new System.Action(this.kQLN));
				}
			}
			catch (Exception ex) {
				this.NQ4T.HcS("CheckAvailableUpdates", ex.Message);
			}
		}

		/// <summary>
		/// Encodes the bitmap as PNG into memory and decodes it as a WPF frame. A null bitmap or
		/// any failure returns null.
		/// </summary>
		private ImageSource BitmapToImageSource(System.Drawing.Bitmap bitmap)
		{
			ImageSource result = null;
			try {
				bool hasBitmap = bitmap != null;
				if (hasBitmap) {
					MemoryStream memoryStream = new MemoryStream();
					bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
					// Saving leaves the stream at its end, so it must be rewound before
					// BitmapFrame reads it.
					memoryStream.Position = 0;
					result = BitmapFrame.Create(memoryStream);
				}
			}
			catch (Exception ex) {
				this.NQ4T.HcS("BitmapToImageSource:", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Copies every argument into a WErF state object. Only when hQMj.gQMs.mQgw is set does it
		/// start a new thread running zErA; otherwise the call does nothing. Each enabled call
		/// creates its own thread.
		/// </summary>
		public void kQG9(string a, string c, bool d, bool e = true, string f = "", string i = "", string k = "", string m = "", string o = "")
		{
			BQ6F.WErF state = new BQ6F.WErF();
			state.PErG = e;
			state.hErZ = this;
			state.HErh = f;
			state.KErL = a;
			state.JEr4 = c;
			state.iEr8 = i;
			state.aEr3 = k;
			state.LErp = m;
			state.JEr2 = o;
			state.nErn = d;
			try {
				bool loggingEnabled = hQMj.gQMs.mQgw;
				if (loggingEnabled) {
					new Thread(new ThreadStart(state.zErA)).Start();
				}
			}
			catch (Exception ex) {
				this.NQ4T.ucg("LogAppActions:" + ex.Message);
			}
		}

		private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			try {
				// Alt+F4 arrives as Key.System with SystemKey F4. Marking it, Tab, Up and Down as
				// handled in the preview stage keeps the window and its controls from acting on
				// them.
				bool blocked = (e.Key == Key.System && e.SystemKey == Key.F4) || e.Key == Key.Tab || e.Key == Key.Down || e.Key == Key.Up;
				if (blocked) {
					e.Handled = true;
				}
			}
			catch (Exception ex) {
				this.NQ4T.ucg("SystemKeyDown:" + ex.Message);
			}
		}

		/// <summary>
		/// Captures the arguments in IErX and queues qErP on CQ8R's dispatcher. BeginInvoke returns
		/// at once, so the work runs later on that dispatcher's thread.
		/// </summary>
		public void VQGt(string a, bool c = false)
		{
			BQ6F.IErX state = new BQ6F.IErX();
			state.vErN = c;
			state.REro = this;
			state.EEra = a;
			try {
				BQ6F.CQ8R.Dispatcher.BeginInvoke(new System.Action(state.qErP), new object[0]);
			}
			catch (Exception ex) {
				this.PQ3Z.APH(string.Format("Exception Handled in(VoidLogAppActions) in {0} is {1}", this, ex.Message));
			}
		}

		/// <summary>
		/// Disposes the browser control once its document finishes loading. Setting sender to null
		/// only clears the local parameter.
		/// </summary>
		private void WebBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			try {
				(sender as System.Windows.Forms.WebBrowser).Dispose();
				sender = null;
			}
			catch (Exception ex) {
				this.PQ3Z.APH(string.Format("Exception Handled in ({0}:WebBrowser1_DocumentCompleted) is {1}", this, ex.Message));
			}
		}

		/// <summary>
		/// Picks a URL builder by build type and maps action to an action id. It then fills one of
		/// four templates depending on which image fields are present. On any exception the
		/// unchanged source is returned.
		/// </summary>
		internal string BuildAppActionQuery(string source, string title, string action, string imageName, string imageSize, string thumbImage, string parameters)
		{
			string result;
			try {
				string url = string.Empty;
				string actionId = string.Empty;
				O8M.a8b.eBuildType buildType = this.BQ1s();
				switch (buildType) {
				case O8M.a8b.eBuildType.IPBUILD:
					url = FQB5.PQBl.GQBO(source, null, null, false, false);
					break;
				case O8M.a8b.eBuildType.CMPBUILD:
					url = FQB5.PQBl.QQBF(source, null, null, false, false);
					break;
				default:
					url = FQB5.PQBl.cQB1(source, null, null, null, false, false);
					break;
				}
				// Actions are compared with the enum names as exact, case-sensitive strings. Show
				// and BTN_Click give "-2", BTN_Close and BTN_Back give "-3", and everything else
				// gives "-1".
				bool isShowOrClick = action == BQ6F.AppActions.Show.ToString() || action == BQ6F.AppActions.BTN_Click.ToString();
				if (isShowOrClick) {
					actionId = "-2";
				}
				else {
					bool isCloseOrBack = action == BQ6F.AppActions.BTN_Close.ToString() || action == BQ6F.AppActions.BTN_Back.ToString();
					if (isCloseOrBack) {
						actionId = "-3";
					}
					else {
						actionId = "-1";
					}
				}
				string query = string.Empty;
				bool hasImageName = !string.IsNullOrEmpty(imageName);
				if (hasImageName) {
					// Both image_size and thumb_image go in when either one is non-empty. For
					// example, an empty size with thumbImage "t.png" yields
					// "image_size=&thumb_image=t.png".
					bool hasImageDetails = !string.IsNullOrEmpty(imageSize) || !string.IsNullOrEmpty(thumbImage);
					if (hasImageDetails) {
						query = string.Format("Method=POST&form_id=121&url={0}&template_id=1&page={2}&scr_title={3}&product_id={4}&image_name={5}&image_size={6}&thumb_image={7}&action_id={8}", new object[]
						{
							url,
							1,
							action,
							title,
							hQMj.gQMs.LQgi,
							imageName,
							imageSize,
							thumbImage,
							actionId
						});
					}
					else {
						query = string.Format("Method=POST&form_id=121&url={0}&template_id=1&page={2}&scr_title={3}&product_id={4}&image_name={5}&action_id={6}", new object[]
						{
							url,
							1,
							action,
							title,
							hQMj.gQMs.LQgi,
							imageName,
							actionId
						});
					}
				}
				else {
					bool hasImageDetails = !string.IsNullOrEmpty(imageSize) || !string.IsNullOrEmpty(thumbImage);
					if (hasImageDetails) {
						query = string.Format("Method=POST&form_id=121&url={0}&template_id=1&page={2}&scr_title={3}&product_id={4}&image_size={5}&thumb_image={6}&action_id={7}", new object[]
						{
							url,
							1,
							action,
							title,
							hQMj.gQMs.LQgi,
							imageSize,
							thumbImage,
							actionId
						});
					}
					else {
						query = string.Format("Method=POST&form_id=121&url={0}&template_id=1&page={2}&scr_title={3}&product_id={4}&action_id={5}", new object[]
						{
							url,
							1,
							action,
							title,
							hQMj.gQMs.LQgi,
							actionId
						});
					}
				}
				bool hasParameters = !string.IsNullOrEmpty(parameters);
				if (hasParameters) {
					// parameters is appended as a final field only when it is non-empty.
					query = string.Format("{0}&parameters={1}", query, parameters);
				}
				result = query;
			}
			catch (Exception) {
				result = source;
			}
			return result;
		}

		/// <summary>
		/// Reads LogURL from the app settings. It then derives flag values from shared settings and
		/// fills a template for "AppStarted" or "IniInstall". The result is passed through nQ1j,
		/// and on an exception the raw configured URL is returned.
		/// </summary>
		internal string BuildLogUrl(string eventName, long formId, long dataHandle, int dataValue, long hardwareSpeed, int userArea, long userMemory, long cgNumber, int niNumber = 0, long ffNumber = 0L, long productId = 0L, long osBits = 0L)
		{
			string url = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LogURL"]);
			int num = 3;
			int num2 = 3;
			int num3 = 3;
			int num4 = 3;
			int value = 0;
			string result;
			try {
				// A nonzero aQgc gives num 1, and zero gives 3. jQgB and oQg1 similarly turn num3
				// and num2 into 2 or 3. num4 stays 3.
				bool noFirstOption = hQMj.gQMs.aQgc == 0;
				if (noFirstOption) {
					num = 3;
				}
				else {
					num = 1;
				}
				bool noThirdOption = hQMj.gQMs.jQgB == 0;
				if (noThirdOption) {
					num3 = 3;
				}
				else {
					num3 = 2;
				}
				bool noSecondOption = hQMj.gQMs.oQg1 == 0;
				if (noSecondOption) {
					num2 = 3;
				}
				else {
					num2 = 2;
				}
				bool enabled = BQ6F.iQ33;
				if (enabled) {
					value = 1;
				}
				else {
					value = 0;
				}
				// mQ8J is stored on the class as the sum of four static counters, so later reads
				// see this value.
				BQ6F.mQ8J = Convert.ToInt32(BQ6F.XQ8m + BQ6F.yQ8k + BQ6F.YQ8s + BQ6F.hQ8C);
				string logUrl = string.Empty;
				bool hasUrl = !string.IsNullOrEmpty(url);
				if (hasUrl) {
					bool needsPage = !url.EndsWith("Search.aspx") && !url.EndsWith("search.aspx");
					if (needsPage) {
						bool hasAspx = !url.Contains(".aspx");
						if (hasAspx) {
							url += "/Search.aspx";
						}
						else {
							url += "search.aspx";
						}
					}
					// Only these two event names produce a URL. Any other name leaves logUrl
					// empty, and that empty string still goes through nQ1j. In the AppStarted
					// template, ff_no comes from YQgf rather than the ffNumber argument.
					bool isAppStarted = eventName == "AppStarted";
					if (isAppStarted) {
						string str = BQ6F.lQ8u.ToString();
						logUrl = string.Format("{0}?method=POST&form_id={1}&Dt1Hnd={2}&Dt1={3}&HWSpd={4}&UsAr={5}&UsMe={6}&cg_no={7}&ni_no={8}&ff_no={9}&PrID={10}&OSBt={11}&OSAr={12}&UsFR={13}&UsBI={14}&UsRId={15}&SIn={16}&UsKD={17}&UsMD={18}&UsSD={19}&UsKMSD={20}&caua={21}&user_partnerId={22}&mname={23}&dcer={24}&GVer={25}", new object[]
						{
							url,
							formId,
							dataHandle,
							dataValue,
							hardwareSpeed,
							userArea,
							userMemory,
							cgNumber,
							niNumber,
							hQMj.gQMs.YQgf,
							productId,
							osBits,
							num,
							num2,
							num3,
							num4,
							0,
							BQ6F.XQ8m,
							BQ6F.yQ8k,
							BQ6F.YQ8s,
							BQ6F.hQ8C,
							BQ6F.mQ8J,
							value,
							str,
							Environment.MachineName,
							"35A4E900"
						});
						str = null;
					}
					else {
						bool isIniInstall = eventName == "IniInstall";
						if (isIniInstall) {
							logUrl = string.Format("{0}?method=POST&form_id={1}&Dt1Hnd={2}&Dt1={3}&HWSpd={4}&UsAr={5}&UsMe={6}&cg_no={7}&ni_no={8}&ff_no={9}&PrID={10}&OSBt={11}&OSAr={12}&UsFR={13}&UsBI={14}&UsRId={15}&Ver={16}&VerDBName={17}&PrPriceID={18}&caua={19}&user_partnerId={20}&mname={21}&dcer={22}&GVer={23}", new object[]
							{
								url,
								formId,
								dataHandle,
								dataValue,
								hardwareSpeed,
								userArea,
								userMemory,
								cgNumber,
								niNumber,
								ffNumber,
								productId,
								osBits,
								num,
								num2,
								num3,
								num4,
								hardwareSpeed,
								Environment.MachineName,
								"12345",
								BQ6F.mQ8J,
								value,
								BQ6F.lQ8u.ToString(),
								Environment.MachineName,
								"35A4E900"
							});
						}
					}
				}
				logUrl = this.nQ1j(logUrl);
				result = logUrl;
			}
			catch (Exception) {
				result = url;
			}
			return result;
		}

		/// <summary>
		/// Captures the format and args in nErr and queues GErK on the thread pool, so the caller
		/// never waits for the work.
		/// </summary>
		public void jQGB(string a, params object[] args)
		{
			BQ6F.nErr state = new BQ6F.nErr();
			state.fEri = this;
			state.kEr7 = a;
			state.LEre = args;
			try {
				ThreadPool.QueueUserWorkItem(new WaitCallback(state.GErK));
			}
			catch (Exception ex) {
				this.PQ3Z.APH(string.Format("Exception Handled in({0}:VoidLogEventAsync) is {1}", this.Name, ex.Message));
			}
		}

		/// <summary>
		/// Formats the message and forwards it with the default page, event and order. A format
		/// string that does not match args is caught and logged here.
		/// </summary>
		private void LogEvent(string format, params object[] args)
		{
			try {
				string message = string.Format(format, args);
				this.LogEventInternal(message, "apc_winapp", "btnclick", 1);
			}
			catch (Exception ex) {
				this.PQ3Z.APH(string.Format("Exception Handled in({0}:VoidLogEvent) is {1}", this.Name, ex.Message));
			}
		}

		/// <summary>
		/// Captures the values and this window in IErD and runs zErm through IQ6v. Failures to
		/// schedule the work are logged.
		/// </summary>
		private void LogEventInternal(string value, string page = "apc_winapp", string eventName = "btnclick", int order = 1)
		{
			BQ6F.IErD state = new BQ6F.IErD();
			state.zErI = value;
			state.XErk = page;
			state.fErw = eventName;
			state.dErs = order;
			state.yErj = this;
			try {
				this.IQ6v(new System.Action(state.zErm));
			}
			catch (Exception ex) {
				this.PQ3Z.APH(string.Format("Exception Handled in({0}:VoidLogEventAsync_In) is {1}", this.Name, ex.Message));
			}
		}

		/// <summary>
		/// Fills the placeholders in order, starting with the software name from kN5(). For
		/// example, a = "Scan" with the defaults gives
		/// "{software=…,page=apc_winapp,event=btnclick,value=Scan,order=1}". Because each Replace
		/// works on the result of the one before, an inserted value that contains a later
		/// placeholder would also be replaced. Any exception yields an empty string.
		/// </summary>
		public static string fQGO(string a, string c = "apc_winapp", string d = "btnclick", int e = 1)
		{
			string result;
			try {
				string text = "{software=[sw],page=[page],event=[event],value=[value],order=[order]}";
				text = text.Replace("[sw]", pXU.mXv.kN5()).Replace("[page]", c).Replace("[event]", d).Replace("[value]", a).Replace("[order]", e.ToString()).Replace("[UIID]", IOR.FOu.aAQ()).Replace("[DoN]", IOR.FOu.dFg()).Replace("[VID]", IOR.FOu.JFx());
				result = text;
			}
			catch (Exception) {
				result = string.Empty;
			}
			return result;
		}
	}
}
