/*
 * A small window that places itself at the bottom-right corner of the desktop work area and stays
 * on top. It closes when either the Clean Now button or the close image is clicked. Its handlers
 * are attached in code, and each one discards its own exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ScanImpactWindow
{ 
    /// <summary>
    /// Interaction logic for ScanImpact.xaml
    /// </summary> 
    
    public partial class ScanImpact : Window
    {
        public ScanImpact()
        {
            try
            {
                InitializeComponent();
                // Removing the handler before adding it keeps exactly one subscription for this
                // object. Removing a handler that is not attached does nothing.
                BtnNagCleanNow.Click -= new RoutedEventHandler(BtnNagCleanNow_Click);
                BtnNagCleanNow.Click += new RoutedEventHandler(BtnNagCleanNow_Click);
                btnNagClose.MouseDown -= new MouseButtonEventHandler(btnNagClose_MouseDown);
                btnNagClose.MouseDown += new MouseButtonEventHandler(btnNagClose_MouseDown);
            }
            catch (Exception ex)
            {
                
            }
        }

        private void btnNagClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try { 
            this.Close();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Clean Now only closes the window in this method.
        /// </summary>
        private void BtnNagCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // WorkArea leaves out the taskbar, so the window sits beside it instead of under
                // it.
                System.Windows.Rect desktopWorkingArea = SystemParameters.WorkArea;
                // Example: with a work area top of 0 and height of 1040, a window 200 high gets
                // Top = 839, one unit above the bottom edge. Adding the area's Top shifts the
                // window down when the taskbar is docked at the top.
                this.Top = desktopWorkingArea.Height - this.Height + desktopWorkingArea.Top - 1;
                // Left follows the same rule horizontally. Adding the area's Left accounts for a
                // taskbar docked at the left.
                this.Left = desktopWorkingArea.Width - this.Width + desktopWorkingArea.Left - 1;
                this.Topmost = true;

            }
            catch (Exception ex)
            {

            }
        }
    }
}
