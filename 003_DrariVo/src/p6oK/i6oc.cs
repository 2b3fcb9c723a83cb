using System.Collections.Generic;

namespace p6oK
{
    /// <summary>
    /// The drivers in the backup archives that the driver updater has listed, for the restore
    /// tree.
    /// </summary>
    public static class i6oc
    {
        public static List<f6Ri.x6Re> v6os = new List<f6Ri.x6Re>();

        /// <summary>True when there is nothing to restore, and the tree shows its placeholder.</summary>
        public static bool k6oG;
    }
}
