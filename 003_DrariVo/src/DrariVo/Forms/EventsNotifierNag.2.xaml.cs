using System;
using System.Windows;
using System.Windows.Input;


namespace DrariVo.Forms
{
    /// <summary>
    /// Class EventsNotifierNag
    /// </summary>
    public partial class EventsNotifierNag
    { 
        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="EventsNotifierNag"/> class.
        /// </summary>
         public EventsNotifierNag()
        {
            // All exceptions here are swallowed. If InitializeComponent fails, the window has no
            // handlers attached.
            try
            {
                InitializeComponent();
                // Removing the handler before adding it leaves exactly one subscription, because
                // -= on a handler that is not attached does nothing.
                BtnNagCleanNow.Click -= BtnNagCleanNow_Click;
                BtnNagCleanNow.Click += BtnNagCleanNow_Click;

                btnNagClose.MouseDown -= btnNagClose_MouseDown;
                btnNagClose.MouseDown += btnNagClose_MouseDown;
            }
            catch (Exception genException)
            {

            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// Close the Attention window on btnNagClose on MouseDown
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void btnNagClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The close mark and the Clean Now button both only close the popup.
                Close();
            }
            catch (Exception genException)
            {

            }
        }

        /// <summary>
        /// Close the Attention window on BtnNagCleanNow click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void BtnNagCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception genException)
            {

            }
        }

        /// <summary>
        /// Places the window in the bottom-right corner of the work area and keeps it on top.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // WorkArea covers the primary screen minus the taskbar, in the same
                // device-independent units as Top and Left.
                var workingArea = SystemParameters.WorkArea;
                // Adding workingArea.Top and Left handles a taskbar on the top or left edge. For a
                // 1920×1040 work area at (0,0) and a 360×240 window, Top = 1040 − 240 − 1 = 799
                // and Left = 1920 − 360 − 1 = 1559.
                Top = (workingArea.Height - base.Height) + workingArea.Top - 1;
                Left = (workingArea.Width - base.Width) + workingArea.Left - 1;
                // Topmost is set after positioning, so the popup sits in the corner above other
                // windows.
                Topmost = true;
            }
            catch (Exception genException)
            {

            }
        }
        #endregion


    }
}
