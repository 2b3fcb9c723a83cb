/*
 * Wraps ReaderWriterLockSlim write locking in a disposable scope, so that a using block enters the
 * write lock when the scope is created and exits it when the scope is disposed.
 */
using System;
using System.Threading;

namespace Locking
{
    public static class ReaderWriterLockExtensions
    {
        public static IDisposable WriteLock(this ReaderWriterLockSlim readerWriterLock)
        {
            return new ReaderWriterLockExtensions.WriteLockScope(readerWriterLock);
        }

        private sealed class WriteLockScope : IDisposable
        {
            public WriteLockScope(ReaderWriterLockSlim readerWriterLock)
            {
                this.writeLock = readerWriterLock;
                // The lock is entered in the constructor, so the caller holds the write lock as
                // soon as WriteLock returns.
                readerWriterLock.EnterWriteLock();
            }

            public void Dispose()
            {
                if (this.writeLock != null)
                {
                    this.writeLock.ExitWriteLock();
                    // Clearing the field makes a second Dispose call do nothing instead of exiting
                    // the lock twice.
                    this.writeLock = null;
                }
            }

            private ReaderWriterLockSlim writeLock;
        }
    }
}
