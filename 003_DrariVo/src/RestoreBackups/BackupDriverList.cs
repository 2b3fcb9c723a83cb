using System.Collections.Generic;

namespace RestoreBackups
{
    /// <summary>
    /// The drivers of the backup lists downloaded for restore, which the backup tree groups by
    /// location and category; NoneFound is set when there were none and the tree shows its placeholder.
    /// </summary>
    public static class BackupDriverList
    {
        public static List<BackupDrivers.BackupDriver> Drivers = new List<BackupDrivers.BackupDriver>();

        public static bool NoneFound;
    }
}
