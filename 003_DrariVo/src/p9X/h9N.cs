namespace p9X
{
    /// <summary>
    /// One update the version file offers (d3T.u3G): where it is downloaded from (its URL, or
    /// three to pick from at random), its size, SHA-1 hash and version, what it holds (a
    /// pex.eUpdateType), its order, whether it opens in the browser or must be installed, and
    /// where it is saved.
    /// </summary>
    public class h9N
    {
        private string url, hash, localPath, fileName, url1, url2, url3;
        private int openBrowser, mandatory, updateType, level, version, downloadedSize;

        public int TotalSize { get; set; }

        /// <summary>More than 0 when one of the three URLs is picked at random.</summary>
        public int RandomURL { get; set; }

        public void J9k(string value) { url = value; }
        public string S9G() { return url; }

        public void in2(string value) { hash = value; }
        public string CnC() { return hash; }

        public void Wnr(int value) { openBrowser = value; }
        public int qnI() { return openBrowser; }

        public void mnv(int value) { mandatory = value; }
        public int Vn8() { return mandatory; }

        public void knU(int value) { updateType = value; }
        public int cnu() { return updateType; }

        public void tn5(int value) { level = value; }

        public void x9c(string value) { localPath = value; }
        public string Q9i() { return localPath; }

        public void J9t(string value) { fileName = value; }
        public string c97() { return fileName; }

        public void fnR(int value) { version = value; }
        public int wnV() { return version; }

        public void NnO(string value) { url1 = value; }
        public string ynm() { return url1; }

        public void xn3(string value) { url2 = value; }
        public string unJ() { return url2; }

        public void On0(string value) { url3 = value; }
        public string PnM() { return url3; }

        /// <summary>The bytes downloaded.</summary>
        public void qnP(int value) { downloadedSize = value; }
        public int QnW() { return downloadedSize; }
    }
}
