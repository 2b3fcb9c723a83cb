/*
 * Shows a message window with an OK button and an optional cancel button, and records the user's
 * answer in the shared flag cqVA.pqVB.hqWq. The flag is true after OK and false after Cancel or
 * the close image. The constructor sets it to false after loading the text, so a window closed any
 * other way leaves it false. Code that opens the dialog can read the flag once the window has
 * closed.
 */
using gqNH;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MessageDialogs
{
  /// <summary>
  /// Interaction logic for MessageDialogBox.xaml
  /// </summary>
  public partial class MessageDialogBox : Window
  {
    // The main window's log (MainWindow.U62d), the same file.
    private JdY.RdI logWriter = new JdY.RdI();

    public MessageDialogBox( string sMessage , bool bShowCancel )
    {
      try
      {
        InitializeComponent();
        // This runs before the flag is cleared. If it throws, the exception is caught inside it
        // and the constructor still goes on.
        LoadIniStrings( sMessage , bShowCancel );
        cqVA.pqVB.hqWq = false;
        
        Scan_Multilingual();
      }
      catch( Exception ex )
      {
        logWriter.wV9( "MessageDialogBox | Main | Exception: " , ex.Message );
      }
    }

    private void LoadIniStrings( string sMessage , bool bShowCancel )
    {
      try
      {
        title.Text = cqVA.pqVB.ProductName;
        btnCancel.Content = vqdk.IqdW.LoadString( "167" ).ToUpper(); //"CANCEL" 
        btnOk.Content = vqdk.IqdW.LoadString( "string8" ); // "OK" 

        if( bShowCancel )
          btnCancel.Visibility = Visibility.Visible;
        else
          btnCancel.Visibility = Visibility.Collapsed;

        // A '|' splits the message into a main line and a description. For example,
        // "Delete?|Cannot be undone" puts "Delete?" in txtMsg and "Cannot be undone" in
        // txtMsgDesc. Any parts after the second '|' are dropped.
        if( sMessage.Contains( "|" ) )
        {
          string[] sMessageArray = sMessage.Split( '|' );

          // When the text contains '|', Split always returns at least two parts; "|abc" gives an
          // empty main line and "abc" as the description.
          if( sMessageArray.Length > 1 )
          {
            txtMsg.Text = sMessageArray[ 0 ];
            txtMsgDesc.Text = sMessageArray[ 1 ];
            txtMsgDesc.Visibility = Visibility.Visible;
          }
        }
        else
        {
          // A null message throws at Contains above and is logged, so both text blocks keep their
          // XAML content. The cancel button's visibility, set earlier, still applies.
          txtMsg.Text = sMessage;
          txtMsgDesc.Visibility = Visibility.Collapsed;
        }
      }
      catch( Exception ex )
      {
        logWriter.wV9( "MessageDialogBox | LoadIniStrings | Exception: " , ex.Message );
      }
    }

    #region Multilingual Statements Here:
    public void Scan_Multilingual()
    {
      try
      {
        // No case changes any property, so the layout from the XAML applies to every language
        // code.
        if( AqN5.rqZp() != null ) // Multilingual Statements Here:
        {
          if( AqN5.rqZp()
               .YqNf()
               .ToLower() != "en" )
          {
            switch( AqN5.rqZp()
                         .YqNf()
                         .ToLower() )
            {
              case "it":
                  #region Italian

                  break;

              #endregion

              case "ru":
              case "fi":
              case "sv":
              case "es":
              case "ptbr":
              case "ja":
              case "de":
              case "fr":
              case "nl":
                  #region ru, fi, sv, es, ptbr, ja, de, fr, nl

                  break;

              #endregion

              case "no":
                  #region No

                  break;

              #endregion

              case "da":
                  #region Da          

                  break;

              #endregion
            }
          }
        }
      }
      catch( Exception ex )
      {
        logWriter.wV9( "MultilingualChnages() | Exception - " , ex.Message );
      }
    }
    #endregion

    private void ImgClose_MouseDown( object sender , MouseButtonEventArgs e )
    {
      try
      {
        // Going through BtnCancel_Click makes the close image set the flag to false in the same
        // way the cancel button does.
        BtnCancel_Click( null , null );
      }
      catch( Exception ex )
      {
        logWriter.wV9( "MessageDialogBox | ImgClose_MouseDown | Exception: " , ex.Message );
      }
    }

    private void BtnCancel_Click( object sender , RoutedEventArgs e )
    {
      try
      {
        cqVA.pqVB.hqWq = false;
        Close();
      }
      catch( Exception ex )
      {
        logWriter.wV9( "MessageDialogBox | BtnCancel_Click | Exception: " , ex.Message );
      }
    }

    private void BtnOk_Click( object sender , RoutedEventArgs e )
    {
      try
      {
        // The flag is set before Close, so it already holds true by the time the window closes.
        cqVA.pqVB.hqWq = true;
        Close();
      }
      catch( Exception ex )
      {
        logWriter.wV9( "MessageDialogBox | BtnOk_Click | Exception: " , ex.Message );
      }
    }
  }
}
