/*
 * Wraps a ReaderWriterLockSlim in a disposable token, so a using block takes the write lock when
 * the token is created and releases it on Dispose; a second Dispose does nothing.
 */
namespace DrariVo
{
	public static class cLockExt
	{
		public static System.IDisposable WriteLock(this System.Threading.ReaderWriterLockSlim rwLock)
		{
			return new WriteLockToken(rwLock);
		}

		private sealed class WriteLockToken : System.IDisposable
		{
			private System.Threading.ReaderWriterLockSlim rwLockSlim;

			public WriteLockToken(System.Threading.ReaderWriterLockSlim rwLock)
			{
				rwLockSlim = rwLock;
				rwLock.EnterWriteLock();
			}

			public void Dispose()
			{
				if (rwLockSlim != null) {
				rwLockSlim.ExitWriteLock();
				rwLockSlim = null;                
                }
			}
		}
	}
}
