/*
 * Dialog whose Cancel button closes it. When it closes, any visual effect set on its owner window
 * is removed. The public userSelection starts empty.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Effects;

namespace DrariVo.forms
{
    /// <summary>
    /// Interaction logic for uk_installnowform.xaml
    /// </summary>
    public partial class UpgradeAvaibleForm15 : Window
    {
        public string userSelection;
        public UpgradeAvaibleForm15()
        {
            CallBacks.Derived();
            userSelection = string.Empty;
            InitializeComponent();
        }
        
        /// <summary>
        /// Owner must be set before the dialog closes, because Owner.Effect is cleared without a
        /// null check.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            Owner.Effect = null;
            base.OnClosing(e);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string productTitle = UK_ProductTitle.Text;
            switch (productTitle)
            {
                case "Advanced Identity Protector":
                    break;
                default:
                    break;
            }
        }
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Closing runs OnClosing above, which resets the owner's effect; userSelection is left
            // unchanged.
            Close();
        }
    }
}
