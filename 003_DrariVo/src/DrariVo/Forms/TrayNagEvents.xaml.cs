using IPAP;
using ieA;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Media;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace DrariVo.Forms
{
    public partial class TrayNagEvents : Window
    {
        public TrayNagEvents()
        {
            try
            {
                InitializeComponent();
            }
            catch(Exception ex)
            {
                KPeD.zPeL.BPeA.nef("TrayNagEvents() | Exception | " +ex.Message);                
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                
                // WorkArea leaves out the taskbar. For a 1920x1040 area at 0,0 and a 300x200
                // window, Top is 839 and Left is 1619, one pixel inside the corner.
                Rect work = SystemParameters.WorkArea;
                this.Top = (work.Height - this.Height) + work.Top - 1;
                this.Left = (work.Width - this.Width) + work.Left - 1;
                this.Topmost = true;

                Storyboard storyboard = this.Resources["SlideNag"] as Storyboard;
                // Fades the panel in from opacity 0 to 1 over half a second.
                storyboard.Begin(TrayEventsNagSP);
            }
            catch (Exception ex)
            {
                KPeD.zPeL.BPeA.nef("TrayNagEvents - Window_Loaded() | Exception | "+ex.Message);
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Storyboard storyboard = this.Resources["CloseSlider"] as Storyboard;
                // Fades the same panel back to opacity 0 over half a second.
                storyboard.Begin(TrayEventsNagSP);
            }
            catch(Exception ex)
            {
                KPeD.zPeL.BPeA.nef("TrayNagEvents - Window_Unloaded() | Exception | " + ex.Message);
            }
        }
    }
}
