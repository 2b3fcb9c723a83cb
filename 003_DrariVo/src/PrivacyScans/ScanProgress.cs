namespace PrivacyScans
{
    public static class ScanProgress
    {
        /// <summary>The progress of a scan, as the status text it reports ("Completed" at the end).</summary>
        public class ProgressStatus
        {
            private readonly string status;

            public ProgressStatus(string status)
            {
                this.status = status;
            }

            public string GetStatus()
            {
                return status;
            }
        }
    }
}
