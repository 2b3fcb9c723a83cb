namespace UpdateEntries
{
    /// <summary>
    /// One update the version file offers (Updates.Updater): where it is downloaded from (its URL, or
    /// three to pick from at random), its size, SHA-1 hash and version, what it holds (a
    /// pex.eUpdateType), its order, whether it opens in the browser or must be installed, and
    /// where it is saved.
    /// </summary>
    public class UpdateEntry
    {
        private string url, hash, localPath, fileName, url1, url2, url3;
        private int openBrowser, mandatory, updateType, level, version, downloadedSize;

        public int TotalSize { get; set; }

        /// <summary>More than 0 when one of the three URLs is picked at random.</summary>
        public int RandomURL { get; set; }

        public void SetUrl(string value) { url = value; }
        public string GetUrl() { return url; }

        public void SetHash(string value) { hash = value; }
        public string GetHash() { return hash; }

        public void SetOpenBrowser(int value) { openBrowser = value; }
        public int GetOpenBrowser() { return openBrowser; }

        public void SetMandatory(int value) { mandatory = value; }
        public int GetMandatory() { return mandatory; }

        public void SetUpdateType(int value) { updateType = value; }
        public int GetUpdateType() { return updateType; }

        public void SetLevel(int value) { level = value; }

        public void SetLocalPath(string value) { localPath = value; }
        public string GetLocalPath() { return localPath; }

        public void SetFileName(string value) { fileName = value; }
        public string GetFileName() { return fileName; }

        public void SetVersion(int value) { version = value; }
        public int GetVersion() { return version; }

        public void SetUrl1(string value) { url1 = value; }
        public string GetUrl1() { return url1; }

        public void SetUrl2(string value) { url2 = value; }
        public string GetUrl2() { return url2; }

        public void SetUrl3(string value) { url3 = value; }
        public string GetUrl3() { return url3; }

        /// <summary>The bytes downloaded.</summary>
        public void SetDownloadedSize(int value) { downloadedSize = value; }
        public int GetDownloadedSize() { return downloadedSize; }
    }
}
