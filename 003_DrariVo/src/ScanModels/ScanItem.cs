/*
 * Holds one scan entry's name, size, count, path and description in private fields behind get/set
 * method pairs. The setters do no checking, so any value, null included, is stored exactly as
 * given.
 */
namespace ScanModels
{
    public class ScanItem
    {
        public string GetName() { return name; }
        public void SetName(string value) { name = value; }

        public long GetSize() { return size; }
        public void SetSize(long value) { size = value; }

        public long GetCount() { return count; }
        public void SetCount(long value) { count = value; }

        public string GetPath() { return path; }
        public void SetPath(string value) { path = value; }

        public string GetDescription() { return description; }
        public void SetDescription(string value) { description = value; }

        private string name;

        /// <summary>
        /// Size and count are 64-bit and stay 0 until they are set.
        /// </summary>
        private long size;

        private long count;

        private string path;

        private string description;
    }
}
