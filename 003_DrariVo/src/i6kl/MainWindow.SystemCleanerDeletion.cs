/*
 * Deletes the items that earlier scans found and records, per category, which items are still
 * left. Temporary files come from CleanerStore.SystemCleanerStore.GetTempFiles as FileInfo lists,
 * and each one goes through DeleteFileSystemCleanTemp; the leftovers are written to n6jd. Windows
 * junk items come from the static JunkScan.JunkScanner.KTg dictionary and may be registry values,
 * files or directories; their leftovers are written to N6jZ. Clipboard and DNS Cache are cleared
 * by dedicated JunkScanner calls. The methods share mutable state: xqWJ is polled as an abort flag
 * and is set by btnAbortCleaning_Click, vqtD counts processed items, deletedFiles collects removed
 * temp files, and d6j6 is set to true near the end of each run. Exceptions are caught inside each
 * method and passed to U62d.wV9 with a method tag and the message, so no exception leaves these
 * methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Security;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Web;
using System.Security.Cryptography;
using ExtractFiles;
using Newtonsoft.Json;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;

namespace i6kl
{
    public partial class MainWindow
    {
        #region Cleanup Items:Delete Code

        /// <summary>
        /// deletes the scanned temporary files of every category
        /// </summary>
        private void DeleteAllItemsSystemCleanerTemp()
        {
            // This outer try covers GetTempFiles and the bookkeeping after the loop. If one of
            // those throws, the exception is passed to U62d.wV9, and d6j6 and
            // RemoveEmptyTempSubFolders are not reached in this call.
            try
            {
                // This one store instance supplies the scanned temp files at the start and runs
                // RemoveEmptyTempSubFolders at the end.
                CleanerStore.SystemCleanerStore objNetworkSched = new CleanerStore.SystemCleanerStore();

                bool task = false;
                // The result maps a category name to its scanned files. The loop below enumerates
                // this dictionary itself, while the leftovers go into the separate copy n6jd.
                Dictionary<string, List<FileInfo>> categoryWiseScanFiles = objNetworkSched.GetTempFiles(true);

                // n6jd is a separate dictionary, so the loop can Remove and Add its keys while
                // enumerating categoryWiseScanFiles; changing the dictionary being enumerated
                // would throw InvalidOperationException. The lists themselves are shared until an
                // entry is replaced, so categories the loop never reaches keep their full scanned
                // list in n6jd.
                n6jd = new Dictionary<string, List<FileInfo>>(categoryWiseScanFiles);

                foreach (KeyValuePair<string, List<FileInfo>> categoryScans in categoryWiseScanFiles)
                {
                    // The abort flag is checked before each category. Breaking here still runs the
                    // code after the loop, so d6j6 becomes true and RemoveEmptyTempSubFolders may
                    // run even after an abort.
                    if (cqVA.pqVB.xqWJ) { break; }
                    // The category match is an exact, case-sensitive string comparison, so a key
                    // spelled differently leaves task false.
                    if (categoryScans.Key == "Temporary Files")
                    {
                        task = true;
                    }
                    else
                    {
                        task = false;
                    }

                    List<FileInfo> scanItems = null;
                    // DeleteFileSystemCleanTemp adds every file it removed to deletedFiles, so it must be
                    // reset per category before the inner loop runs.
                    deletedFiles = new List<FileInfo>();
                    // The lookup uses the key currently being enumerated, so it always succeeds
                    // and scanItems is the same list as categoryScans.Value; it is null only when
                    // the stored list is null.
                    categoryWiseScanFiles.TryGetValue(categoryScans.Key, out scanItems);

                    // A null list skips deletion, and the category's entry in n6jd keeps the
                    // copied value.
                    if (scanItems != null)
                    {
                        try
                        {
                            int index = 0;

                            // The system folder path is looked up once per category and passed to
                            // every DeleteFileSystemCleanTemp call, which checks whether each file
                            // lies under it.
                            string winPath = mT7.fTp.GetShellFolderPath(mT7.fTp.CSIDL.CSIDL_SYSTEM);
                            foreach (var FileInfoObj in scanItems)
                            {
                                // Null entries are skipped without a call, so they neither count
                                // toward vqtD nor reach deletedFiles; Except below still carries a
                                // null over into the leftovers.
                                if (FileInfoObj != null)
                                {
                                    index = index + 1;
                                    // The per-file abort check stops deletion mid-category, but
                                    // the leftover update below still runs. For example, aborting
                                    // after 2 of 5 files leaves 3 leftovers.
                                    if (cqVA.pqVB.xqWJ) { break; }

                                    // The boolean result is ignored here; this loop learns which
                                    // files were removed only through the entries
                                    // DeleteFileSystemCleanTemp appends to deletedFiles.
                                    DeleteFileSystemCleanTemp(FileInfoObj, winPath);
                                }
                            }

                            // Remove comes before Add because the key is already in n6jd from the
                            // copy, and Dictionary.Add throws ArgumentException on a duplicate
                            // key.
                            n6jd.Remove(categoryScans.Key);
                            // FileInfo does not override Equals, so Except matches by reference;
                            // this works because deletedFiles holds the same instances taken from
                            // scanItems. Except also drops duplicates, so a file listed twice
                            // shows up once among the leftovers. Example: 5 scanned, 3 deleted, 2
                            // left.
                            n6jd.Add(categoryScans.Key, scanItems.Except(deletedFiles).ToList());
                            winPath = null;
                        }
                        catch (Exception ex)
                        {
                            // If anything in this block throws, the n6jd entry for this category
                            // may keep the full scanned list, and the outer loop goes on with the
                            // next category.
                            U62d.wV9("deleteAllItemsSystemCleanerTemp()|Inner Exception", ex.Message);
                        }
                    }
                    scanItems = null;
                }

                categoryWiseScanFiles = null;
                // RemoveEmptyTempSubFolders runs at most once, after all categories, and only when task is still true at
                // this point.
                if (task)
                {
                    objNetworkSched.RemoveEmptyTempSubFolders();
                }

                // d6j6 is set once per run after all categories have been handled or the loop was
                // aborted, but not when the outer catch is taken.
                d6j6 = true;
                objNetworkSched = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("deleteAllItemsSystemCleanerTemp()", ex.Message);
            }
        }

        /// <summary>
        /// Deletes the scanned temp files of the single category named by cat, following the same
        /// steps as the all-category method but calling GetTempFiles(false). If cat is not a key,
        /// nothing is deleted, n6jd becomes an unchanged copy of the scan, and d6j6 is still set.
        /// </summary>
        private void DeleteAllItemsSystemCleanerTempCatWise(string cat)
        {
            try
            {
                CleanerStore.SystemCleanerStore objNetworkSched = new CleanerStore.SystemCleanerStore();

                bool task = false;
                // This call passes false where the all-category method passes true; the dictionary
                // it returns is what the lookup for cat searches.
                Dictionary<string, List<FileInfo>> categoryWiseScanFiles = objNetworkSched.GetTempFiles(false);

                // The copy is taken before the lookup, so every other category appears in n6jd
                // with its scanned list untouched.
                n6jd = new Dictionary<string, List<FileInfo>>(categoryWiseScanFiles);

                List<FileInfo> scanItems;
                // The lookup for cat is exact and case-sensitive; when it fails, task stays false
                // and no folder cleanup runs.
                if (categoryWiseScanFiles.TryGetValue(cat, out scanItems))
                {

                    // Here task depends only on cat, so RemoveEmptyTempSubFolders runs only when
                    // cat is exactly "Temporary Files" and that key was found.
                    if (cat == "Temporary Files")
                    {
                        task = true;
                    }
                    else
                    {
                        task = false;
                    }

                    // Resetting before the loop means that, after this method, deletedFiles holds
                    // exactly the files removed from cat in this call.
                    deletedFiles = new List<FileInfo>();

                    if (scanItems != null)
                    {
                        try
                        {
                            int index = 0;

                            // One lookup of the system folder path serves every file in this
                            // category.
                            string winPath = mT7.fTp.GetShellFolderPath(mT7.fTp.CSIDL.CSIDL_SYSTEM);
                            foreach (var FileInfoObj in scanItems)
                            {
                                if (FileInfoObj != null)
                                {
                                    index = index + 1;
                                    // An abort stops this category's loop; the files not yet
                                    // visited stay in the leftover list written below.
                                    if (cqVA.pqVB.xqWJ) { break; }

                                    DeleteFileSystemCleanTemp(FileInfoObj, winPath);
                                }
                            }

                            // Replacing the entry needs Remove first because the copy already
                            // holds cat as a key.
                            n6jd.Remove(cat);
                            // The match is by reference against the FileInfo instances added to
                            // deletedFiles during the loop.
                            n6jd.Add(cat, scanItems.Except(deletedFiles).ToList());
                            winPath = null;
                        }
                        catch (Exception ex)
                        {
                            // When this block throws, the n6jd entry for cat may keep the list it
                            // had in the copy.
                            U62d.wV9("deleteAllItemsSystemCleanerTemp_CatWise()|Inner Exception", ex.Message);
                        }

                    }

                    scanItems = null;

                }
                categoryWiseScanFiles = null;
                if (task)
                {
                    objNetworkSched.RemoveEmptyTempSubFolders();
                }

                // d6j6 is set even when cat was not found, because this line is outside the lookup
                // branch.
                d6j6 = true;
                objNetworkSched = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("deleteAllItemsSystemCleanerTemp_CatWise()", ex.Message);
            }
        }

        /// <summary>
        /// Deletes one scanned file. It returns false only when CanDeleteTempFile rejects the path or an
        /// unexpected exception occurs; a failed delete still returns true and is recorded in UndeletedFiles.
        /// With returnFileTup true the file is not added to deletedFiles, so the caller has to track the
        /// result.
        /// </summary>
        public bool DeleteFileSystemCleanTemp(FileInfo FileInfoObj, string winPath, bool returnFileTup = false, bool systemCleanerUpdate = false)
        {
            try
            {
                // Files that CanDeleteTempFile rejects are skipped entirely: they are not deleted, not counted
                // in vqtD and not recorded as failures.
                var deletionStatus = CanDeleteTempFile(FileInfoObj.FullName);
                // A rejected path returns false before any redirection call, so no
                // DisableFsRedirection and RevertFsRedirection pair is started for it.
                if (!deletionStatus)
                {
                    return false;
                }

                // Exceptions from the redirection calls or the counter are logged by the catch
                // below, and the method still returns true.
                try
                {
                    bool taskInitiated = false;
                    // StartsWith is a plain, case-sensitive prefix test. With winPath "X:\sys",
                    // both "X:\sys\a.tmp" and "X:\system\b.tmp" match. A null winPath makes
                    // StartsWith throw ArgumentNullException, which the catch below logs; the
                    // method then returns true with nothing deleted and vqtD unchanged.
                    if (FileInfoObj.FullName.StartsWith(winPath))
                    {
                        // RevertFsRedirection below runs only when DisableFsRedirection returned true, so the two calls stay
                        // paired.
                        taskInitiated = mT7.fTp.DisableFsRedirection();
                    }

                    try
                    {
                        // Windows XP or older (IsWindowsXPOrOlder) decides between a direct FileInfo.Delete and passing
                        // the path to Delete; in both branches a file that does not throw is recorded
                        // as removed.
                        if (cqVA.pqVB.IsWindowsXPOrOlder())
                        {
                            // FileInfo.Delete does nothing when the file no longer exists, so on
                            // this branch a file that vanished after the scan is still added to
                            // deletedFiles as removed.
                            FileInfoObj.Delete();
                            if (!returnFileTup)
                            {
                                deletedFiles.Add(FileInfoObj);
                            }

                        }
                        else
                        {
                            // Any exception from PathDeleter.Delete is handled by the catch below.
                            // That catch records the name as undeleted, so the file is not added
                            // to deletedFiles.
                            CleanerDeletion.PathDeleter.Delete(FileInfoObj.FullName);
                            if (!returnFileTup)
                            {
                                deletedFiles.Add(FileInfoObj);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        if (FileInfoObj != null)
                        {
                            // UndeletedFiles grows as a run of names each ending in ";". For
                            // example, two failures give "a.tmp;b.log;". Only the short name is
                            // stored, so same-named files in different folders produce repeated
                            // entries.
                            mT7.fTp.UndeletedFiles = mT7.fTp.UndeletedFiles + FileInfoObj.Name + ";";
                        }
                    }

                    // This runs after the inner catch, so RevertFsRedirection is still called when the delete
                    // threw.
                    if (taskInitiated)
                    {
                        mT7.fTp.RevertFsRedirection();
                    }

                    // This counts every file that got past CanDeleteTempFile, whether or not the delete
                    // succeeded.
                    cqVA.pqVB.vqtD++;
                }
                catch (Exception ex)
                {
                    // This tag names the all-category method, even though any caller can reach
                    // this catch.
                    U62d.wV9("deleteAllItemsSystemCleanerTemp()|Inner Exception", ex.Message);
                }

                // True means only that the path passed CanDeleteTempFile; callers that pass
                // returnFileTup false learn whether the file was removed from deletedFiles.
                return true;
            }
            catch (Exception ex)
            {
                // This outer catch handles failures before the inner try. For example, a null
                // FileInfoObj makes FullName throw NullReferenceException, and CanDeleteTempFile
                // itself may throw; both cases return false.
                U62d.wV9("DeleteFileSystemCleanTemp()|Exception", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Deletes the scanned Windows junk items of every category in KTg and writes the items
        /// still present to N6jZ. The abort flag is polled only between categories, so once a
        /// category starts, all of its items are processed.
        /// </summary>
        private void DeleteAllItemsSystemCleanerWin(string cat)
        {
            try
            {
                mT7.fTp objKIony = new mT7.fTp();
                // KTg is read directly, so this run enumerates and deletes from the scan results
                // as they are at this moment. A null KTg makes the copy below throw, and the outer
                // catch handles it.
                Dictionary<string, List<CleanerItems.JunkItem>> categoryWiseScanItems = JunkScan.JunkScanner.KTg;

                // N6jZ is a copy, so entries can be removed and replaced while
                // categoryWiseScanItems is being enumerated without causing an
                // InvalidOperationException.
                N6jZ = new Dictionary<string, List<CleanerItems.JunkItem>>(categoryWiseScanItems);

                // This scanner instance is used only for the clipboard and DNS cache actions in
                // the switch.
                JunkScan.JunkScanner objWinscan = new JunkScan.JunkScanner();

                foreach (KeyValuePair<string, List<CleanerItems.JunkItem>> categoryScans in categoryWiseScanItems)
                {
                    if (cqVA.pqVB.xqWJ) { break; }

                    bool keepKeyBoolean = false;
                    string categoryName = categoryScans.Key;

                    // The category names are matched exactly, and case matters; any other name
                    // goes straight to item-by-item deletion.
                    switch (categoryName)
                    {
                        case "Clipboard":
                            // Clipboard is cleared by a single call instead of per item. Its key
                            // is removed from N6jZ, so no leftover entry remains, and continue
                            // skips the item loop and the vqtD count.
                            objWinscan.DeleteClipboardText();
                            N6jZ.Remove(categoryScans.Key);
                            continue;
                        case "Network Passwords":
                            // For Network Passwords, keepKeyBoolean also removes a
                            // HKEY_CURRENT_USER or HKEY_USERS key once it has no subkeys or values
                            // left.
                            keepKeyBoolean = true;
                            break;
                        case "DNS Cache":
                            // The DNS cache is handled like Clipboard: one call, the key is
                            // dropped from N6jZ, and the item loop is skipped.
                            objWinscan.CleanDNSCache();
                            N6jZ.Remove(categoryScans.Key);
                            continue;
                    }

                    List<CleanerItems.JunkItem> scanItems = null;
                    // FiletupListtqgo collects only the items whose deletion finished without an
                    // exception; it is subtracted from the scanned list at the end of the
                    // category.
                    List<CleanerItems.JunkItem> FiletupListtqgo = new List<CleanerItems.JunkItem>();

                    int index = 0;

                    categoryWiseScanItems.TryGetValue(categoryScans.Key, out scanItems);

                    if (scanItems != null)
                    {
                        foreach (var FileInfoObj in scanItems)
                        {
                            if (FileInfoObj != null)
                            {
                                try
                                {
                                    // Items that CanDeleteWindowsItem rejects skip the rest of this iteration,
                                    // including the vqtD increment, and stay among the leftovers.
                                    var deletionStatus = CanDeleteWindowsItem(FileInfoObj.FullPath);

                                    // The continue jumps over the vqtD increment below, so
                                    // rejected items are not counted.
                                    if (!deletionStatus)
                                    {
                                        continue;
                                    }

                                    // A FullPath that starts with "HKEY" is treated as a registry
                                    // value. A root other than the three handled below matches no
                                    // branch, so the item is not deleted, stays among the
                                    // leftovers and is still counted.
                                    if (FileInfoObj.FullPath.StartsWith("HKEY"))
                                    {

                                        if (FileInfoObj.FullPath.StartsWith("HKEY_LOCAL_MACHINE"))
                                        {
                                            // "HKEY_LOCAL_MACHINE" is 18 characters long, so
                                            // Substring(19) also drops the separator after it. For
                                            // example, "HKEY_LOCAL_MACHINE\Software\A!B" becomes
                                            // "Software\A!B" before TextBefore is applied with
                                            // '!'.
                                            int starting = "HKEY_LOCAL_MACHINE".Length;
                                            string fpath = FileInfoObj.FullPath.Substring(starting + 1);

                                            fpath = cqVA.pqVB.TextBefore(fpath, '!');

                                            // OpenSubKey opens the key writable and returns null
                                            // when the key does not exist, which leaves the item
                                            // among the leftovers. A SecurityException from it
                                            // propagates to the per-item catch and is logged
                                            // there.
                                            Microsoft.Win32.RegistryKey keyLocalMachineObj = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(fpath, true);

                                            if (keyLocalMachineObj != null)
                                            {
                                                try
                                                {
                                                    // The value name is the second '!'-separated segment
                                                    // of Name; for example, "Run!Helper" gives "Helper".
                                                    // A Name without '!' throws
                                                    // IndexOutOfRangeException, the empty catch swallows
                                                    // it, and the item stays.
                                                    string fileName = FileInfoObj.Name.Split('!')[1];
                                                    // DeleteValue throws ArgumentException when the
                                                    // value is missing, so a value already gone is not
                                                    // added to FiletupListtqgo and stays among the
                                                    // leftovers.
                                                    keyLocalMachineObj.DeleteValue(fileName);
                                                    FiletupListtqgo.Add(FileInfoObj);
                                                    fileName = null;
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            keyLocalMachineObj = null;
                                            fpath = null;
                                        }
                                        else if (FileInfoObj.FullPath.StartsWith("HKEY_CURRENT_USER"))
                                        {
                                            // "HKEY_CURRENT_USER" is 17 characters long, so
                                            // Substring(18) yields the subkey path relative to the
                                            // current-user root.
                                            int starting = "HKEY_CURRENT_USER".Length;
                                            string fpath = FileInfoObj.FullPath.Substring(starting + 1);

                                            fpath = cqVA.pqVB.TextBefore(fpath, '!');

                                            Microsoft.Win32.RegistryKey keyLocalMachineObj = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(fpath, true);

                                            if (keyLocalMachineObj != null)
                                            {
                                                // The Split here sits outside the inner try. A Name
                                                // without '!' therefore reaches the per-item catch
                                                // and is logged with the "Inner Exception" tag, and
                                                // vqtD is still incremented.
                                                string fileName = FileInfoObj.Name.Split('!')[1];
                                                try
                                                {
                                                    keyLocalMachineObj.DeleteValue(fileName);
                                                    FiletupListtqgo.Add(FileInfoObj);
                                                }
                                                catch
                                                {
                                                }
                                            }

                                            // This check runs whether or not the value delete
                                            // succeeded. When the opened key has no subkeys and no
                                            // values, DeleteSubKey with false removes it without
                                            // throwing if it is already gone. Any exception is
                                            // swallowed.
                                            if (keepKeyBoolean)
                                            {
                                                try
                                                {
                                                    if (keyLocalMachineObj.GetSubKeyNames().Count() == 0 && keyLocalMachineObj.GetValueNames().Count() == 0)
                                                    {
                                                        Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(fpath, false);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }

                                            keyLocalMachineObj = null;
                                            fpath = null;
                                        }
                                        else if (FileInfoObj.FullPath.StartsWith("HKEY_USERS"))
                                        {
                                            // "HKEY_USERS" is 10 characters long, so Substring(11)
                                            // turns "HKEY_USERS\.DEFAULT\Software\X!V" into
                                            // ".DEFAULT\Software\X!V" before TextBefore is
                                            // applied.
                                            int starting = "HKEY_USERS".Length;
                                            string fpath = FileInfoObj.FullPath.Substring(starting + 1);

                                            fpath = cqVA.pqVB.TextBefore(fpath, '!');

                                            Microsoft.Win32.RegistryKey keyLocalMachineObj = Microsoft.Win32.Registry.Users.OpenSubKey(fpath, true);

                                            // One try covers both steps in this branch, so a
                                            // failed DeleteValue also skips the empty-key removal
                                            // for this item.
                                            try
                                            {
                                                if (keyLocalMachineObj != null)
                                                {
                                                    string fileName = FileInfoObj.Name.Split('!')[1];
                                                    keyLocalMachineObj.DeleteValue(fileName);
                                                    FiletupListtqgo.Add(FileInfoObj);
                                                }

                                                if (keepKeyBoolean)
                                                {
                                                    // The key is removed only when it has neither
                                                    // subkeys nor values after the value was deleted;
                                                    // DeleteSubKey with false does not throw if the key
                                                    // is already gone.
                                                    if (keyLocalMachineObj.GetSubKeyNames().Count() == 0 && keyLocalMachineObj.GetValueNames().Count() == 0)
                                                    {
                                                        Microsoft.Win32.Registry.Users.DeleteSubKey(fpath, false);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }

                                            keyLocalMachineObj = null;
                                            fpath = null;
                                        }

                                    }
                                    else
                                    {
                                        // File.Exists is tested first, so a directory path falls
                                        // to the Directory.Exists branch. A path that is neither
                                        // does nothing and stays among the leftovers.
                                        if (File.Exists(FileInfoObj.FullPath))
                                        {
                                            try
                                            {
                                                if (cqVA.pqVB.IsWindowsXPOrOlder())
                                                {
                                                    // On Windows XP or older, File.Delete is used
                                                    // directly; on later systems the path goes to
                                                    // PathDeleter.Delete. In both cases the item is
                                                    // recorded only if no exception is thrown.
                                                    File.Delete(FileInfoObj.FullPath);
                                                }
                                                else
                                                {
                                                    CleanerDeletion.PathDeleter.Delete(FileInfoObj.FullPath);
                                                }


                                                // Reached only after a delete that did not throw,
                                                // which puts the item on the removed list.
                                                FiletupListtqgo.Add(FileInfoObj);
                                            }
                                            catch
                                            {

                                            }
                                        }
                                        else if (Directory.Exists(FileInfoObj.FullPath))
                                        {
                                            try
                                            {
                                                if (cqVA.pqVB.IsWindowsXPOrOlder())
                                                {
                                                    // Directory.Delete without the recursive flag throws
                                                    // IOException on a non-empty directory; the empty
                                                    // catch swallows it, so such a directory stays among
                                                    // the leftovers.
                                                    Directory.Delete(FileInfoObj.FullPath);
                                                }
                                                else
                                                {
                                                    CleanerDeletion.PathDeleter.Delete(FileInfoObj.FullPath);
                                                }
                                                FiletupListtqgo.Add(FileInfoObj);
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Exceptions that no inner catch handles land here and are
                                    // logged, and the vqtD increment after this catch still runs.
                                    U62d.wV9("deleteAllItems_SC_Win()|Inner Exception", ex.Message);
                                }

                                // vqtD counts every non-null item that CanDeleteWindowsItem allowed, whether or
                                // not the delete worked.
                                cqVA.pqVB.vqtD++;
                            }
                        }


                    }

                    // The entry is replaced with the scanned items minus the removed ones. For
                    // example, 4 items with 1 rejected, 1 missing and 2 deleted leave 2 leftovers.
                    N6jZ.Remove(categoryScans.Key);
                    N6jZ.Add(categoryScans.Key, scanItems.Except(FiletupListtqgo).ToList());
                }

                // d6j6 is set after the category loop ends, whether it ran to completion or was
                // stopped by the abort flag.
                d6j6 = true;
                categoryWiseScanItems = null;

                objWinscan = null;
                objKIony = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("deleteAllItems_SC_Win()", ex.Message);
            }
        }

        /// <summary>
        /// Deletes the scanned Windows junk items of every category in KTg in the same way as
        /// DeleteAllItemsSystemCleanerWin, but also polls the abort flag before each item. This
        /// lets a cleanup stop partway through a category, with the unvisited items kept as
        /// leftovers.
        /// </summary>
        private void DeleteAllItemsSystemCleanerWinAll(string cat = "")
        {
            try
            {
                mT7.fTp objKIony = new mT7.fTp();
                Dictionary<string, List<CleanerItems.JunkItem>> categoryWiseScanItems = JunkScan.JunkScanner.KTg;

                // The copy lets the loop remove and replace keys in N6jZ while
                // categoryWiseScanItems is being enumerated.
                N6jZ = new Dictionary<string, List<CleanerItems.JunkItem>>(categoryWiseScanItems);

                JunkScan.JunkScanner objWinscan = new JunkScan.JunkScanner();

                foreach (KeyValuePair<string, List<CleanerItems.JunkItem>> categoryScans in categoryWiseScanItems)
                {
                    // The abort check before each category leaves the entries of all later
                    // categories as copied from KTg.
                    if (cqVA.pqVB.xqWJ) { break; }

                    bool keepKeyBoolean = false;
                    string categoryName = categoryScans.Key;

                    switch (categoryName)
                    {
                        // Clipboard and DNS Cache each take a single call, remove their key from
                        // N6jZ and skip item processing and the vqtD count.
                        case "Clipboard":
                            objWinscan.DeleteClipboardText();
                            N6jZ.Remove(categoryScans.Key);
                            continue;
                        case "Network Passwords":
                            // keepKeyBoolean enables removal of emptied HKEY_CURRENT_USER and
                            // HKEY_USERS keys for this category only.
                            keepKeyBoolean = true;
                            break;
                        case "DNS Cache":
                            objWinscan.CleanDNSCache();
                            N6jZ.Remove(categoryScans.Key);
                            continue;
                    }


                    List<CleanerItems.JunkItem> scanItems = null;
                    List<CleanerItems.JunkItem> FiletupListtqgo = new List<CleanerItems.JunkItem>();

                    int index = 0;

                    categoryWiseScanItems.TryGetValue(categoryScans.Key, out scanItems);
                    {
                        if (scanItems != null)
                        {
                            foreach (var FileInfoObj in scanItems)
                            {
                                // The per-item abort check breaks out of this category's item
                                // loop; the leftover update below then keeps every item not yet
                                // removed.
                                if (cqVA.pqVB.xqWJ) { break; }

                                index = index + 1;
                                if (FileInfoObj != null)
                                {
                                    try
                                    {
                                        var deletionStatus = CanDeleteWindowsItem(FileInfoObj.FullPath);

                                        if (!deletionStatus)
                                        {
                                            // A rejected item skips the vqtD increment and stays
                                            // among the leftovers.
                                            continue;
                                        }

                                        // Only the three roots below are handled; other "HKEY"
                                        // paths are counted but left in place.
                                        if (FileInfoObj.FullPath.StartsWith("HKEY"))
                                        {

                                            if (FileInfoObj.FullPath.StartsWith("HKEY_LOCAL_MACHINE"))
                                            {
                                                int starting = "HKEY_LOCAL_MACHINE".Length;
                                                // Substring drops the root name and the separator
                                                // after it, so the path that is opened is relative
                                                // to LocalMachine.
                                                string fpath = FileInfoObj.FullPath.Substring(starting + 1);

                                                fpath = cqVA.pqVB.TextBefore(fpath, '!');

                                                Microsoft.Win32.RegistryKey keyLocalMachineObj = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(fpath, true);

                                                if (keyLocalMachineObj != null)
                                                {
                                                    try
                                                    {
                                                        // The value name comes from the second '!'-separated
                                                        // part of Name; without a '!',
                                                        // IndexOutOfRangeException is swallowed by the empty
                                                        // catch here.
                                                        string fileName = FileInfoObj.Name.Split('!')[1];
                                                        keyLocalMachineObj.DeleteValue(fileName);
                                                        FiletupListtqgo.Add(FileInfoObj);
                                                        fileName = null;
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                keyLocalMachineObj = null;
                                                fpath = null;
                                            }
                                            else if (FileInfoObj.FullPath.StartsWith("HKEY_CURRENT_USER"))
                                            {
                                                int starting = "HKEY_CURRENT_USER".Length;
                                                string fpath = FileInfoObj.FullPath.Substring(starting + 1);

                                                fpath = cqVA.pqVB.TextBefore(fpath, '!');

                                                // A null result means the key is missing, which
                                                // skips the value delete and leaves the item among
                                                // the leftovers.
                                                Microsoft.Win32.RegistryKey keyLocalMachineObj = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(fpath, true);

                                                if (keyLocalMachineObj != null)
                                                {
                                                    // Because this Split is outside the inner try, a
                                                    // malformed Name is logged by the per-item catch
                                                    // instead of being swallowed.
                                                    string fileName = FileInfoObj.Name.Split('!')[1];
                                                    try
                                                    {
                                                        keyLocalMachineObj.DeleteValue(fileName);
                                                        FiletupListtqgo.Add(FileInfoObj);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                                // Runs after the value delete attempt regardless of
                                                // its outcome, and deletes the key only when it has
                                                // no subkeys and no values.
                                                if (keepKeyBoolean)
                                                {
                                                    try
                                                    {
                                                        if (keyLocalMachineObj.GetSubKeyNames().Count() == 0 && keyLocalMachineObj.GetValueNames().Count() == 0)
                                                        {
                                                            Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(fpath, false);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                                keyLocalMachineObj = null;
                                                fpath = null;
                                            }
                                            else if (FileInfoObj.FullPath.StartsWith("HKEY_USERS"))
                                            {
                                                int starting = "HKEY_USERS".Length;
                                                string fpath = FileInfoObj.FullPath.Substring(starting + 1);

                                                fpath = cqVA.pqVB.TextBefore(fpath, '!');

                                                Microsoft.Win32.RegistryKey keyLocalMachineObj = Microsoft.Win32.Registry.Users.OpenSubKey(fpath, true);

                                                // In the HKEY_USERS branch, a failed DeleteValue
                                                // skips the empty-key check because both share this
                                                // try.
                                                try
                                                {
                                                    if (keyLocalMachineObj != null)
                                                    {
                                                        string fileName = FileInfoObj.Name.Split('!')[1];
                                                        keyLocalMachineObj.DeleteValue(fileName);
                                                        FiletupListtqgo.Add(FileInfoObj);
                                                    }

                                                    if (keepKeyBoolean)
                                                    {
                                                        if (keyLocalMachineObj.GetSubKeyNames().Count() == 0 && keyLocalMachineObj.GetValueNames().Count() == 0)
                                                        {
                                                            Microsoft.Win32.Registry.Users.DeleteSubKey(fpath, false);
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }

                                                keyLocalMachineObj = null;
                                                fpath = null;
                                            }

                                        }
                                        else
                                        {
                                            // Files are checked before directories; a path that
                                            // matches neither is left as a leftover with no
                                            // attempt made.
                                            if (File.Exists(FileInfoObj.FullPath))
                                            {
                                                try
                                                {
                                                    if (cqVA.pqVB.IsWindowsXPOrOlder())
                                                    {
                                                        File.Delete(FileInfoObj.FullPath);
                                                    }
                                                    else
                                                    {
                                                        CleanerDeletion.PathDeleter.Delete(FileInfoObj.FullPath);
                                                    }


                                                    FiletupListtqgo.Add(FileInfoObj);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else if (Directory.Exists(FileInfoObj.FullPath))
                                            {
                                                try
                                                {
                                                    if (cqVA.pqVB.IsWindowsXPOrOlder())
                                                    {
                                                        // A non-recursive Directory.Delete fails on a
                                                        // non-empty directory, and the swallowed exception
                                                        // keeps the item among the leftovers.
                                                        Directory.Delete(FileInfoObj.FullPath);
                                                    }
                                                    else
                                                    {
                                                        CleanerDeletion.PathDeleter.Delete(FileInfoObj.FullPath);
                                                    }
                                                    FiletupListtqgo.Add(FileInfoObj);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        U62d.wV9("deleteAllItems_SC_Win()|Inner Exception", ex.Message);
                                    }

                                    // vqtD is incremented once per non-null item that CanDeleteWindowsItem
                                    // allowed.
                                    cqVA.pqVB.vqtD++;
                                }
                            }


                        }
                    }

                    // The key already exists in N6jZ from the copy, so it is removed before Add to
                    // avoid an ArgumentException.
                    N6jZ.Remove(categoryScans.Key);
                    N6jZ.Add(categoryScans.Key, scanItems.Except(FiletupListtqgo).ToList());
                }

                // d6j6 is set after the loop, including after an abort, but not when the outer
                // catch is taken.
                d6j6 = true;
                categoryWiseScanItems = null;

                objWinscan = null;
                objKIony = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("deleteAllItems_SC_Win()", ex.Message);
            }
        }

        /// <summary>
        /// deletes the scanned items of a single category
        /// </summary>
        private void DeleteAllItemsSystemCleanerWinCatWise(string cat)
        {
            try
            {
                // The incoming name is rewritten to the spelling used in the lookup below, so both
                // spellings reach the same category.
                if (cat == "Search Autocomplete")
                {
                    cat = "Search Auto Complete";
                }

                mT7.fTp objKIony = new mT7.fTp();
                // Unlike the all-category methods, this one checks KTg for null before copying it.
                Dictionary<string, List<CleanerItems.JunkItem>> categoryWiseScanItems = JunkScan.JunkScanner.KTg;

                // refreshCat decides the final N6jZ entry: leftovers computed from the scan, or an
                // empty list for categories cleared by a single call.
                bool refreshCat = true;
                if (categoryWiseScanItems != null)
                {
                    // Copying first keeps every other category's entry in N6jZ unchanged after
                    // this call.
                    N6jZ = new Dictionary<string, List<CleanerItems.JunkItem>>(categoryWiseScanItems);
                    JunkScan.JunkScanner objWinscan = new JunkScan.JunkScanner();

                    List<CleanerItems.JunkItem> scanItems;
                    // When cat is not a key, no deletion happens, but N6jZ is still replaced by a
                    // fresh copy and d6j6 is set.
                    if (categoryWiseScanItems.TryGetValue(cat, out scanItems))
                    {

                        bool keepKeyBoolean = false;

                        // These cases use break instead of continue, so the item loop below still
                        // runs for Clipboard and DNS Cache after their dedicated call.
                        switch (cat)
                        {
                            case "Clipboard":
                                objWinscan.DeleteClipboardText();
                                N6jZ.Remove(cat);
                                // refreshCat false makes the final entry for this category an
                                // empty list, whatever the item loop removed.
                                refreshCat = false;
                                break;
                            case "Network Passwords":
                                keepKeyBoolean = true;
                                break;
                            case "DNS Cache":
                                objWinscan.CleanDNSCache();
                                N6jZ.Remove(cat);
                                refreshCat = false;
                                break;
                        }

                        List<CleanerItems.JunkItem> FiletupListtqgo = new List<CleanerItems.JunkItem>();

                        int index = 0;

                        if (scanItems != null)
                        {
                            foreach (var FileInfoObj in scanItems)
                            {
                                // The per-item abort check stops this category's loop; the items
                                // not yet visited appear among the leftovers.
                                if (cqVA.pqVB.xqWJ) { break; }

                                index = index + 1;
                                if (FileInfoObj != null)
                                {
                                    try
                                    {
                                        var deletionStatus = CanDeleteWindowsItem(FileInfoObj.FullPath);

                                        // Rejected items skip the vqtD increment and remain in the
                                        // scanned list subtracted below.
                                        if (!deletionStatus)
                                        {
                                            continue;
                                        }

                                        if (FileInfoObj.FullPath.StartsWith("HKEY"))
                                        {

                                            if (FileInfoObj.FullPath.StartsWith("HKEY_LOCAL_MACHINE"))
                                            {
                                                int starting = "HKEY_LOCAL_MACHINE".Length;
                                                // The root name plus one separator character is cut
                                                // off, so the opened subkey path is relative to
                                                // LocalMachine.
                                                string fpath = FileInfoObj.FullPath.Substring(starting + 1);

                                                fpath = cqVA.pqVB.TextBefore(fpath, '!');

                                                Microsoft.Win32.RegistryKey keyLocalMachineObj = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(fpath, true);

                                                if (keyLocalMachineObj != null)
                                                {
                                                    try
                                                    {
                                                        // The value name is the second '!'-separated part of
                                                        // Name; a Name without '!' throws, the empty catch
                                                        // swallows it, and the item stays.
                                                        string fileName = FileInfoObj.Name.Split('!')[1];
                                                        keyLocalMachineObj.DeleteValue(fileName);
                                                        FiletupListtqgo.Add(FileInfoObj);
                                                        fileName = null;
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                keyLocalMachineObj = null;
                                                fpath = null;
                                            }
                                            else if (FileInfoObj.FullPath.StartsWith("HKEY_CURRENT_USER"))
                                            {
                                                int starting = "HKEY_CURRENT_USER".Length;
                                                string fpath = FileInfoObj.FullPath.Substring(starting + 1);

                                                fpath = cqVA.pqVB.TextBefore(fpath, '!');

                                                Microsoft.Win32.RegistryKey keyLocalMachineObj = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(fpath, true);

                                                if (keyLocalMachineObj != null)
                                                {
                                                    // The Split sits outside the inner try, so a
                                                    // malformed Name is logged by the per-item catch
                                                    // rather than silently skipped.
                                                    string fileName = FileInfoObj.Name.Split('!')[1];
                                                    try
                                                    {
                                                        keyLocalMachineObj.DeleteValue(fileName);
                                                        FiletupListtqgo.Add(FileInfoObj);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                                // For Network Passwords, the opened current-user key
                                                // is deleted once it holds no subkeys and no values;
                                                // any exception is swallowed.
                                                if (keepKeyBoolean)
                                                {
                                                    try
                                                    {
                                                        if (keyLocalMachineObj.GetSubKeyNames().Count() == 0 && keyLocalMachineObj.GetValueNames().Count() == 0)
                                                        {
                                                            Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(fpath, false);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                                keyLocalMachineObj = null;
                                                fpath = null;
                                            }
                                            else if (FileInfoObj.FullPath.StartsWith("HKEY_USERS"))
                                            {
                                                int starting = "HKEY_USERS".Length;
                                                // "HKEY_USERS" plus its separator is dropped,
                                                // leaving a path relative to the Users root.
                                                string fpath = FileInfoObj.FullPath.Substring(starting + 1);

                                                fpath = cqVA.pqVB.TextBefore(fpath, '!');

                                                Microsoft.Win32.RegistryKey keyLocalMachineObj = Microsoft.Win32.Registry.Users.OpenSubKey(fpath, true);

                                                try
                                                {
                                                    if (keyLocalMachineObj != null)
                                                    {
                                                        string fileName = FileInfoObj.Name.Split('!')[1];
                                                        keyLocalMachineObj.DeleteValue(fileName);
                                                        FiletupListtqgo.Add(FileInfoObj);
                                                    }

                                                    // This check shares the try with DeleteValue, so it
                                                    // runs only when the value delete did not throw.
                                                    if (keepKeyBoolean)
                                                    {
                                                        if (keyLocalMachineObj.GetSubKeyNames().Count() == 0 && keyLocalMachineObj.GetValueNames().Count() == 0)
                                                        {
                                                            Microsoft.Win32.Registry.Users.DeleteSubKey(fpath, false);
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }

                                                keyLocalMachineObj = null;
                                                fpath = null;
                                            }

                                        }
                                        else
                                        {
                                            // A file path goes to the file branch first; a
                                            // directory goes to the second branch; any other path
                                            // is left untouched.
                                            if (File.Exists(FileInfoObj.FullPath))
                                            {
                                                try
                                                {
                                                    if (cqVA.pqVB.IsWindowsXPOrOlder())
                                                    {
                                                        File.Delete(FileInfoObj.FullPath);
                                                    }
                                                    else
                                                    {
                                                        CleanerDeletion.PathDeleter.Delete(FileInfoObj.FullPath);
                                                    }


                                                    FiletupListtqgo.Add(FileInfoObj);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else if (Directory.Exists(FileInfoObj.FullPath))
                                            {
                                                try
                                                {
                                                    if (cqVA.pqVB.IsWindowsXPOrOlder())
                                                    {
                                                        // Non-recursive deletion fails on a non-empty
                                                        // directory; the exception is swallowed and the item
                                                        // stays among the leftovers.
                                                        Directory.Delete(FileInfoObj.FullPath);
                                                    }
                                                    else
                                                    {
                                                        CleanerDeletion.PathDeleter.Delete(FileInfoObj.FullPath);
                                                    }
                                                    FiletupListtqgo.Add(FileInfoObj);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        U62d.wV9("deleteAllItems_SC_Win()|Inner Exception", ex.Message);
                                    }

                                    // vqtD counts each non-null item that CanDeleteWindowsItem
                                    // allowed, including items whose delete failed or that no
                                    // branch handled.
                                    cqVA.pqVB.vqtD++;
                                }
                            }


                        }

                        // The key for cat is already in N6jZ from the copy, so it is removed
                        // before one of the two Add calls below.
                        N6jZ.Remove(cat);
                        if (refreshCat)
                        {
                            // The leftovers are the scanned items minus those removed in this
                            // call. For example, 3 items with 1 failed delete leave 1 leftover.
                            N6jZ.Add(cat, scanItems.Except(FiletupListtqgo).ToList());
                        }
                        else
                        {
                            // Clipboard and DNS Cache get an empty list here, whereas the
                            // all-category methods drop their key from N6jZ entirely.
                            N6jZ.Add(cat, new List<CleanerItems.JunkItem>());
                        }

                    }

                    // d6j6 is set only on this path, where KTg was not null, whether or not cat
                    // was found.
                    d6j6 = true;
                    objWinscan = null;
                    objKIony = null;
                    categoryWiseScanItems = null;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("deleteAllItems_SC_Win()", ex.Message);
            }
        }

        /// <summary>
        /// stops the running cleanup
        /// </summary>
        private void btnAbortCleaning_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting the flag does not interrupt a delete already in progress; each loop sees
                // it at its next check. The Win method without the All suffix checks only between
                // categories, so it finishes its current category first. This handler does not
                // reset the flag.
                cqVA.pqVB.xqWJ = true;
                // The button type and the action are passed as enum names converted with ToString,
                // followed by two flags and five empty strings.
                b6Bl(pee.pex.eUTM_BTN_TYPE.btnAbortCleaning.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
            }
            catch (Exception ex)
            {
                // Any exception from setting the flag or from the b6Bl call is logged here, so the
                // click handler never throws.
                U62d.wV9("btnAbortCleaning_Click() ", ex.Message);
            }
        }
        #endregion

    }
}
