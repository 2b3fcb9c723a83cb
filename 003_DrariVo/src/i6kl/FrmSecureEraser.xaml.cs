/*
 * Handles reminder scheduling, the tray menu, restoring the window, and building and sending
 * tracking strings for the main window. ScheduleNag registers a one-time Task Scheduler task that
 * relaunches the running executable at the time held in k626, and DeleteScheduleTask removes that
 * task by rebuilding its name the same way. l6Br and g6BO build query strings from values shared
 * on cqVA.pqVB and from fields of this window. b6Bl and LoadUrlForTrackingSilently pack their
 * inputs into context objects that run either on a new thread or on h6CL's dispatcher. Most
 * methods catch every exception and then either log its message or return a fallback value, and
 * none of them rethrow.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace i6kl
{
    public partial class MainWindow
    {
        /// <summary>
        /// Parameter a becomes the command-line arguments of the relaunched program, and c is the
        /// task name suffix that DeleteScheduleTask later needs.
        /// </summary>
        private void ScheduleNag(string a, string c)
        {
            TaskService taskService = new TaskService();
            string text = string.Empty;
            bool flag = true;
            try
            {
                // The task name is a prefix from GetTaskPrefix plus the caller's suffix. DeleteScheduleTask
                // builds the same prefix, so both must stay in step or deletion will miss the
                // task.
                text = cqVA.pqVB.GetTaskPrefix() + c;
                // Copies k626 field by field, which drops any fraction of a second: 10:30:15.750
                // becomes 10:30:15. The result has an Unspecified DateTimeKind.
                DateTime nLScheduleDate = new DateTime(k626.Year, k626.Month, k626.Day, k626.Hour, k626.Minute, k626.Second);
                TaskDefinition taskDefinition = taskService.NewTask();
                taskDefinition.RegistrationInfo.Author = Environment.UserName;
                taskDefinition.RegistrationInfo.Description = text;
                // With InteractiveToken the task runs only inside the logged-on user's session, so
                // the relaunched program can show its window.
                taskDefinition.Principal.LogonType = TaskLogonType.InteractiveToken;
                // Run levels exist only on versions with a major number above 5. On 5 or lower the
                // run level is left unset.
                if (Environment.OSVersion.Version.Major > 5)
                {
                    taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
                }
                ScheduledTaskHelpers.ScheduleManager taskScheduler = new ScheduledTaskHelpers.ScheduleManager();
                // StartTime is set through the ScheduleManager type rather than the instance, so
                // every ScheduleManager sees this value.
                ScheduledTaskHelpers.ScheduleManager.StartTime = nLScheduleDate;
                ScheduledTaskHelpers.ScheduleManager.ScheduleOptions taskRepeatOptions = new ScheduledTaskHelpers.ScheduleManager.ScheduleOptions();
                taskRepeatOptions.GetTime().Active = true;
                taskRepeatOptions.GetTime().Date = nLScheduleDate;
                // The same time is set on the options as a single run. Options and definition then
                // go to CreateSchedule by ref, so it can change either one before registration.
                taskRepeatOptions.SetRunOnce(true);

                // The action and registration happen only when CreateSchedule returns true. On false, no
                // task is registered and nothing is reported.
                flag = taskScheduler.CreateSchedule(ref taskRepeatOptions, ref taskDefinition);
                if (flag)
                {
                    // The action starts this same executable with argument a, so the scheduled run
                    // is this program.
                    string path = System.Windows.Forms.Application.ExecutablePath;
                    string arguments = a;
                    taskDefinition.Actions.Add(new ExecAction(path, arguments, null));
                    taskService.RootFolder.RegisterTaskDefinition(text, taskDefinition);
                }
            }
            catch (Exception ex)
            {
                // Registration failures end up here as well. They are only logged, so the caller
                // gets no sign that the task is missing.
                U62d.wV9("ScheduleNag()", ex.Message);
            }
        }

        /// <summary>
        /// NLScheduleName must be the same suffix that was passed as c to ScheduleNag.
        /// </summary>
        public void DeleteScheduleTask(string NLScheduleName)
        {
            try
            {
                ScheduledTaskHelpers.ScheduleManager taskScheduler = new ScheduledTaskHelpers.ScheduleManager();
                // The name must be built exactly as in ScheduleNag, prefix plus suffix, or the lookup
                // will not match the registered task.
                string nLTaskName = cqVA.pqVB.GetTaskPrefix() + NLScheduleName;
                taskScheduler.DeleteSchedule(nLTaskName);
                taskScheduler = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("DeleteScheduleTask", ex.Message);
            }
        }

        /// <summary>
        /// Searches depth-first. A child that is not a TChild has its whole subtree searched before
        /// the next sibling is checked, so a deep match under the first child beats a direct match
        /// under the second. Returns default, which is null, when nothing matches.
        /// </summary>
        private static TChild FindFirstVisualChild<TChild>(System.Windows.DependencyObject a) where TChild : System.Windows.Media.Visual
        {
            TChild val = default(TChild);
            int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(a);
            for (int i = 0; i < childrenCount; i++)
            {
                System.Windows.Media.Visual visual = (System.Windows.Media.Visual)(object)System.Windows.Media.VisualTreeHelper.GetChild(a, i);
                val = (object)visual as TChild;
                if ((object)val == null)
                {
                    val = FindFirstVisualChild<TChild>((System.Windows.DependencyObject)(object)visual);
                }
                if ((object)val != null)
                {
                    break;
                }
            }
            return val;
        }

        /// <summary>
        /// Brings the window back after it was hidden or minimized. Show handles the hidden case,
        /// and setting Normal handles a window that is visible but minimized.
        /// </summary>
        private void f_mainWindowStateChanged()
        {
            try
            {
                if (!IsVisible)
                {
                    this.Show();
                }
                if (WindowState == System.Windows.WindowState.Minimized)
                {
                    WindowState = System.Windows.WindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("f_mainWindowStateChanged()", ex.Message);
            }
        }

        /// <summary>
        /// Builds a tray menu with Show and Exit items whose labels come from string resources.
        /// Each item's Tag points back at the menu. If building throws partway through, the menu is
        /// still returned with whatever items were added.
        /// </summary>
        protected virtual System.Windows.Forms.ContextMenu CreateNotifiedContextMenu()
        {
            System.Windows.Forms.ContextMenu contextMenu = new System.Windows.Forms.ContextMenu();
            try
            {
                System.Windows.Forms.MenuItem menuItem = new System.Windows.Forms.MenuItem();
                menuItem.Text = vqdk.IqdW.LoadString("IDS_SHOW_APP");
                menuItem.Tag = contextMenu;
                menuItem.Click += new System.EventHandler(MenuItem_Show_Click);
                contextMenu.MenuItems.Add(menuItem);
                System.Windows.Forms.MenuItem menuItem2 = new System.Windows.Forms.MenuItem();
                menuItem2.Text = vqdk.IqdW.LoadString("IDS_EXIT");
                menuItem2.Tag = contextMenu;
                menuItem2.Click += new System.EventHandler(MenuItem_Exit_Click);
                contextMenu.MenuItems.Add(menuItem2);
            }
            catch (Exception ex)
            {
                U62d.wV9("CreateNotifiedContextMenu()", ex.Message);
            }
            return contextMenu;
        }

        /// <summary>
        /// Calls d6X6 first. Only when D6XU returns true is x6pu passed to W6XH. Errors are logged
        /// under the label setUIAfterRegistration().
        /// </summary>
        public void D6Bh()
        {
            try
            {
                d6X6();
                bool flag = D6XU();
                if (flag)
                {
                    W6XH(new System.Action(x6pu));
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("setUIAfterRegistration()", ex.Message);
            }
        }

        /// <summary>
        /// Turns a bitmap into a WPF ImageSource by encoding it as PNG in memory. A null bitmap, or
        /// any failure, returns null.
        /// </summary>
        private ImageSource convertIcoToImageSource(System.Drawing.Bitmap a)
        {
            ImageSource result = null;
            try
            {
                bool flag = a != null;
                if (flag)
                {
                    MemoryStream memoryStream = new MemoryStream();
                    a.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                    // The stream must be rewound after Save, or BitmapFrame would start reading at
                    // the end of the PNG data.
                    memoryStream.Position = 0;
                    result = BitmapFrame.Create(memoryStream);
                    memoryStream = null;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("ucStartup|convertIcoToImageSource()|error:", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// The context object is filled even when tracking is off. ios sets ShouldTrack, nlAllPara
        /// becomes TrackingUrl, and scanParameters, listParameters and nagCounter map to Arg1, Arg2
        /// and Arg3.
        /// </summary>
        public void b6Bl(string scanParameters, string listParameters, bool trackXmlData, bool ios = true, string nagCounter = "", string source = "", string action = "", string name = "", string nlAllPara = "")
        {
            NagTrackingContext eventData = new NagTrackingContext();
            eventData.ShouldTrack = ios;
            eventData.Host = this;
            eventData.Arg3 = nagCounter;
            eventData.Arg1 = scanParameters;
            eventData.Arg2 = listParameters;
            eventData.Arg4 = source;
            eventData.Arg5 = action;
            eventData.Arg6 = name;
            eventData.TrackingUrl = nlAllPara;
            try
            {
                if (cqVA.pqVB.FqWS)
                {
                    // SendTracking runs on its own thread so the caller does not wait. A new
                    // Thread is a foreground thread by default, so it can keep the process alive
                    // until it finishes.
                    new Thread(eventData.SendTracking).Start();
                }
            }
            catch (Exception ex)
            {
                U62d.cV6("Exception | TrackEvent | " + ex.Message);
            }
        }

        /// <summary>
        /// Marks Alt+F4 as handled, which WPF reports as Key.System with SystemKey F4. Tab, Up and
        /// Down are marked handled too. This blocks closing from the keyboard and moving focus with
        /// those keys.
        /// </summary>
        private void g6By(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.Key == System.Windows.Input.Key.System && e.SystemKey == System.Windows.Input.Key.F4) || e.Key == System.Windows.Input.Key.Tab || e.Key == System.Windows.Input.Key.Down || e.Key == System.Windows.Input.Key.Up)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                U62d.cV6("Exception | Window_KeyDown | " + ex.Message);
            }
            
        }

        /// <summary>
        /// IsOnLoadWebPage is passed on as ShouldReset. The URL and this window also travel with
        /// the context to the Navigate call.
        /// </summary>
        public void LoadUrlForTrackingSilently(string currentURL, bool IsOnLoadWebPage = false)
        {
            BrowserNavigationContext urlData = new BrowserNavigationContext();
            urlData.ShouldReset = IsOnLoadWebPage;
            urlData.Host = this;
            urlData.Url = currentURL;
            try
            {
                // This is queued on h6CL's dispatcher because the load has to run on that object's
                // UI thread. BeginInvoke returns at once, so exceptions inside Navigate are not caught
                // here.
                h6CL.Dispatcher.BeginInvoke(new System.Action(urlData.Navigate));
            }
            catch (Exception ex)
            {
                w6C0.PC0($"{this}|LoadUrlForTrackingSilently()|exception:{ex.Message}");
            }
        }

        /// <summary>
        /// Disposes the browser that raised the event once its page has loaded, so each browser
        /// serves one load. If sender is not a WebBrowser, the as cast yields null and the Dispose
        /// call throws, which is then logged. Setting sender to null only clears the local
        /// parameter.
        /// </summary>
        private void oBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
               (sender as System.Windows.Forms.WebBrowser).Dispose();
                sender = null;
            }
            catch (Exception ex)
            {
                w6C0.PC0($"{this}|oBrowser_DocumentCompleted()|exception:{ex.Message}");
            }
        }

        /// <summary>
        /// Builds the reminder tracking query. A base string comes from one of three s6WG.E6Ww
        /// builders, then nag fields are appended. On any exception the raw parameters are returned
        /// instead.
        /// </summary>
        internal string l6Br(string parameters, string btnName, string action, string nagEventType, string dayNagNumber, string nagParenttype, string TrackReminderOfferType)
        {
            try
            {
                string str = string.Empty, eType = string.Empty;
                wbp.NbF.eBuildType eBuildType = getBuildType();

                // IPBUILD and CMPBUILD each have their own builder. Every other build type falls
                // to w6Wb, which takes one more null and an empty string.
                switch (eBuildType)
                {
                    case wbp.NbF.eBuildType.IPBUILD:
                        str = s6WG.E6Ww.k6WF(parameters, null, null, false, false);
                        break;
                    case wbp.NbF.eBuildType.CMPBUILD:
                        str = s6WG.E6Ww.V6Wp(parameters, null, null, false, false);
                        break;
                    default:
                        str = s6WG.E6Ww.w6Wb(parameters, null, null, null, false, false, "");
                        break;
                }

                // action is compared with enum names. Show or BTN_Click give "1", BTN_Close or
                // BTN_Back give "2", and anything else, including null, gives "3". For example,
                // "BTN_Back" yields remindereventtype=2.
                if (action == MainWindow.AppActions.Show.ToString() || action == MainWindow.AppActions.BTN_Click.ToString())
                {
                    eType = "1";
                }
                else if (action == MainWindow.AppActions.BTN_Close.ToString() || action == MainWindow.AppActions.BTN_Back.ToString())
                {
                    eType = "2";
                }
                else
                {
                    eType = "3";
                }

                string url = string.Empty;
                // Chooses one of four templates. The choice depends on whether nagEventType is set
                // and whether either dayNagNumber or nagParenttype is set. nagcounter is always 1.
                // If only one of the two is set, the other is still written as an empty value:
                // dayNagNumber "2" with a null nagParenttype produces
                // "daynagnum=2&nagparent=&remindereventtype=3".
                if (!string.IsNullOrEmpty(nagEventType))
                {
                    if (!string.IsNullOrEmpty(dayNagNumber) || !string.IsNullOrEmpty(nagParenttype))
                    {
                        url = string.Format(@"{0}&nagcounter={1}&nagaction={2}&nagname={3}&firstinstall={4}&nagsource={5}&daynagnum={6}&nagparent={7}&remindereventtype={8}", str, 1, action, btnName, cqVA.pqVB.tqty, nagEventType, dayNagNumber, nagParenttype, eType);
                    }
                    else
                    {
                        url = string.Format(@"{0}&nagcounter={1}&nagaction={2}&nagname={3}&firstinstall={4}&nagsource={5}&remindereventtype={6}", str, 1, action, btnName, cqVA.pqVB.tqty, nagEventType, eType);
                    }
                }
                else
                {

                    if (!string.IsNullOrEmpty(dayNagNumber) || !string.IsNullOrEmpty(nagParenttype))
                    {
                        url = string.Format(@"{0}&nagcounter={1}&nagaction={2}&nagname={3}&firstinstall={4}&daynagnum={5}&nagparent={6}&remindereventtype={7}", str, 1, action, btnName, cqVA.pqVB.tqty, dayNagNumber, nagParenttype, eType);
                    }
                    else
                    {
                        url = string.Format(@"{0}&nagcounter={1}&nagaction={2}&nagname={3}&firstinstall={4}&remindereventtype={5}", str, 1, action, btnName, cqVA.pqVB.tqty, eType);
                    }
                }

                // reminderoffertype is appended last, and only when it is non-empty.
                if (!string.IsNullOrEmpty(TrackReminderOfferType))
                {
                    url = string.Format("{0}&reminderoffertype={1}", url, TrackReminderOfferType);
                }

                return url;
            }
            catch (Exception)
            {
                return parameters;
            }
        }

        /// <summary>
        /// Builds the scan or clean tracking query from the SCAN_TRACKING app setting, status codes
        /// and counts. The result then goes through GetScanTrackingFinalURL. On an exception the
        /// raw setting value is returned.
        /// </summary>
        internal string g6BO(string operation, long totalmalware, long totaljunk, int totalprivacy, long totalregistery, int totaldrivers,
            long totalwebprotection, long totalitems, int tcat = 0, long totalcleaned = 0, long totalremaining = 0, long jsize = 0)
        {
            string q = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["SCAN_TRACKING"]);
            
            // Each status code starts at 3, and rst is never changed. p becomes 1 when tqtG is
            // non-zero. jpst and wpst become 2 when BqtT or oqtB is non-zero.
            int wpst = 3, jpst = 3, rst = 3, scomp = 0, p = 3;
            

            try
            {
                if (cqVA.pqVB.tqtG == 0)
                {
                    p = 3;
                }
                else
                {
                    p = 1;
                }
                if (cqVA.pqVB.BqtT == 0)
                {
                    jpst = 3;
                }
                else
                {
                    jpst = 2;
                }
                if (cqVA.pqVB.oqtB == 0)
                {
                    wpst = 3;
                }
                else
                {
                    wpst = 2;
                }
                if (k6CH)
                {
                    scomp = 1;
                }
                else
                {
                    scomp = 0;
                }

                // The sum of the four values is stored in the X6C6 field, replacing any earlier
                // value, and is sent below as tst.
                X6C6 = System.Convert.ToInt32(R62r + V621 + d62I + R62z);

                string parameters = string.Empty;
                // A missing or empty setting skips all query building, so GetScanTrackingFinalURL
                // receives an empty string.
                if (!string.IsNullOrEmpty(q))
                {
                    // Adds a separator only when the setting lacks one. A setting ending in "scan"
                    // with no "=" gets "?", one already holding "id=5" gets "&", and one ending in
                    // "?" or "&" is left as it is.
                    if (!q.EndsWith("?") && !q.EndsWith("&"))
                    {
                        if (!q.Contains("="))
                        {
                            q += "?";
                        }
                        else
                        {
                            q += "&";
                        }
                    }

                    // Any operation other than "Scan" or "Clean" leaves parameters empty, and GetScanTrackingFinalURL
                    // still receives the empty string.
                    if (operation == "Scan")
                    {
                        string currentError = p6Cq.ToString();
                        // The keys do not match the local variable names. meos, weos, jpeos and
                        // regeos carry p, wpst, jpst and rst. The URL keys mst, wpst, jpst, rst
                        // and tst carry R62r, V621, d62I, R62z and X6C6. erregcln is fixed at 0,
                        // and trctype is "1".
                        parameters = string.Format(@"{0}malware={1}&junk={2}&privacy={3}&registry={4}&drivers={5}&webprotection={6}&totalitems={7}&totalcategory={8}&jsize={9}&meos={10}&weos={11}&jpeos={12}&regeos={13}&erregcln={14}&mst={15}&wpst={16}&jpst={17}&rst={18}&tst={19}&scomp={20}&aidt={21}&pcn={22}&trctype={23}&utm_content=&utm_term=", q, totalmalware, totaljunk, totalprivacy, totalregistery, totaldrivers, totalwebprotection, totalitems, tcat, cqVA.pqVB.KqUA(), p, wpst, jpst, rst, 0, R62r, V621, d62I, R62z, X6C6, scomp, currentError, Environment.MachineName, "1");
                        currentError = null;
                    }
                    else if(operation=="Clean")
                    { 
                        // Clean adds totalcleaned, totalremaining and jsize as their own keys. It
                        // uses the same meos to regeos codes as Scan. It sends totalregistery
                        // again as erregcln and sets trctype to "2".
                        parameters = string.Format(@"{0}malware={1}&junk={2}&privacy={3}&registry={4}&drivers={5}&webprotection={6}&totalitems={7}&totalcategory={8}&totalcleaned={9}&totalremaining={10}&jsize={11}&meos={12}&weos={13}&jpeos={14}&regeos={15}&erregcln={16}&pcn={17}&trctype={18}&utm_content=&utm_term=", q, totalmalware, totaljunk, totalprivacy, totalregistery, totaldrivers, totalwebprotection, totalitems, tcat, totalcleaned, totalremaining, jsize, p, wpst, jpst, rst, totalregistery, Environment.MachineName, "2");
                    }
                }

                parameters = GetScanTrackingFinalURL(parameters);

                return parameters;
            }
            catch (Exception)
            {
                return q;
            }
        }
    }
}
