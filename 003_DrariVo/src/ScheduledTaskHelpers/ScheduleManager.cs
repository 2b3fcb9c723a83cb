/*
 * Registers Windows Task Scheduler tasks and reports on the Task Scheduler service. ApplySchedule
 * builds a ScheduleOptions marked run-once for a time some minutes ahead and stores that time in
 * the shared static StartTime. It then creates a task definition that runs the executable path
 * from wkC.gk2 with the given arguments, lets CreateSchedule attach a trigger, and registers the
 * task in the root folder. CreateSchedule turns the options into at most one trigger: daily and
 * weekly triggers start at StartTime, so StartTime must be set before those paths are used, while
 * run-once uses the options' own time. The nested classes are plain holders for those options.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.ServiceProcess;

namespace ScheduledTaskHelpers
{
    public class ScheduleManager
    {
        /// <summary>
        /// Shared by every instance and written by ApplySchedule; CreateSchedule reads it as the
        /// start of daily and weekly triggers, so it holds whatever value was set last, and
        /// DateTime.MinValue until then.
        /// </summary>
        public static DateTime StartTime;

        public ScheduleManager()
        {
            oSwT.HSwG.mSjp();
        }

        static ScheduleManager()
        {
            gSXj.kSXC.BSXE();
        }

        /// <summary>
        /// Reads the status of the service named schedule, the Task Scheduler service. Any
        /// exception, such as a missing service or denied access, is swallowed and reported as
        /// Stopped, so callers cannot tell a failed query from a stopped service.
        /// </summary>
        public static ServiceControllerStatus GetSchedulerStatus()
        {
            ServiceControllerStatus result = ServiceControllerStatus.Stopped;
            try
            {
                ServiceController serviceController = new ServiceController("schedule");
                result = serviceController.Status;
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Returns true when the task is deleted or when GetTask finds no task by that name, so
        /// deleting a missing task is not an error; only an exception gives false, after its
        /// message is passed to bDP.yDo.YDJ.
        /// </summary>
        public bool DeleteSchedule(string name)
        {
            bool flag = true;
            try
            {
                using (TaskService taskService = new TaskService())
                {
                    if (taskService.GetTask(name) != null)
                    {
                        taskService.RootFolder.DeleteTask(name);
                    }
                }
            }
            catch (Exception ex)
            {
                flag = false;
                bDP.yDo.YDJ(string.Format("DeleteSchedule()|Error:{0}", ex.Message));
            }
            return flag;
        }

        /// <summary>
        /// Adds at most one trigger, chosen by the first flag found set in the order daily,
        /// run-once, weekly; the monthly and on-startup flags are not read, and with no matching
        /// flag the task gets no trigger and true is returned. The ref parameters are only read and
        /// mutated through, never reassigned.
        /// </summary>
        public bool CreateSchedule(ref ScheduleOptions schedule, ref TaskDefinition task)
        {
            bool flag = true;
            try
            {
                // Parallel lets a new run start even while an earlier instance of this task is
                // still running.
                task.Settings.MultipleInstances = TaskInstancesPolicy.Parallel;
                if (schedule.IsDaily())
                {
                    using (DailyTrigger dailyTrigger = new DailyTrigger())
                    {
                        // This inner catch keeps a failure in the daily setup from reaching the
                        // outer handler; it still makes the method return false, with its own
                        // message prefix.
                        try
                        {
                            dailyTrigger.StartBoundary = ScheduleManager.StartTime;
                            task.Triggers.Add(dailyTrigger);
                        }
                        catch (Exception ex)
                        {
                            flag = false;
                            bDP.yDo.YDJ(string.Format("CreateSchedule()|Daily|Error:{0}", ex.Message));
                        }
                    }
                }
                else if (schedule.IsRunOnce())
                {
                    using (TimeTrigger timeTrigger = new TimeTrigger())
                    {
                        // The run-once trigger takes its time and enabled state from the options,
                        // not from StartTime; a null GetTime() would throw into the outer catch.
                        timeTrigger.Enabled = schedule.GetTime().Active;
                        timeTrigger.StartBoundary = schedule.GetTime().Date;
                        task.Triggers.Add(timeTrigger);
                    }
                }
                else if (schedule.IsWeekly())
                {
                    using (WeeklyTrigger weeklyTrigger = new WeeklyTrigger())
                    {
                        weeklyTrigger.StartBoundary = ScheduleManager.StartTime;
                        // The int is cast straight to the library's DaysOfTheWeek flags, so it
                        // must already use that enum's bit layout; the WeekDays array is not
                        // consulted.
                        weeklyTrigger.DaysOfWeek = (DaysOfTheWeek)schedule.GetDaysOfWeek();
                        task.Triggers.Add(weeklyTrigger);
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("CreateSchedule()|Error:{0}", ex.Message));
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns true only after registration succeeds; any exception along the way is passed to
        /// bDP.yDo.YDJ and gives false.
        /// </summary>
        public bool ApplySchedule(int delay, string arguments)
        {
            try
            {
                ScheduleManager manager = new ScheduleManager();
                ScheduleOptions schedule = new ScheduleOptions();
                DateTime now = DateTime.Now;
                // delay is in minutes; a negative value gives a time in the past and zero gives
                // the current time.
                DateTime date = now.AddMinutes(delay);
                // Formatting to short date and short time strings and parsing them back with
                // Convert.ToDateTime, all in the current culture, drops what the short time format
                // omits; for example 10:15:42 plus a delay of 5 is 10:20:42, which becomes
                // 10:20:00 where the short time shows only hours and minutes.
                string shortDateString = date.ToShortDateString();
                string shortTimeString = date.ToShortTimeString();
                schedule.SetRunOnce(true);
                ScheduleTime scheduleTime = new ScheduleTime();
                scheduleTime.Active = true;
                scheduleTime.Date = Convert.ToDateTime(shortDateString + " " + shortTimeString);
                // The time is copied into the options' existing ScheduleTime and into StartTime,
                // so the run-once trigger and any daily or weekly trigger would use the same
                // instant.
                schedule.GetTime().Date = scheduleTime.Date;
                schedule.GetTime().Active = scheduleTime.Active;
                ScheduleManager.StartTime = scheduleTime.Date;
                TaskService taskService = new TaskService();

                TaskDefinition taskDefinition = taskService.NewTask();
                // InteractiveToken runs the task in the session of the logged-on user rather than
                // with stored credentials.
                taskDefinition.Principal.LogonType = TaskLogonType.InteractiveToken;
                // A major version above 5 means Windows Vista or later, where Task Scheduler 2.0
                // supports a run level; on XP-era systems the default level is kept.
                if (Environment.OSVersion.Version.Major > 5)
                {
                    taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
                }
                taskDefinition.RegistrationInfo.Description = "Scans the System for Spywares.";
                // The action runs the path from wkC.gk2.GetExecutablePath with the caller's
                // arguments and no working directory.
                taskDefinition.Actions.Add((Microsoft.Win32.TaskScheduler.Action)new ExecAction(wkC.gk2.GetExecutablePath(), arguments, (string)null));
                manager.CreateSchedule(ref schedule, ref taskDefinition);
                // The task name is the prefix from wkC.gk2.GetTaskPrefix plus _runonce, so every
                // call targets the same name in the root folder.
                taskService.RootFolder.RegisterTaskDefinition(wkC.gk2.GetTaskPrefix() + "_runonce", taskDefinition);
                return true;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|ApplySchedule({2}))|Error:{1}", this, ex.Message, delay));
                return false;
            }
        }

        /// <summary>
        /// Only Running counts; pending, paused and stopped states, as well as a failed status
        /// query, all give false.
        /// </summary>
        public bool IsSchedulerRunning()
        {
            ServiceControllerStatus serviceControllerStatus = GetSchedulerStatus();
            return serviceControllerStatus == ServiceControllerStatus.Running;
        }

        /// <summary>
        /// Holds a seven-slot flag array; SetDays stores the given array as is, without copying it
        /// or checking its length, and GetDays returns that same array.
        /// </summary>
        public class WeekDays
        {
            private bool[] days;

            public bool[] GetDays()
            {
                return days;
            }

            public void SetDays(bool[] value)
            {
                days = value;
            }

            public WeekDays()
            {
                oSwT.HSwG.mSjp();
                days = new bool[7];
            }

            static WeekDays()
            {
                gSXj.kSXC.BSXE();
            }
        }

        /// <summary>
        /// Holder for a trigger time and whether that trigger is enabled; both start at their
        /// defaults, DateTime.MinValue and false.
        /// </summary>
        public class ScheduleTime
        {
            private DateTime date;
            private bool active;
            public DateTime Date
            {
                get
                {
                    return date;
                }
                set
                {
                    date = value;
                }
            }

            public bool Active
            {
                get
                {
                    return active;
                }
                set
                {
                    active = value;
                }
            }

            public ScheduleTime()
            {
                oSwT.HSwG.mSjp();
            }

            static ScheduleTime()
            {
                gSXj.kSXC.BSXE();
            }
        }

        /// <summary>
        /// Holds an unsigned 16-bit interval, so values range from 0 to 65535; CreateSchedule does
        /// not read it.
        /// </summary>
        public class ScheduleInterval
        {
            private ushort interval;

            public ushort GetValue()
            {
                return interval;
            }

            public void SetValue(ushort value)
            {
                interval = value;
            }

            public ScheduleInterval()
            {
                oSwT.HSwG.mSjp();
            }

            static ScheduleInterval()
            {
                gSXj.kSXC.BSXE();
            }
        }

        /// <summary>
        /// Groups the flags and values that CreateSchedule reads; several kind flags can be set at
        /// once, and then CreateSchedule's check order decides which one is used.
        /// </summary>
        public class ScheduleOptions
        {
            private bool runOnce;
            private bool daily;
            private bool monthly;
            private bool onStartup;
            private bool weekly;
            private ScheduleTime time;
            private ScheduleInterval interval;
            private WeekDays weekDays;
            /// <summary>
            /// Bit mask cast directly to DaysOfTheWeek by CreateSchedule; 0 selects no days.
            /// </summary>
            private int daysOfWeek;

            public bool IsRunOnce()
            {
                return runOnce;
            }

            public void SetRunOnce(bool value)
            {
                runOnce = value;
            }

            public bool IsDaily()
            {
                return daily;
            }

            public void SetDaily(bool value)
            {
                daily = value;
            }

            public bool IsWeekly()
            {
                return weekly;
            }

            public void SetWeekly(bool value)
            {
                weekly = value;
            }

            public bool IsMonthly()
            {
                return monthly;
            }

            public void SetMonthly(bool value)
            {
                monthly = value;
            }

            public bool IsOnStartup()
            {
                return onStartup;
            }

            public void SetOnStartup(bool value)
            {
                onStartup = value;
            }

            public int GetDaysOfWeek()
            {
                return daysOfWeek;
            }

            public void SetDaysOfWeek(int value)
            {
                daysOfWeek = value;
            }

            public ScheduleTime GetTime()
            {
                return time;
            }

            public void SetTime(ScheduleTime value)
            {
                time = value;
            }

            public ScheduleInterval GetInterval()
            {
                return interval;
            }

            public void SetInterval(ScheduleInterval value)
            {
                interval = value;
            }

            public WeekDays GetWeekDays()
            {
                return weekDays;
            }

            public void SetWeekDays(WeekDays value)
            {
                weekDays = value;
            }

            /// <summary>
            /// All kind flags start false and the nested objects are created here, so GetTime,
            /// GetInterval and GetWeekDays return non-null until a setter replaces them.
            /// </summary>
            public ScheduleOptions()
            {
                oSwT.HSwG.mSjp();
                runOnce = false;
                daily = false;
                monthly = false;
                onStartup = false;
                weekly = false;
                time = new ScheduleTime();
                interval = new ScheduleInterval();
                weekDays = new WeekDays();
                daysOfWeek = 0;
            }

            static ScheduleOptions()
            {
                gSXj.kSXC.BSXE();
            }
        }
    }
}
