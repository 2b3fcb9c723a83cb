/*
 * Pins the window to the bottom-right of the desktop work area, above other windows, and runs a
 * resource storyboard on TrayEventsNagSP when it loads and another when it unloads. Any failure in
 * construction or in either handler is caught, and its message is passed with a prefix to
 * QQc2.IQce.ucg.
 */
using hQcn;
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace DrariVo.Notifications
{
    public partial class EventsNagWindow : Window
    {
        static EventsNagWindow()
        {
            hECL.BECh.uEC7();
        }

        public EventsNagWindow()
        {
            IEJ6.jEJB.PE0K();
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                QQc2.IQce.ucg(hECL.BECh.EECs(-193532184 ^ 1439023018 ^ -1582266356) + ex.Message);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs args)
        {
            try
            {
                Rect workArea = SystemParameters.WorkArea;
                // WorkArea excludes the taskbar. For example, a 1040-high area at Top 0 and a
                // 200-high window give 1040-200+0-1 = 839, which leaves the bottom edge one unit
                // inside the area. Left is worked out the same way.
                Top = workArea.Height - base.Height + workArea.Top - 1d;
                Left = workArea.Width - base.Width + workArea.Left - 1d;
                Topmost = true;
                Storyboard storyboard = Resources[hECL.BECh.EECs(2147257168 ^ 2147439326)] as Storyboard;
                storyboard.Begin(TrayEventsNagSP);
            }
            catch (Exception ex)
            {
                QQc2.IQce.ucg(hECL.BECh.EECs(-132609970 ^ -132427284) + ex.Message);
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs args)
        {
            try
            {
                Storyboard storyboard = Resources[hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064820816)] as Storyboard;
                storyboard.Begin(TrayEventsNagSP);
            }
            catch (Exception ex)
            {
                QQc2.IQce.ucg(hECL.BECh.EECs(1315733187 << 2 ^ 967975184) + ex.Message);
            }
        }
    }
}
