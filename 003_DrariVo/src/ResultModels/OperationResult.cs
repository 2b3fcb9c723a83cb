/*
 * Holds a success flag and a message, each set and read through its own method; a new instance
 * reports false and a null message until set, and the static constructor runs gSXj.kSXC.BSXE once
 * before first use.
 */
namespace ResultModels
{
    using System.Diagnostics;

    public class OperationResult
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool success;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string message;

        static OperationResult()
        {
            gSXj.kSXC.BSXE();
        }

        public bool GetSuccess()
        {
            return this.success;
        }

        public string GetMessage()
        {
            return this.message;
        }

        public OperationResult() {
            oSwT.HSwG.mSjp();
        }

        public void SetSuccess(bool value)
        {
            this.success = value;
        }

        public void SetMessage(string value)
        {
            this.message = value;
        }
    }
}
