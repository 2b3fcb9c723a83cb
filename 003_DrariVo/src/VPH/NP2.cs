using System;
using System.Threading;

namespace VPH
{
    public static class NP2
    {
        public static IDisposable CPL(this ReaderWriterLockSlim readerWriterLock)
        {
            return new NP2.WriteLockScope(readerWriterLock);
        }

        private sealed class WriteLockScope : IDisposable
        {
            public WriteLockScope(ReaderWriterLockSlim readerWriterLock)
            {
                this.writeLock = readerWriterLock;
                readerWriterLock.EnterWriteLock();
            }

            public void Dispose()
            {
                if (this.writeLock != null)
                {
                    this.writeLock.ExitWriteLock();
                    this.writeLock = null;
                }
            }

            private ReaderWriterLockSlim writeLock;
        }
    }
}
