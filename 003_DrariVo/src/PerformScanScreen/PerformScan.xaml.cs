/*
 * Code-behind for the perform scan page; its constructor only loads the XAML-defined content
 * through InitializeComponent and adds no other state or behavior.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Timers;

namespace PerformScanScreen
{
    /// <summary>
    /// Perform scan page
    /// </summary>
    public partial class PerformScan : UserControl
    {
        #region Constants

        #endregion
        #region Constructor
        public PerformScan()
        {
            InitializeComponent();
        }
        #endregion

    }
}
