using System.Collections.Generic;

namespace p6oK
{
    /// <summary>
    /// The drivers of the backup lists downloaded for restore, which the backup tree groups by
    /// location and category; k6oG is set when there were none and the tree shows its placeholder.
    /// </summary>
    public static class i6oc
    {
        public static List<BackupDrivers.BackupDriver> v6os = new List<BackupDrivers.BackupDriver>();

        public static bool k6oG;
    }
}
