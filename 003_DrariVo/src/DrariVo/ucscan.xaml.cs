namespace DrariVo
{
    public partial class ucScan : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Builds the scan screen. Its list panel and footer text are public so other code can fill
        /// them with rows.
        /// </summary>
        public ucScan()
        {
            // Named elements such as SPScanItems stay null until this call loads the markup.
            this.InitializeComponent();
        }
    }
}
