/*
 * Shows a dialog that takes a folder path and a minimum-size choice, then hands both to
 * MainWindow.h6CL.ucLargeFiles and starts its scan. The constructor fills the captions, fills the
 * size list and adjusts the layout for the current language code. Only then does it apply the
 * caller's path and list index, because the index needs the list to be filled first. The size is
 * passed on as the index of the selected entry, not as a number of bytes, so the order of the
 * entries works as a contract with ucLargeFiles. The cancel button and the close image only close
 * the window.
 */
using gqNH;
using i6kl;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace DrariVo.Forms
{
  /// <summary>
  /// Interaction logic for LargeFilesScanningDialog.xaml
  /// </summary>
  public partial class LargeFilesScanningDialog : Window
  {
    /// <summary>
    /// drop is an index into the nine entries that LoadSizeInComboBox adds; for example, 2 selects
    /// "&gt; 10 MB" and 8 selects "&gt; 2 GB".
    /// </summary>
    public LargeFilesScanningDialog( string path, int drop )
    {
      // InitializeComponent must run first, because every later step writes to the named controls
      // that it creates.
      InitializeComponent();
      LoadStrings();
      // The list must be filled before SelectedIndex is set below; on an empty list the requested
      // index would have no entry to select.
      LoadSizeInComboBox();
      Scan_Multilingual();
      PathTxtBox.Text = path;
      SizeTxtBox.SelectedIndex = drop;
    }


    public void LoadStrings()
    {
      // The assignments run in order, so if one lookup throws, the captions after it keep their
      // XAML text. For example, a failure on "167" leaves btnRescan unchanged as well.
      try
      {
        txtHeader.Text = vqdk.IqdW.LoadString( "IDS_SPACE_MANAGER_LARGE_FILES_HEADER" );
        lblEnterPath.Text = vqdk.IqdW.LoadString( "IDS_APPMANAGER_LARGEFILE_ENTER_PATH" );
        lblEnterSize.Text = vqdk.IqdW.LoadString( "IDS_APPMANAGER_LARGEFILE_ENTER" );
        title.Text = vqdk.IqdW.LoadString( "IDS_DU_APP_NAME" );
        // The text is upper-cased in code, so the resource text itself can be in any case.
        btnCancel.Content = vqdk.IqdW.LoadString( "167" ).ToUpper(); // "CANCEL" 
        btnRescan.Content = vqdk.IqdW.LoadString( "IDS_BTN_RescanNow" ).ToUpper(); // "RESCAN NOW" 
      }
      catch( Exception ex )
      {
        // The exception is only passed on with a method label, so the dialog still opens with
        // whatever captions were already set.
        MainWindow.h6CL.U62d.wV9( "loadStrings() | Exception - " , ex.Message );
      }
    }

    public void Scan_Multilingual()
    {
      try
      {
        // rqZp() is called again for each check instead of being stored, and only the first call
        // is checked for null.
        if( AqN5.rqZp() != null ) // Multilingual Statements Here:
        {
          // ToLower makes the match case-insensitive, so "RU" is handled as "ru"; "en" and any
          // code without a case keep the XAML layout.
          if( AqN5.rqZp()
               .YqNf()
               .ToLower() != "en" )
          {
            switch( AqN5.rqZp()
                         .YqNf()
                         .ToLower() )
            {
              case "ru": //  RUSSIAN
                  #region Ru

                  // Each case sets the left margin of grdPath, the left margin of SizeTxtBox, and
                  // the right margin of stkPnlButtons with a top of 12. It also sets the font
                  // sizes; both labels always get the same size.
                  grdPath.Margin = new Thickness( 19.0 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 20 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 11.0;
                  btnRescan.FontSize = 10.0;
                  btnCancel.FontSize = 11.0;

                  break;

              #endregion

              case "fi":
                  #region Fi

                  grdPath.Margin = new Thickness( 19.0 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 80.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 20 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 12.0;
                  btnRescan.FontSize = 11.0;
                  btnCancel.FontSize = 12.0;

                  break;

              #endregion

              case "sv":
                  #region Sv

                  // Swedish example: the path row is indented 42, the size box 56, the buttons sit
                  // 40 from the right edge, and every label and button uses size 14.
                  grdPath.Margin = new Thickness( 42 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 40 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 14.0;
                  btnRescan.FontSize = btnCancel.FontSize = 14.0;

                  break;

              #endregion

              case "es":
                  #region Es

                  grdPath.Margin = new Thickness( 11.0 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 24 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 10.0;
                  btnRescan.FontSize = 9.0;
                  btnCancel.FontSize = 11.0;

                  break;

              #endregion

              case "ptbr":
                  #region PtBr

                  grdPath.Margin = new Thickness( 18 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 20 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 10.0;
                  btnRescan.FontSize = 9.0;
                  btnCancel.FontSize = 11.0;

                  break;

              #endregion

              case "no":
                  #region No

                  grdPath.Margin = new Thickness( 48 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 20 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 13.0;
                  btnRescan.FontSize = 12.0;
                  btnCancel.FontSize = 12.0;

                  break;

              #endregion

              case "ja":
                  #region Ja

                  grdPath.Margin = new Thickness( 16 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 25 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 14.0;
                  btnRescan.FontSize = 16.0;
                  btnCancel.FontSize = 16.0;

                  break;

              #endregion

              case "it":
                  #region It

                  grdPath.Margin = new Thickness( 19.0 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 20 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 10.0;
                  btnRescan.FontSize = 12.0;
                  btnCancel.FontSize = 12.0;

                  break;

              #endregion

              case "de":
                  #region De

                  grdPath.Margin = new Thickness( 12 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 20 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 13.0;
                  btnRescan.FontSize = 10.0;
                  btnCancel.FontSize = 11.0;

                  break;

              #endregion

              case "fr":
                  #region Fr

                  grdPath.Margin = new Thickness( 12.0 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 20 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 10.0;
                  btnRescan.FontSize = 9.0;
                  btnCancel.FontSize = 11.0;

                  break;

              #endregion

              case "nl":
                  #region Nl

                  grdPath.Margin = new Thickness( 10 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 20 , 0 );
                  lblEnterSize.FontSize = lblEnterPath.FontSize = 12.0;
                  btnRescan.FontSize = 12.0;
                  btnCancel.FontSize = 12.0;

                  break;

              #endregion

              case "da":
                  #region Da

                  // For "da" only the margins change, so the labels and buttons keep their XAML
                  // font sizes.
                  grdPath.Margin = new Thickness( 14 , 0 , 0 , 0 );
                  SizeTxtBox.Margin = new Thickness( 56.0 , 0 , 0 , 0 );
                  stkPnlButtons.Margin = new Thickness( 0 , 12 , 20 , 0 );

                  break;

              #endregion
            }
          }
        }
      }
      catch( Exception ex )
      {
        // A failure partway through the switch can leave some margins or font sizes changed and
        // others not.
        MainWindow.h6CL.U62d.wV9( "Scan_Multilingual() " , ex.Message );
      }
    }

    void LoadSizeInComboBox()
    {
      try
      {
        // The position of each entry matters more than its text: BtnRescanNow_Click passes
        // SelectedIndex, so inserting or reordering entries changes what each index means to
        // ucLargeFiles.
        SizeTxtBox.Items.Add( "> 1 MB" );
        SizeTxtBox.Items.Add( "> 5 MB" );
        SizeTxtBox.Items.Add( "> 10 MB" );
        SizeTxtBox.Items.Add( "> 50 MB" );
        SizeTxtBox.Items.Add( "> 100 MB" );
        SizeTxtBox.Items.Add( "> 300 MB" );
        SizeTxtBox.Items.Add( "> 500 MB" );
        SizeTxtBox.Items.Add( "> 1 GB" );
        SizeTxtBox.Items.Add( "> 2 GB" );
      }
      catch( Exception ex )
      {
        MainWindow.h6CL.U62d.wV9( "loadSizeInComboBox | Select() | Exception - " , ex.Message );
      }
    }


    /// <summary>
    /// The close image and the cancel button close the window without calling ucLargeFiles, so no
    /// scan options are changed.
    /// </summary>
    private void ImgClose_MouseDown( object sender , MouseButtonEventArgs e )
    {
      Close();
    }

    // Event Handlers:
    private void BtnCancel_Click( object sender , RoutedEventArgs e )
    {
      Close();
    }

    private void BtnRescanNow_Click( object sender , RoutedEventArgs e )
    {
      // The window object and its controls stay readable after Close, so the path and index below
      // are still the values the user entered.
      Close();
      MainWindow.h6CL.ucLargeFiles.SetScanOptions( PathTxtBox.Text , SizeTxtBox.SelectedIndex );

      // StartScan is called like an event handler, with a null sender and null event arguments.
      MainWindow.h6CL.ucLargeFiles.StartScan( null , null );
    }

    private void BtnBrowse_Click( object sender , RoutedEventArgs e )
    {
      try // Finding Path:
      {
        System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
        // The result is not checked. A new FolderBrowserDialog starts with an empty SelectedPath,
        // so cancelling leaves PathTxtBox as it was.
        System.Windows.Forms.DialogResult result = fbd.ShowDialog();

        if( !string.IsNullOrEmpty( fbd.SelectedPath ) )

          PathTxtBox.Text = fbd.SelectedPath;
      }
      catch( Exception ex )
      {
        MainWindow.h6CL.U62d.wV9( "UCLargeFiles| BtnBrowse_Click() | Exception - " , ex.Message );
      }
    }
  }
}
