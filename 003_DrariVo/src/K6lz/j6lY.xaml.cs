/*
 * A WPF window whose constructor loads its XAML and then retunes font sizes and margins of a few
 * named elements for the current interface language. The language code comes from
 * gqNH.AqN5.rqZp().YqNf(), is compared in lower case, and any exception during the adjustment is
 * logged, not rethrown. Clicking the close icon passes a delegate to i6kl.MainWindow.W6XH that
 * closes the window and then clears driverUpdater.U6uI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace K6lz
{
    /// <summary>
    /// Interaction logic for DriverViewDetails.xaml (the driver updater's details dialog)
    /// </summary>
    public partial class j6lY : Window
    {
        /// <summary>
        /// InitializeComponent must run before MultilingualChanges, because the named elements it
        /// adjusts are only set up by the XAML load.
        /// </summary>
        public j6lY()
        {
            InitializeComponent();
            MultilingualChanges();
        }


        /// <summary>
        /// Changes only the properties set in the matching case, so any language without a case
        /// keeps the values from the XAML.
        /// </summary>
        public void MultilingualChanges()
        {
            try
            {

                // rqZp() is called again in each test below rather than once into a local, so it
                // is assumed to keep returning the same non-null object.
                if (gqNH.AqN5.rqZp() != null)
                {

                    // ToLower makes the check case-insensitive, so "EN" is skipped as well as
                    // "en".
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {

                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {


                            // Russian reduces txtOutdated to 11 and txtRecommnded to 12 and raises
                            // imgInfo with a negative top margin of -15.
                            case "ru":

                                {
                                    txtOutdated.FontSize = 11;
                                    txtOutdated.Margin = new Thickness(10, 5, 0, 0);
                                    imgInfo.Margin = new Thickness(0, -15, 10, 0);
                                    txtRecommnded.FontSize = 12;

                                    break;
                                }
                            case "sv":

                                {
                                    txtOutdated.FontSize = 12;
                                    txtOutdated.Margin = new Thickness(10, 4, 0, 0);
                                    imgInfo.Margin = new Thickness(0, -16, 10, 0);
                                    break;
                                }
                            case "fi":

                                {

                                    txtOutdated.FontSize = 11;
                                    txtOutdated.Margin = new Thickness(8, 4, 0, 0);
                                    imgInfo.Margin = new Thickness(0, -14, 10, 0);
                                    break;
                                }
                            case "es":

                                {

                                    // Spanish uses the smallest txtOutdated size in this switch,
                                    // 9.
                                    txtOutdated.FontSize = 9;
                                    txtOutdated.Margin = new Thickness(10, 5, 0, 0);
                                    imgInfo.Margin = new Thickness(0, -13, 10, 0);
                                    txtRecommnded.FontSize = 12;
                                    break;
                                }
                            case "ptbr":

                                {

                                    txtOutdated.FontSize = 10;
                                    txtOutdated.Margin = new Thickness(10, 3, 0, 0);
                                    imgInfo.Margin = new Thickness(0, -14, 10, 0);
                                    break;
                                }
                            // These cases, through "da", change nothing and behave like an
                            // unlisted language.
                            case "no":

                                {
                                    break;
                                }
                            case "ja":

                                {
                                    break;
                                }
                            case "it":

                                {
                                    break;
                                }
                            case "de":

                                {
                                    break;
                                }
                            case "fr":

                                {
                                    break;
                                }
                            case "nl":

                                {
                                    // Dutch enlarges txtOutdated to 13 and leaves all margins as
                                    // defined in the XAML.
                                    txtOutdated.FontSize = 13;
                                    break;
                                }
                            case "da":

                                {
                                    break;
                                }


                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message text is logged and the exception is swallowed, so the window
                // still opens with whatever values were set before the failure.
                i6kl.MainWindow.h6CL.U62d.wV9("MultilingualChnages() | Exception - ", ex.Message);
            }
        }

        private void CloseICon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Close and the clearing of U6uI are passed to W6XH as one delegate, so they run
            // together in this order.
            i6kl.MainWindow.W6XH(() =>
            {
                Close();
                // Clearing the driver updater's U6uI after Close drops the stored reference to this
                // window.
                i6kl.MainWindow.h6CL.driverUpdater.U6uI = null;
            });
        }
    }
}
