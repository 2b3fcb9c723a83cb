/*
 * Deletes cleaner items one category at a time and keeps the form's maps of remaining items in
 * step with what was actually removed. GayY passes one file category from wS2.LGa through Mayd and
 * stores the files still left in sauS. rayh, Kayj and zayb walk the dlDL lists of qye.Lf8,
 * removing registry values, files and directories, and store what is left in Nauk. The loops poll
 * hlSZ.hlen, which nayq sets, and bump hlSZ.zlPP per handled item; a pass that reaches its end
 * sets iaul. fayV starts update work on a BackgroundWorker whose DoWork and completion go to GayT
 * and Jayz.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Forms = System.Windows.Forms;
using System.Reflection;
using Path = System.IO.Path;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Windows.Shapes;
using Microsoft.VisualBasic.FileIO;
using System.IO.Compression;
using Xceed.Zip;
using Xceed.FileSystem;
using ScanDLL;
using Newtonsoft.Json;
using Microsoft.Win32;
using Nyr;
using System.Linq;
using ufc;
using bObj;
using qvm;
using ISH;
using EUU;
using Srg;
using FRa;
using yG0;
using SiN;
using CFn;
using HlIH;
using Spn;
using rDm;
using Zkm;
using ztembedded;
using TeP;
using tj1;
using VlSF;
using USi;
using flD7;


namespace Zenvobex
{
    public partial class Lard : Window
    {
        /// <summary>
        /// Cleans the single file category named av. It fetches a fresh category map from
        /// wS2.LGa(false), sends each file of that category through Mayd, and stores the files
        /// still present in sauS under the same key. A name that is not in the map deletes nothing,
        /// but sauS is still replaced by the fresh copy and iaul is still set.
        /// </summary>
        void GayY(string av)
        {
            try
            {

                wS2 wtool = new wS2();
                bool isClnDownloads = false;
                // sauS gets its own dictionary so the entry for av can be swapped below without
                // touching dic; the FileInfo lists are shared between both maps until that swap.
                Dictionary<string, List<FileInfo>> dic = wtool.LGa(false);
                sauS = new Dictionary<string, List<FileInfo>>(dic);

                List<FileInfo> fList;
                bool autoTemp = dic.TryGetValue(av, out fList);


                if (autoTemp == true)
                {

                    // Only the "Temporary Files" category leads to the extra wtool.IGm() call
                    // after the loop; the flag stays false when av is not a key of the map.
                    if (av == "Temporary Files")
                        isClnDownloads = true;
                    else
                        isClnDownloads = false;

                    // Reset on each call because Mayd appends every file it deletes or hands to
                    // oR6.BRK, and the leftover list below is fList minus Oaui.
                    Oaui = new List<FileInfo>();

                    if (fList != null)
                    {
                        try
                        {
                            int j = 0;
                            // The prefix passed to Mayd is what JfM.h1p returns for CSIDL_SYSTEM;
                            // files whose full name starts with it get the JfM.M1k / JfM.e1S pair
                            // around their deletion.
                            string userProfileDir = JfM.h1p(JfM.CSIDL.CSIDL_SYSTEM);

                            foreach (var fItem in fList)
                            {

                                if (fItem != null)
                                {
                                    j++;

                                    // Checked before each non-null file, so once nayq sets
                                    // hlSZ.hlen the file in progress finishes and every later file
                                    // stays in fList and therefore in the leftover entry.
                                    if (hlSZ.hlen == true)
                                    {
                                        break;
                                    }
                                    // The bool result is not read here; success is taken from Oaui
                                    // instead, which Mayd fills only when the delete step returned
                                    // without throwing.
                                    Mayd(fItem, userProfileDir);
                                }
                            }

                            // Remove must come first because Dictionary.Add throws
                            // ArgumentException on an existing key. FileInfo compares by
                            // reference, which works since Oaui holds the same instances as fList.
                            // Example: fList {a, b, c} with a and c deleted leaves sauS[av] = {b};
                            // Except also drops repeated references.
                            sauS.Remove(av);
                            sauS.Add(av, fList.Except(Oaui).ToList());
                        }
                        catch (Exception ex)
                        {
                            // Failures from JfM.h1p or the leftover step land here and are logged
                            // with the inner tag; the method still goes on to the IGm step and
                            // sets iaul.
                            nagS.xkT("deleteAllItemsSystemCleanerTemp_CatWise()|Inner Exception", ex.Message);
                        }

                    }

                }

                // Runs for "Temporary Files" even when the loop was stopped by hlSZ.hlen or ended
                // in the inner catch.
                if (isClnDownloads == true)
                {
                    wtool.IGm();

                }

                // Reached unless LGa or the dictionary copy threw; those go to the outer catch and
                // leave iaul as it was.
                iaul = true;
            }
            catch(Exception e)
            {
                nagS.xkT("deleteAllItemsSystemCleanerTemp_CatWise()", e.Message);
            }
        }
        /// <summary>
        /// Deletes one file and reports whether it got past the bayv check. It returns false when
        /// bayv rejects the path or an exception escapes, for example a null item making
        /// item.FullName throw. It returns true otherwise, even when the delete failed and the name
        /// only went into JfM.s19. With isClnDwnld true the file is not added to Oaui, so a caller
        /// that derives leftovers from Oaui keeps it listed.
        /// </summary>
        public bool Mayd(FileInfo item, string userProfileDir, bool isClnDwnld = false, bool doFocus = false)
        {
            try
            {

                // A path rejected by bayv is not deleted, not counted in hlSZ.zlPP and not added
                // to Oaui.
                bool chk = bayv(item.FullName);
                if (chk == false)
                {
                    return false;
                }

                try
                {
                    bool bFocus = false;
                    // String.StartsWith(string) is a culture-sensitive prefix test. bFocus keeps
                    // M1k's result so JfM.e1S runs only when M1k returned true.
                    if (item.FullName.StartsWith(userProfileDir))
                    {
                        bFocus = JfM.M1k();
                    }

                    try
                    {
                        // nlI2.wlIn() is asked for every file: exactly 1 deletes with
                        // FileInfo.Delete, any other value hands the full path to oR6.BRK.
                        if (nlI2.wlIn() == 1)
                        {
                            item.Delete();
                            if (!isClnDwnld)
                            {
                                // FileInfo.Delete does not throw for a file that is already gone,
                                // so such a file is still recorded in Oaui and drops out of the
                                // leftover list.
                                Oaui.Add(item);
                            }
                        }
                        else
                        {
                            oR6.BRK(item.FullName);
                            if (!isClnDwnld)
                            {
                                Oaui.Add(item);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A failed delete or BRK call is not logged; the file name is appended to
                        // JfM.s19 with a ';' after it, so two failures give "a.tmp;b.log;".
                        if (item != null)
                        {
                            JfM.s19 = JfM.s19 + item.Name + ";";
                        }
                    }

                    // Runs after the delete attempt whether it succeeded or failed, matching each
                    // M1k call that returned true.
                    if (bFocus)
                    {
                        JfM.e1S();
                    }

                    // Counts each file that passed bayv, deleted or not; it is skipped only when
                    // something earlier in this try threw, such as StartsWith given a null prefix.
                    hlSZ.zlPP = hlSZ.zlPP + 1;
                }
                catch(Exception e)
                {
                    nagS.xkT("deleteAllItemsSystemCleanerTemp()|Inner Exception", e.Message);
                }
                return true;
            }
            catch(Exception e)
            {
                nagS.xkT("DeleteFileSystemCleanTemp()|Exception", e.Message);
                return false;
            }
        }
        /// <summary>
        /// Cleans every category of qye.Lf8 in the dictionary's enumeration order. Clipboard and
        /// DNS Cache are each handled by one qye call and dropped from Nauk. Every other category
        /// has its items removed one by one, and its Nauk entry is replaced with the items that
        /// could not be removed. hlSZ.hlen is checked only before each category, so a category
        /// already started runs to its end.
        /// </summary>
        void rayh(string av)
        {

            try
            {
                JfM jNiche = new JfM();
                Dictionary<string, List<dlDL>> m_dic = qye.Lf8;
                // Nauk is a separate dictionary so entries can be removed and re-added while m_dic
                // is enumerated; changing m_dic inside the foreach would make the next step throw
                // InvalidOperationException.
                Nauk = new Dictionary<string, List<dlDL>>(m_dic);

                qye rgsy = new qye();

                foreach (KeyValuePair<string, List<dlDL>> kvpItem in m_dic)
                {
                    if (hlSZ.hlen == true)
                    {
                        break;
                    }
                    bool isRegFile = false;
                    switch (kvpItem.Key)
                    {
                        // Handled as a whole by qye.xyQ. The item list is not walked, and the key
                        // disappears from Nauk instead of getting a leftover list.
                        case "Clipboard":
                            rgsy.xyQ();
                            Nauk.Remove(kvpItem.Key);
                            continue;

                        // Only this category turns on the empty-key cleanup in the
                        // HKEY_CURRENT_USER and HKEY_USERS branches.
                        case "Network Passwords":
                            isRegFile = true;
                            break;

                        // Handled as a whole by qye.Fyb, the same way as Clipboard: no item loop
                        // and no Nauk entry afterwards.
                        case "DNS Cache":
                            rgsy.Fyb();
                            Nauk.Remove(kvpItem.Key);
                            continue;
                        default:
                            break;
                    }

                    List<dlDL> m_list = null;
                    List<dlDL> delList = new List<dlDL>();
                    int j = 0;
                    // The key comes from the enumeration, so the lookup finds it. A null list
                    // skips the item loop, but m_list.Except then throws ArgumentNullException,
                    // which ends the whole pass in the outer catch without setting iaul.
                    var success = m_dic.TryGetValue(kvpItem.Key, out m_list);
                    if (m_list != null)
                    {
                        foreach (var char2 in m_list)
                        {
                            if (char2 != null)
                            {
                                try
                                {
                                    // The continue inside the try also skips the hlSZ.zlPP
                                    // increment, so items vetoed by iayX are not counted.
                                    bool chk = iayX(char2.FullPath);
                                    if (chk == false)
                                    {
                                        continue;
                                    }
                                    // Paths starting with HKEY are handled as registry values, and
                                    // the rest as filesystem paths. An HKEY root other than the
                                    // three below matches no branch, so nothing is removed, yet
                                    // the item is still counted.
                                    if (char2.FullPath.StartsWith(@"HKEY"))
                                    {

                                        if (char2.FullPath.StartsWith(@"HKEY_LOCAL_MACHINE"))
                                        {
                                            // Strips the root and the separator after it.
                                            // "HKEY_LOCAL_MACHINE" is 18 characters, so
                                            // Substring(19) turns
                                            // "HKEY_LOCAL_MACHINE\SOFTWARE\X!V" into
                                            // "SOFTWARE\X!V", which then goes through hlSZ.SlSO
                                            // with '!'.
                                            var parentLen = "HKEY_LOCAL_MACHINE".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            // Opened writable. OpenSubKey returns null for a
                                            // missing key, which skips the item, while a
                                            // permission failure throws to the per-item catch and
                                            // is logged.
                                            RegistryKey regEdt = Registry.LocalMachine.OpenSubKey(keyValuePath, true);

                                            if (regEdt != null)
                                            {
                                                try
                                                {
                                                    // Split('!')[1] takes the text between the first and
                                                    // second '!': "a!Val" gives "Val" and "a!b!c" gives
                                                    // "b". A Name without '!' throws
                                                    // IndexOutOfRangeException, and a missing value
                                                    // makes DeleteValue throw ArgumentException; both
                                                    // are swallowed, and only a deleted value enters
                                                    // delList.
                                                    var regName = char2.Name.Split('!')[1];
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }
                                                catch { }
                                            }
                                        }

                                        else if (char2.FullPath.StartsWith(@"HKEY_CURRENT_USER"))
                                        {
                                            // Same offset rule: "HKEY_CURRENT_USER" is 17
                                            // characters, so the relative path starts at index 18.
                                            var parentLen = "HKEY_CURRENT_USER".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            RegistryKey regEdt = Registry.CurrentUser.OpenSubKey(keyValuePath, true);
                                            if (regEdt != null)
                                            {
                                                // Here the Split is outside the inner try, so a Name
                                                // without '!' is logged by the per-item catch and
                                                // the empty-key step below is skipped.
                                                var regName = char2.Name.Split('!')[1];
                                                try
                                                {
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }
                                                catch { }
                                            }

                                            // For Network Passwords the key is deleted once it has
                                            // no subkeys and no values left. The two read-only
                                            // OpenSubKey calls return null for a key already gone,
                                            // and the resulting exception is swallowed.
                                            // DeleteSubKey refuses a key with children, which is
                                            // why the counts are checked first.
                                            if (isRegFile)
                                            {
                                                try
                                                {
                                                    if (Registry.CurrentUser.OpenSubKey(keyValuePath).GetSubKeyNames().Count() == 0
                                                        && Registry.CurrentUser.OpenSubKey(keyValuePath).GetValueNames().Count() == 0)
                                                    {
                                                        Registry.CurrentUser.DeleteSubKey(keyValuePath);
                                                    }
                                                }
                                                catch { }
                                            }
                                        }

                                        else if (char2.FullPath.StartsWith(@"HKEY_USERS"))
                                        {
                                            // "HKEY_USERS" is 10 characters, so the relative path
                                            // starts at index 11.
                                            var parentLen = "HKEY_USERS".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            RegistryKey regEdt = Microsoft.Win32.Registry.Users.OpenSubKey(keyValuePath, true);

                                            try
                                            {
                                                if (regEdt != null)
                                                {
                                                    var regName = char2.Name.Split('!')[1];
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }

                                                if (isRegFile)
                                                {
                                                    if (regEdt.GetSubKeyNames().Count() == 0
                                                        && regEdt.GetValueNames().Count() == 0)
                                                    {
                                                        Registry.CurrentUser.DeleteSubKey(keyValuePath);
                                                    }
                                                }
                                            }
                                            catch { }

                                        }
                                    }

                                    else
                                    {

                                        // Files are tried before directories; a path that is
                                        // neither is left in the leftover list without any error.
                                        if (File.Exists(char2.FullPath))
                                        {
                                            try
                                            {
                                                if (nlI2.wlIn() == 1)
                                                {
                                                    File.Delete(char2.FullPath);
                                                }
                                                else
                                                {
                                                    oR6.BRK(char2.FullPath);
                                                }
                                                // Reached only when the chosen call returned
                                                // normally, whichever of the two it was.
                                                delList.Add(char2);
                                            }
                                            catch { }
                                        }
                                        else if (Directory.Exists(char2.FullPath))
                                        {
                                            try
                                            {
                                                if (nlI2.wlIn() == 1)
                                                {
                                                    // Directory.Delete without the recursive flag throws
                                                    // IOException for a non-empty directory; the empty
                                                    // catch then keeps the item out of delList.
                                                    Directory.Delete(char2.FullPath);
                                                }
                                                else
                                                {
                                                    oR6.BRK(char2.FullPath);
                                                }
                                                delList.Add(char2);
                                            }
                                            catch { }
                                        }

                                    }

                                }
                                catch(Exception e)
                                {
                                    // Per-item failures, such as a SecurityException from
                                    // OpenSubKey or the Split above, are logged, and the loop
                                    // moves to the next item.
                                    nagS.xkT("deleteAllItems_SC_Win()|Inner Exception", e.Message);
                                }

                                // Advances once for each non-null item that passed iayX, whether
                                // or not anything was removed.
                                hlSZ.zlPP = hlSZ.zlPP + 1;

                            }
                        }
                    }
                    // Example: m_list {A, B, C} with B removed stores {A, C}. Except uses dlDL's
                    // default equality and also drops duplicates. Categories never reached because
                    // of a stop request keep the list copied at the start.
                    Nauk.Remove(kvpItem.Key);
                    Nauk.Add(kvpItem.Key, m_list.Except(delList).ToList());
                }

                // Reached after the loop ends normally or through the hlSZ.hlen break.
                iaul = true;

            }
            catch(Exception e)
            {
                nagS.xkT("deleteAllItems_SC_Win()", e.Message);
            }
        }
        /// <summary>
        /// Runs the same all-category pass over qye.Lf8 as rayh. The difference is that hlSZ.hlen
        /// is also checked before each item, so a stop request takes effect inside a category and
        /// the items not yet visited stay in that category's leftover list.
        /// </summary>
        void Kayj(string chaName="")
        {
            try
            {
                JfM jNiche = new JfM();
                Dictionary<string, List<dlDL>> m_dic = qye.Lf8;

                // A separate copy, so Nauk can be edited while m_dic is being enumerated without
                // invalidating the enumerator.
                Nauk = new Dictionary<string, List<dlDL>>(m_dic);

                qye rgsy = new qye();

                foreach (KeyValuePair<string, List<dlDL>> kvpItem in m_dic)
                {
                    if (hlSZ.hlen == true)
                    {
                        break;
                    }
                    bool isRegFile = false;
                    switch (kvpItem.Key)
                    {

                        // Clipboard and DNS Cache skip the item loop through continue and leave
                        // Nauk without their key.
                        case "Clipboard":
                            rgsy.xyQ();
                            Nauk.Remove(kvpItem.Key);
                            continue;

                        case "Network Passwords":
                            isRegFile = true;
                            break;

                        case "DNS Cache":
                            rgsy.Fyb();
                            Nauk.Remove(kvpItem.Key);
                            continue;
                        default:
                            break;
                    }

                    List<dlDL> m_list = null;
                    List<dlDL> delList = new List<dlDL>();
                    int j = 0;
                    var success = m_dic.TryGetValue(kvpItem.Key, out m_list);
                    if (m_list != null)
                    {
                        foreach (var char2 in m_list)
                        {
                            // The per-item stop check: the break leaves this category's loop, and
                            // the leftover list is still written below before the outer check ends
                            // the pass.
                            if (hlSZ.hlen == true)
                            {
                                break;
                            }
                            j = j + 1;
                            if (char2 != null)
                            {

                                try
                                {
                                    // A vetoed path skips both the removal and the zlPP increment.
                                    bool chk = iayX(char2.FullPath);
                                    if (chk == false)
                                    {
                                        continue;
                                    }

                                    if (char2.FullPath.StartsWith(@"HKEY"))
                                    {

                                        if (char2.FullPath.StartsWith(@"HKEY_LOCAL_MACHINE"))
                                        {
                                            // 18 characters plus one separator, so the path opened
                                            // under LocalMachine starts at index 19.
                                            var parentLen = "HKEY_LOCAL_MACHINE".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            // Null for a missing key, which skips the item; an
                                            // access failure throws to the per-item catch.
                                            RegistryKey regEdt = Registry.LocalMachine.OpenSubKey(keyValuePath, true);
                                            if (regEdt != null)
                                            {
                                                try
                                                {
                                                    var regName = char2.Name.Split('!')[1];
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }
                                                catch { }
                                            }
                                        }

                                        else if (char2.FullPath.StartsWith(@"HKEY_CURRENT_USER"))
                                        {
                                            var parentLen = "HKEY_CURRENT_USER".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            RegistryKey regEdt = Registry.CurrentUser.OpenSubKey(keyValuePath, true);
                                            if (regEdt != null)
                                            {
                                                var regName = char2.Name.Split('!')[1];
                                                try
                                                {
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }
                                                catch { }
                                            }

                                            if (isRegFile)
                                            {
                                                try
                                                {
                                                    // Empty-key cleanup for Network Passwords only: both
                                                    // counts must be zero before DeleteSubKey, which
                                                    // cannot remove a key that still has children.
                                                    if (Registry.CurrentUser.OpenSubKey(keyValuePath).GetSubKeyNames().Count() == 0
                                                        && Registry.CurrentUser.OpenSubKey(keyValuePath).GetValueNames().Count() == 0)
                                                    {
                                                        Registry.CurrentUser.DeleteSubKey(keyValuePath);
                                                    }
                                                }
                                                catch { }
                                            }
                                        }

                                        else if (char2.FullPath.StartsWith(@"HKEY_USERS"))
                                        {
                                            var parentLen = "HKEY_USERS".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            // 10 characters plus the separator, so the key under
                                            // Registry.Users is read from index 11.
                                            RegistryKey regEdt = Microsoft.Win32.Registry.Users.OpenSubKey(keyValuePath, true);

                                            try
                                            {
                                                if (regEdt != null)
                                                {
                                                    var regName = char2.Name.Split('!')[1];
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }

                                                if (isRegFile)
                                                {
                                                    if (regEdt.GetSubKeyNames().Count() == 0
                                                        && regEdt.GetValueNames().Count() == 0)
                                                    {
                                                        Registry.CurrentUser.DeleteSubKey(keyValuePath);
                                                    }
                                                }
                                            }
                                            catch { }

                                        }
                                    }

                                    else
                                    {

                                        // A file that exists is removed before any directory test,
                                        // so a path is never treated as both.
                                        if (File.Exists(char2.FullPath))
                                        {
                                            try
                                            {
                                                if (nlI2.wlIn() == 1)
                                                {
                                                    File.Delete(char2.FullPath);
                                                }
                                                else
                                                {
                                                    oR6.BRK(char2.FullPath);
                                                }
                                                delList.Add(char2);
                                            }
                                            catch { }
                                        }
                                        else if (Directory.Exists(char2.FullPath))
                                        {
                                            try
                                            {
                                                if (nlI2.wlIn() == 1)
                                                {
                                                    // Non-recursive, so a directory that still has
                                                    // content throws, and the item is kept as a
                                                    // leftover.
                                                    Directory.Delete(char2.FullPath);
                                                }
                                                else
                                                {
                                                    oR6.BRK(char2.FullPath);
                                                }
                                                delList.Add(char2);
                                            }
                                            catch { }
                                        }

                                    }

                                }
                                catch(Exception e)
                                {
                                    nagS.xkT("deleteAllItems_SC_Win()|Inner Exception", e.Message);
                                }

                                hlSZ.zlPP = hlSZ.zlPP + 1;
                            }
                        }
                    }
                    // Leftovers replace the copied entry; Remove first, because Add throws on an
                    // existing key.
                    Nauk.Remove(kvpItem.Key);
                    Nauk.Add(kvpItem.Key, m_list.Except(delList).ToList());
                }

                iaul = true;

            }
            catch(Exception e)
            {
                nagS.xkT("deleteAllItems_SC_Win()", e.Message);
            }
        }
        /// <summary>
        /// Cleans only the qye.Lf8 category named av. If Lf8 is null it returns before touching
        /// Nauk or iaul. If av is not a key, Nauk becomes a plain copy of Lf8 and iaul is still
        /// set. Otherwise the category's items are removed as in the all-category passes, with a
        /// stop check before each item.
        /// </summary>
        void zayb(string av)
        {
            try
            {
                // The display name "Search Autocomplete" is mapped to the key "Search Auto
                // Complete"; other names are looked up as given.
                if (av == "Search Autocomplete")
                {
                    av = "Search Auto Complete";
                }

                JfM jNiche = new JfM();
                Dictionary<string, List<dlDL>> m_dic = qye.Lf8;
                bool backup = true;
                if (m_dic == null)
                {
                    return;
                }
                Nauk = new Dictionary<string, List<dlDL>>(m_dic);

                qye rgsy = new qye();

                List<dlDL> m_list = null;
                var success = m_dic.TryGetValue(av, out m_list);
                if (success)
                {
                    bool isRegItem = false;

                    // Unlike rayh and Kayj, Clipboard and DNS Cache do not skip the item loop
                    // here: after the qye call their listed items are still processed, and
                    // backup=false then stores an empty list instead of leftovers.
                    switch (av)
                    {
                        case "Clipboard":
                            rgsy.xyQ();
                            Nauk.Remove(av);
                            backup = false;
                            break;

                        case "Network Passwords":
                            // Enables the empty-key cleanup for the HKEY_CURRENT_USER and
                            // HKEY_USERS branches, as in the all-category passes.
                            isRegItem = true;
                            break;

                        case "DNS Cache":
                            rgsy.Fyb();
                            Nauk.Remove(av);
                            backup = false;
                            break;

                        default:
                            break;
                    }

                    List<dlDL> delList = new List<dlDL>();
                    int j = 0;
                    if (m_list != null)
                    {
                        foreach (var char2 in m_list)
                        {
                            if (hlSZ.hlen == true)
                            {
                                break;
                            }
                            j = j + 1;

                            if (char2 != null)
                            {

                                try
                                {
                                    bool chk = iayX(char2.FullPath);
                                    if (chk == false)
                                    {
                                        continue;
                                    }

                                    if (char2.FullPath.StartsWith(@"HKEY"))
                                    {
                            
                                        if (char2.FullPath.StartsWith(@"HKEY_LOCAL_MACHINE"))
                                        {
                                            var parentLen = "HKEY_LOCAL_MACHINE".Length;
                                            // Same root stripping: "HKEY_LOCAL_MACHINE" is 18
                                            // characters, so the opened path starts at index 19.
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            RegistryKey regEdt = Registry.LocalMachine.OpenSubKey(keyValuePath, true);

                                            if (regEdt != null)
                                            {
                                                try
                                                {
                                                    var regName = char2.Name.Split('!')[1];
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }
                                                catch { }
                                            }
                                        }

                                        else if (char2.FullPath.StartsWith(@"HKEY_CURRENT_USER"))
                                        {
                                            var parentLen = "HKEY_CURRENT_USER".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            RegistryKey regEdt = Registry.CurrentUser.OpenSubKey(keyValuePath, true);
                                            if (regEdt != null)
                                            {
                                                var regName = char2.Name.Split('!')[1];
                                                try
                                                {
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }
                                                catch { }
                                            }

                                            if (isRegItem)
                                            {
                                                try
                                                {
                                                    if (Registry.CurrentUser.OpenSubKey(keyValuePath).GetSubKeyNames().Count() == 0
                                                        && Registry.CurrentUser.OpenSubKey(keyValuePath).GetValueNames().Count() == 0)
                                                    {
                                                        Registry.CurrentUser.DeleteSubKey(keyValuePath);
                                                    }
                                                }
                                                catch { }
                                            }
                                        }

                                        else if (char2.FullPath.StartsWith(@"HKEY_USERS"))
                                        {
                                            var parentLen = "HKEY_USERS".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            RegistryKey regEdt = Microsoft.Win32.Registry.Users.OpenSubKey(keyValuePath, true);

                                            try
                                            {
                                                if (regEdt != null)
                                                {
                                                    var regName = char2.Name.Split('!')[1];
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }

                                                if (isRegItem)
                                                {
                                                    if (regEdt.GetSubKeyNames().Count() == 0
                                                        && regEdt.GetValueNames().Count() == 0)
                                                    {
                                                        Registry.CurrentUser.DeleteSubKey(keyValuePath);
                                                    }
                                                }
                                            }
                                            catch { }

                                        }
                                    }

                                    else
                                    {

                                        if (File.Exists(char2.FullPath))
                                        {
                                            try
                                            {
                                                if (nlI2.wlIn() == 1)
                                                {
                                                    File.Delete(char2.FullPath);
                                                }
                                                else
                                                {
                                                    oR6.BRK(char2.FullPath);
                                                }
                                                delList.Add(char2);
                                            }
                                            catch { }
                                        }
                                        else if (Directory.Exists(char2.FullPath))
                                        {
                                            try
                                            {
                                                if (nlI2.wlIn() == 1)
                                                {
                                                    Directory.Delete(char2.FullPath);
                                                }
                                                else
                                                {
                                                    oR6.BRK(char2.FullPath);
                                                }
                                                delList.Add(char2);
                                            }
                                            catch { }
                                        }

                                    }

                                }
                                catch(Exception e)
                                {
                                    nagS.xkT("deleteAllItems_SC_Win()|Inner Exception", e.Message);
                                }
                                // Counts each non-null item that passed iayX, removed or not.
                                hlSZ.zlPP = hlSZ.zlPP + 1;
                            }
                        }
                    }
                    // Example: m_list {A, B} with A removed stores {B}; for Clipboard or DNS Cache
                    // an empty list is stored even if some deletions failed.
                    Nauk.Remove(av);
                    if (backup == true)
                    {
                        Nauk.Add(av, m_list.Except(delList).ToList());
                    }
                    else
                    {
                        Nauk.Add(av, new List<dlDL>());
                    }
                }
                // Set whether or not av matched a key.
                iaul = true;
            }
            catch(Exception e)
            {
                nagS.xkT("deleteAllItems_SC_Win()", e.Message);
            }
        }
        /// <summary>
        /// Abort-button handler. Setting hlSZ.hlen is what makes the cleaning loops stop at their
        /// next check, after which the button click is passed to ua1h.
        /// </summary>
        private void nayq(object sender, RoutedEventArgs e)
        {
            try
            {
                hlSZ.hlen = true;
                // ua1h gets the button and the action as enum names turned into strings.
                ua1h(rUw.eUTM_BTN_TYPE.btnAbortCleaning.ToString(), AppActions.BTN_Click.ToString());
            }
            catch (Exception ex)
            {
                nagS.xkT("btnAbortCleaning_Click() ", ex.Message);
            }
        }
        /// <summary>
        /// Copies hlSZ.UliX into Qa5r when that control exists; a null Qa5r is skipped silently.
        /// </summary>
        public void payA()
        {
            try
            {
                if(Qa5r != null)
                {
                    Qa5r.Text = hlSZ.UliX;
                }
            }
            catch (Exception e) { nagS.xkT("setControlsIfScanAborted()", e.Message); }
        }
        private void IayO()
        {

            try
            {
            }
            catch (Exception ex)
            {
                nagS.xkT("setDBVersionOnOverviewTab()", ex.Message);
            }
        }
        /// <summary>
        /// Starts update work in the background only when Rr9.CBj is 0 or Rr9.GBT is set, and only
        /// when no window titled "Database Update" is open. If one is open it is brought to the
        /// front and hlSZ.qlPA is cleared instead.
        /// </summary>
        void fayV()
        {
            try
            {
                if (Rr9.CBj == 0 || Rr9.GBT == true)
                {
                    bool canUpdate = false;
                    // The lambda sets canUpdate to true and then scans
                    // Application.Current.Windows; the title test is an exact, case-sensitive
                    // string comparison.
                    raxE(() =>
                    {
                        canUpdate = true;
                        foreach (Window item in Application.Current.Windows)
                        {
                            if (item.Title == "Database Update")
                            {
                                item.Activate();
                                canUpdate = false;
                                break;
                            }
                        }
                    });

                    if (canUpdate)
                    {
                        // GBT is cleared before the worker starts, so a second call while the work
                        // runs passes the first test only when CBj is 0.
                        Rr9.GBT = false;
                        raxE(() => { });
                        BackgroundWorker bw = new BackgroundWorker();
                        bw.WorkerReportsProgress = true;
                        // A new worker has no handlers yet, so these removals do nothing and each
                        // handler ends up attached exactly once.
                        bw.DoWork -= new DoWorkEventHandler(GayT);
                        bw.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(Jayz);
                        bw.DoWork += new DoWorkEventHandler(GayT);
                        bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Jayz);
                        // RunWorkerAsync returns at once; GayT runs on a thread-pool thread, and
                        // Jayz is raised when it ends.
                        bw.RunWorkerAsync();
                        raxE(() => { });
                    }
                    else
                    {
                        hlSZ.qlPA = false;
                    }

                }
            }
            catch (Exception ex)
            {
                nagS.xkT("downloadDBUpdates()", ex.Message);
            }
        }
        /// <summary>
        /// Mouse-button handler that runs ba9i first and then fayV.
        /// </summary>
        private void Wayt(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                ba9i();
                fayV();
            }
            catch (Exception ex)
            {
                nagS.xkT("LblDatabaseVersion_MouseDown()", ex.Message);
            }
        }
        /// <summary>
        /// DoWork handler. Exceptions from Wayk are caught and logged here, so
        /// RunWorkerCompletedEventArgs.Error stays null and Jayz runs the same way after a failure.
        /// </summary>
        private void GayT(object sender, DoWorkEventArgs e)
        {
            try
            {
                Wayk();
            }
            catch (Exception ex)
            {
                nagS.xkT("LblDatabaseVersion_MouseDown()", ex.Message);
            }
        }
        /// <summary>
        /// Completion handler: clears Rr9.GBT again and calls raxE with an empty action.
        /// </summary>
        private void Jayz(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Rr9.GBT = false;
                raxE(() => { });
            }
            catch (Exception ex)
            {
                nagS.xkT("LblDatabaseVersion_MouseDown()", ex.Message);
            }
        }
        /// <summary>
        /// Counts calls in the field Jaue, and only every 50th call (Jaue = 50, 100, 150, ...)
        /// reaches raxE. The count carries over between calls and is not reset here.
        /// </summary>
        public void Maf6(string av)
        {
            try
            {
                Jaue++;
                if (Jaue % 50 == 0)
                {
                    raxE(() =>
                    {
                    });
                }

            }
            catch (Exception ex)
            {
                // The log line joins the running method's name from MethodBase.GetCurrentMethod()
                // with the exception message.
                di2.ciu.IiH(string.Format("{0}|setODProgress|Error:{1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }

        }

    }
}
