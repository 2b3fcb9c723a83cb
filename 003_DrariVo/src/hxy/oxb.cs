using System;
using System.Collections.Generic;

namespace hxy
{
    /// <summary>
    /// One record of the signature database: the spyware a signature belongs to and the values
    /// that identify it (path hashes, MD5 or PE signatures, cookie names, registry entries).
    /// Kept in the scan engine's cache files, hence serializable.
    /// </summary>
    [Serializable]
    public class oxb<T>
    {
        private readonly int spywareId;
        private readonly List<T> values;

        public oxb(int spywareId, IEnumerable<T> values)
        {
            this.spywareId = spywareId;
            this.values = new List<T>(values);
        }

        /// <summary>The id of the spyware in the database's SpywareMaster table.</summary>
        public int Vxu()
        {
            return spywareId;
        }

        /// <summary>The signature values of the record.</summary>
        public List<T> YxI()
        {
            return values;
        }
    }
}
