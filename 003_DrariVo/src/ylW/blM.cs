/*
 * Sends status updates to a native library through RpcSetProgress, and only while a process named
 * by FOu.pAC is running. VlT, dlx and Flz form a chain: VlT supplies eNoneNeeded, dlx supplies
 * error code 0, and Flz calls hl0 with an empty path and zero count and percentage. hl0 copies the
 * path into a bounded buffer, checks for the process again and makes the native call; it catches
 * any exception and passes its message to the static logger. Flz returns 0 in every case.
 */
using IOR;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ylW
{
    public class blM
    {
        private static pXU.mXv logger = new pXU.mXv();

        #region RPC
        #region RPC DLL Functions Declaration
        /// <summary>
        /// With CharSet.Auto the StringBuilder arguments are marshalled as Unicode buffers that the
        /// native side can write into as well as read.
        /// </summary>
        [DllImport("aspcomm.dll", CharSet = CharSet.Auto)]
        static extern void RpcSetProgress(int iStatus, StringBuilder szPath, int iCount, int iPerc, int iExitCode, int iErrorCode, int iDaysLeft, int iFGColor, StringBuilder szOptComplete, int iTopWindowHandle);

        [DllImport("aspcomm.dll", EntryPoint = "RpcReturnSpchandle", CharSet = CharSet.Auto)]
        public static extern UInt32 Mlg();
        #endregion

        #region RPC STATES_ERROR_CODES and its FLAGS
        /// <summary>
        /// Values follow declaration order from 0 to 19 and are cast to int for the native call,
        /// e.g. eStatusScanned is 9. RPC_STATES inserts a preparing state at 5, so from there its
        /// matching members are one higher: eStatusScanStarted is 5 while RPC_STATE_SCAN_STARTED is
        /// 6.
        /// </summary>
        public enum eStatuses
        {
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

        /// <summary>
        /// Starts at 1 (eNoNeed 1, eRestart 2, eLogoff 3), while OptCompleteStatuses starts at 0,
        /// so matching members of the two enums differ by one.
        /// </summary>
        public enum CleanAfterStatus
        {
            eNoNeed = 1,
            eRestart,
            eLogoff
        }

        public enum EXIT_CODES
        {
            EXIT_CODE_OK = 0,
            EXIT_CODE_ERROR = 1,
            EXIT_CODE_RESTART_NEEDED = 2
        }

        /// <summary>
        /// FN_SIZE follows the three function identifiers, so it equals 4.
        /// </summary>
        public enum RPC_HOME_SERVER_FN_IDENTIFIER
        {
            RPC_HOME_SERVER_FN_ON_SET_PROGRESS = 1,
            RPC_HOME_SERVER_FN_ON_SET_STATE,
            RPC_HOME_SERVER_FN_GET_TOPWINDOWHANDLE,
            RPC_HOME_SERVER_FN_SIZE
        }

        /// <summary>
        /// Bit flags; RPC_PROGRESS_TITLE combines 0x10 with PATH and COUNT, which gives 0x16, or
        /// 22.
        /// </summary>
        [FlagsAttribute]
        public enum RPC_PROGRESS_TYPE
        {
            RPC_PROGRESS_UPDATE_ALL = 0x00000001,
            RPC_PROGRESS_PATH = 0x00000002,
            RPC_PROGRESS_COUNT = 0x00000004,
            RPC_PROGRESS_PERC = 0x00000008,
            RPC_PROGRESS_TITLE = (0x00000010 | RPC_PROGRESS_PATH | RPC_PROGRESS_COUNT)
        }

        public enum RPC_ERR_CODES
        {
            RPC_ERR_NO_ERROR = 0,
            RPC_ERR_SRV_NOT_AVAILABLE,
            RPC_ERR_CLIENT_NOT_AVAILABLE,
            RPC_ERR_BAD_DATA,
            RPC_ERR_ERROR,
            RPC_ERR_ALREADY_RUN_BYUSER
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

        public enum OptCompleteStatuses
        {
            eNoneNeeded,
            eRestartNeeded,
            eLogOffNeeded
        }
        #endregion

        #region RPC Implementation
        public static void hl0(eStatuses status, string path, int count, int perc, EXIT_CODES exit_code, int Windowhandle, int errcode, OptCompleteStatuses optcompletestatus)
        {
            try
            {
                StringBuilder sbFilepath = new StringBuilder(255);
                StringBuilder sbOptcomplete = new StringBuilder(255);

                // Keeps the first 255 characters to match the buffers' initial capacity, e.g. a
                // 300-character path loses its last 45. A null path throws here and goes to the
                // catch, where String.Format shows the null path as empty text.
                if (path.Length > 255)
                {
                    path = path.Substring(0, 255);
                }
                
                sbFilepath.Append(!String.IsNullOrEmpty(path) ? path : string.Empty); //assign path to buffer
                sbOptcomplete.Append(string.Empty);//assign null to buffer

                // The check repeats the one in Flz, so a direct hl0 call is also skipped while
                // that process is absent; each check enumerates the running processes by name.
                if (Process.GetProcessesByName(FOu.pAC).Count() > 0)
                {
                    RpcSetProgress((int)status, sbFilepath, count, perc, (int)exit_code, Windowhandle, errcode, (int)RPC_PROGRESS_TYPE.RPC_PROGRESS_UPDATE_ALL, sbOptcomplete, (int)optcompletestatus);
                }

                sbOptcomplete = null;
                sbFilepath = null;
            }
            catch (Exception ex)
            {
                // The message is built from a fixed format with the path and the exception message
                // and handed to logger.APH; the exception is not rethrown.
                logger.APH(String.Format(hECL.BECh.EECs(-1269234395 ^ -1269229419), path, ex.Message));
            }
        }

        public static ulong VlT(eStatuses ruleStatus, EXIT_CODES exitCode)
        {
            ulong ret = dlx(ruleStatus, exitCode, OptCompleteStatuses.eNoneNeeded);
            return ret;
        }

        public static ulong dlx(eStatuses status, EXIT_CODES exit_code, OptCompleteStatuses optcompletestatus)
        {
            ulong res = Flz(status, exit_code, optcompletestatus, 0);
            return res;
        }
        
        public static ulong Flz(eStatuses status, EXIT_CODES exit_code, OptCompleteStatuses optcompletestatus, int errcode)
        {
            //send RPC only if the console process is running
            if (Process.GetProcessesByName(FOu.pAC).Count() > 0)
            {
                hl0(status, string.Empty, 0, 0, exit_code, errcode, 0, optcompletestatus);
            }
            // The result is 0 whether or not anything was sent, so VlT and dlx also return 0.
            ulong tmpsize = 0;
            return tmpsize;
        }
        #endregion
        #endregion

    }
}
