using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace Umc
{
	public partial class BrowserLaunchMonitor
	{
		public event oE1P BrowserLaunched;

		public void Start()
		{
			try
			{
				// Every flag is cleared before watching begins, so each browser can signal once
				// per Start.
				this.ResetBrowsers();
				this.processWatcher = new ManagementEventWatcher(new WqlEventQuery(hECL.BECh.EECs(1557195697 ^ 1557216933)));
				this.processWatcher.EventArrived += new EventArrivedEventHandler(this.OnProcessStarted);
				this.processWatcher.Start();
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(string.Format(hECL.BECh.EECs(-581889995 ^ -581909161), this, ex.Message));
			}
		}

		public void Stop()
		{
			try
			{
				bool hasWatcher = this.processWatcher != null;
				if (hasWatcher)
				{
					this.processWatcher.Stop();
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(string.Format(hECL.BECh.EECs(-1422680504 ^ -1422767144), this, ex.Message));
			}
		}

		public void ResetBrowsers()
		{
			try
			{
				bool isMissing = this.launchedBrowsers == null;
				if (isMissing)
				{
					this.launchedBrowsers = new Dictionary<eBrowserExeName, bool>();
				}
				else
				{
					this.launchedBrowsers.Clear();
				}
				// Only these keys are matched against new process names, so a browser missing here
				// is never reported.
				this.launchedBrowsers.Add(eBrowserExeName.iexplore, false);
				this.launchedBrowsers.Add(eBrowserExeName.firefox, false);
				this.launchedBrowsers.Add(eBrowserExeName.chrome, false);
				this.launchedBrowsers.Add(eBrowserExeName.safari, false);
				this.launchedBrowsers.Add(eBrowserExeName.opera, false);
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(string.Format(hECL.BECh.EECs(1240669900 ^ 1240648540), this, ex.Message));
			}
		}

		public void OnProcessStarted(object sender, EventArrivedEventArgs e)
		{
			// A single static lock serialises WMI callbacks across every instance, because they
			// can arrive on different threads and share the flag dictionary.
			object syncRoot = BrowserLaunchMonitor.SyncRoot;
			lock (syncRoot)
			{
				try
				{
					string processName = Convert.ToString(e.NewEvent.Properties[hECL.BECh.EECs(1093131392 ^ 1093011782)].Value).ToLower();
					Trace.WriteLine(string.Concat(new object[]
					{
						hECL.BECh.EECs(-918912688 ^ -918858576),
						processName,
						hECL.BECh.EECs(-934940150 ^ -935057410),
						DateTime.FromFileTime(Convert.ToInt64(e.NewEvent.Properties[hECL.BECh.EECs(-934940150 ^ -935058406)].Value))
					}));
					eBrowserExeName browser = eBrowserExeName.None;
					browser = this.launchedBrowsers.Keys.FirstOrDefault(x => HIZ.pIG.tIn(x) == processName);
					// FirstOrDefault yields None (the first enum value) when no key matches, so
					// only recognised browser process names get past this check.
					bool isBrowser = browser > eBrowserExeName.None;
					if (isBrowser)
					{
						int enabled = 0;
						// The preference defaults to 1 (on) when no value is stored.
						enabled = Convert.ToInt32(hQMj.gQMs.QQM0(hECL.BECh.EECs(-437295454 ^ -437342066), 1));
						string lastChanged = Convert.ToString(hQMj.gQMs.QQM0(hECL.BECh.EECs(-1885313103 ^ -1885228549), string.Empty));
						// When the preference is off and no change time is stored, the current
						// time is recorded. This pass still sees lastChanged as empty, so the
						// timing rules below first apply on a later launch.
						bool isFirstDisabled = string.IsNullOrEmpty(lastChanged) && enabled == 0;
						if (isFirstDisabled)
						{
							hQMj.gQMs.HQMT(hECL.BECh.EECs(-769491656 ^ -769414286), DateTime.Now.ToString(), RegistryValueKind.String);
						}
						bool hasLastChanged = !string.IsNullOrEmpty(lastChanged);
						if (hasLastChanged)
						{
							// While enabled, a change less than 48 hours old suppresses the signal
							// for this launch. For example, a change made 30 hours ago gives
							// enabled = 0.
							bool isEnabled = enabled == 1;
							if (isEnabled)
							{
								// The fallback is replaced by TryParse, which sets changedAt to
								// its default on failure. In that case parsed is false and the
								// timing rule is skipped.
								DateTime changedAt = DateTime.Now.AddDays(-2.0);
								bool parsed = DateTime.TryParse(lastChanged, out changedAt);
								if (parsed)
								{
									TimeSpan elapsed = DateTime.Now.Subtract(changedAt);
									bool isRecent = elapsed.TotalHours < 48;
									if (isRecent)
									{
										enabled = 0;
									}
								}
							}
							else
							{
								DateTime changedAt2 = DateTime.Now.AddDays(-2.0);
								bool parsed2 = DateTime.TryParse(lastChanged, out changedAt2);
								if (parsed2)
								{
									TimeSpan elapsed = DateTime.Now.Subtract(changedAt2);
									// While disabled, seven or more whole days since the change
									// turn the signal back on for this launch. Days counts whole
									// days only, so 6 days 23 hours still reads as 6.
									bool isWeekOld = elapsed.Days >= 7;
									if (isWeekOld)
									{
										enabled = 1;
									}
								}
							}
						}
						// Each browser is signalled at most once until ResetBrowsers clears its
						// flag, and only when the possibly overridden preference is 1.
						bool shouldNotify = !this.launchedBrowsers[browser] && enabled == 1;
						if (shouldNotify)
						{
							this.launchedBrowsers[browser] = true;
							bool hasHandlers = this.BrowserLaunched != null;
							if (hasHandlers)
							{
								this.BrowserLaunched(browser);
							}
						}
					}
				}
				catch (Exception ex)
				{
					u1n.l12.b1X(string.Format(hECL.BECh.EECs(1029432289 ^ 1029322125), this, ex.Message));
				}
			}
		}

		public BrowserLaunchMonitor()
		{
			IEJ6.jEJB.PE0K();
			this.processWatcher = null;
			this.launchedBrowsers = new Dictionary<eBrowserExeName, bool>();
		}

		static BrowserLaunchMonitor()
		{
			hECL.BECh.uEC7();
			IEJ6.jEJB.PE0K();
			BrowserLaunchMonitor.SyncRoot = new object();
		}

		private ManagementEventWatcher processWatcher;

		private Dictionary<eBrowserExeName, bool> launchedBrowsers;

		private static object SyncRoot;

		public enum eBrowserExeName
		{
			[KIY.cI9("None")]
			[Smz.wmx("None")]
			[zIc.yI5("None")]
			None,
			[KIY.cI9("Internet Explorer_Server")]
			[Smz.wmx("Internet Explorer")]
			[zIc.yI5("iexplore.exe")]
			iexplore,
			[zIc.yI5("firefox.exe")]
			[Smz.wmx("Firefox")]
			[KIY.cI9("MozillaWindowClass")]
			firefox,
			[Smz.wmx("Chrome")]
			[zIc.yI5("chrome.exe")]
			[KIY.cI9("Chrome_WidgetWin_1")]
			chrome,
			[KIY.cI9("{1C03B488-D53B-4a81-97F8-754559640193}")]
			[Smz.wmx("Safari")]
			[zIc.yI5("safari.exe")]
			safari,
			[zIc.yI5("opera.exe")]
			[KIY.cI9("OperaWindowClass")]
			[Smz.wmx("Opera")]
			opera
		}
	}
}
