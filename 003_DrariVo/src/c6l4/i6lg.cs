namespace c6l4
{
    /// <summary>
    /// The main window's confirmation (MainWindow.Y6GT): the message dialog with OK and Cancel. OK sets
    /// cqVA.pqVB.hqWq, which the caller reads once the dialog has closed.
    /// </summary>
    public class i6lg : a6yb.z6yA
    {
        public i6lg(string message) : base(message, true)
        {
        }
    }
}
