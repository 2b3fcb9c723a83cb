/*
 * Holds five values describing one item (name, size, count, path and description) behind get and
 * set method pairs that store each value unchanged and do no validation.
 */
namespace ItemDetails {
    public class ItemSummary {
        private string name;
        /// <summary>
        /// Size and count are long, so values past int range such as 3,000,000,000 fit; nothing
        /// here rejects negatives.
        /// </summary>
        private long size;
        private long count;
        private string path;
        private string description;

        public string GetName() {
            return name;
        }
        public void SetName(string value) {
            name = value;
        }

        public long GetSize() {
            return size;
        }
        public void SetSize(long value) {
            size = value;
        }

        public long GetCount() {
            return count;
        }
        public void SetCount(long value) {
            count = value;
        }

        public string GetPath() {
            return path;
        }
        public void SetPath(string value) {
            path = value;
        }

        public string GetDescription() {
            return description;
        }
        public void SetDescription(string value) {
            description = value;
        }
    }
}
