namespace ChoiceDialogs
{
    /// <summary>
    /// The main window's message with a choice of buttons (MainWindow.ShowChoiceDialog): closeButton adds Cancel
    /// beside OK; a message the user is to accept (isAccept) asks for the answer the caller
    /// branches on, so it offers Cancel too. OK sets cqVA.pqVB.hqWq.
    /// </summary>
    public class ChoiceDialog : MessageDialogs.MessageDialogBox
    {
        public ChoiceDialog(string message, bool closeButton, bool isAccept) : base(message, closeButton || isAccept)
        {
        }
    }
}
