namespace f6yc
{
    /// <summary>
    /// One of the main window's dialogs that MainWindow.CloseAnyOpenedForm closes when a scan is started
    /// from the events nag; nothing in the program opens it, and no version names what it shows,
    /// so it is a plain window.
    /// </summary>
    public class Y6yS : System.Windows.Window
    {
    }
}
