using Microsoft.Win32;

namespace RegistryViews
{
    /// <summary>
    /// Opens a registry hive in its 32-bit or 64-bit view, so the startup lists and scans read
    /// the same keys on any Windows.
    /// </summary>
    public static class Utility
    {
        public enum RegistryHiveType
        {
            X86,
            X64
        }

        /// <summary>The hive in the view asked for.</summary>
        public static RegistryKey OpenHive(RegistryHive hive, RegistryHiveType type)
        {
            return RegistryKey.OpenBaseKey(hive, type == RegistryHiveType.X64 ? RegistryView.Registry64 : RegistryView.Registry32);
        }
    }
}
