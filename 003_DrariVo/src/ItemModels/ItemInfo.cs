/*
 * Stores one item's name, size, count, path and description in private fields, each read and
 * written through a matching Get and Set method with no checks or derived values. A new instance
 * holds null strings and zero numbers until its setters run, and each setter keeps its argument
 * exactly as given, nulls and negative numbers included.
 */
namespace ItemModels
{
    using System.Diagnostics;

    public class ItemInfo
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long size;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long count;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string path;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string description;

        /// <summary>
        /// Runs gSXj.kSXC.BSXE once, before the type is first used; each new instance also calls
        /// oSwT.HSwG.mSjp in its constructor.
        /// </summary>
        static ItemInfo()
        {
            gSXj.kSXC.BSXE();
        }

        public string GetName()
        {
            return this.name;
        }

        public long GetSize()
        {
            return this.size;
        }

        public long GetCount()
        {
            return this.count;
        }

        public string GetPath()
        {
            return this.path;
        }

        public string GetDescription()
        {
            return this.description;
        }

        public ItemInfo() {
            oSwT.HSwG.mSjp();
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        public void SetSize(long value)
        {
            this.size = value;
        }

        public void SetCount(long value)
        {
            this.count = value;
        }

        public void SetPath(string value)
        {
            this.path = value;
        }

        public void SetDescription(string value)
        {
            this.description = value;
        }
    }
}
