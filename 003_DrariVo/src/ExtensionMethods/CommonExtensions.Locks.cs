/*
 * Releases a ReaderWriterLockSlim write lock only if the current thread holds it, so cleanup code
 * can call it without tracking whether the lock was entered.
 */
using System.Threading;

namespace ExtensionMethods
{
    public static partial class CommonExtensions
    {
        public static void ExitWriteLockIfHeld(this ReaderWriterLockSlim myRWLock)
        {
            if (myRWLock.IsWriteLockHeld)
            {
                myRWLock.ExitWriteLock();
            }
        }
    }
}
