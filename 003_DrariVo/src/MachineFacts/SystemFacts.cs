using System;

namespace MachineFacts
{
    /// <summary>
    /// Facts about the machine the program runs on.
    /// </summary>
    public static class SystemFacts
    {
        /// <summary>True on a 64-bit Windows, where the 64-bit registry and Program Files views exist.</summary>
        public static bool Is64BitWindows()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
