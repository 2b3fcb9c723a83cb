using System.Drawing;

namespace ScanDll
{
    /// <summary>Gets the icon Windows shows for a file.</summary>
    public class IconHelper
    {
        /// <summary>The file's associated icon, at 16x16 for Small.</summary>
        public Icon GetIcon(string path, StartupManager.IconSize size)
        {
            Icon icon = Icon.ExtractAssociatedIcon(path);
            return size == StartupManager.IconSize.Small ? new Icon(icon, 16, 16) : icon;
        }
    }
}
