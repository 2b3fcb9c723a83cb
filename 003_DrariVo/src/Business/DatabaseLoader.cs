using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Business
{
	/// <summary>
	/// This class handles all loading of results and Scan Progress reporting. 
	/// </summary>
	// This class handles all loading of results and Scan Progress reporting. 
	public class DatabaseLoader
	{
		/// <summary>
		/// Delegate to be used to Post scan results in memory
		/// </summary>
		// Delegate to be used to Post scan results in memory
		public delegate void ResultEventHandler(U6X.x6N foundItem);
		/// <summary>
		/// Delegate to be used to Post Database load progress 
		/// </summary>
		// Delegate to be used to Post Database load progress 
		public delegate void ProgressEventHandler(sxc.jxi progress);
		/// <summary>
		/// Instance of SQLite Helper class 
		/// </summary>
		// Instance of SQLite Helper class 
		public xa1.aaO SqliteHelper = new xa1.aaO();
		/// <summary>
		/// Public instance of MicroHelper class 
		/// </summary>
		// Public instance of MicroHelper class 
		public O0X.M0N MicroHelper = new O0X.M0N();
		/// <summary>
		/// Backs Random property 
		/// </summary>
		// Backs Random property 
		private bool random;
		/// <summary>
		/// Backs Config property 
		/// </summary>
		// Backs Config property 
		private string config;
		/// <summary>
		/// Backs BinaryPath property 
		/// </summary>
		// Backs BinaryPath property 
		private string binaryPath;
		/// <summary>
		/// To Hold Connection String 
		/// </summary>
		// To Hold Connection String 
		private string connectionString;
		/// <summary>
		/// Object to hold db progress 
		/// </summary>
		// Object to hold db progress 
		public sxc.jxi Progress = null;

		/// <summary>
		/// Gets or Sets whether to randomize scanning or not 
		/// </summary>
		// Gets or Sets whether to randomize scanning or not 
		public bool Random {
			get { return random; }
			set { random = value; }
		}

		/// <summary>
		/// Gets or Sets config profile 
		/// </summary>
		// Gets or Sets config profile 
		public string Config {
			get { return config; }
			set { config = value; }
		}

		/// <summary>
		/// Gets or Sets the path where binary are present 
		/// </summary>
		// Gets or Sets the path where binary are present 
		public string BinaryPath {
			get {
				// The path is filled lazily from MicroHelper.pKp() when null or empty. Unlike the
				// setter, this path leaves connectionString unchanged.
				if (string.IsNullOrEmpty(binaryPath))
				{
					binaryPath = MicroHelper.pKp();
					// AVo.gVH.Swi is kept equal to the path, so the safelist reader in
					// LoadDatabase opens the same folder.
					AVo.gVH.Swi = binaryPath;
				}
				return binaryPath;
			}
			set {
				binaryPath = value;
				AVo.gVH.Swi = value;
				// The "{0}" is left in as a placeholder. LoadSpecialCaseDatabase fills it with the
				// dbType name, so one connection template serves every dbType.
				connectionString = SqliteHelper.qaF(binaryPath, "{0}", false, false);
			}
		}

		public DatabaseLoader ()
		{
			// This goes through the property, not the field, so AVo.gVH.Swi and connectionString
			// are set up too.
			BinaryPath = MicroHelper.pKp();
		}

		/// <summary>
		/// Event Triggered for reporting progress 
		/// </summary>
		// Event Triggered for reporting progress 
		public event ProgressEventHandler OnProgress;

		/// <summary>
		/// Event triggered for reporting result 
		/// </summary>
		// Event triggered for reporting result 
		public event ResultEventHandler OnScanResult;

		/// <summary>
		/// Function to check whether database is available in local drive 
		/// </summary>
		// Function to check whether database is available in local drive 
		public bool IsDatabaseAvailable(string fileName) {
			// This reads the field, not the property, so the getter's lazy fill does not run here.
			bool found = File.Exists(Path.Combine(binaryPath, fileName));
			if (!found) {
				// The check falls back to the application base directory. On a hit, the whole
				// loader switches to that folder, so later loads and the connection string use it.
				found = File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
				if (found) {
					BinaryPath = AppDomain.CurrentDomain.BaseDirectory;
				}
			}
			return found;
		}

		/// <summary>
		/// To Load databse into memory in new way
		/// </summary>
		// To Load databse into memory in new way
		public bool LoadDatabase<T>(ref ICollection<hxy.oxb<T>> items, p6u.m6y.eDbType dbType) {
			Dictionary<int, List<T>> safeList = null;
			Ajq.zjv safeListReader = null;

			try {
				safeListReader = new Ajq.zjv();
				// Safelists are always read from the Spyware database in AVo.gVH.Swi, whatever
				// dbType is being loaded.
				safeListReader.KjO(AVo.gVH.Swi, Path.Combine(AVo.gVH.Swi, l6g.S6p.h6s(p6u.m6y.eDbType.Spyware)));
				// Each signature type maps to its safe table. AddonSafelist, None and any unlisted
				// type leave safeList null, so nothing is filtered.
				switch (dbType) {
					case p6u.m6y.eDbType.Cookies:
						safeListReader.OjF<T>(p6u.m6y.eDbType.SafeCookies, ref safeList);
						break;
					case p6u.m6y.eDbType.FilePaths:
						safeListReader.OjF<T>(p6u.m6y.eDbType.SafeFilePaths, ref safeList);
						break;
					case p6u.m6y.eDbType.Registry:
						safeListReader.OjF<T>(p6u.m6y.eDbType.SafeReg, ref safeList);
						break;
					case p6u.m6y.eDbType.Folders:
						safeListReader.OjF<T>(p6u.m6y.eDbType.SafeFolders, ref safeList);
						break;
					case p6u.m6y.eDbType.Md5:
						safeListReader.OjF<T>(p6u.m6y.eDbType.SafeMd5, ref safeList);
						break;
					case p6u.m6y.eDbType.FileSignature:
						safeListReader.OjF<T>(p6u.m6y.eDbType.SafeSign, ref safeList);
						break;
					case p6u.m6y.eDbType.AddonSafelist:
					case p6u.m6y.eDbType.None:
						break;
				}
				safeListReader = null;
				return LoadDatabaseDT(ref items, dbType, ref safeList);
			}
			catch (Exception ex) {
				// Any failure, including one in the safelist read, is logged and reported as
				// false.
				MicroHelper.nKb(string.Format("Error While Loading {0} Database : {1}", dbType, ex.Message));
			}
			finally {
				safeList = null;
			}
			return false;
		}

		/// <summary>
		/// To Load databse into memory. 
		/// </summary>
		public bool LoadDatabaseDT<T>(ref ICollection<hxy.oxb<T>> items, p6u.m6y.eDbType dbType, ref Dictionary<int, List<T>> safeList) {
			// As a side effect this may move BinaryPath to the application folder (see
			// IsDatabaseAvailable).
			if (!IsDatabaseAvailable(l6g.S6p.h6s(dbType))) {
				Console.WriteLine("Unable to find database for {0}. Try Updating Scanner with param /u", dbType);
				return false;
			}
			if (items == null) {
				items = new List<hxy.oxb<T>>();
			}
			System.Data.SQLite.SQLiteDataReader reader = null;
			try {
				// Progress is created once and then reused, so its counter keeps climbing across
				// successive loads on the same loader.
				if (Progress == null) {
					Progress = new sxc.jxi();
					Progress.eZb(hPGs.BPGj.LoadString("IDS_DB_LOADING"));
					Progress.aZu(DateTime.Now);
					Progress.xZe(false);
				}
				SqliteHelper.eaM(l6g.S6p.h6s(dbType));
				reader = SqliteHelper.Mal("select D,I from " + dbType.ToString() + " order by I");
				int count = 0;
				while (reader.Read()) {
					count = count + 1;
					// Only ulong and string are decoded. For any other T, rows are read and
					// counted but nothing is added.
					if (typeof(T) == typeof(ulong)) {
						var item = new hxy.oxb<T>();
						item.lxU(reader.GetInt32(1));
						item.mxr(((IEnumerable<T>)Ajq.zjv.Ejs<T>((byte[])reader[0])).ToList());
						// Except removes the safelisted values and also collapses duplicates,
						// since it yields distinct elements.
						if (safeList != null && safeList.ContainsKey(item.Vxu())) {
							item.mxr(item.YxI().Except(safeList[item.Vxu()]).ToList());
						}
						// Sorting runs after filtering, so the final list is ascending by the
						// default comparer for T.
						item.YxI().Sort();
						items.Add(item);
					}
					else if (typeof(T) == typeof(string)) {
						var item = new hxy.oxb<T>();
						item.lxU(reader.GetInt32(1));
						item.mxr(((IEnumerable<T>)Ajq.zjv.kjl<T>(reader.GetString(0))).ToList());
						if (safeList != null && safeList.ContainsKey(item.Vxu())) {
							item.mxr(item.YxI().Except(safeList[item.Vxu()]).ToList());
						}
						item.YxI().Sort();
						items.Add(item);
					}
					// There is one progress step per 100 rows. For example, 250 rows give 2 steps
					// and 2 events, and fewer than 100 rows give none.
					if (count % 100 == 0) {
						Progress.dZB(Progress.IZ2() + 1);
						Progress.VZm = hPGs.BPGj.LoadString("IDS_DB_LOADING");
						if (OnProgress != null) {
							OnProgress.Invoke(Progress);
						}
					}
				}
			}
			catch (Exception ex) {
				MicroHelper.nKb(string.Format("Error While Loading {0} Database : {1}", dbType, ex.Message));
				return false;
			}
			finally {
				// This runs on both success and failure, so the reader and the connection from
				// lac() are released either way.
				if (reader != null) {
					reader.Dispose();
				}
				if (SqliteHelper.lac() != null) {
					SqliteHelper.lac().Close();
				}
			}
			// This is only reached on success, because the failure path returns from the catch
			// first.
			GC.Collect();
			return true;
		}
		/// <summary>
		/// To Load databse into memory. 
		/// </summary>
		// To Load databse into memory. 
		public bool LoadDatabaseAsCollection<T>(ref ICollection<T> items, p6u.m6y.eDbType dbType) {
			if (!IsDatabaseAvailable(l6g.S6p.h6s(dbType))) {
				Console.WriteLine("Unable to find database for {0}. Try Updating Scanner with param /u", dbType);
				return false;
			}
			if (items == null) {
				// Under BEST_APPLICATION_PERFORMANCE a HashSet drops duplicate entries; otherwise
				// a List keeps them. A collection passed in is used as is.
				if (AVo.gVH.Lv1.Equals(p6u.m6y.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE)) {
					items = new HashSet<T>();
				}
				else {
					items = new List<T>();
				}
			}
			System.Data.SQLite.SQLiteDataReader reader = null;
			try {
				if (Progress == null) {
					Progress = new sxc.jxi();
					Progress.eZb(hPGs.BPGj.LoadString("IDS_DB_LOADING"));
					Progress.aZu(DateTime.Now);
					Progress.xZe(false);
				}
				SqliteHelper.eaM(l6g.S6p.h6s(dbType));
				reader = SqliteHelper.Mal("select D,I from " + dbType.ToString() + " order by I");
				int count = 0;
				while (reader.Read()) {
					count = count + 1;
					// D is read as Int64 and cast to ulong, so with default unchecked arithmetic a
					// stored -1 becomes 18446744073709551615. For any other T, Convert.ChangeType
					// throws if ulong cannot convert to it, and the catch returns false.
					if (typeof(T) == typeof(ulong))
						items.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
					else if (typeof(T) == typeof(string))
						items.Add((T)Convert.ChangeType(MicroHelper.BKs(reader.GetString(0)), typeof(T)));
					else
						items.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));

					if (count % 100 == 0) {
						Progress.dZB(Progress.IZ2() + 1);
						Progress.VZm = hPGs.BPGj.LoadString("IDS_DB_LOADING");
						if (OnProgress != null) {
							OnProgress.Invoke(Progress);
						}
					}
				}
			}
			catch (Exception ex) {
				// Errors here go to the console only, not through MicroHelper.nKb.
				Console.WriteLine("Error While Loading {0} Database : {1}", dbType, ex.Message);
				return false;
			}
			finally {
				if (reader != null) {
					reader.Dispose();
				}
				if (SqliteHelper.lac() != null) {
					SqliteHelper.lac().Close();
				}
			}
			GC.Collect();
			return true;
		}

		/// <summary>
		/// To Load databse into memory. 
		/// </summary>
		// To Load databse into memory. 
		public bool LoadDatabaseAsHashSet<T>(ref HashSet<T> items, p6u.m6y.eDbType dbType) {
			if (!IsDatabaseAvailable(l6g.S6p.h6s(dbType))) {
				Console.WriteLine("Unable to find database for {0}. Try Updating Scanner with param /u", dbType);
				return false;
			}
			if (items == null) {
				items = new HashSet<T>();
			}
			System.Data.SQLite.SQLiteDataReader reader = null;
			try {
				if (Progress == null) {
					Progress = new sxc.jxi();
					Progress.eZb(hPGs.BPGj.LoadString("IDS_DB_LOADING"));
					Progress.aZu(DateTime.Now);
					Progress.xZe(false);
				}
				SqliteHelper.eaM(l6g.S6p.h6s(dbType));
				// Only D is selected, so column 0 is the stored value. HashSet.Add ignores
				// duplicates.
				reader = SqliteHelper.Mal("select D from " + dbType.ToString() + " order by I");
				int count = 0;
				while (reader.Read()) {
					count = count + 1;
					if (typeof(T) == typeof(ulong))
						items.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
					else if (typeof(T) == typeof(string))
						items.Add((T)Convert.ChangeType(MicroHelper.BKs(reader.GetString(0)), typeof(T)));
					else
						items.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));

					if (count % 100 == 0) {
						Progress.dZB(Progress.IZ2() + 1);
						Progress.VZm = hPGs.BPGj.LoadString("IDS_DB_LOADING");
						if (OnProgress != null) {
							OnProgress.Invoke(Progress);
						}
					}
				}
			}
			catch (Exception ex) {
				Console.WriteLine("Error While Loading {0} Database : {1}", dbType, ex.Message);
				return false;
			}
			finally {
				if (reader != null) {
					reader.Dispose();
				}
				if (SqliteHelper.lac() != null) {
					SqliteHelper.lac().Close();
				}
			}
			GC.Collect();
			return true;
		}
		/// <summary>
		/// Function to load database into memory for special cases 
		/// </summary>
		// Function to load database into memory for special cases 
		public bool LoadSpecialCaseDatabase<T>(ref HashSet<T> items, p6u.m6y.eDbType dbType) {
			System.Data.SQLite.SQLiteConnection connection = null;
			System.Data.SQLite.SQLiteCommand command = null;
			System.Data.SQLite.SQLiteDataAdapter adapter = null;
			System.Data.DataSet dataSet = new System.Data.DataSet();
			int row;
			try {
				// This fills the "{0}" slot in connectionString with the dbType name.
				connection = new System.Data.SQLite.SQLiteConnection(string.Format(connectionString, dbType.ToString()));
				command = new System.Data.SQLite.SQLiteCommand("select  D, I from " + dbType.ToString() + " order by I", connection);
				adapter = new System.Data.SQLite.SQLiteDataAdapter(command);
				// Fill opens and closes the connection itself and pulls the whole table into
				// memory at once, unlike the reader-based loaders.
				adapter.Fill(dataSet);
				row = 0;
				for (; row < dataSet.Tables[0].Rows.Count; row = row + 1) {
					if (typeof(T) == typeof(KeyValuePair<int, ulong>)) {
						var data = BitConverter.ToUInt64((byte[])dataSet.Tables[0].Rows[row]["D"], 0);
						var val = new KeyValuePair<int, ulong>(Convert.ToInt32(dataSet.Tables[0].Rows[row]["I"]), data);
						items.Add((T)Convert.ChangeType(val, typeof(T)));
					}
					else if (typeof(T) == typeof(ulong)) {
						// Convert.ChangeType from long to ulong throws OverflowException for
						// negative values, which the catch turns into false.
						items.Add((T)Convert.ChangeType((long)dataSet.Tables[0].Rows[row]["D"], typeof(T)));
					}
					else
						items.Add((T)Convert.ChangeType((long)dataSet.Tables[0].Rows[row]["D"], typeof(T)));
				}

				connection.Close();
			}
			catch (Exception ex) {
				Console.WriteLine("Error While Loading FileSystem Database : {0}", ex.Message);
				return false;
			}
			finally {
				if (command != null) {
					command.Dispose();
				}
				if (connection != null) {
					connection.Dispose();
				}
			}
			GC.Collect();
			return true;
		}
		/// <summary>
		/// To Load databse into memory with additional malware informarion. 
		/// </summary>
		// To Load databse into memory with additional malware informarion. 
		public bool LoadDatabaseWithDetails<T>(ref Dictionary<T, List<U6X.x6N>> results, p6u.m6y.eDbType dbType) {
			if (results == null) {
				results = new Dictionary<T, List<U6X.x6N>>();
			}

			System.Text.StringBuilder keys = new System.Text.StringBuilder();
			try {
				// ulong keys are cast to long to match SQLite's signed 64-bit integers, so
				// 18446744073709551615 is written as -1. String keys are quoted with inner quotes
				// doubled, so it's becomes 'it''s'.
				foreach (T key in results.Keys)
					if (typeof(T) == typeof(ulong))
						keys.Append((long)(ulong)(object)key + ",");
					else
						keys.Append(string.Format("'{0}',", Convert.ToString(key)?.Replace("'", "''")));

				// This drops the trailing comma, so "1,2," becomes "1,2".
				if (keys.ToString().EndsWith(","))
					keys.Remove(keys.Length - 1, 1);

				// With no keys, no query runs and the method still returns true.
				if (keys.Length != 0) {
					SqliteHelper.MaJ(l6g.S6p.h6s(dbType), false, false);
					// The columns are 0 N, 1 L, 2 C, 3 D, and each matched row is joined to
					// SpywareMaster on I.
					var reader = SqliteHelper.Mal(string.Format("select s.N , s.L,s.C,D from " + " main.SpywareMaster s," + " main.[{0}]" + " m" + " where s.I= m.I and" + "   m.D in ({1})", dbType.ToString(), keys));

					while (reader.Read()) {
						List<U6X.x6N> found = null;
						// D goes back through the same ulong cast so it matches the dictionary
						// key. If it does not match, the indexer throws KeyNotFoundException and
						// the method returns false.
						if (typeof(T) == typeof(ulong))
							found = results[(T)Convert.ChangeType((ulong)reader.GetInt64(3), typeof(T))];
						else
							found = results[(T)Convert.ChangeType(reader.GetString(3), typeof(T))];

						int index;
						// Every item under the key gets the same details. If several rows match
						// one key, the last row read wins.
						for (index = 0; index < found.Count; index = index + 1) {
							found[index].R6A = MicroHelper.BKs(reader.GetString(0));
							found[index].Category = reader.GetInt16(2);
							found[index].ThreatLevel = reader.GetInt16(1);
						}
					}

					reader.Close();
					SqliteHelper.lac().Close();
				}

				keys.Remove(0, keys.Length);
				keys = null;
				return true;
			}
			catch (Exception ex) {
				// Errors go to standard error and are reported as false.
				Console.Error.WriteLine("error while loading results : {0}", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// To Load databse into memory with additional malware informarion. 
		/// </summary>
		// To Load databse into memory with additional malware informarion. 
		public bool LoadDatabaseWithDetailsExceptPerformance<T>(ref Dictionary<T, List<U6X.x6N>> results, p6u.m6y.eDbType dbType) {
			// This only ensures that results is non-null. It reads nothing and always returns
			// true.
			if (results == null) {
				results = new Dictionary<T, List<U6X.x6N>>();
			}

			return true;
		}

		/// <summary>
		/// To Group results on file names 
		/// </summary>
		// To Group results on file names 
		public void GroupResults<T>(Dictionary<T, List<U6X.x6N>> results, ref Dictionary<string, List<U6X.x6N>> grouped) {
			// An existing grouped dictionary is appended to, not cleared.
			if (grouped == null) {
				grouped = new Dictionary<string, List<U6X.x6N>>();
			}
			// Null results just yield no groups.
			if (results == null) {
				results = new Dictionary<T, List<U6X.x6N>>();
			}
			foreach (KeyValuePair<T, List<U6X.x6N>> entry in results) {
				foreach (U6X.x6N item in entry.Value) {
					// Skipped items are left out of every group.
					if (!(item.x6h == p6u.m6y.eActionType.Skipped)) {
						// Groups are keyed by R6A, which LoadDatabaseWithDetails sets from column
						// N. A null R6A makes ContainsKey throw ArgumentNullException.
						if (grouped.ContainsKey(item.R6A))
							grouped[item.R6A].Add(item);
						else {
							var list = new List<U6X.x6N>();
							list.Add(item);
							grouped.Add(item.R6A, new List<U6X.x6N>(list));
						}
					}
				}
			}
		}
		/// <summary>
		/// To trigger Scan Result event 
		/// </summary>
		// To trigger Scan Result event 
		private void RaiseScanResult(U6X.x6N item) {
			if (OnScanResult != null)
				OnScanResult.Invoke(item);
		}
		/// <summary>
		/// To trigger Progress Updated Event 
		/// </summary>
		// To trigger Progress Updated Event 
		private void OnProgressUpdated(sxc.jxi progress) {
			// This replaces the shared Progress, so later loads keep counting on the object passed
			// in.
			Progress = progress;
			if (OnProgress != null) {
				OnProgress.Invoke(Progress);
			}
		}
	}
}
