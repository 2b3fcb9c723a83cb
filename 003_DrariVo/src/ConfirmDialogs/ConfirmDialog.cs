namespace ConfirmDialogs
{
    /// <summary>
    /// The main window's confirmation (MainWindow.Y6GT): the message dialog with OK and Cancel. OK sets
    /// cqVA.pqVB.hqWq, which the caller reads once the dialog has closed.
    /// </summary>
    public class ConfirmDialog : MessageDialogs.MessageDialogBox
    {
        public ConfirmDialog(string message) : base(message, true)
        {
        }
    }
}
