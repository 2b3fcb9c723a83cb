using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace SignatureCache
{
    /// <summary>
    /// The scan engine's cache of the signature database: each signature type loaded from the
    /// database is kept in a .bin file of the database folder, so the next scan reads it without
    /// querying the database. Installing a new database deletes the .bin files.
    /// </summary>
    public class cYD
    {
        private static string CacheFile(pee.pex.eDbType dbType)
        {
            return Path.Combine(new wCA.pCB().GetDatabaseFolder(), dbType + ".bin");
        }

        /// <summary>
        /// Fills the collection from the cache of the type. False when the database was just
        /// installed (the cache is out of date), when there is no cache, or when it cannot be read.
        /// A null collection becomes a list; an existing one keeps its kind and loses what it held.
        /// </summary>
        public bool aYc<T>(ref ICollection<T> collection, pee.pex.eDbType dbType, bool databaseInstalled)
        {
            string path = CacheFile(dbType);
            if (databaseInstalled || !File.Exists(path))
            {
                return false;
            }
            try
            {
                List<T> items;
                using (FileStream stream = File.OpenRead(path))
                {
                    items = (List<T>)new BinaryFormatter().Deserialize(stream);
                }
                if (collection == null)
                {
                    collection = new List<T>();
                }
                collection.Clear();
                foreach (T item in items)
                {
                    collection.Add(item);
                }
                return true;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("cYD|aYc(" + dbType + ")|error:" + ex.Message);
                return false;
            }
        }

        /// <summary>Writes the collection to the cache of the type; a failure is only logged.</summary>
        public void eYN<T>(ref ICollection<T> collection, pee.pex.eDbType dbType)
        {
            try
            {
                using (FileStream stream = File.Create(CacheFile(dbType)))
                {
                    new BinaryFormatter().Serialize(stream, new List<T>(collection));
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("cYD|eYN(" + dbType + ")|error:" + ex.Message);
            }
        }
    }
}
