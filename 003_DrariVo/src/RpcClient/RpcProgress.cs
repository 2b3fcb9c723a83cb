/*
 * Sends scan and clean status updates through native entry points in aspcomm.dll, and only while a
 * process named by AVo.gVH.ewx is running. SetProgress cuts the message to 255 characters, wraps
 * it in StringBuilder buffers and makes the native call. Exceptions are caught and passed to the
 * logger instead of reaching the caller. The NotifyStatus overloads fill in defaults and end at
 * the four-argument form, which sends an empty message with zeroed IDs and state. The nested enums
 * supply the integer codes that cross the native boundary.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace RpcClient
{
    public class RpcProgress
    {
        /// <summary>
        /// Argument order, as traced from SetProgress: status, message, scan entry ID, task ID,
        /// exit code, complete-after status, current state, a constant, an empty buffer, and the
        /// optional completion status.
        /// </summary>
        [DllImport("aspcomm.dll", EntryPoint = "RpcSetProgress", CharSet = CharSet.Auto)]
        private static extern void RpcSetProgress(int p0, StringBuilder p1, int p2, int p3, int p4, int p5, int p6, int p7, StringBuilder p8, int p9);

        [DllImport("aspcomm.dll", EntryPoint = "RpcReturnSpchandle", CharSet = CharSet.Auto)]
        public static extern uint RpcReturnSpcHandle();

        public static void SetProgress(eStatuses ePStatus, string message, int iScanEntryID, int iScanTaskID, EXIT_CODES exit_code, int iCompleteAfterStatus, int iCurrentState, OptCompleteStatuses optCompleteStatus)
        {
            try
            {
                // The capacity of 255 matches the truncation below. A 300-character message is
                // sent as its first 255 characters. A null message throws at Length and goes to
                // the catch.
                StringBuilder stringBuilder = new StringBuilder(255);
                StringBuilder stringBuilder2 = new StringBuilder(255);
                bool flag = message.Length > 255;
                if (flag)
                {
                    message = message.Substring(0, 255);
                }
                stringBuilder.Append((!string.IsNullOrEmpty(message)) ? message : string.Empty);
                stringBuilder2.Append(string.Empty);
                // If no matching process is running, the call is skipped without error, so updates
                // are dropped rather than queued.
                bool flag2 = Process.GetProcessesByName(AVo.gVH.ewx).Count() > 0;
                if (flag2)
                {
                    RpcProgress.RpcSetProgress((int)ePStatus, stringBuilder, iScanEntryID, iScanTaskID, (int)exit_code, iCompleteAfterStatus, iCurrentState, 0x1, stringBuilder2, (int)optCompleteStatus);
                }
                stringBuilder2 = null;
                stringBuilder = null;
            }
            catch (Exception value)
            {
                // The logged text includes the message as it stood when the exception occurred,
                // which may already be truncated.
                RpcProgress.logger.nKb(string.Format("RpcSetProgress_()|error:{0}|string:{1} ", value.Message, message));
            }
        }

        /// <summary>
        /// Defaults the completion status to eNoneNeeded.
        /// </summary>
        public static ulong NotifyStatus(eStatuses ePStatus, EXIT_CODES exit_code)
        {
            ulong result = RpcProgress.NotifyStatus(ePStatus, exit_code, OptCompleteStatuses.eNoneNeeded);
            return result;
        }

        /// <summary>
        /// Defaults the completion message code to 0.
        /// </summary>
        public static ulong NotifyStatus(eStatuses ePStatus, EXIT_CODES exit_code, OptCompleteStatuses optCompleteStatus)
        {
            ulong result = RpcProgress.NotifyStatus(ePStatus, exit_code, optCompleteStatus, 0);
            return result;
        }

        /// <summary>
        /// Passes iCompleteStatusMsg on as SetProgress's iCompleteAfterStatus. Sends an empty
        /// message with zero entry ID, task ID and state, and returns 0 whether or not a call was
        /// made.
        /// </summary>
        public static ulong NotifyStatus(eStatuses ePStatus, EXIT_CODES exit_code, OptCompleteStatuses optCompleteStatus, int iCompleteStatusMsg)
        {
            bool flag = Process.GetProcessesByName(AVo.gVH.ewx).Count() > 0;
            if (flag)
            {
                RpcProgress.SetProgress(ePStatus, string.Empty, 0, 0, exit_code, iCompleteStatusMsg, 0, optCompleteStatus);
            }
            return 0UL;
        }

        private static O0X.M0N logger = new O0X.M0N();

        public enum CleanAfterStatus
        {
            /// <summary>
            /// Numbering starts at 1, so eRestart is 2 and eLogoff is 3.
            /// </summary>
            eNoNeed = 1,
            eRestart,
            eLogoff
        }

        public enum EXIT_CODES
        {
            EXIT_CODE_OK,
            EXIT_CODE_ERROR,
            EXIT_CODE_RESTART_NEEDED
        }

        public enum OptCompleteStatuses
        {
            eNoneNeeded,
            eRestartNeeded,
            eLogOffNeeded
        }

        public enum RPC_ERR_CODES
        {
            RPC_ERR_NO_ERROR,
            RPC_ERR_SRV_NOT_AVAILABLE,
            RPC_ERR_CLIENT_NOT_AVAILABLE,
            RPC_ERR_BAD_DATA,
            RPC_ERR_ERROR,
            RPC_ERR_ALREADY_RUN_BYUSER
        }

        public enum RPC_HOME_SERVER_FN_IDENTIFIER
        {
            RPC_HOME_SERVER_FN_ON_SET_PROGRESS = 1,
            RPC_HOME_SERVER_FN_ON_SET_STATE,
            RPC_HOME_SERVER_FN_GET_TOPWINDOWHANDLE,
            RPC_HOME_SERVER_FN_SIZE
        }

        [Flags]
        public enum RPC_PROGRESS_TYPE
        {
            /// <summary>
            /// Values combine bitwise; for example PATH | COUNT equals 6.
            /// </summary>
            RPC_PROGRESS_UPDATE_ALL = 1,
            RPC_PROGRESS_PATH = 0x2,
            RPC_PROGRESS_COUNT = 0x4,
            RPC_PROGRESS_PERC = 0x8,
            RPC_PROGRESS_TITLE = 0x16
        }

        public enum RPC_STATES
        {
            RPC_STATE_NO_INITIALIZED,
            RPC_STATE_INITIALIZED,
            RPC_STATE_STOPPED,
            RPC_STATE_NOT_SCANNED,
            RPC_STATE_ERR_NOT_ABLE_TO_SCAN,
            RPC_STATE_PREPARING_TO_START_SCAN,
            RPC_STATE_SCAN_STARTED,
            RPC_STATE_SCANNING,
            RPC_STATE_SCAN_SKIPPED,
            RPC_STATE_DISABLE_STOP_SCANNING,
            RPC_STATE_SCANNED,
            RPC_STATE_NOT_CLEANED,
            RPC_STATE_ERR_NOT_ABLE_TO_CLEAN,
            RPC_STATE_CLEANING_STARTED,
            RPC_STATE_CLEAN_SKIPPED,
            RPC_STATE_CLEANNING,
            RPC_STATE_DISABLE_STOP_CLEANING,
            RPC_STATE_ENABLE_CLEANING,
            RPC_STATE_CLEANED,
            RPC_STATE_OPTIMIZATION_NOT_NEEDED,
            RPC_STATE_TRIALLIMITS,
            RPC_STATE_APPLICATION_BUSY,
            RPC_STATE_SET_SCHEDULE_STARTED,
            RPC_STATE_SET_SCHEDULE_COMPLETED,
            RPC_STATE_APPLICATION_LAUNCHED_SUCCESSFUL,
            RPC_STATE_APPLICATION_LOOKS_HANGED,
            RPC_STATE_APPLICATION_UNAVAILABLE,
            RPC_STATE_UPDATE_STRINGS,
            RPC_STATE_DB_DOWNLOADING_UPDATES,
            RPC_STATE_DB_INSTALLING_UPDATES,
            RPC_STATE_DB_GENERATING_DEFINITIONS,
            RPC_STATE_DB_UPDATE_FAILED,
            RPC_STATE_APPLICATION_EXITED_WHILE_SCAN,
            RPC_STATE_APPLICATION_EXITED_SAFELY,
            RPC_STATE_ENABLE_STOP_SCANNING
        }

        public enum eStatuses
        {
            /// <summary>
            /// The numbering matches RPC_STATES only up to 4. RPC_STATES puts
            /// PREPARING_TO_START_SCAN at 5, so eStatusScanStarted is 5 while
            /// RPC_STATE_SCAN_STARTED is 6. SetProgress sends these values as ints, so
            /// eStatusScanning goes out as 6.
            /// </summary>
            eStatusRpcNoInit,
            eStatusRpcInit,
            eStatusRpcStop,
            eStatusNotScanned,
            eStatusErrNotAbleToScan,
            eStatusScanStarted,
            eStatusScanning,
            eStatusScanSkipped,
            eStatusDisableStopScanning,
            eStatusScanned,
            eStatusNotCleaned,
            eStatusErrNotAbleToClean,
            eStatusCleaningStarted,
            eStatusCleanSkipped,
            eStatusCleanning,
            eStatusDisableStopCleaning,
            eStatusEnableCleaning,
            eStatusCleaned,
            eStatusOptimizationNotNeeded,
            estatusTrialLimits
        }
    }
}
