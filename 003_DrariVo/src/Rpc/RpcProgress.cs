/*
 * Sends scan and clean progress to the native RpcSetProgress export in aspcomm.dll, but only while
 * a process named gk2.AspManagerProcessName is running; otherwise the update is dropped. The
 * ReportStatus overloads fill in defaults and funnel into SetProgress, which trims the text, packs
 * it into StringBuilder buffers and makes the native call. Failures inside SetProgress go to the
 * static logger, created once in the static constructor, and never reach the caller.
 */
namespace Rpc
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Text;
    using wkC;

    public class RpcProgress
    {
        private static wCA.pCB logger;

        /// <summary>
        /// The StringBuilder parameters are marshalled as character buffers, and with CharSet.Auto
        /// the text is passed as Unicode on current Windows versions.
        /// </summary>
        [DllImport("aspcomm.dll", EntryPoint="RpcSetProgress", CharSet=CharSet.Auto, SetLastError=false)]
        private static extern void RpcSetProgress(int status, StringBuilder kernelOperationStatus, int percentageComplete, int scanStatus, int exitCode, int nProgramActionID, int bVersion, int eCompleteStatus, StringBuilder quarantinePath, int nScanType);
        [DllImport("aspcomm.dll", EntryPoint="RpcReturnSpchandle", CharSet=CharSet.Auto)]
        public static extern uint RpcReturnSpchandle();

        static RpcProgress()
        {
            gSXj.kSXC.BSXE();
            oSwT.HSwG.mSjp();
            logger = new wCA.pCB();
        }

        public RpcProgress()
        {
            oSwT.HSwG.mSjp();
        }

        /// <summary>
        /// The enum arguments are passed as their integer values, so eStatuses numbers reach the
        /// native side as they are; from eStatusScanStarted on they sit one below the RPC_STATES
        /// member of similar name, 5 against 6 for scan started.
        /// </summary>
        public static void SetProgress(eStatuses status, string operationStatus, int percentage, int scanStatus, EXIT_CODES exitCode, int programActionId, int version, OptCompleteStatuses completeStatus)
        {
            try
            {
                StringBuilder builder = new StringBuilder(0xff);
                StringBuilder builder2 = new StringBuilder(0xff);
                // Status text longer than 255 characters, 0xff, is cut to its first 255 to match
                // the buffer capacity; a 300-character message keeps characters 0 to 254, and null
                // becomes an empty buffer.
                if (operationStatus != null && operationStatus.Length > 0xff)
                {
                    operationStatus = operationStatus.Substring(0, 0xff);
                }
                builder.Append((operationStatus != null) ? operationStatus : string.Empty);
                // The quarantine path buffer is always sent empty.
                builder2.Append(string.Empty);
                // The native call is made only while at least one process with the name in gk2.AspManagerProcessName
                // is running. With no such process the progress update is silently dropped.
                if (Process.GetProcessesByName(gk2.AspManagerProcessName).Length > 0)
                {
                    RpcSetProgress((int) status, builder, percentage, scanStatus, (int) exitCode, programActionId, version, 1, builder2, (int) completeStatus);
                }
                builder2 = null;
                builder = null;
            }
            catch (Exception exception)
            {
                // Exceptions, such as the DLL or its entry point not being found, are logged and
                // not rethrown, so a caller cannot tell whether the update was delivered.
                logger.PC0(string.Format("RpcSetProgress_()|error:{0}|string:{1} ", operationStatus, exception.Message));
            }
        }

        /// <summary>
        /// The shorter overloads default completeStatus to eNoneNeeded and programActionId to 0.
        /// </summary>
        public static ulong ReportStatus(eStatuses status, EXIT_CODES exitCode) {
            return ReportStatus(status, exitCode, OptCompleteStatuses.eNoneNeeded);
        }

        public static ulong ReportStatus(eStatuses status, EXIT_CODES exitCode, OptCompleteStatuses completeStatus) {
            return ReportStatus(status, exitCode, completeStatus, 0);
        }

        /// <summary>
        /// Sends the status and exit code with empty text and zero percentage, scan status and
        /// version; the process check here repeats the one in SetProgress. The return value is
        /// always 0, whatever happened.
        /// </summary>
        public static ulong ReportStatus(eStatuses status, EXIT_CODES exitCode, OptCompleteStatuses completeStatus, int programActionId)
        {
            if (Process.GetProcessesByName(gk2.AspManagerProcessName).Length > 0)
            {
                SetProgress(status, string.Empty, 0, 0, exitCode, programActionId, 0, completeStatus);
            }
            return 0L;
        }

        /// <summary>
        /// Numbered from 1, whereas OptCompleteStatuses starts at 0, so a value cast between the
        /// two enums lands on a different member: eNoNeed is 1 but eNoneNeeded is 0.
        /// </summary>
        public enum CleanAfterStatus
        {
            eNoNeed = 1,
            eRestart = 2,
            eLogoff = 3
        }

        public enum EXIT_CODES
        {
            EXIT_CODE_OK = 0,
            EXIT_CODE_ERROR = 1,
            EXIT_CODE_RESTART_NEEDED = 2
        }

        public enum OptCompleteStatuses
        {
            eNoneNeeded = 0,
            eRestartNeeded = 1,
            eLogOffNeeded = 2
        }

        public enum RPC_ERR_CODES
        {
            RPC_ERR_NO_ERROR = 0,
            RPC_ERR_SRV_NOT_AVAILABLE = 1,
            RPC_ERR_CLIENT_NOT_AVAILABLE = 2,
            RPC_ERR_BAD_DATA = 3,
            RPC_ERR_ERROR = 4,
            RPC_ERR_ALREADY_RUN_BYUSER = 5
        }

        public enum RPC_HOME_SERVER_FN_IDENTIFIER
        {
            RPC_HOME_SERVER_FN_ON_SET_PROGRESS = 1,
            RPC_HOME_SERVER_FN_ON_SET_STATE = 2,
            RPC_HOME_SERVER_FN_GET_TOPWINDOWHANDLE = 3,
            RPC_HOME_SERVER_FN_SIZE = 4
        }

        [Flags]
        public enum RPC_PROGRESS_TYPE
        {
            RPC_PROGRESS_UPDATE_ALL = 1,
            RPC_PROGRESS_PATH = 2,
            RPC_PROGRESS_COUNT = 4,
            RPC_PROGRESS_PERC = 8,
            RPC_PROGRESS_TITLE = 0x16
        }

        public enum RPC_STATES
        {
            RPC_STATE_NO_INITIALIZED = 0,
            RPC_STATE_INITIALIZED = 1,
            RPC_STATE_STOPPED = 2,
            RPC_STATE_NOT_SCANNED = 3,
            RPC_STATE_ERR_NOT_ABLE_TO_SCAN = 4,
            RPC_STATE_PREPARING_TO_START_SCAN = 5,
            RPC_STATE_SCAN_STARTED = 6,
            RPC_STATE_SCANNING = 7,
            RPC_STATE_SCAN_SKIPPED = 8,
            RPC_STATE_DISABLE_STOP_SCANNING = 9,
            RPC_STATE_SCANNED = 10,
            RPC_STATE_NOT_CLEANED = 11,
            RPC_STATE_ERR_NOT_ABLE_TO_CLEAN = 12,
            RPC_STATE_CLEANING_STARTED = 13,
            RPC_STATE_CLEAN_SKIPPED = 14,
            RPC_STATE_CLEANNING = 15,
            RPC_STATE_DISABLE_STOP_CLEANING = 0x10,
            RPC_STATE_ENABLE_CLEANING = 0x11,
            RPC_STATE_CLEANED = 0x12,
            RPC_STATE_OPTIMIZATION_NOT_NEEDED = 0x13,
            RPC_STATE_TRIALLIMITS = 20,
            RPC_STATE_APPLICATION_BUSY = 0x15,
            RPC_STATE_SET_SCHEDULE_STARTED = 0x16,
            RPC_STATE_SET_SCHEDULE_COMPLETED = 0x17,
            RPC_STATE_APPLICATION_LAUNCHED_SUCCESSFUL = 0x18,
            RPC_STATE_APPLICATION_LOOKS_HANGED = 0x19,
            RPC_STATE_APPLICATION_UNAVAILABLE = 0x1a,
            RPC_STATE_UPDATE_STRINGS = 0x1b,
            RPC_STATE_DB_DOWNLOADING_UPDATES = 0x1c,
            RPC_STATE_DB_INSTALLING_UPDATES = 0x1d,
            RPC_STATE_DB_GENERATING_DEFINITIONS = 30,
            RPC_STATE_DB_UPDATE_FAILED = 0x1f,
            RPC_STATE_APPLICATION_EXITED_WHILE_SCAN = 0x20,
            RPC_STATE_APPLICATION_EXITED_SAFELY = 0x21,
            RPC_STATE_ENABLE_STOP_SCANNING = 0x22
        }

        public enum eStatuses
        {
            eStatusRpcNoInit = 0,
            eStatusRpcInit = 1,
            eStatusRpcStop = 2,
            eStatusNotScanned = 3,
            eStatusErrNotAbleToScan = 4,
            eStatusScanStarted = 5,
            eStatusScanning = 6,
            eStatusScanSkipped = 7,
            eStatusDisableStopScanning = 8,
            eStatusScanned = 9,
            eStatusNotCleaned = 10,
            eStatusErrNotAbleToClean = 11,
            eStatusCleaningStarted = 12,
            eStatusCleanSkipped = 13,
            eStatusCleanning = 14,
            eStatusDisableStopCleaning = 15,
            eStatusEnableCleaning = 0x10,
            eStatusCleaned = 0x11,
            eStatusOptimizationNotNeeded = 0x12,
            estatusTrialLimits = 0x13
        }
    }
}
