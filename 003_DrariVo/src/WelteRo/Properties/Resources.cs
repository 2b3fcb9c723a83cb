namespace WelteRo.Properties
{
    /// <summary>
    /// The program's resources that the main window reads: apc, the icon of the tray entry, which
    /// is the program's icon (DrariVo.ico, built into its executable).
    /// </summary>
    internal static class Resources
    {
        internal static System.Drawing.Icon apc
        {
            get
            {
                return System.Drawing.Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetEntryAssembly().Location);
            }
        }

        // The recycle-bin list's icons of a deleted folder and file: no art ships, so blank ones.
        internal static System.Drawing.Bitmap folder
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }

        internal static System.Drawing.Bitmap temp_file
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }
    }
}
