namespace AsyncOperations
{
    using System;
    using System.Threading;
    using System.ComponentModel;
    using System.Windows.Forms;
    using AsyncExceptions;

    /// <summary>
    /// Runs a specified event-based asynchronous method through a
    /// synchronous calling interface.
    /// </summary>
    public abstract class AsyncRunner
    {
        // Members used to detect when the operation has completed
        private bool isCancelled;			// True if operation has been cancelled
        /// <summary>
        /// If any of these next three flags is set, IsDone is true. Only isCompleted counts as a
        /// normal finish.
        /// </summary>
        private bool isCompleted;			// True if operation has completed normally
        private bool isSignalled;			// True if operation reported its own completion
        private bool isFailed;				// True if operation failed
        private bool isRunning;				// True if operation is running
        public bool UserFlag = false;

        // Event fired when operation completes
        private EventHandler completedHandler;

        // Event fired when the operation reports its own completion
        private EventHandler operationHandler;

        // Event fired when exception occurs on background thread
        private ThreadExceptionEventHandler failedHandler;

        // The synchronization interface we're using to invoke user code
        private ISynchronizeInvoke synchronizingObject;

        /// <summary>
        /// Creates the runner.
        /// </summary>
        public AsyncRunner(ISynchronizeInvoke synchronizingObject)
        {
            // Must not be null once a handler is attached, since FireEventAsync calls BeginInvoke
            // on it.
            this.synchronizingObject = synchronizingObject;
            isRunning = false;
        }

        /// <summary>
        /// Starts running the asynchronous operation.
        /// </summary>
        public void Start()
        {

            // The test and the set share one lock, so two concurrent Start calls cannot both pass.
            lock (this)
            {
                // Check if something's already running
                if (isRunning)
                    throw new AlreadyRunningException();

                // Cleared only by SignalCompletion, CompleteOperation or FailOperation, so Start
                // refuses until one of them runs.
                isRunning = true;

                // Reset state variables
                isCancelled = false;
                // Clears the previous run's outcome so that IsDone reflects this run.
                isCompleted = false;
                isSignalled = false;
                isFailed = false;
            }

            // Run actual code on background thread using thread pool
            new MethodInvoker(RunOnBackground).BeginInvoke
                (null, null);
        }

        /// <summary>
        /// Cancels the outstanding asynchronous operation.
        /// </summary>
        public virtual void Cancel()
        {
            // Only sets the flag. The run ends only when DoWork reads CancellationPending and
            // returns.
            lock (this)
            {
                // Set a flag to cancel the operation
                isCancelled = true;
            }
        }

        /// <summary>
        /// Cancels the outstanding asynchronous operation and
        /// waits for it to complete.
        /// </summary>
        /// <returns>
        /// True if the operation did not complete normally,
        /// false if it completed normally.
        /// </returns>
        public bool CancelAndWait()
        {
            // Monitor.Wait releases the lock while waiting, so the background thread can take it
            // to finish. Pulse wakes only one waiter, so the one-second timeout lets other waiters
            // recheck IsDone. Returns true after a signalled or failed run as well as after a
            // cancellation.
            lock (this)
            {
                // Cancel
                isCancelled = true;

                // Wait for completion or exception
                while (!IsDone)
                    Monitor.Wait(this, 1000, false);
            }

            // Return status
            return !CompletedNormally;
        }

        /// <summary>
        /// Waits for an operation to complete.
        /// </summary>
        /// <returns>
        /// True if the operation completes normally, false if the
        /// operation reports its own completion or throws an exception
        /// on the background thread.
        /// </returns>
        public bool WaitUntilDone()
        {
            // Waits the same way as CancelAndWait. Returns false after SignalCompletion as well as
            // after a failure.
            lock (this)
            {
                // Wait for completion, error, or exception
                while (!IsDone)
                    Monitor.Wait(this, 1000, false);
            }

            // Return status
            return CompletedNormally;
        }

        /// <summary>
        /// Retrieves a value that indicates if the asynchronous
        /// operation is done.
        /// </summary>
        /// <value>
        /// True if the asynchronous operation completed, reported its
        /// own completion, or failed.  False if it is still running.
        /// </value>
        public bool IsDone
        {
            get
            {
                // The lock is reentrant, so IsDone can be read inside the waits that already hold
                // it.
                lock (this)
                {
                    return isCompleted || isSignalled || isFailed;
                }
            }
        }

        /// <summary>
        /// The Completed event is fired when the asynchronous
        /// operation finishes.  This event is fired from
        /// the context of the ISynchronizeInvoke object used at
        /// construction.
        /// </summary>
        public event EventHandler Completed
        {
            // All six event accessors use the same lock-free compare-and-swap loop.
            add
            {
                EventHandler prevHandler;
                EventHandler newHandler = completedHandler;
                do
                {
                    prevHandler = newHandler;
                    EventHandler combinedHandler =
                        (EventHandler)Delegate.Combine(prevHandler, value);
                    // If another thread changed the field between the read and the exchange,
                    // CompareExchange returns the newer list. The loop then retries with that
                    // list.
                    newHandler = Interlocked.CompareExchange(
                        ref completedHandler,
                        combinedHandler,
                        prevHandler);
                }
                while (newHandler != prevHandler);
            }
            remove
            {
                EventHandler prevHandler;
                EventHandler newHandler = completedHandler;
                do
                {
                    prevHandler = newHandler;
                    // Removing a handler that is not attached leaves the list unchanged, and the
                    // exchange still succeeds.
                    EventHandler combinedHandler =
                        (EventHandler)Delegate.Remove(prevHandler, value);
                    newHandler = Interlocked.CompareExchange(
                        ref completedHandler,
                        combinedHandler,
                        prevHandler);
                }
                while (newHandler != prevHandler);
            }
        }

        /// <summary>
        /// Event fired when the operation reports its own completion.
        /// </summary>
        public event EventHandler Operation
        {
            add
            {
                EventHandler prevHandler;
                EventHandler newHandler = operationHandler;
                do
                {
                    prevHandler = newHandler;
                    EventHandler combinedHandler =
                        (EventHandler)Delegate.Combine(prevHandler, value);
                    newHandler = Interlocked.CompareExchange(
                        ref operationHandler,
                        combinedHandler,
                        prevHandler);
                }
                while (newHandler != prevHandler);
            }
            remove
            {
                EventHandler prevHandler;
                EventHandler newHandler = operationHandler;
                do
                {
                    prevHandler = newHandler;
                    EventHandler combinedHandler =
                        (EventHandler)Delegate.Remove(prevHandler, value);
                    newHandler = Interlocked.CompareExchange(
                        ref operationHandler,
                        combinedHandler,
                        prevHandler);
                }
                while (newHandler != prevHandler);
            }
        }

        /// <summary>
        /// The Failed event notifies the user if the operation
        /// throws an exception.  This event is fired from the context
        /// of the ISynchronizeInvoke object used at construction.
        /// </summary>
        public event ThreadExceptionEventHandler Failed
        {
            add
            {
                ThreadExceptionEventHandler prevHandler;
                ThreadExceptionEventHandler newHandler = failedHandler;
                do
                {
                    prevHandler = newHandler;
                    ThreadExceptionEventHandler combinedHandler =
                        (ThreadExceptionEventHandler)Delegate.Combine(prevHandler, value);
                    newHandler = Interlocked.CompareExchange(
                        ref failedHandler,
                        combinedHandler,
                        prevHandler);
                }
                while (newHandler != prevHandler);
            }
            remove
            {
                ThreadExceptionEventHandler prevHandler;
                ThreadExceptionEventHandler newHandler = failedHandler;
                do
                {
                    prevHandler = newHandler;
                    ThreadExceptionEventHandler combinedHandler =
                        (ThreadExceptionEventHandler)Delegate.Remove(prevHandler, value);
                    newHandler = Interlocked.CompareExchange(
                        ref failedHandler,
                        combinedHandler,
                        prevHandler);
                }
                while (newHandler != prevHandler);
            }
        }

        /// <summary>
        /// Retrieves the ISynchronizeInvoke object used to invoke user
        /// code.
        /// </summary>
        protected ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                return synchronizingObject;
            }
        }

        /// <summary>
        /// Checks if the operation has been cancelled.  This property
        /// should be checked periodically by the operation to determine
        /// if it should run to completion or return early.  If it
        /// becomes set, the operation should return as soon as possible.
        /// </summary>
        protected bool CancellationPending
        {
            get
            {
                lock (this)
                {
                    // Read under the lock so that a flag set by Cancel on another thread is seen.
                    return isCancelled;
                }
            }
        }

        /// <summary>
        /// Retrieves a value that indicates if the asynchronous
        /// operation finished normally.
        /// </summary>
        protected bool CompletedNormally
        {
            get
            {
                lock (this)
                {
                    return isCompleted;
                }
            }
        }

        /// <summary>
        /// Notifies the runner that the operation completed successfully.
        /// </summary>
        protected void SignalCompletion()
        {
            // isSignalled stops RunOnBackground from firing Completed, and CompletedNormally stays
            // false.
            lock (this)
            {
                isSignalled = true;
                isRunning = false;
                // Pulse must be called while the lock is held. It wakes one thread blocked in
                // WaitUntilDone or CancelAndWait.
                Monitor.Pulse(this);
                FireEventAsync(operationHandler, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Overridable method to actually perform asychronous operation.
        /// </summary>
        protected abstract void DoWork();

        /// <summary>
        /// This method runs on a background thread.
        /// </summary>
        private void RunOnBackground()
        {

            try
            {

                // Run the code supplied by the user
                DoWork();

            }
            catch (Exception ex)
            {

                // Return the exception
                try
                {
                    // Wrapped so that a failure while raising Failed cannot replace the original
                    // exception.
                    FailOperation(ex);
                }
                catch
                {
                }

                // Rethrow system exceptions
                if (ex is SystemException)
                    throw;
            }

            // If the operation didn't report completion or fail, fire the completed event
            lock (this)
            {
                // isFailed suppresses Completed for exceptions that are not SystemException.
                // SystemExceptions were rethrown above and never reach this point.
                if (!isSignalled && !isFailed)
                    CompleteOperation();
            }
        }

        /// <summary>
        /// Notifies the runner that the operation completed normally.
        /// </summary>
        private void CompleteOperation()
        {
            // The flags are set before the Pulse and the event, so waiters and handlers both see
            // IsDone as true.
            lock (this)
            {
                // Flag operation complete and set result
                isCompleted = true;

                // Wake up anyone waiting and schedule event
                isRunning = false;
                Monitor.Pulse(this);

                // Fire final event saying operation is complete

                FireEventAsync(completedHandler, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Notifies the runner that an exception occurred.
        /// </summary>
        private void FailOperation(Exception exception)
        {
            // Failed carries the exception in ThreadExceptionEventArgs. isCompleted stays false,
            // so CompletedNormally reports false.
            lock (this)
            {
                // Flag operation complete and set result
                isFailed = true;

                // Wake up anyone waiting and schedule event
                isRunning = false;
                Monitor.Pulse(this);

                // Set status and fire final event saying operation is complete
                FireEventAsync(failedHandler, this, new ThreadExceptionEventArgs(exception));
            }
        }

        /// <summary>
        /// Submits an event off for remote invocation if the invoker is
        /// set appropriately.
        /// </summary>
        protected void FireEventAsync(Delegate handler, params object[] pList)
        {
            // BeginInvoke queues the handler on the synchronizing object's thread and returns
            // without waiting, so calling it while holding the lock does not wait on that thread.
            // The handler is the delegate list as it is now, so handlers attached later miss this
            // event.
            if (handler != null)
                SynchronizingObject.BeginInvoke(handler, pList);
        }
    }
}
