/*
 * A window that asks the user to confirm a nag action and records the answer in IsPerformNag. Its
 * labels and buttons get localized text while it is being constructed. The yes button sets the
 * flag to true before closing. The no button and the close image close the window without touching
 * the flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DrariVo.Nag
{
    /// <summary>
    /// Interaction logic for NagAlert.xaml
    /// </summary>
    public partial class NagAlert : Window
    {
        /// <summary>
        /// Only the yes button writes this. The no and close paths leave it at its current value,
        /// which is false unless something set it beforehand.
        /// </summary>
        public bool IsPerformNag { get; set; }

        public NagAlert()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because LoadStringTable writes to the named
            // elements that InitializeComponent creates.
            LoadStringTable();
        }


        #region Events
        private void BtnNagAlertYes_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before Close so it is already true when closing handlers run.
            IsPerformNag = true;
            this.Close();
        }
        
        

        private void BtnNagAlertNo_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnCloseNagAlert_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// The first lookup that throws ends the try block, so that label and every label after it
        /// keep their markup text. The exception goes no further.
        /// </summary>
        public void LoadStringTable()
        {
            try
            {
                this.lblAppName.Text = JalleTo.Globals.StringTable.LoadString("PGSTRING_MENU_1");
                this.lblNagAlert.Text = JalleTo.Globals.StringTable.LoadString("PGSTRING_NAG_1");
                this.lblNagAlertHeader.Text = JalleTo.Globals.StringTable.LoadString("PGSTRING_NAG_2");
                this.lblNagAlertfeature1.Text = JalleTo.Globals.StringTable.LoadString("PGSTRING_NAG_3");
                this.lblNagAlertfeature2.Text = JalleTo.Globals.StringTable.LoadString("PGSTRING_NAG_4");
                this.lblNagAlertView.Text = JalleTo.Globals.StringTable.LoadString("PGSTRING_NAG_5");
                this.lblNagAlertFooter.Text = JalleTo.Globals.StringTable.LoadString("PGSTRING_NAG_6");
                this.BtnNagAlertYes.Content = JalleTo.Globals.StringTable.LoadString("PGSTRING_NAG_7");
                this.BtnNagAlertNo.Content = JalleTo.Globals.StringTable.LoadString("PGSTRING_MENU_4");
            }
            catch (Exception ex)
            {

            } 
        }
    }
}
