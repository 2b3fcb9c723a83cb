using System;

namespace AsyncExceptions
{
    /// <summary>
    /// Exception thrown when trying to start an asynchronous
    /// operation when one is already running.
    /// </summary>
    public class AlreadyRunningException : ApplicationException
    {
        /// <summary>
        /// Thrown by AsyncRunner.Start. Derives from ApplicationException, not SystemException.
        /// </summary>
        public AlreadyRunningException() : base("Asynchronous operation already running")
        {
        }
    }
}
