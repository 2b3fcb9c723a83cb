using System;

namespace AddRemoveItems
{
    /// <summary>
    /// Fields start null. GetInstalledAppsFromReg32 always sets Name and the publisher to non-null
    /// strings, and its duplicate check calls ToLower on both.
    /// </summary>
    public class InstalledAppItem
    {
        private string name;
        /// <summary>
        /// Name of the installed product
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string version;
        /// <summary>
        /// Version number of the installed product
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        private string publisher;
        public string GetPublisher()
        {
            return publisher;

        }


        public void SetPublisher(string publisherName)
        {
            publisher = publisherName;

        }

        private string installedPath;
        /// <summary>
        /// Location where the product is installed
        /// </summary>
        public string InstalledPath
        {
            get { return installedPath; }
            set { installedPath = value; }
        }

    }
}
