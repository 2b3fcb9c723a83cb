/*
 * Shows a wait window that ignores Alt+F4, so that shortcut cannot close it; any error while
 * checking the key is passed with a prefix to Logger.ucg.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace DrariVo.Progress
{
    public partial class PleaseWaitWindow : Window
    {
        public lcM.Ucb Logger;

        static PleaseWaitWindow()
        {
            hECL.BECh.uEC7();
        }

        public PleaseWaitWindow()
        {
            IEJ6.jEJB.PE0K();
            Logger = new lcM.Ucb();
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                bool isAltF4;
                // Alt combinations arrive as Key.System with the real key in SystemKey, so F4 is
                // matched only there.
                if (args.Key == Key.System)
                {
                    isAltF4 = args.SystemKey == Key.F4;
                }
                else
                {
                    isAltF4 = false;
                }
                bool suppress = isAltF4;
                if (suppress)
                {
                    // Marking the event handled stops the default close.
                    args.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.ucg(hECL.BECh.EECs(1192335614 ^ 1192409658) + ex.Message);
            }
        }
    }
}
