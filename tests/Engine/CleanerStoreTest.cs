using System;
using System.IO;
using wCA;

namespace DrariVo.Tests.Engine
{
    /// <summary>
    /// Tests of the cleaner's store CleanerStore.SystemCleanerStore, on its database DrariVo.db in the program's data folder:
    /// a database found there is put aside for the test and put back after it; the test's files go to
    /// a folder of its own.
    /// </summary>
    public abstract class CleanerStoreTest : IDisposable
    {
        protected readonly string database = Path.Combine(new pCB().GetDataPath(), "DrariVo.db");
        protected readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected CleanerStoreTest()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(database));
            if (File.Exists(database))
                File.Move(database, database + ".saved");
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            File.Delete(database);
            if (File.Exists(database + ".saved"))
                File.Move(database + ".saved", database);
            Directory.Delete(folder, true);
        }
    }
}
