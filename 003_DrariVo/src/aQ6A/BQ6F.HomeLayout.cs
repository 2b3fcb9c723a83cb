/*
 * Adjusts WPF layout for the window's home view and for two styling resources, driven by the
 * lower-cased string returned by cQUb.MQUf.yQf7().KQUz() and held in a local named language.
 * HomePage_set writes fixed font sizes, margins, widths, visibility and an image source on
 * elements of this window and on elements reached through bQ46. It applies a common set first,
 * then one branch chosen by comparing that string with values returned by hECL.BECh.EECs. User_set
 * sets the fontSize of LQpt.FQpY objects looked up with FindResource. Neither method reads the
 * layout it changes, so calling again with the same string and PEw8() result gives the same
 * layout. Both catch every exception and pass a string and its message to NQ4T.HcS instead of
 * rethrowing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Web.Script.Serialization;
using System.Xml.XPath;
using System.IO.Compression;
using System.Windows.Threading;
using Microsoft.Win32.TaskScheduler;
using System.Security.Cryptography;

namespace aQ6A
{
  public partial class BQ6F : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
  {
    #region For UserControl XMl
    /// <summary>
    /// Does nothing when yQf7() returns null or when the lower-cased KQUz() string equals the first
    /// EECs value; the elements then keep whatever values they already had, such as those from
    /// XAML. For any other string the common changes below run, followed by at most one else-if
    /// branch. A string matching no branch gets only the common changes.
    /// </summary>
    public void HomePage_set()
    {
      try
      {
        // The later calls to yQf7() assume it still returns a non-null object; a null there raises
        // an exception that the catch at the end absorbs.
        if ((cQUb.MQUf.yQf7() != null))
        {
          // ToLower uses the current culture, so the string is compared in lower case as that
          // culture lowers letters.
          if (cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(-905931215 << 5 ^ 1075016916))
          {
            // These four sizes are set before the branch so a branch can override them. In the
            // first branch UCHomeItemsRemLabel3 goes from 20 to 18 and UcHomeRecommendedAction
            // from 13 to 11; swapping the order would undo those overrides.
            bQ46.UCHomeItemsRemLabel3.FontSize = 20;
            bQ46.UcHomeLastScan.FontSize = 13;
            bQ46.UcHomeRecommendedAction.FontSize = 13;
            bQ46.UcHomeFixNowSmall.FontSize = 13;

            //For Free 
            TbASPHead_Free2.Visibility = Visibility.Hidden;
            TbAIPHead_Free2.Visibility = Visibility.Hidden;
            // Thickness takes left, top, right, bottom, so this places TbAIPHead_Free 46 units
            // from the left and 10 from the top within its slot.
            TbAIPHead_Free.Margin = new Thickness(46, 10, 0, 0);
            // The image path comes from an EECs value marked UriKind.Relative. An exception while
            // building the BitmapImage is caught below, after the settings above have already been
            // applied.
            proFeatures.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-905931215 << 5 ^ 1074898230), UriKind.Relative));

            // The string is read once more here and kept in language, so every comparison below
            // tests the same value.
            string language = cQUb.MQUf.yQf7().KQUz().ToLower();
            // Branches are tested top to bottom with ordinary string equality, and only the first
            // match runs.
            if (language == hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885111197))
            {
              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel3.FontSize = 18;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              bQ46.HomeFeature3.FontSize = 14;
              // The bottom margin 17.277 recurs in most branches while the left margin varies: 30
              // here, and 27, 38, 45 and 50 in others.
              bQ46.UcHome_status.Margin = new Thickness(30, 0, 0, 17.277);
              bQ46.UCHome_ScanDesc.FontSize = 12;
              // A negative top margin of -10 moves the element up by 10 units from where its
              // parent would otherwise place it.
              bQ46.UcHomeRecommendedAction.Margin = new Thickness(25, -10, 0, 0);
              bQ46.LicenseStatus.FontSize = 11;
              bQ46.UcHome_status.FontSize = 12;
              TbASPHead_Free.FontSize = 12;
              TbAIPHead_Free.FontSize = 12;
              bQ46.UcHomeRecommendedAction.FontSize = 11;

              // Together with Width 180 below, TextWrapping.Wrap makes TxtRegisteredVersion break
              // longer text onto extra lines instead of growing past 180 units.
              TxtRegisteredIcon.Margin = new Thickness(0, 0, 0, 15);
              TxtRegisteredVersion.Margin = new Thickness(20, 0, 0, 5);
              TxtRegisteredVersion.Width = 180;
              TxtRegisteredVersion.TextWrapping = TextWrapping.Wrap;
              TxtRegisteredVersion.FontSize = 12;

              TxtUnlockNow.FontSize = 11;
              TxtUnlockNow2.FontSize = 11;
              // btnBuyNowText on this window and bQ46.btnBuyNowText are separate references set
              // separately; here they get widths 200 and 175.
              btnBuyNowText.FontSize = 13;
              btnBuyNowText.Width = 200;
              btnBuyNowText1.FontSize = 13;
              btnBuyNowText1.Width = 200;

              btnBuyNowText1.Height = 35;

              bQ46.btnBuyNowText.FontSize = 13;
              bQ46.btnBuyNowText.Width = 175;
              bQ46.UpgradeNow.FontSize = 18;
            }
            else if (language == hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037759576))
            {


              TbASPHead_Free2.Visibility = Visibility.Hidden;
              bQ46.btnBuyNowText.FontSize = 15;
              btnBuyNowText.FontSize = 15;
              // These margins of 10 do not last: the PEw8() check below overwrites them, to 45
              // when it returns true and to 10 again when false.
              btnBuyNowText.Margin = new Thickness(10, 0, 0, 0);
              bQ46.btnBuyNowText.Margin = new Thickness(10, 0, 0, 0);
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;

              bQ46.UcHome_status.Margin = new Thickness(30, 0, 0, 17.277);

              // Both outcomes set btnBuyNowText1 to size 15. Only the left margin of the three
              // buy-now texts differs, 45 versus 10.
              if (hQMj.gQMs.IEwF.PEw8())
              {
                btnBuyNowText1.FontSize = 15;
                btnBuyNowText1.Margin = new Thickness(45, 0, 0, 0);
                bQ46.btnBuyNowText.Margin = new Thickness(45, 0, 0, 0);
                btnBuyNowText.Margin = new Thickness(45, 0, 0, 0);
              }
              else
              {
                btnBuyNowText1.FontSize = 15;
                btnBuyNowText1.Margin = new Thickness(10, 0, 0, 0);
                bQ46.btnBuyNowText.Margin = new Thickness(10, 0, 0, 0);
                btnBuyNowText.Margin = new Thickness(10, 0, 0, 0);
              }

              TxtUnlockNow.FontSize = 10;
              TxtUnlockNow2.FontSize = 10;
            }
            else if (language == hECL.BECh.EECs(-918912688 ^ -918966304))
            {

              // StartScanBtn is resized here (22) and in one later branch (18); every other branch
              // leaves it as XAML or earlier calls left it.
              bQ46.StartScanBtn.FontSize = 22;
              TbASPHead_Free2.Visibility = Visibility.Hidden;
              bQ46.btnBuyNowText.FontSize = 16;
              btnBuyNowText.FontSize = 16;
              btnBuyNowText.Margin = new Thickness(15, 0, 0, 0);
              bQ46.btnBuyNowText.Margin = new Thickness(15, 0, 0, 0);
              btnBuyNowText1.FontSize = 16;
              btnBuyNowText1.Margin = new Thickness(15, 0, 0, 0);
              bQ46.UCHomeHeaderText.FontSize = 24;
              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              bQ46.HomeFeature3.FontSize = 14;
              bQ46.UcHome_status.Margin = new Thickness(27, 0, 0, 17.277);
              bQ46.UcHome_status.FontSize = 14;
              bQ46.UCHome_ScanDesc.FontSize = 12;
              bQ46.LicenseStatus.FontSize = 12;
              bQ46.UcHomeRecommendedAction.Margin = new Thickness(25, -10, 0, 0);

            }
            else if (language == hECL.BECh.EECs(-895421876 >> 5 ^ -27911280))
            {

              TbASPHead_Free2.Visibility = Visibility.Hidden;
              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel3.FontSize = 16;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              bQ46.UcHome_status.Margin = new Thickness(38, 0, 0, 17.277);
              bQ46.btnBuyNowText.Margin = new Thickness(3, 0, 0, 0);
              btnBuyNowText.Margin = new Thickness(3, 0, 0, 0);
              bQ46.btnBuyNowText.FontSize = 15;
              btnBuyNowText.FontSize = 15;
              btnBuyNowText1.Margin = new Thickness(3, 0, 0, 0);
              btnBuyNowText1.FontSize = 15;
              TxtUnlockNow.FontSize = 10;
              TxtUnlockNow2.FontSize = 10;

            }
            else if (language == hECL.BECh.EECs(-638836791 ^ -638670499))
            {

              TbASPHead_Free2.Visibility = Visibility.Hidden;
              bQ46.btnBuyNowText.Margin = new Thickness(10, 0, 0, 0);
              bQ46.btnBuyNowText.FontSize = 15;
              btnBuyNowText.Margin = new Thickness(10, 0, 0, 0);
              btnBuyNowText.FontSize = 15;
              btnBuyNowText1.Margin = new Thickness(10, 0, 0, 0);
              btnBuyNowText1.FontSize = 15;
              TxtUnlockNow.FontSize = 9;
              TxtUnlockNow2.FontSize = 9;
              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel3.FontSize = 18;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              bQ46.HomeFeature3.FontSize = 14;
              bQ46.UCHome_ScanDesc.FontSize = 11;
              bQ46.UcHome_status.Margin = new Thickness(30, 0, 0, 17.277);
              bQ46.UcHome_status.FontSize = 15;
              TbASPHead_Free.FontSize = 13;
              TbAIPHead_Free.FontSize = 13;
            }
            else if (language == hECL.BECh.EECs(978155497 << 5 ^ 1236133594))
            {


              TbASPHead_Free2.Visibility = Visibility.Hidden;
              bQ46.btnBuyNowText.Margin = new Thickness(8, 0, 0, 0);
              btnBuyNowText.Margin = new Thickness(8, 0, 0, 0);
              btnBuyNowText1.Margin = new Thickness(8, 0, 0, 0);
              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
            }
            else if (language == hECL.BECh.EECs(-1441914217 << 5 ^ 1103579434))
            {

              bQ46.btnBuyNowText.Margin = new Thickness(8, 0, 0, 0);
              btnBuyNowText.Margin = new Thickness(8, 0, 0, 0);
              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              bQ46.btnBuyNowText.FontSize = 11;
              btnBuyNowText.FontSize = 11;
              // This branch brings TxtUnlockNow and TxtUnlockNow2 down to 8, the smallest size
              // used for them in this method; other branches use 9, 10 or 11.
              TxtUnlockNow.FontSize = 8;
              TxtUnlockNow2.FontSize = 8;
              bQ46.UpgradeNow.FontSize = 18;
              bQ46.HomeFeature2.FontSize = 12;
              bQ46.UcHomeLastScan.FontSize = 12;
              bQ46.UcHome_status.Margin = new Thickness(30, 0, 0, 17.277);
              bQ46.LicenseStatus.FontSize = 10;
              btnBuyNowText1.Margin = new Thickness(8, 0, 0, 0);
              btnBuyNowText1.FontSize = 11;
            }
            else if (language == hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801096656))
            {

              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel3.FontSize = 18;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              bQ46.HomeFeature3.FontSize = 14;
              bQ46.UcHome_status.Margin = new Thickness(50, 0, 0, 17.277);
              bQ46.btnBuyNowText.Margin = new Thickness(15, 0, 0, 0);
              btnBuyNowText.Margin = new Thickness(15, 0, 0, 0);
              btnBuyNowText1.Margin = new Thickness(15, 0, 0, 0);
              bQ46.UCHome_ScanDesc.FontSize = 13;
            }
            else if (language == hECL.BECh.EECs(-194339393 ^ -194410923))
            {

              bQ46.StartScanBtn.FontSize = 18;
              bQ46.btnBuyNowText.Margin = new Thickness(5, 0, 0, 0);
              btnBuyNowText.Margin = new Thickness(5, 0, 0, 0);
              TxtUnlockNow.FontSize = 11;
              TxtUnlockNow2.FontSize = 11;
              btnBuyNowText.FontSize = 16;
              btnBuyNowText1.Margin = new Thickness(5, 0, 0, 0);
              btnBuyNowText1.FontSize = 16;
              bQ46.btnBuyNowText.FontSize = 16;
              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel3.FontSize = 18;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              bQ46.UcHomeJunkOnPC.FontSize = 13;
              bQ46.HomeFeature3.FontSize = 14;

              bQ46.UcHome_status.Margin = new Thickness(30, 0, 0, 17.277);
            }
            else if (language == hECL.BECh.EECs(-1754425009 >> 4 ^ -109723058))
            {


              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel3.FontSize = 20;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              bQ46.UcHomeRecommendedAction.Margin = new Thickness(36, -10, 0, 0);
              TbASPHead_Free2.Visibility = Visibility.Hidden;
              bQ46.HomeFeature3.FontSize = 12;
              bQ46.btnBuyNowText.Margin = new Thickness(10, 0, 0, 0);
              btnBuyNowText.Margin = new Thickness(10, 0, 0, 0);
              btnBuyNowText1.Margin = new Thickness(10, 0, 0, 0);
              TxtUnlockNow.FontSize = 9;
              TxtUnlockNow2.FontSize = 9;
              bQ46.UCHome_ScanDesc.FontSize = 12;

            }
            else if (language == hECL.BECh.EECs(-266048011 ^ -266027305))
            {


              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel3.FontSize = 18;
              bQ46.UcHomeLastScan.FontSize = 13;
              bQ46.UcHomeJunkOnPC.FontSize = 14;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              // When PEw8() returns true, only the three margins change to 45 and their font sizes
              // stay as previously set. When it returns false, both margins and font sizes are set
              // to 15.
              if (hQMj.gQMs.IEwF.PEw8())
              {
                bQ46.btnBuyNowText.Margin = new Thickness(45, 0, 0, 0);
                btnBuyNowText.Margin = new Thickness(45, 0, 0, 0);
                btnBuyNowText1.Margin = new Thickness(45, 0, 0, 0);
              }
              else
              {
                btnBuyNowText.FontSize = 15;
                btnBuyNowText.Margin = new Thickness(15, 0, 0, 0);
                btnBuyNowText1.FontSize = 15;
                btnBuyNowText1.Margin = new Thickness(15, 0, 0, 0);
                bQ46.btnBuyNowText.FontSize = 15;
                bQ46.btnBuyNowText.Margin = new Thickness(15, 0, 0, 0);
              }
              TxtUnlockNow.FontSize = 10;
              TxtUnlockNow2.FontSize = 10;
              TbASPHead_Free.FontSize = 14;
              TbAIPHead_Free.FontSize = 14;

            }
            else if (language == hECL.BECh.EECs(1349317165 ^ 1349511631))
            {

              bQ46.UCHomeItemsRemLabel.FontSize = 14;
              bQ46.UCHomeItemsRemLabel3.FontSize = 20;
              bQ46.UcHomeLastScan.FontSize = 13;
              bQ46.UCHomeItemsRemLabel_status.FontSize = 18;
              TbASPHead_Free2.Visibility = Visibility.Hidden;
              bQ46.HomeFeature3.FontSize = 14;
              bQ46.UcHome_status.Margin = new Thickness(45, 0, 0, 17.277);
            }
          }

        }
      }
      catch (Exception ex)
      {
        // The exception is not rethrown after being passed to NQ4T.HcS. A failure part-way through
        // therefore leaves earlier elements already changed and later ones untouched.
        NQ4T.HcS(hECL.BECh.EECs(1311654094 << 3 ^ 1903256840), ex.Message);
      }
    }

    /// <summary>
    /// Unlike HomePage_set, this method changes something even when KQUz() equals the excluded EECs
    /// value. For every non-null yQf7() result, the two lookups below set sizes 15 and 13 before
    /// that check runs.
    /// </summary>
    public void User_set()
    {
      try
      {
        // FindResource searches this window's resources and then outward to application resources,
        // throwing if the key is missing. The cast to LQpt.FQpY throws if the found object has
        // another type. Either failure lands in the catch below.
        if ((cQUb.MQUf.yQf7() != null))
        {
          ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564618906)))).fontSize = 15;
          ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864621210)))).fontSize = 13;
          // Each branch sets fontSize on two resources whose keys come from EECs calls of their
          // own, so which objects a branch touches depends on the returned keys. A string matching
          // no branch gets only the two sizes set above.
          if (cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(-1378006452 << 2 ^ -1217094716))
          {

            // language is read once, so all of the ||-joined comparisons test the same value.
            string language = cQUb.MQUf.yQf7().KQUz().ToLower();
            // The branches group three, three, four, one and one strings with ||, mapping them to
            // five pairs of sizes; the last branch assigns 11.5, so fontSize holds fractional
            // values.
            if (language == hECL.BECh.EECs(1035437447 ^ 1035247189)
              || language == hECL.BECh.EECs(881368910 << 2 ^ -769562926)
              || language == hECL.BECh.EECs(1580054642 ^ 1580115064))
            {
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(703877632 ^ 704065956)))).fontSize = 12;
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(2109939871 ^ 2109752153)))).fontSize = 12;
            }

            else if (language == hECL.BECh.EECs(358271008 >> 3 ^ 44595124)
              || language == hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896537457)
              || language == hECL.BECh.EECs(400957237 >> 3 ^ 50073796))
            {
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(-1010377067 << 4 ^ 1013877492)))).fontSize = 14;
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(1948553402 ^ 1948775292)))).fontSize = 12;
            }

            else if (language == hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677391476)
              || language == hECL.BECh.EECs(-1240878308 ^ -1240813794)
              || language == hECL.BECh.EECs(1372389571 ^ 1372461881)
              || language == hECL.BECh.EECs(-1409255214 ^ -1409064168))
            {
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(2147257168 ^ 2147477748)))).fontSize = 13;
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(-509315241 ^ -509143919)))).fontSize = 12;
            }

            else if (language == hECL.BECh.EECs(421240864 ^ 421051386))
            {
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(~-2067873774 ^ 2067946569)))).fontSize = 11;
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(1948553402 ^ 1948775292)))).fontSize = 11;
            }
            else if (language == hECL.BECh.EECs(-1754425009 >> 4 ^ -109809920))
            {
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049769281)))).fontSize = 11.5;
              ((LQpt.FQpY)(this.FindResource(hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049769251)))).fontSize = 11.5;
            }

          }
        }

      }
      catch (Exception ex)
      {
        // As in HomePage_set, the exception goes to NQ4T.HcS with a different EECs string as first
        // argument and is not rethrown. A missing resource stops the remaining size changes
        // without reaching the caller.
        NQ4T.HcS(hECL.BECh.EECs(1315733187 << 2 ^ 968005856), ex.Message);
      }
    }
    #endregion
  }
}
