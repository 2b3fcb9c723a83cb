/*
 * Loads signature and safelist data from SQLite database files into in-memory collections,
 * reporting progress while it reads. The constructor creates DbHelper and Utilities and then sets
 * UpdatePath, whose setter publishes the folder to IOR.FOu.yA0 and builds the connection string.
 * Each reader-based method first calls DatabaseExists, which can move UpdatePath to the
 * application base directory. It then opens the file through DbHelper, walks the rows, raises
 * DatabaseProgressChanged every 100 rows, and closes the reader and the helper's connection in
 * finally. GetItems picks the safelist for a record type and passes it to GetItemsFiltered.
 * FillThreatDetails fills threat entries by key, and GroupThreatsByName regroups them by bII.
 */
namespace DrariVo.Backend.Database
{
    #region Referencias
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;
    using System.Linq;
    using System.Text;
    using HQb2;
    using ojC;
    using SiY;
    using qmW.GmM;
    using LsM;
    using jIe;
    #endregion Referencias
    /// <summary>
    /// Clase que nos ayuda a realizar operaciones sobre las bases de datos
    /// </summary>
    public partial class DatabaseManager
    {
        /// <summary>
        /// bool que indica cargada la base de datos
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        /// Ruta de la base de datos
        /// </summary>
        private string databasePath;
        /// <summary>
        /// Cadena de conexión a la base de datos
        /// </summary>
        private string connectionString = string.Empty;
        /// <summary>
        /// Ruta de la carpeta de las bases de datos
        /// </summary>
        private string updatePath = string.Empty;
        /// <summary>
        /// Opens database files (rD1, YDc), runs queries (GD2) and exposes the open connection
        /// (RDC) that the read methods close when they finish; the UpdatePath setter also uses it
        /// to build connectionString.
        /// </summary>
        public gD5.zDl DbHelper;
        /// <summary>
        /// Instancia de tipo ADN.UtilsVarios
        /// </summary>
        public pXU.mXv Utilities;
        /// <summary>
        /// Progreso de comprobacion base de datos
        /// </summary>
        public ojC.ljj Progress = null;
        /// <summary>
        /// Constructor de un objeto Tipo DatabaseManager.
        /// </summary>
        public DatabaseManager()
        {
            this.DbHelper = new gD5.zDl();
            this.Utilities = new pXU.mXv();
            this.Progress = null;
            // Goes through the property, not the field, so the setter runs and sets IOR.FOu.yA0
            // and connectionString; DbHelper and Utilities must already exist by this point or the
            // setter would throw.
            this.UpdatePath = this.Utilities.CPP();

        }

        /// <summary>
        /// Propiedad string que indica y devuelve la carpeta UpdatePath
        /// </summary>
        public string UpdatePath
        {
            get
            {
                // Fallback when the folder was never set or was set empty: it recomputes the
                // folder and publishes it to IOR.FOu.yA0, but unlike the setter it leaves
                // connectionString unchanged.
                if (string.IsNullOrEmpty(this.updatePath))
                {
                    this.updatePath = this.Utilities.CPP();
                    IOR.FOu.yA0 = this.updatePath;
                }
                return this.updatePath;
            }

            set
            {
                var rutaBasedatos = value;

                // The chained assignment keeps the field and the shared static IOR.FOu.yA0 equal;
                // GetItems reads IOR.FOu.yA0 as the folder for its safelist loader.
                IOR.FOu.yA0 = this.updatePath = rutaBasedatos;

                // GetEntries later passes connectionString to string.Format with the dbType name,
                // so the value built here acts as a template for every per-type database.
                this.connectionString = this.DbHelper.cDA(this.updatePath, hECL.BECh.EECs(-1010377067 << 4 ^ 1013813990), false, false);
            }
        }

        public string DatabasePath
        {
            get
            {
                return this.databasePath;
            }

            set
            {
                this.databasePath = value;
            }
        }

        /// <summary>
        /// bool que indica cargada la base de datos
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                return this.isLoaded;
            }

            set
            {
                this.isLoaded = value;
            }
        }



        /// <summary>
        /// Evento que se desencadena durante la conexión con las bases de datos
        /// </summary>
        public event bE17 DatabaseProgressChanged;

        /// <summary>
        /// Evento que notifica una nueva amenaza
        /// </summary>
        public event JE1e ThreatFound;

        /// <summary>
        /// Comprueba si el programa contiene la base de datos al inicio.
        /// </summary>
        /// <param name="dbName">Nombre Base de datos</param>
        /// <returns></returns>
        public bool DatabaseExists(string dbName)
        {
            // The lookup uses the updatePath field directly, so an empty field makes Path.Combine
            // return dbName alone and resolve it against the current directory.
            bool monitoringStatus = false;
            // Search in System Scanner path

            monitoringStatus = File.Exists(Path.Combine(this.updatePath, dbName));

            if (! monitoringStatus)
            {
                // Search in WPF Application path
                monitoringStatus = File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dbName));

                // Side effect: finding the file only in the base directory reassigns UpdatePath.
                // That rebuilds connectionString and IOR.FOu.yA0, so later calls search the base
                // directory first.
                if (monitoringStatus) { this.UpdatePath = AppDomain.CurrentDomain.BaseDirectory; }
            }
            return monitoringStatus;
        }

        /// <summary>
        /// Obtiene los elementos de la base de datos indicada en el parametro eDbType, provocando un evento cuando cambia el estado de progreso.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="toReturn">Elementos obtenidos por referencia</param>
        /// <param name="dbType">Tipo de elementos requeridos mediante eDbType</param>
        /// <returns></returns>
        public bool GetItems<T>(ref ICollection<tsf<T>> toReturn, eDbType dbType)
        {
            Dictionary<int, List<T>> safelist = null;
            try
            {
                // The loader is pointed at the shared folder and at the database file for
                // eDbType.Spyware, where it looks up the safe-entry tables.
                var safelistLoader = new ni9();
                safelistLoader.jil(IOR.FOu.yA0, Path.Combine(IOR.FOu.yA0, HIZ.pIG.zI8(eDbType.Spyware)));
                eDbType tipo = dbType;
                // Maps each record type to its matching safe table. AddonSafelist, None and any
                // type not listed leave safelist null, and GetItemsFiltered then returns every
                // value unfiltered.
                switch (tipo)
                {
                    case eDbType.Cookies:
                        safelistLoader.fiA<T>(eDbType.SafeCookies, ref safelist);
                        break;
                    case eDbType.FilePaths:
                        safelistLoader.fiA<T>(eDbType.SafeFilePaths, ref safelist);
                        break;
                    case eDbType.Registry:
                        safelistLoader.fiA<T>(eDbType.SafeReg, ref safelist);
                        break;
                    case eDbType.Folders:
                        safelistLoader.fiA<T>(eDbType.SafeFolders, ref safelist);
                        break;
                    case eDbType.Md5:
                        safelistLoader.fiA<T>(eDbType.SafeMd5, ref safelist);
                        break;
                    case eDbType.FileSignature:
                        safelistLoader.fiA<T>(eDbType.SafeSign, ref safelist);
                        break;
                    case eDbType.AddonSafelist:
                        break;
                    case eDbType.None:
                        break;
                }
                safelistLoader = null;
                return this.GetItemsFiltered(ref toReturn, dbType, ref safelist);
            }
            catch (Exception ex)
            {
                // The failure is logged through Utilities.APH and the method falls through to
                // return false, so a loader error never reaches GetItemsFiltered.
                this.Utilities.APH(string.Format(hECL.BECh.EECs(~-2067873774 ^ 2067849113), dbType, ex.Message));

            }
            finally

            {
                safelist = null;
            }
            return false;
        }

        /// <summary>
        /// Obtiene los elementos de la base de datos indicada en el parametro eDbType, teniendo en cuenta imagenes whitelisteadas, provocando un evento cuando cambia el estado de progreso.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="toReturn"></param>
        /// <param name="dbType"></param>
        /// <param name="safelist"></param>
        /// <returns></returns>
        public bool GetItemsFiltered<T>(ref ICollection<tsf<T>> toReturn, eDbType dbType, ref Dictionary<int, List<T>> safelist)
        {
            SQLiteDataReader reader = null;
            // When the file is missing the method returns false before touching toReturn, so a
            // caller-supplied collection stays exactly as it was.
            if (!this.DatabaseExists(HIZ.pIG.zI8(dbType)))
            {
                Console.WriteLine(hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859580369), dbType);
                return false;
            }
            // A non-null collection is appended to, not cleared, so repeated calls with the same
            // collection add up their results.
            if (toReturn == null)
            {
                toReturn = new List<LsM.tsf<T>>();
            }
            try
            {
                // Progress is created once and then shared with GetValues and GetHashSet, so its
                // counter keeps rising across calls rather than restarting.
                if (Progress == null)
                {
                    Progress = new ljj();
                    Progress.ojf(HQb2.uQbp.LoadString(hECL.BECh.EECs(-303919300 >> 1 ^ -152000816)));
                    Progress.FjW(DateTime.Now);
                    Progress.njx(false);
                }

                this.DbHelper.rD1(HIZ.pIG.zI8(dbType));
                // The table name is the enum member's name placed between two fixed query
                // fragments. Column 0 holds the packed values and column 1 the integer key read
                // below.
                reader = this.DbHelper.GD2(hECL.BECh.EECs(-437295454 ^ -437352500) + dbType.ToString() + hECL.BECh.EECs(-1502959142 ^ -1502918584));
                var count = 0;
                while (reader.Read())
                {
                    ++count;
                    // Only ulong and string are handled; for any other T the rows are counted for
                    // progress but nothing is added to toReturn.
                    if (typeof(T).Equals(typeof(ulong)))
                    {
                        var item = new tsf<T>();
                        item.fsS(reader.GetInt32(1));
                        // The blob in column 0 is unpacked by ni9.Hi8 into the item's value list,
                        // and the key from column 1 selects which safelist entry applies.
                        item.msT(ni9.Hi8<T>((byte[])reader[0]).ToList());
                        if (safelist != null)
                        {
                            if (safelist.ContainsKey(item.xsW()))
                            {
                                // Except removes the safe values stored under the same key and
                                // also drops duplicates. For example, values [5, 3, 5, 9] with
                                // safelist [3] become [5, 9].
                                item.msT(item.Js0().Except(safelist[item.xsW()]).ToList());
                            }
                        }
                        // The value list is sorted in place after filtering, so every item added
                        // to toReturn holds ascending values.
                        item.Js0().Sort();
                        toReturn.Add(item);

                    }
                    else if (typeof(T).Equals(typeof(string)))
                    {
                        var item = new tsf<T>();
                        item.fsS(reader.GetInt32(1));
                        // The string branch mirrors the ulong one, except that column 0 is read as
                        // text and split by ni9.si2 instead of unpacked from bytes.
                        item.msT(ni9.si2<T>(reader.GetString(0)).ToList());

                        if (safelist != null)
                        {
                            if (safelist.ContainsKey(item.xsW()))
                            {
                                item.msT(item.Js0().Except(safelist[item.xsW()]).ToList());
                            }
                        }
                        item.Js0().Sort();
                        toReturn.Add(item);
                    }

                    // Evento de progreso de busqueda
                    if ((count % 100) == 0)
                    {
                        // Adds one to the counter read through rCV and stores it through sCQ, then
                        // refreshes the status text before notifying listeners.
                        this.Progress.sCQ(this.Progress.rCV() + 1);
                        this.Progress.eCt = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286410422));

                        if (this.DatabaseProgressChanged != null)
                        {
                            this.DatabaseProgressChanged(this.Progress);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows already added stay in toReturn when an exception stops the read, so a false
                // result can come with partial data.
                this.Utilities.APH(string.Format(hECL.BECh.EECs(1315733187 << 2 ^ 967842680), dbType, ex.Message));
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                // Closes the connection that rD1 opened, whether or not the read succeeded, so the
                // next call can open another database file.
                if (this.DbHelper.RDC() != null)
                {
                    this.DbHelper.RDC().Close();
                }
            }
            // Reached only on success; the catch returns before this point, so a failed read skips
            // the forced collection.
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Obtiene del parámetro dbType los elementos en forma de string y string[] en la ruta de la base de datos indicada en el programa.
        /// </summary>
        /// <param name="dbType">Tipo de elemento requerido</param>
        /// <returns>array lista de valores</returns>

        public bool GetValues<T>(ref ICollection<T> toReturn, eDbType dbType)
        {
            SQLiteDataReader reader = null;
            if (!this.DatabaseExists(HIZ.pIG.zI8(dbType)))
            {
                Console.WriteLine(hECL.BECh.EECs(-1378006452 << 2 ^ -1217082892), dbType);
                return false;
            }
            if (toReturn == null)
            {
                // The collection type follows the shared load configuration. A HashSet drops
                // duplicate values and a List keeps them in row order, so counts can differ
                // between modes.
                if (IOR.FOu.MZ3.Equals(qmW.GmM.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                {
                    toReturn = new HashSet<T>();
                }
                else
                {
                    toReturn = new List<T>();
                }
            }
            try
            {
                if (Progress == null)
                {
                    Progress = new ljj();
                    Progress.ojf(HQb2.uQbp.LoadString(hECL.BECh.EECs(-746689843 ^ -746615933)));
                    Progress.FjW(DateTime.Now);
                    Progress.njx(false);
                }
                this.DbHelper.rD1(HIZ.pIG.zI8(dbType));
                reader = this.DbHelper.GD2(hECL.BECh.EECs(2076698684 ^ 2076576082) + dbType.ToString() + hECL.BECh.EECs(-1441914217 << 5 ^ 1103475570));
                var count = 0;
                while (reader.Read())
                {
                    count++;
                    if (typeof(T).Equals(typeof(ulong)))
                    {
                        // The Int64 column is cast to ulong, which reinterprets the bits in an
                        // unchecked context; for example, -1 becomes 18446744073709551615.
                        toReturn.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
                    }
                    else if (typeof(T).Equals(typeof(string)))
                    {
                        // Text values go through Utilities.tPK before they are stored, the same
                        // transformation FillThreatDetails applies to names.
                        toReturn.Add((T)Convert.ChangeType(this.Utilities.tPK(reader.GetString(0)), typeof(T)));
                    }
                    else
                    {
                        // Other types receive the same ulong; Convert.ChangeType throws when T
                        // cannot hold it, for example an int given a value above int.MaxValue, and
                        // the catch then returns false.
                        toReturn.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
                    }

                    // Evento de progreso de busqueda
                    if ((count % 100) == 0)
                    {
                        this.Progress.sCQ(this.Progress.rCV() + 1);
                        this.Progress.eCt = HQb2.uQbp.LoadString(hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677566168));

                        if (this.DatabaseProgressChanged != null)
                        {
                            this.DatabaseProgressChanged(this.Progress);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // This method and GetHashSet write failures to the console, while GetItems and
                // GetItemsFiltered log through Utilities.APH.
                Console.WriteLine(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73579455), dbType, ex.Message);
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (this.DbHelper.RDC() != null)
                {
                    this.DbHelper.RDC().Close();
                }
            }
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Obtiene las listas de hashset indicados en el parámetro dbType provocando un evento cuando cambia el estado de progreso.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="toReturn"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public bool GetHashSet<T>(ref HashSet<T> toReturn, eDbType dbType)
        {
            SQLiteDataReader reader = null;
            // The existence check uses the same file name as the open below,
            // HIZ.pIG.zI8(dbType).
            if (!this.DatabaseExists(HIZ.pIG.zI8(dbType)))
            {
                Console.WriteLine(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897879330), dbType);
                return false;
            }
            if (toReturn == null)
            {
                // Because the target is always a HashSet, a value that appears in several rows is
                // stored only once.
                toReturn = new HashSet<T>();
            }

            try
            {
                if (Progress == null)
                {
                    Progress = new ljj();
                    Progress.ojf(HQb2.uQbp.LoadString(hECL.BECh.EECs(881368910 << 2 ^ -769418122)));
                    Progress.FjW(DateTime.Now);
                    Progress.njx(false);
                }
                this.DbHelper.rD1(HIZ.pIG.zI8(dbType));
                reader = this.DbHelper.GD2(hECL.BECh.EECs(1580054642 ^ 1579964894) + dbType.ToString() + hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152084201));
                var count = 0;
                while (reader.Read())
                {
                    count++;
                    if (typeof(T).Equals(typeof(ulong)))
                    {
                        toReturn.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
                    }
                    else if (typeof(T).Equals(typeof(string)))
                    {
                        toReturn.Add((T)Convert.ChangeType(this.Utilities.tPK(reader.GetString(0)), typeof(T)));
                    }
                    else
                    {
                        // A T other than ulong or string gets the reinterpreted ulong converted by
                        // Convert.ChangeType, and a type that cannot take it throws into the catch
                        // below.
                        toReturn.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
                    }

                    // Evento de progreso de busqueda
                    if ((count % 100) == 0)
                    {
                        this.Progress.sCQ(this.Progress.rCV() + 1);
                        this.Progress.eCt = HQb2.uQbp.LoadString(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904597536));

                        if (this.DatabaseProgressChanged != null)
                        {
                            this.DatabaseProgressChanged(this.Progress);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904597798), dbType, ex.Message);
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (this.DbHelper.RDC() != null)
                {
                    this.DbHelper.RDC().Close();
                }
            }
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Obtiene el tipo de elemento por parámetro en el parámetro toReturn de tipo KeyValuePair, eDbType debe de ser un tipo de eDbType.PidKeyPair
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="toReturn">Lista de elementos</param>
        /// <param name="dbType">Tipo de elementos requerido</param>
        /// <returns></returns>
        public bool GetEntries<T>(ref HashSet<T> toReturn, eDbType dbType)
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataAdapter adapter = null;
            // Unlike the reader-based methods, this one loads the whole result into a DataSet,
            // skips the DatabaseExists check and raises no progress events.
            DataSet dataSet = new DataSet();

            try
            {
                // The connection string is filled in with the enum name, so each eDbType maps to
                // its own database through connectionString.
                connection = new SQLiteConnection(string.Format(this.connectionString, dbType.ToString()));
                command = new SQLiteCommand(hECL.BECh.EECs(-1484225169 ^ -1484168029) + dbType.ToString() + hECL.BECh.EECs(400957237 >> 3 ^ 50143752), connection);
                adapter = new SQLiteDataAdapter(command);
                adapter.Fill(dataSet);
                // Precondition: toReturn must be non-null, because it is never created here; a
                // null set makes Add throw, and the method returns false.
                for (int index = 0; index < dataSet.Tables[0].Rows.Count; ++index)
                {
                    if (typeof(T).Equals(typeof(KeyValuePair<int, ulong>)))
                    {
                        // BitConverter reads the first eight bytes of the blob in the machine's
                        // byte order, so a blob shorter than eight bytes throws.
                        ulong valor = BitConverter.ToUInt64((byte[])dataSet.Tables[0].Rows[index][hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390265270)], 0);
                        var elemento = new KeyValuePair<int, ulong>(Convert.ToInt32(dataSet.Tables[0].Rows[index][hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978566991)]), valor);
                        // Since T is exactly KeyValuePair<int, ulong>, Convert.ChangeType returns
                        // the boxed pair unchanged instead of converting it.
                        toReturn.Add((T)Convert.ChangeType(elemento, typeof(T)));
                    }
                    else
                    {
                        if (typeof(T).Equals(typeof(ulong)))
                        {
                            // The column is unboxed straight to Int64, so it only works when
                            // SQLite returned an integer; any other stored type throws
                            // InvalidCastException.
                            toReturn.Add((T)Convert.ChangeType((Int64)dataSet.Tables[0].Rows[index][hECL.BECh.EECs(1349317165 ^ 1349341683)], typeof(T)));
                        }
                        else
                        {
                            toReturn.Add((T)Convert.ChangeType((Int64)dataSet.Tables[0].Rows[index][hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -197048361)], typeof(T)));
                        }
                    }
                }
                connection.Close();

            }
            catch (Exception err)
            {
                Console.WriteLine(hECL.BECh.EECs(~1706490082 ^ -1706498807), err.Message);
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

        public bool FillThreatDetails<T>(ref Dictionary<T, List<jIe.sI7>> safelist, eDbType dbType)
        {
            var sb = new StringBuilder();
            if (safelist == null)
            {
                safelist = new Dictionary<T, List<jIe.sI7>>();
            }
            try
            {
                foreach (var key in safelist.Keys)
                {
                    if (typeof(T).Equals(typeof(ulong)))
                    {
                        // ulong keys are written as signed longs, matching how SQLite stores
                        // 64-bit integers; for example, 18446744073709551615 is written as -1, and
                        // each key is followed by a fixed separator.
                        sb.Append((long)(ulong)(object)key + hECL.BECh.EECs(2110526742 ^ 2110531768));
                    }
                    else
                    {
                        // Doubling each single quote escapes it for an SQL string literal, so a
                        // key such as O'Brien is sent as O''Brien.
                        sb.Append(string.Format(hECL.BECh.EECs(-1069958030 ^ -1070047744), key.ToString().Replace("'", "''")));
                    }
                }
                // Trims the last character when the text ends with the separator string, so the
                // key list used in the query has no trailing delimiter.
                if (sb.ToString().EndsWith(hECL.BECh.EECs(1557195697 ^ 1557190175)))
                {
                    sb.Remove(sb.Length - 1, 1);
                }

                // An empty dictionary produces no key text, so no database is opened and the
                // method still returns true.
                if (sb.Length != 0)
                {

                    this.DbHelper.YDc(HIZ.pIG.zI8(dbType), false, false);

                    // Column 3 of each result row is the key, column 0 the name, column 1 the
                    // threat level and column 2 the category.
                    SQLiteDataReader reader = this.DbHelper.GD2(string.Format(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182379412), dbType.ToString(), sb));
                    while (reader.Read())
                    {
                        List<jIe.sI7> listV = null;
                        if (typeof(T).Equals(typeof(ulong)))
                        {
                            // The key from column 3 is converted back to T to find its list; a row
                            // whose key is not in the dictionary throws KeyNotFoundException, and
                            // the method returns false.
                            listV = safelist[(T)Convert.ChangeType((ulong)reader.GetInt64(3), typeof(T))];
                        }
                        else
                        {
                            listV = safelist[(T)Convert.ChangeType(reader.GetString(3), typeof(T))];
                        }
                        // Every entry under the same key gets the same details, and when several
                        // rows share a key, the last row read wins.
                        for (int i = 0; i < listV.Count; i++)
                        {
                            listV[i].bII = this.Utilities.tPK(reader.GetString(0));
                            listV[i].Category = (int)reader.GetInt16(2);
                            listV[i].ThreatLevel = (int)reader.GetInt16(1);
                        }
                    }
                    reader.Close();
                    this.DbHelper.RDC().Close();
                }
                sb.Remove(0, sb.Length);
                sb = null;
                return true;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049671085), ex.Message);
                return false;
            }
        }

        public bool InitializeThreatList<T>(ref Dictionary<T, List<jIe.sI7>> safelist, eDbType dbType)
        {
            // Only replaces a null dictionary with an empty one; it returns true in every case.
            if (safelist == null)
            {
                safelist = new Dictionary<T, List<jIe.sI7>>();
            }
            var f = true;
            return f;
        }

        /// <summary>
        /// Builds checklist by grouping every non-Skipped threat under its bII value, appending to
        /// any groups already present. For example, threats named X, X (one Skipped) and Y give {X:
        /// 1 entry, Y: 1 entry}.
        /// </summary>
        public void GroupThreatsByName<T>(Dictionary<T, List<sI7>> safelist, ref Dictionary<string, List<sI7>> checklist)
        {
            if (checklist == null)
            {
                checklist = new Dictionary<string, List<sI7>>();
            }
            if (safelist == null)
            {
                // safelist is not passed by ref, so this empty dictionary stays local and the loop
                // below simply does nothing.
                safelist = new Dictionary<T, List<sI7>>();
            }

            foreach (var item in safelist)
            {
                var threatList = item.Value;
                foreach (var threat in threatList)
                {
                    if (threat.oIJ == eActionType.Skipped)
                    {
                        continue;
                    }

                    // A null bII makes ContainsKey throw ArgumentNullException, which escapes to
                    // the caller because this method has no catch.
                    if (checklist.ContainsKey(threat.bII))
                    {
                        checklist[threat.bII].Add(threat);
                    }
                    else
                    {
                        List<sI7> newThreat = new List<sI7>();
                        newThreat.Add(threat);
                        // The groups hold references to the same sI7 objects as safelist, so later
                        // changes to a threat show up in both dictionaries.
                        checklist.Add(threat.bII, new List<sI7>(newThreat));
                    }
                }
            }
        }

        /// <summary>
        /// Sets the new threats and invokes the event
        /// </summary>
        /// <param name="args">New Threats</param>
        private void OnThreatFound(sI7 args)
        {
            if (this.ThreatFound != null)
            {
                this.ThreatFound(args);
            }
        }

        /// <summary>
        /// Sets the new progress object and invokes the event
        /// </summary>
        /// <param name="e">New progress</param>
        private void OnProgressChanged(ljj e)
        {
            // Replacing the shared Progress object means later reads continue counting from this
            // object's counter instead of the previous one.
            this.Progress = e;
            if (this.DatabaseProgressChanged != null)
            {
                this.DatabaseProgressChanged(this.Progress);
            }
        }

    }
}
