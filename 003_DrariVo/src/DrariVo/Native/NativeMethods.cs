namespace DrariVo.Native
{
    /// <summary>
    /// The interface strings under the name these screens use; they come from the program's
    /// language files (vqdk.IqdW).
    /// </summary>
    public static class NativeMethods
    {
        public static string LoadString(string key)
        {
            return vqdk.IqdW.LoadString(key);
        }
    }
}
