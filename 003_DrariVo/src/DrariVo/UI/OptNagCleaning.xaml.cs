/*
 * A confirmation window that reports the user's choice through NagResult, a Windows Forms
 * DialogResult that starts as None. The clean-now button sets OK and the close icon sets Cancel,
 * each before closing, so closing any other way leaves None. Text comes from localized resources,
 * and then AdjustFontSizes sets one control's font size based on the mode string from
 * cQUb.MQUf.yQf7().KQUz(). Errors are logged through lcM.Ucb.HcS rather than raised.
 */
using lcM;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace DrariVo.UI
{
    public partial class OptNagCleaning : System.Windows.Window, IComponentConnector
    {
        public lcM.Ucb Logger;
        /// <summary>
        /// Read by the caller after the window closes; None means neither button was used.
        /// </summary>
        public System.Windows.Forms.DialogResult NagResult;

        public OptNagCleaning()
        {
            IEJ6.jEJB.PE0K();
            Logger = new lcM.Ucb();
            NagResult = System.Windows.Forms.DialogResult.None;
            InitializeComponent();
            LoadLanguage();
            // Runs after LoadLanguage so the sizes apply to controls that already hold their
            // localized text.
            AdjustFontSizes();
        }

        private void BtnNagCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set before Close so the value is in place when the caller reads it after the
                // window closes.
                NagResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Logger.HcS("[BtnNagCleanNow_Click()", ex.Message);
            }
        }

        private void BtnNagCloseImpInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                NagResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                Logger.HcS("[BtnNagCloseImpInfo_MouseDown()", ex.Message);
            }
        }

        public void LoadLanguage()
        {
            try
            {
                lblImpInfo.Text = AppResourceString.LoadString("BTN_Text_ImpInfoHeading");
                lblPleaseRead.Text = AppResourceString.LoadString("BTN_Text_PleaseReadHeading");
                lblImpInfo1.Text = AppResourceString.LoadString("BTN_Text_ImpInfo1");
                BtnNagCleanNow.Content = AppResourceString.LoadString("BTN_Text_ScanNow");
            }
            catch (Exception ex)
            {
                Logger.HcS("[LoadLanguage()", ex.Message);
            }
        }

        private void AdjustFontSizes()
        {
            try
            {
                if (cQUb.MQUf.yQf7() != null)
                {
                    // The update mode is excluded first, so it changes no font size; modes
                    // matching no case below also keep the markup sizes.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != hQcn.QQc2.Update)
                    {
                        switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                        {
                            // For example, a mode of Clean sets the button font to 15, while
                            // Backup, Restore, Undo or Repair set the please-read heading to 13.
                            case hQcn.QQc2.Clean:
                                BtnNagCleanNow.FontSize = 15;
                                break;

                            case hQcn.QQc2.Backup:
                            case hQcn.QQc2.Restore:
                            case hQcn.QQc2.Undo:
                            case hQcn.QQc2.Repair:
                                lblPleaseRead.FontSize = 13;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.HcS("[AdjustFontSizes()", ex.Message);
            }
        }
    }
}
