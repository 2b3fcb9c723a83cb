namespace ScanEngine
{
    /// <summary>
    /// Holds the icon sizes the startup list asks the shell for (ShellIcons.FileIconHelper).
    /// </summary>
    public class StartupManager
    {
        public enum IconSize
        {
            Small,
            Large,
        }
    }
}
