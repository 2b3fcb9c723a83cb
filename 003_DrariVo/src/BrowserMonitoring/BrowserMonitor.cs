using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Diagnostics;

namespace BrowserMonitoring
{
    /// <summary>
    /// Watches every process start through WMI and raises OnBrowserCatched at most once per listed
    /// browser until LoadBrowserList reloads the list.
    /// </summary>
    public class BrowserMonitor
    {

        public delegate void BrowserCatchedHandler(BrowserMonitor.eBrowserExeName pProcessName);
        public event BrowserCatchedHandler OnBrowserCatched;

        //启动进程信息
        ManagementEventWatcher mStartWatch;

        //支持进行监控的浏览器列表
        Dictionary<eBrowserExeName, bool> mBrowserList;

        public BrowserMonitor()
        {
            //进程启动对像
            mStartWatch = null;
            //浏览器列表
            mBrowserList = new Dictionary<eBrowserExeName, bool>();
        }

        /// <summary>
        /// Reloads the browser list before the watcher starts, so events never see a stale or empty
        /// list; a failure here is logged and the watcher stays null.
        /// </summary>
        public void InitMonitor()
        {
            try
            {
                //加载浏览器列表
                LoadBrowserList();
                // Win32_ProcessStartTrace fires for every process on the machine, so teq runs
                // often and must stay cheap.
                mStartWatch = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM Win32_ProcessStartTrace"));
                mStartWatch.EventArrived += startWatch_EventArrived;
                mStartWatch.Start();
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|InitMonitor()|{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Only stops the watcher; the instance stays assigned, and calling this before exz does
        /// nothing.
        /// </summary>
        public void StopMonitor()
        {
            try
            {
                if (mStartWatch != null)
                {
                    //停止监控
                    mStartWatch.Stop();
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|LoadBrowserList()|{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Every flag starts false, meaning "not yet reported"; calling this again re-arms all
        /// browsers.
        /// </summary>
        public void LoadBrowserList()
        {
            try
            {
                if (mBrowserList == null)
                {
                    mBrowserList = new Dictionary<eBrowserExeName, bool>();
                }
                else
                {
                    mBrowserList.Clear();
                }
                mBrowserList.Add(eBrowserExeName.iexplore, false);
                mBrowserList.Add(eBrowserExeName.firefox, false);
                mBrowserList.Add(eBrowserExeName.chrome, false);
                mBrowserList.Add(eBrowserExeName.safari, false);
                mBrowserList.Add(eBrowserExeName.opera, false);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|LoadBrowserList()|{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Static, so handlers of all instances are serialized; WMI events arrive on worker
        /// threads.
        /// </summary>
        static object mLock = new object();

        public void startWatch_EventArrived(object pSender, EventArrivedEventArgs pEventArrivedEventArgs)
        {
            lock (mLock)
            {
                try
                {
                    //进程名称
                    var vProcessName = Convert.ToString(pEventArrivedEventArgs.NewEvent.Properties["ProcessName"].Value).ToLower();
                    Trace.WriteLine("pname : " + vProcessName + "\tstart time:" + DateTime.FromFileTime(Convert.ToInt64(pEventArrivedEventArgs.NewEvent.Properties["TIME_CREATED"].Value)));
                    var vCurrentBrowser = eBrowserExeName.None;
                    // FirstOrDefault returns default(eBrowserExeName), which is None, when no
                    // listed executable matches.
                    vCurrentBrowser = mBrowserList.Keys.FirstOrDefault(x => EnumAttributeReading.EnumAttributeReader.GetExeName(x) == vProcessName);
                    if (vCurrentBrowser != eBrowserExeName.None)
                    {
                        int vShowBCMonitor = 0;
                        vShowBCMonitor = Convert.ToInt32(cqVA.pqVB.DqVn("showbcmonitor", 1));
                        string vShowBCMLastTime = Convert.ToString(cqVA.pqVB.DqVn("showbcmlastshow", string.Empty));
                        // Setting 0 with no stored time: stores now as the start of the quiet
                        // period without showing anything.
                        if (string.IsNullOrEmpty(vShowBCMLastTime) && vShowBCMonitor == 0)
                        {
                            //first time
                            cqVA.pqVB.rqV0("showbcmlastshow", DateTime.Now.ToString(), Microsoft.Win32.RegistryValueKind.String);
                        }

                        if (!string.IsNullOrEmpty(vShowBCMLastTime))
                        {
                            //如果最后显示时间超过7天,则自动开启暂时关闭的监控
                            if (vShowBCMonitor == 1)
                            {
                                // Default is overwritten by TryParse; an unparsable stored time
                                // leaves the setting unchanged.
                                DateTime vLastShowTimeBCMonitor = DateTime.Now.AddDays(-2);
                                if (DateTime.TryParse(vShowBCMLastTime, out vLastShowTimeBCMonitor))
                                {
                                    var vDaysForBCMonitor = DateTime.Now.Subtract(vLastShowTimeBCMonitor);
                                    if (vDaysForBCMonitor.TotalHours < 48)
                                    {
                                        vShowBCMonitor = 0;
                                    }
                                }
                            }
                            else
                            {
                                DateTime vLastShowTimeBCMonitor = DateTime.Now.AddDays(-2);
                                if (DateTime.TryParse(vShowBCMLastTime, out vLastShowTimeBCMonitor))
                                {
                                    var vDaysForBCMonitor = DateTime.Now.Subtract(vLastShowTimeBCMonitor);
                                    // Whole days only: 6 days 23 hours is still 6, so the prompt
                                    // stays off.
                                    if (vDaysForBCMonitor.Days >= 7)
                                    {
                                        vShowBCMonitor = 1;
                                    }
                                }
                            }
                        }

                        // The flag is set before the event is raised, so a handler that throws
                        // still does not get a repeat for this browser.
                        if (!mBrowserList[vCurrentBrowser] && vShowBCMonitor == 1)
                        {
                            mBrowserList[vCurrentBrowser] = true;
                            if (OnBrowserCatched != null) OnBrowserCatched(vCurrentBrowser);
                        }
                    }
                }
                catch (Exception ex)
                {
                    bDP.yDo.YDJ(string.Format("{0}|startWatch_EventArrived()|{1}", this, ex.Message));
                }
            }
        }

        //枚举浏览器
        public enum eBrowserExeName
        {
            [EnumNameAttributes.EnumNameAttribute("None")]
            [ExeNameAttributes.ExeNameAttribute("None")]
            [WindowClassAttributes.WindowClassAttribute("None")]
            None,
            [EnumNameAttributes.EnumNameAttribute("Internet Explorer")]
            [ExeNameAttributes.ExeNameAttribute("iexplore.exe")]
            [WindowClassAttributes.WindowClassAttribute("Internet Explorer_Server")]
            iexplore,
            [EnumNameAttributes.EnumNameAttribute("Firefox")]
            [ExeNameAttributes.ExeNameAttribute("firefox.exe")]
            [WindowClassAttributes.WindowClassAttribute("MozillaWindowClass")]
            firefox,
            [EnumNameAttributes.EnumNameAttribute("Chrome")]
            [ExeNameAttributes.ExeNameAttribute("chrome.exe")]
            [WindowClassAttributes.WindowClassAttribute("Chrome_WidgetWin_1")]
            chrome,
            [EnumNameAttributes.EnumNameAttribute("Safari")]
            [ExeNameAttributes.ExeNameAttribute("safari.exe")]
            [WindowClassAttributes.WindowClassAttribute("{1C03B488-D53B-4a81-97F8-754559640193}")]
            safari,
            [EnumNameAttributes.EnumNameAttribute("Opera")]
            [ExeNameAttributes.ExeNameAttribute("opera.exe")]
            [WindowClassAttributes.WindowClassAttribute("OperaWindowClass")]
            opera
        }

    }
}
