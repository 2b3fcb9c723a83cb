/*
 * Handles the buttons of an install-now dialog: cancel closes the window, and install switches on
 * the text of UK_ProductTitle, whose only listed case just breaks.
 */
namespace InstallNow
{
    using System.ComponentModel;
    using System.Media;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using WelteRo.CustomizedControl;
    using System.Windows.Controls.Primitives;
    using FilterEvents;
    using SliderEvents;
    using System.Windows.Media.Effects;

    /// <summary>
    /// Interaction logic for uk_installnowform.xaml
    /// </summary>
    public partial class UkInstallNowForm : Window
    {
        public string ProductName = string.Empty;
        public UkInstallNowForm()
        {
            this.InitializeComponent();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Owner must be set before the window closes, or this line throws; clearing its Effect
            // removes any effect on the owner window.
            this.Owner.Effect = null;
            base.OnClosing(e);
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void InstallNowBtn_Click(object sender, RoutedEventArgs e)
        {
            // The match is on exact title text, so any other title falls through without action.
            switch (this.UK_ProductTitle.Text)
            {
                case "Advanced Identity Protector":
                    {
                        break;
                    }
            }
        }
    }
}
