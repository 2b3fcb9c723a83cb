/*
 * Lets a write lock be held with a using block: WriteLock enters the lock at once, and disposing
 * the returned object exits it.
 */
using System;
using System.Threading;

namespace Locking
{
    public static class LockExtensions
    {
        public static IDisposable WriteLock(this ReaderWriterLockSlim myRWLock)
        {
            IDisposable scope = new WriteLockScope(myRWLock);
            return scope;
        }

        private sealed class WriteLockScope : IDisposable
        {
            private ReaderWriterLockSlim rwLock;

            public WriteLockScope(ReaderWriterLockSlim myRWLock)
            {
                this.rwLock = myRWLock;
                // EnterWriteLock blocks until the lock is free, so WriteLock only returns once the
                // caller holds the lock.
                myRWLock.EnterWriteLock();
            }

            public void Dispose()
            {
                // Clearing the field after the first release turns a second Dispose into a no-op
                // instead of an unbalanced ExitWriteLock.
                if (this.rwLock != null)
                {
                    this.rwLock.ExitWriteLock();
                    this.rwLock = null;
                }
            }
        }
    }
}
