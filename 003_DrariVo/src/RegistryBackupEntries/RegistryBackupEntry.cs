namespace RegistryBackupEntries
{
    /// <summary>A registry backup as the rescue centre lists it.</summary>
    public class RegistryBackupEntry
    {
        /// <summary>When the backup was taken, as the list shows it.</summary>
        public string RegistryPath { get; set; }

        /// <summary>The backup's file name in the backup folder.</summary>
        public string ExclusionID { get; set; }
    }
}
