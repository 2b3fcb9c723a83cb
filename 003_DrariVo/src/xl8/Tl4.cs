namespace xl8 {
    /// <summary>
    /// A plain holder for one item's name, size, count, path and description. The numbers default
    /// to 0 and the strings to null, and no value is validated.
    /// </summary>
    public class Tl4 {
        private string name;
        /// <summary>
        /// No unit is enforced here. Callers must agree on one.
        /// </summary>
        private long size;
        private long count;
        private string path;
        private string description;

        public string ql3() {
            return name;
        }
        public void Elp(string value) {
            name = value;
        }

        public long Iln() {
            return size;
        }
        public void RlX(long value) {
            size = value;
        }

        public long FlN() {
            return count;
        }
        public void slo(long value) {
            count = value;
        }

        public string Xlr() {
            return path;
        }
        public void MlK(string value) {
            path = value;
        }

        public string Jl7() {
            return description;
        }
        public void Cle(string value) {
            description = value;
        }
    }
}
