namespace G65D
{
    /// <summary>
    /// Size text of the result screens and nags.
    /// </summary>
    public static class h65U
    {
        /// <summary>The size as the scans show it (see mT7.fTp.ATr).</summary>
        public static string t65W(long size)
        {
            return mT7.fTp.ATr(size);
        }
    }
}
