using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DriverIcons
{
    /// <summary>
    /// Icons of the driver categories.
    /// </summary>
    public static class DriverCategoryIcons
    {
        /// <summary>
        /// The icon of a driver category, chosen by its number: the large one for lists, the
        /// small one for the tree. Null when the image can't be loaded.
        /// </summary>
        public static ImageSource GetCategoryIcon(string category, bool large, long categoryId)
        {
            try
            {
                string name = categoryId + (large ? ".png" : "_small.png");
                return new BitmapImage(new Uri("..\\Resources\\Latest\\Drivers\\" + name, UriKind.Relative));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
