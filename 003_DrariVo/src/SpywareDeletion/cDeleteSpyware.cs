using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Threading;
using System.IO;

namespace SpywareDeletion
{
    /// <summary>
    /// Deletes scanned items and reports progress; the stop and pause flags are read from the
    /// deleting thread and set from outside.
    /// </summary>
    class cDeleteSpyware
    {


        bool mStopped;
        public bool IsStopped()
        {
            return mStopped;
        }
        public void SetStopped(bool a)
        {
            mStopped = a;
        }

        bool mPaused;
        public bool IsPaused()
        {
            return mPaused;
        }
        public void SetPaused(bool a)
        {
            mPaused = a;
        }
        private List<string> mDeletedItems = new List<string>();
        public ProgressReports.ProgressReport mProgressReport = null;
        wCA.pCB mSpyOperator = new wCA.pCB();


        e0m.W01 mFileHelper = new e0m.W01();

        //数据删除的进度
        public delegate void DeleteProgressHandler(ProgressReports.ProgressReport pEventArgument);

        public event DeleteProgressHandler DeleteProgress;

        //删除完成的返回结果
        public delegate void DeleteCompletedHandler(bool pDeletedSatisfactory);

        public event DeleteCompletedHandler DeleteCompleted;

        public delegate void DropSoftwareHandler(string[] pDroppedFiles);

        public event DropSoftwareHandler DropSoftware;

        /// <summary>
        /// Reuses one progress object for every report, so handlers must copy what they keep rather
        /// than hold the reference.
        /// </summary>
        public void ReportProgress(string pStatusNotice, bool pStatus, string pCurrentObject,
            int pCurrentItems, int pTotalItems)
        {

            if (mProgressReport == null)
            {
                mProgressReport = new ProgressReports.ProgressReport();
            }
            if (DeleteProgress != null)
            {
                mProgressReport.SetMessage(pStatusNotice);
                mProgressReport.SetShowProgress(pStatus);
                mProgressReport.SetFullPath(pCurrentObject);
                mProgressReport.SetTotal(pTotalItems);
                mProgressReport.SetProcessed(pCurrentItems);
                DeleteProgress(mProgressReport);
            }
        }

        /// <summary>
        /// pTotalItems is only used for display; the counter runs across all groups, so it should
        /// equal the sum of list sizes.
        /// </summary>
        public void DeleteItem<TKey>(ref Dictionary<TKey, List<ScanResults.UiT>> pItemsToDelete, int pTotalItems)
        {
            try
            {
                int vCurrentItems = 0;
                foreach (var vKeyValuePair in pItemsToDelete)
                {
                    // Pause and stop are checked only between groups, so a whole group always
                    // finishes once started.
                    while (mPaused)
                    {
                        //暂停200毫秒
                        Thread.Sleep(200);
                    }

                    if (mStopped) //删除终止
                    {
                        // Returning on stop skips DeleteCompleted, so listeners get no completion
                        // signal for a stopped run.
                        return;
                    }

                    foreach (var item in vKeyValuePair.Value)
                    {
                        vCurrentItems++;
                        if (item.V5g.Equals(pee.pex.eScanArea.Cookies)
                            || item.V5g.Equals(pee.pex.eScanArea.FileSystem))
                        {
                            ReportProgress(string.Format("deleting {0} infections ({1}/{2})", item.lii, vCurrentItems, pTotalItems), false, item.lii, vCurrentItems, pTotalItems);
                            DeletePathOnce(item.lii);
                        }
                        else if (item.V5g == pee.pex.eScanArea.Memory)
                        {
                            ReportProgress(string.Format(vqdk.IqdW.LoadString("IDS_DELETE_PROGRESS"), item.lii, vCurrentItems, pTotalItems), false, item.lii, vCurrentItems, pTotalItems);
                            mSpyOperator.Fjk(item);
                            DeletePathOnce(item.lii);
                        }
                        else if (item.V5g.Equals(pee.pex.eScanArea.Registry)
                            || item.V5g.Equals(pee.pex.eScanArea.RegistryValueData))
                        {
                            ReportProgress(string.Format(vqdk.IqdW.LoadString("IDS_DELETE_PROGRESS"), item.lii, vCurrentItems, pTotalItems), false, item.Ria, vCurrentItems, pTotalItems);
                            DeleteRegistryItem(item);
                        }
                    }
                }
                // Not raised when an exception is caught; failures show only in the log.
                if (DeleteCompleted != null)
                {
                    DeleteCompleted(true);
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("cDeleteSpyware|DeleteItem<T> exception :" + ex);
            }
            finally
            {
                //删除过的插件列表，清空
                if (mDeletedItems != null)
                {
                    mDeletedItems.Clear();
                }
            }
        }
        /// <summary>
        /// Each path or process name is acted on once per run; repeats return early.
        /// </summary>
        internal void DeletePathOnce(string pProcNameOrDirPath)
        {
            if (!mDeletedItems.Contains(pProcNameOrDirPath))
            {
                mDeletedItems.Add(pProcNameOrDirPath);
            }
            else
            {
                return;
            }
            mSpyOperator.DeletePath(pProcNameOrDirPath);
        }

        private void DeleteRegistryItem(ScanResults.UiT pItem)
        {
            try
            {
                // Items whose biz is false are skipped with no report.
                if (pItem.IsPresent)
                {
                    String vPath = Path.Combine(pItem.lii as String, pItem.Ria as String);

                    String vValueArray = Convert.ToString(pItem.Value3);
                    RegistryKey vRegKey = mSpyOperator.GetRootKey(pItem.lii as String);
                    // An empty value name means the whole subkey tree is removed; otherwise only
                    // that named value.
                    if (string.IsNullOrEmpty(vValueArray))
                    {
                        //删除键值
                        if (vRegKey != null)
                        {
                            if (vRegKey.OpenSubKey(pItem.Ria as String) != null)
                            {
                                vRegKey.DeleteSubKeyTree(pItem.Ria as String);
                                vRegKey.Close();
                            }
                        }

                    }
                    else
                    {
                        // GetRootKey is dereferenced without a null check here, so a null key ends up in
                        // the catch.
                        vRegKey = mSpyOperator.GetRootKey(pItem.lii as String).OpenSubKey(pItem.Ria as String, true);
                        if (vRegKey != null)
                        {
                            if (vRegKey.GetValue(vValueArray) != null)
                            {
                                vRegKey.DeleteValue(vValueArray);
                                vRegKey.Close();
                            }
                        }

                    }
                }

            }
            catch (Exception error)
            {
                mSpyOperator.PC0(string.Format("DeleteRegistryItem({0})|error: {1}", pItem.Ria, error.Message));
            }
        }

    }
}
