/*
 * Loads scanner data from per-type SQLite database files into caller-supplied collections, and
 * fills and regroups result items with details from those databases. The constructor sets the
 * database folder from helper.ajL(), which also sets the static gk2.bso and builds
 * connectionStringFormat; DatabaseExists may later move that folder to the application base
 * directory, so every loader reads from wherever the last successful check pointed. LoadSignatures
 * builds per-id exclusion lists and passes them to LoadGroupedEntries, while LoadEntries and
 * LoadEntrySet read flat value lists through the shared database object and FillEntrySet opens its
 * own connection from connectionStringFormat. The three reader-based loaders share one lazily
 * created progress object and raise ProgressChanged every 100 rows. LoadResultDetails and
 * GroupResultsByName work on the same result dictionary, the first writing JiF and the second
 * grouping by it.
 */
using AiB;
using cqVA;
using e0m;
using Fuf;
using hEj;
using IiL;
using static pee.pex;
using Rax;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using vqdk;
using wCA;
using wkC;

namespace BH1
{
    public partial class gHO
    {
        private bool enabled;

        private string name;

        /// <summary>
        /// Built by SetDatabaseFolder from database.DxS, which is passed the literal "{0}";
        /// FillEntrySet later formats it with the dbType name.
        /// </summary>
        private string connectionStringFormat;

        /// <summary>
        /// Written together with the static gk2.bso in GetDatabaseFolder and SetDatabaseFolder;
        /// LoadSignatures reads gk2.bso rather than this field.
        /// </summary>
        private string databaseFolder;

        public W01 database = null;

        public pCB helper = null;

        /// <summary>
        /// Created by the first loader that finds it null and then reused, so later loads keep
        /// advancing the same counter rather than starting a new one.
        /// </summary>
        public PEC progress = null;

        /// <summary>
        /// Raised with the shared progress object after every 100th row read by LoadGroupedEntries,
        /// LoadEntries and LoadEntrySet.
        /// </summary>
        public event QquK ProgressChanged;

        public event CquL ItemFound;

        public bool GetEnabled()
        {
            return this.enabled;
        }

        public void SetEnabled(bool value)
        {
            this.enabled = value;
        }

        public string GetName()
        {
            return this.name;
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        /// <summary>
        /// Fills the folder from helper.ajL() only when it is null or empty; unlike
        /// SetDatabaseFolder it leaves connectionStringFormat as it was.
        /// </summary>
        public string GetDatabaseFolder()
        {
            if (string.IsNullOrEmpty(this.databaseFolder))
            {
                string folder;
                this.databaseFolder = (folder = this.helper.ajL());
                gk2.bso = folder;
            }
            return this.databaseFolder;
        }

        /// <summary>
        /// Updates the field, gk2.bso and the connection format in one step; database must already
        /// be assigned, because DxS is called on it.
        /// </summary>
        public void SetDatabaseFolder(string value)
        {
            string folderPath;
            this.databaseFolder = (folderPath = value);
            gk2.bso = folderPath;
            this.connectionStringFormat = this.database.DxS(this.databaseFolder, "{0}", false, false);
        }

        /// <summary>
        /// The order matters: database and helper must exist before SetDatabaseFolder, which uses
        /// database.DxS, and its argument comes from helper.ajL().
        /// </summary>
        public gHO()
        {
            database = new W01();
            helper = new pCB();
            progress = null;
            SetDatabaseFolder(helper.ajL());
        }

        /// <summary>
        /// Checks the current folder first, then the application base directory. A hit in the base
        /// directory switches this object and gk2.bso to that directory, so later loads read from
        /// there; for example, a file missing from the folder but present beside the executable
        /// returns true and moves every later lookup.
        /// </summary>
        public bool DatabaseExists(string fileName)
        {
            bool exists = false;
            exists = File.Exists(Path.Combine(this.databaseFolder, fileName));
            if (!exists)
            {
                exists = File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
                if (exists)
                {
                    this.SetDatabaseFolder(AppDomain.CurrentDomain.BaseDirectory);
                }
            }
            return exists;
        }

        /// <summary>
        /// Reads the matching Safe* table into lists keyed by id, then passes them to
        /// LoadGroupedEntries to be removed from the result. Any type not in the switch leaves
        /// safeEntries null, so nothing is excluded. Exceptions are reported through helper.PC0 and
        /// give false.
        /// </summary>
        public bool LoadSignatures<T>(ref ICollection<Wan<T>> entries, eDbType dbType)
        {
            Dictionary<int, List<T>> safeEntries = null;
            Cuy loader = null;
            bool result;
            try
            {
                loader = new Cuy();
                // Whatever dbType is, rur is given gk2.bso and the path of the Spyware database
                // file.
                loader.rur(gk2.bso, Path.Combine(gk2.bso, TiK.IiN(eDbType.Spyware)));
                switch (dbType)
                {
                    case eDbType.Cookies:
                        loader.J36<T>(eDbType.SafeCookies, ref safeEntries);
                        break;
                    case eDbType.FilePaths:
                        loader.J36<T>(eDbType.SafeFilePaths, ref safeEntries);
                        break;
                    case eDbType.Registry:
                        loader.J36<T>(eDbType.SafeReg, ref safeEntries);
                        break;
                    case eDbType.Folders:
                        loader.J36<T>(eDbType.SafeFolders, ref safeEntries);
                        break;
                    case eDbType.Md5:
                        loader.J36<T>(eDbType.SafeMd5, ref safeEntries);
                        break;
                    case eDbType.FileSignature:
                        loader.J36<T>(eDbType.SafeSign, ref safeEntries);
                        break;
                }
                loader = null;
                result = this.LoadGroupedEntries<T>(ref entries, dbType, ref safeEntries);
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("Error While Loading {0} Database : {1}", dbType, ex.Message));
                result = false;
            }
            finally
            {
                safeEntries = null;
            }
            return result;
        }

        public bool LoadGroupedEntries<T>(ref ICollection<Wan<T>> entries, eDbType dbType, ref Dictionary<int, List<T>> safeEntries)
        {
            if (pqVB.PqWo)
            {
                return false;
            }
            if (!this.DatabaseExists(TiK.IiN(dbType)))
            {
                Console.WriteLine("Unable to find database for {0}. Try Updating Scanner with param /u", dbType);
                return false;
            }
            // A null collection is replaced with a new list and handed back through the ref
            // parameter; a supplied one is appended to.
            if (entries == null)
            {
                entries = new List<Wan<T>>();
            }
            SQLiteDataReader reader = null;
            try
            {
                if (progress == null)
                {
                    progress = new PEC();
                    progress.PEn(IqdW.LoadString("IDS_DB_LOADING"));
                    progress.bEe(DateTime.Now);
                    progress.mEE(false);
                }
                // Gx9 is given the file name for dbType, and the query then reads the table named
                // after the enum value, ordered by id.
                database.Gx9(TiK.IiN(dbType));
                reader = database.AxV("select D,I from " + dbType.ToString() + " order by I");
                int count = 0;
                // When the reader is null the loop is skipped and the method still returns true
                // with nothing added.
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        count++;
                        // Only ulong and string are decoded; for any other T the row is counted
                        // for progress but nothing is added.
                        if (typeof(T).Equals(typeof(ulong)))
                        {
                            Wan<T> entry = new Wan<T>();
                            entry.SetId(reader.GetInt32(1));
                            // Column D is read as a byte array and decoded into the value list by
                            // Cuy.F38.
                            entry.SetSpyware(Cuy.F38<T>((byte[])reader[0]).ToList<T>());
                            if (safeEntries != null)
                            {
                                if (safeEntries.ContainsKey(entry.GetId()))
                                {
                                    // Except also drops duplicates: values [5,3,5,9] with safe
                                    // list [3] become [5,9]. Ids without a safe list keep their
                                    // duplicates.
                                    entry.SetSpyware(entry.GetSpyware().Except(safeEntries[entry.GetId()]).ToList<T>());
                                }
                            }
                            // Sorting uses the default comparer for T, which is why only the ulong
                            // and string branches reach here.
                            entry.GetSpyware().Sort();
                            entries.Add(entry);
                        }
                        else if (typeof(T).Equals(typeof(string)))
                        {
                            Wan<T> entry = new Wan<T>();
                            entry.SetId(reader.GetInt32(1));
                            entry.SetSpyware(Cuy.H3N<T>(reader.GetString(0)).ToList<T>());
                            if (safeEntries != null)
                            {
                                if (safeEntries.ContainsKey(entry.GetId()))
                                {
                                    entry.SetSpyware(entry.GetSpyware().Except(safeEntries[entry.GetId()]).ToList<T>());
                                }
                            }
                            entry.GetSpyware().Sort();
                            entries.Add(entry);
                        }
                        // One progress step per 100 rows, so a 250-row table advances the counter
                        // by 2 and raises the event twice.
                        if (count % 100 == 0)
                        {
                            progress.cEv(progress.uEh() + 1);
                            progress.xE1 = IqdW.LoadString("IDS_DB_LOADING");
                            if (this.ProgressChanged != null)
                            {
                                this.ProgressChanged(this.progress);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("Error While Loading {0} Database : {1}", dbType, ex.Message));
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                // The connection from ixj() is closed even when the query failed, so the next load
                // starts from a closed connection.
                if (this.database.ixj() != null)
                {
                    this.database.ixj().Close();
                }
            }
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Reads column D as flat values into the collection. When entries is null, a HashSet is
        /// created under BEST_APPLICATION_PERFORMANCE, which drops duplicate values; otherwise a
        /// List is created, which keeps them.
        /// </summary>
        public bool LoadEntries<T>(ref ICollection<T> entries, eDbType dbType)
        {
            if (!this.DatabaseExists(TiK.IiN(dbType)))
            {
                Console.WriteLine("Unable to find database for {0}. Try Updating Scanner with param /u", dbType);
                return false;
            }
            if (entries == null)
            {
                if (gk2.IwY.Equals(eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                {
                    entries = new HashSet<T>();
                }
                else
                {
                    entries = new List<T>();
                }
            }
            SQLiteDataReader reader = null;
            try
            {
                if (this.progress == null)
                {
                    this.progress = new PEC();
                    this.progress.PEn(IqdW.LoadString("IDS_DB_LOADING"));
                    this.progress.bEe(DateTime.Now);
                    this.progress.mEE(false);
                }
                database.Gx9(TiK.IiN(dbType));
                reader = database.AxV("select D,I from " + dbType.ToString() + " order by I");
                int count = 0;
                while (reader.Read())
                {
                    count++;
                    if (typeof(T).Equals(typeof(ulong)))
                    {
                        // The signed column value is cast to ulong, which wraps in the default
                        // unchecked context: a stored -1 becomes 18446744073709551615.
                        entries.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
                    }
                    else if (typeof(T).Equals(typeof(string)))
                    {
                        // Strings pass through helper.WjZ before being stored.
                        entries.Add((T)Convert.ChangeType(this.helper.WjZ(reader.GetString(0)), typeof(T)));
                    }
                    else
                    {
                        // Other types go through Convert.ChangeType from ulong; a type with no
                        // such conversion, or a value out of its range, throws and gives false.
                        entries.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
                    }
                    if (count % 100 == 0)
                    {
                        this.progress.cEv(this.progress.uEh() + 1);
                        this.progress.xE1 = IqdW.LoadString("IDS_DB_LOADING");
                        if (this.ProgressChanged != null)
                        {
                            this.ProgressChanged(this.progress);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error While Loading {0} Database : {1}", dbType, ex.Message);
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (this.database.ixj() != null)
                {
                    this.database.ixj().Close();
                }
            }
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Behaves like LoadEntries, but always creates a HashSet and selects only column D.
        /// </summary>
        public bool LoadEntrySet<T>(ref HashSet<T> entries, eDbType dbType)
        {
            // The existence check here and the open below both use TiK.IiN(dbType).
            if (!this.DatabaseExists(TiK.IiN(dbType)))
            {
                Console.WriteLine("Unable to find database for {0}. Try Updating Scanner with param /u", dbType);
                return false;
            }
            if (entries == null)
            {
                entries = new HashSet<T>();
            }
            SQLiteDataReader reader = null;
            try
            {
                if (this.progress == null)
                {
                    this.progress = new PEC();
                    this.progress.PEn(IqdW.LoadString("IDS_DB_LOADING"));
                    this.progress.bEe(DateTime.Now);
                    this.progress.mEE(false);
                }
                database.Gx9(TiK.IiN(dbType));
                reader = database.AxV("select D from " + dbType.ToString() + " order by I");
                int count = 0;
                while (reader.Read())
                {
                    count++;
                    if (typeof(T).Equals(typeof(ulong)))
                    {
                        entries.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
                    }
                    else if (typeof(T).Equals(typeof(string)))
                    {
                        entries.Add((T)Convert.ChangeType(this.helper.WjZ(reader.GetString(0)), typeof(T)));
                    }
                    else
                    {
                        entries.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
                    }
                    if (count % 100 == 0)
                    {
                        this.progress.cEv(this.progress.uEh() + 1);
                        this.progress.xE1 = IqdW.LoadString("IDS_DB_LOADING");
                        if (this.ProgressChanged != null)
                        {
                            this.ProgressChanged(this.progress);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error While Loading {0} Database : {1}", dbType, ex.Message);
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (this.database.ixj() != null)
                {
                    this.database.ixj().Close();
                }
            }
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Loads the whole table into a DataSet over its own connection, built from
        /// connectionStringFormat and the dbType name, instead of through the database object. No
        /// existence check runs first, so a missing file surfaces as an exception and false.
        /// </summary>
        public bool FillEntrySet<T>(ref HashSet<T> entries, eDbType dbType)
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataAdapter adapter = null;
            DataSet dataSet = new DataSet();
            try
            {
                connection = new SQLiteConnection(string.Format(this.connectionStringFormat, dbType.ToString()));
                command = new SQLiteCommand("select  D,I from " + dbType.ToString() + " order by I", connection);
                adapter = new SQLiteDataAdapter(command);
                adapter.Fill(dataSet);
                int i = 0;
                while (i < dataSet.Tables[0].Rows.Count)
                {
                    if (typeof(T).Equals(typeof(KeyValuePair<int, ulong>)))
                    {
                        // BitConverter reads the first 8 bytes of the blob in the machine's byte
                        // order; a blob shorter than 8 bytes throws.
                        ulong value = BitConverter.ToUInt64((byte[])dataSet.Tables[0].Rows[i]["D"], 0);
                        KeyValuePair<int, ulong> pair = new KeyValuePair<int, ulong>(Convert.ToInt32(dataSet.Tables[0].Rows[i]["I"]), value);
                        entries.Add((T)Convert.ChangeType(pair, typeof(T)));
                    }
                    else if (typeof(T).Equals(typeof(ulong)))
                    {
                        // The unboxing cast requires column D to hold a 64-bit integer. ChangeType
                        // to ulong then throws on negative values, so unlike LoadEntries this path
                        // does not wrap them.
                        entries.Add((T)Convert.ChangeType((long)dataSet.Tables[0].Rows[i]["D"], typeof(T)));
                    }
                    else
                    {
                        entries.Add((T)Convert.ChangeType((long)dataSet.Tables[0].Rows[i]["D"], typeof(T)));
                    }
                    i++;
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error While Loading FileSystem Database : {0}", ex.Message);
                return false;
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Uses the keys already in results to query matching rows, joining SpywareMaster with the
        /// dbType table. It writes the name, category and threat level into every item listed under
        /// each matched key. An empty dictionary skips the query and returns true.
        /// </summary>
        public bool LoadResultDetails<TKey>(ref Dictionary<TKey, List<UiT>> results, eDbType dbType)
        {
            if (results == null)
            {
                results = new Dictionary<TKey, List<UiT>>();
            }
            StringBuilder keys = new StringBuilder();
            try
            {
                foreach (TKey key in results.Keys)
                {
                    if (typeof(TKey).Equals(typeof(ulong)))
                    {
                        // ulong keys are written as signed numbers so they match SQLite's signed
                        // integers: 18446744073709551615 is written as -1.
                        keys.Append((long)(ulong)(object)key + ",");
                    }
                    else
                    {
                        // Other keys are quoted, with single quotes doubled: it's becomes 'it''s'.
                        keys.Append(string.Format("'{0}',", Convert.ToString(key).Replace("'", "''")));
                    }
                }
                // Drops the trailing comma, so keys 1 and 2 give the list 1,2.
                if (keys.ToString().EndsWith(","))
                {
                    keys.Remove(keys.Length - 1, 1);
                }
                if (keys.Length != 0)
                {
                    // l0I is given the dbType file name before the query, which refers to the
                    // table as main.[name] alongside main.SpywareMaster.
                    this.database.l0I(TiK.IiN(dbType), false, false);
                    SQLiteDataReader reader = this.database.AxV(string.Format("select s.N , s.L,s.C,D from  main.SpywareMaster s, main.[{0}] m where s.I= m.I and   m.D in ({1})", dbType.ToString(), keys));
                    while (reader.Read())
                    {
                        List<UiT> list = null;
                        if (typeof(TKey).Equals(typeof(ulong)))
                        {
                            // Column 3 is converted back into a key to find its list; reading it
                            // as Int64 and casting to ulong reverses the signed form used in the
                            // query. A value with no matching key throws and gives false.
                            list = results[(TKey)Convert.ChangeType((ulong)reader.GetInt64(3), typeof(TKey))];
                        }
                        else
                        {
                            list = results[(TKey)Convert.ChangeType(reader.GetString(3), typeof(TKey))];
                        }
                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i].JiF = this.helper.WjZ(reader.GetString(0));
                            // The select order is N, L, C, D, so column 2 is the category and
                            // column 1 the threat level.
                            list[i].Category = reader.GetInt16(2);
                            list[i].ThreatLevel = reader.GetInt16(1);
                        }
                    }
                    reader.Close();
                    this.database.ixj().Close();
                }
                keys.Remove(0, keys.Length);
                keys = null;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("error while loading results : {0}", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only guarantees that results is not null; it always returns true.
        /// </summary>
        public bool PrepareResults<TKey>(ref Dictionary<TKey, List<UiT>> results, eDbType dbType)
        {
            if (results == null)
            {
                results = new Dictionary<TKey, List<UiT>>();
            }
            return true;
        }

        /// <summary>
        /// Regroups all result items by JiF, which LoadResultDetails fills, leaving out items whose
        /// Bio is Skipped. Groups are added to any already in grouped, and a null results is
        /// treated as empty.
        /// </summary>
        public void GroupResultsByName<TKey>(Dictionary<TKey, List<UiT>> results, ref Dictionary<string, List<UiT>> grouped)
        {
            if (grouped == null)
            {
                grouped = new Dictionary<string, List<UiT>>();
            }
            if (results == null)
            {
                results = new Dictionary<TKey, List<UiT>>();
            }
            foreach (KeyValuePair<TKey, List<UiT>> pair in results)
            {
                foreach (UiT item in pair.Value)
                {
                    if (item.Bio != eActionType.Skipped)
                    {
                        if (grouped.ContainsKey(item.JiF))
                        {
                            grouped[item.JiF].Add(item);
                        }
                        else
                        {
                            List<UiT> list = new List<UiT>();
                            list.Add(item);
                            grouped.Add(item.JiF, new List<UiT>(list));
                        }
                    }
                }
            }
        }
    }
}
