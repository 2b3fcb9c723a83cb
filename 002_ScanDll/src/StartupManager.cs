namespace ScanDll
{
    public static class StartupManager
    {
        /// <summary>Icon sizes IconHelper.GetIcon makes.</summary>
        public enum IconSize
        {
            Small,
            Large
        }
    }
}
