namespace KqG2
{
    public static class fqAi
    {
        /// <summary>The progress of a scan, as the status text it reports ("Completed" at the end).</summary>
        public class hqAe
        {
            private readonly string status;

            public hqAe(string status)
            {
                this.status = status;
            }

            public string rqAl()
            {
                return status;
            }
        }
    }
}
