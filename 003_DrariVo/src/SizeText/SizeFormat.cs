namespace SizeText
{
    /// <summary>
    /// Size text of the result screens and nags.
    /// </summary>
    public static class SizeFormat
    {
        /// <summary>The size as the scans show it (see mT7.fTp.ATr).</summary>
        public static string FormatSize(long size)
        {
            return mT7.fTp.ATr(size);
        }
    }
}
