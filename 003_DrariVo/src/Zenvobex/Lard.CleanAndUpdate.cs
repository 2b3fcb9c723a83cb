/*
 * Removes cleaner items category by category and keeps the maps of remaining items in line with
 * what was really deleted. GayY runs one file category from wS2.LGa through Mayd and writes the
 * survivors to sauS. rayh, Kayj and zayb go through the dlDL lists of qye.Lf8, removing registry
 * values, files and directories, and write what is left to Nauk. The loops read hlSZ.hlen, set by
 * nayq, to stop early and add to hlSZ.zlPP per item. fayV launches update work on a
 * BackgroundWorker wired to GayT and Jayz.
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
        /// Cleans the file category named av. A fresh map from wS2.LGa(false) is copied into sauS,
        /// each file of the category goes through Mayd, and sauS[av] is replaced with the files
        /// Mayd did not record in Oaui. When av is not in the map nothing is deleted, yet sauS is
        /// still reset and iaul still set.
        /// </summary>
        void GayY(string av)
        {
            try
            {

                wS2 wtool = new wS2();
                bool isClnDownloads = false;
                Dictionary<string, List<FileInfo>> dic = wtool.LGa(false);
                // A separate dictionary lets the av entry be swapped without changing dic; both
                // maps point at the same FileInfo lists until then.
                sauS = new Dictionary<string, List<FileInfo>>(dic);

                List<FileInfo> fList;
                bool autoTemp = dic.TryGetValue(av, out fList);


                if (autoTemp == true)
                {

                    // The "Temporary Files" category is the only one that triggers wtool.IGm()
                    // after the loop; an unknown av leaves the flag false.
                    if (av == "Temporary Files")
                        isClnDownloads = true;
                    else
                        isClnDownloads = false;

                    // Fresh for each call, because Mayd appends each file it removed, and the
                    // leftovers are computed as fList minus Oaui.
                    Oaui = new List<FileInfo>();

                    if (fList != null)
                    {
                        try
                        {
                            int j = 0;
                            // This prefix, from JfM.h1p for CSIDL_SYSTEM, decides in Mayd which
                            // files are wrapped in the JfM.M1k / JfM.e1S pair.
                            string userProfileDir = JfM.h1p(JfM.CSIDL.CSIDL_SYSTEM);

                            foreach (var fItem in fList)
                            {

                                if (fItem != null)
                                {
                                    j++;

                                    // Tested before each non-null file: after nayq sets hlSZ.hlen
                                    // the current file completes, and all later ones remain in the
                                    // leftover list.
                                    if (hlSZ.hlen == true)
                                    {
                                        break;
                                    }
                                    // Its return value is not used; what counts as removed is read
                                    // back from Oaui.
                                    Mayd(fItem, userProfileDir);
                                }
                            }

                            // Dictionary.Add rejects an existing key, hence the Remove first.
                            // FileInfo has reference equality and Oaui holds the same instances,
                            // so Except works: fList {a, b, c} with b removed leaves {a, c}.
                            // Repeated references collapse to one.
                            sauS.Remove(av);
                            sauS.Add(av, fList.Except(Oaui).ToList());
                            // Only drops the local reference; no shared state changes.
                            userProfileDir = null;
                        }
                        catch (Exception ex)
                        {
                            // Logged with the inner tag when JfM.h1p or the leftover step throws;
                            // the IGm step and iaul still follow.
                            nagS.xkT("deleteAllItemsSystemCleanerTemp_CatWise()|Inner Exception", ex.Message);
                        }
                    }

                    // Clears the local only; the list itself is still referenced from dic and the
                    // old sauS entries.
                    fList = null;

                }

                // Only the local reference goes; sauS holds its own copy of the map.
                dic = null;

                if (isClnDownloads == true)
                {
                    // Called for "Temporary Files" even when the loop stopped early through
                    // hlSZ.hlen or failed in the inner catch.
                    wtool.IGm();

                }

                // Skipped only when LGa or the dictionary copy threw into the outer catch.
                iaul = true;
                // Drops the local reference after IGm has run.
                wtool = null;
            }
            catch(Exception e)
            {
                nagS.xkT("deleteAllItemsSystemCleanerTemp_CatWise()", e.Message);
            }
        }
        /// <summary>
        /// Removes one file and reports whether it passed the bayv gate. The result is false when
        /// bayv rejects the path or an exception escapes, such as a null item failing at
        /// item.FullName. It is true otherwise, even if the delete threw and only the name was
        /// appended to JfM.s19. isClnDwnld true keeps the file out of Oaui, so callers using Oaui
        /// for leftovers keep listing it.
        /// </summary>
        public bool Mayd(FileInfo item, string userProfileDir, bool isClnDwnld = false, bool doFocus = false)
        {
            try
            {

                // A rejected path is neither deleted nor counted, and it is not added to Oaui.
                bool chk = bayv(item.FullName);
                if (chk == false)
                {
                    return false;
                }

                try
                {
                    bool bFocus = false;
                    // StartsWith(string) compares using the current culture. bFocus holds M1k's
                    // answer so JfM.e1S is called only when M1k returned true.
                    if (item.FullName.StartsWith(userProfileDir))
                    {
                        bFocus = JfM.M1k();
                    }

                    try
                    {
                        // nlI2.wlIn() is evaluated for every file: a value of 1 deletes through
                        // FileInfo.Delete, any other value passes the path to oR6.BRK.
                        if (nlI2.wlIn() == 1)
                        {
                            item.Delete();
                            if (!isClnDwnld)
                            {
                                // Added only after the call returned without throwing.
                                // FileInfo.Delete is silent for a file that no longer exists, so
                                // such a file also counts as removed.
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
                        // Failures are not logged; the name goes into JfM.s19 followed by ';', so
                        // failures on x.tmp and y.dat give "x.tmp;y.dat;".
                        if (item != null)
                        {
                            JfM.s19 = JfM.s19 + item.Name + ";";
                        }
                    }

                    // Runs whether the delete worked or not, closing every M1k that returned true.
                    if (bFocus)
                    {
                        JfM.e1S();
                    }

                    // Counts each file past bayv, including failed deletes; it is missed only if
                    // this try threw earlier, for example on a null prefix in StartsWith.
                    hlSZ.zlPP = hlSZ.zlPP + 1;
                }
                catch(Exception e)
                {
                    nagS.xkT("deleteAllItemsSystemCleanerTemp()|Inner Exception", e.Message);
                }
                // true means the file passed bayv and the attempt was made, not that the file is
                // gone; Oaui tells the two cases apart.
                return true;
            }
            catch(Exception e)
            {
                nagS.xkT("DeleteFileSystemCleanTemp()|Exception", e.Message);
                return false;
            }
        }
        /// <summary>
        /// Cleans all categories of qye.Lf8 in enumeration order. Clipboard and DNS Cache are each
        /// handled by one qye call and removed from Nauk. Other categories have their items removed
        /// one at a time and get a leftover list in Nauk. The stop flag is read only between
        /// categories, so a started category always runs to its end.
        /// </summary>
        void rayh(string av)
        {

            try
            {
                JfM jNiche = new JfM();
                Dictionary<string, List<dlDL>> m_dic = qye.Lf8;
                // Nauk is edited while m_dic is enumerated, which is why it is a separate
                // dictionary; changing m_dic in the loop would throw InvalidOperationException.
                Nauk = new Dictionary<string, List<dlDL>>(m_dic);

                qye rgsy = new qye();

                foreach (KeyValuePair<string, List<dlDL>> kvpItem in m_dic)
                {
                    // A stop request leaves all later categories with the lists copied into Nauk
                    // above.
                    if (hlSZ.hlen == true)
                    {
                        break;
                    }
                    bool isRegFile = false;
                    switch (kvpItem.Key)
                    {
                        // Handled by qye.xyQ alone; no item loop, and no key left in Nauk.
                        case "Clipboard":
                            rgsy.xyQ();
                            Nauk.Remove(kvpItem.Key);
                            continue;

                        // The only category that enables the empty-key cleanup in the
                        // HKEY_CURRENT_USER and HKEY_USERS branches.
                        case "Network Passwords":
                            isRegFile = true;
                            break;

                        // Handled by qye.Fyb alone, then dropped from Nauk like Clipboard.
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
                    // The key comes from the enumeration, so it is always found. A null value
                    // skips the item loop, but the Except call below then throws
                    // ArgumentNullException into the outer catch, ending the pass before iaul is
                    // set.
                    var success = m_dic.TryGetValue(kvpItem.Key, out m_list);
                    if (m_list != null)
                    {
                        foreach (var char2 in m_list)
                        {
                            if (char2 != null)
                            {
                                try
                                {
                                    // The continue inside the try also jumps over the zlPP
                                    // increment, so vetoed items are not counted.
                                    bool chk = iayX(char2.FullPath);
                                    if (chk == false)
                                    {
                                        continue;
                                    }
                                    // HKEY paths are handled as registry values, and all others as
                                    // files or directories. An HKEY root other than the three
                                    // handled below is not touched but is still counted.
                                    if (char2.FullPath.StartsWith(@"HKEY"))
                                    {

                                        if (char2.FullPath.StartsWith(@"HKEY_LOCAL_MACHINE"))
                                        {
                                            // "HKEY_LOCAL_MACHINE" has 18 characters, so
                                            // Substring(19) removes it and the separator after it:
                                            // "HKEY_LOCAL_MACHINE\SOFTWARE\Y!W" becomes
                                            // "SOFTWARE\Y!W" before hlSZ.SlSO processes it with
                                            // '!'.
                                            var parentLen = "HKEY_LOCAL_MACHINE".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            // Writable open. A missing key gives null and the item
                                            // is skipped; an access failure throws into the
                                            // per-item catch.
                                            RegistryKey regEdt = Registry.LocalMachine.OpenSubKey(keyValuePath, true);

                                            if (regEdt != null)
                                            {
                                                try
                                                {
                                                    // Takes the part after the first '!' up to any
                                                    // second one: "k!Val" gives "Val", "k!m!n" gives
                                                    // "m". No '!' gives IndexOutOfRangeException, and an
                                                    // absent value makes DeleteValue throw
                                                    // ArgumentException; both are swallowed, and only a
                                                    // removed value enters delList.
                                                    var regName = char2.Name.Split('!')[1];
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }
                                                catch { }
                                            }
                                        }

                                        else if (char2.FullPath.StartsWith(@"HKEY_CURRENT_USER"))
                                        {
                                            // "HKEY_CURRENT_USER" has 17 characters, so the
                                            // relative path begins at index 18.
                                            var parentLen = "HKEY_CURRENT_USER".Length;
                                            var keyValuePath = char2.FullPath.Substring(parentLen + 1);
                                            keyValuePath = hlSZ.SlSO(keyValuePath, '!');
                                            RegistryKey regEdt = Registry.CurrentUser.OpenSubKey(keyValuePath, true);
                                            if (regEdt != null)
                                            {
                                                // The Split sits outside the inner try here, so a
                                                // Name without '!' goes to the per-item catch and
                                                // also skips the empty-key step.
                                                var regName = char2.Name.Split('!')[1];
                                                try
                                                {
                                                    regEdt.DeleteValue(regName);
                                                    delList.Add(char2);
                                                }
                                                catch { }
                                            }

                                            // For Network Passwords the key is deleted once it
                                            // holds no subkeys and no values. Both read-only opens
                                            // return null for a key that is already gone, and the
                                            // exception that follows is swallowed. DeleteSubKey
                                            // cannot remove a key with children, hence the counts.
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
                                            // "HKEY_USERS" has 10 characters, so the relative path
                                            // begins at index 11.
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

                                        // A path that is neither file nor directory produces no
                                        // error and stays among the leftovers.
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
                                                // normally.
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
                                                    // Non-recursive: a directory that still has content
                                                    // throws IOException, and the empty catch keeps it
                                                    // out of delList.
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
                                    // Logs per-item failures such as a SecurityException from
                                    // OpenSubKey; the loop then continues.
                                    nagS.xkT("deleteAllItems_SC_Win()|Inner Exception", e.Message);
                                }

                                // One step per non-null item that passed iayX, whatever the
                                // outcome of the removal.
                                hlSZ.zlPP = hlSZ.zlPP + 1;

                            }
                        }
                    }
                    // Example: m_list {A, B, C} with A and C removed stores {B}. Except uses
                    // dlDL's default equality and removes duplicates. Remove precedes Add because
                    // Add would throw on the existing key.
                    Nauk.Remove(kvpItem.Key);
                    Nauk.Add(kvpItem.Key, m_list.Except(delList).ToList());
                }

                // Set after a normal finish or a stop request.
                iaul = true;

                // These assignments only drop local references; no shared state is changed.
                rgsy = null;
                jNiche = null;
                m_dic=null;
            }
            catch(Exception e)
            {
                nagS.xkT("deleteAllItems_SC_Win()", e.Message);
            }
        }
        /// <summary>
        /// The same all-category pass over qye.Lf8 as rayh, with one more check: hlSZ.hlen is also
        /// read before each item, so stopping takes effect inside a category, and the unvisited
        /// items stay in that category's leftover list.
        /// </summary>
        void Kayj(string chaName="")
        {
            try
            {
                JfM jNiche = new JfM();
                Dictionary<string, List<dlDL>> m_dic = qye.Lf8;

                // A copy of Lf8 so Nauk can be edited while m_dic is enumerated.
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

                        // Clipboard and DNS Cache jump to the next category through continue and
                        // leave no entry in Nauk.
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
                            // The per-item stop check: the inner loop breaks, the leftover list
                            // for this category is still stored, and the outer check then ends the
                            // pass.
                            if (hlSZ.hlen == true)
                            {
                                break;
                            }
                            j = j + 1;
                            if (char2 != null)
                            {

                                try
                                {
                                    // A vetoed path is neither removed nor counted.
                                    bool chk = iayX(char2.FullPath);
                                    if (chk == false)
                                    {
                                        continue;
                                    }

                                    if (char2.FullPath.StartsWith(@"HKEY"))
                                    {

                                        if (char2.FullPath.StartsWith(@"HKEY_LOCAL_MACHINE"))
                                        {
                                            // 18 characters plus the separator, so the path under
                                            // LocalMachine is read from index 19.
                                            var parentLen = "HKEY_LOCAL_MACHINE".Length;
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
                                            // 17 characters plus the separator, so the path under
                                            // CurrentUser starts at index 18.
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
                                                    // Only for Network Passwords: a key is removed once
                                                    // both counts are zero, because DeleteSubKey cannot
                                                    // delete a key that has children.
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
                                            // 10 characters plus the separator, so the path under
                                            // Registry.Users starts at index 11.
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
                                                    // Without the recursive flag, a directory that still
                                                    // has content throws and is kept as a leftover.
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
                    // The leftovers replace the copied entry; Remove runs first, because Add
                    // throws on a key that is already present.
                    Nauk.Remove(kvpItem.Key);
                    Nauk.Add(kvpItem.Key, m_list.Except(delList).ToList());
                }

                iaul = true;

                // Only drops the locals; Nauk and Lf8 keep their contents.
                rgsy = null;
                jNiche = null;
                m_dic = null;
            }
            catch(Exception e)
            {
                nagS.xkT("deleteAllItems_SC_Win()", e.Message);
            }
        }
        /// <summary>
        /// Cleans only the qye.Lf8 category named av. A null Lf8 returns before Nauk or iaul are
        /// touched. An av that is not a key leaves Nauk as a plain copy and still sets iaul.
        /// Otherwise the items are removed as in the all-category passes, with a stop check before
        /// each item.
        /// </summary>
        void zayb(string av)
        {
            try
            {
                // "Search Autocomplete" is rewritten to the key "Search Auto Complete"; every
                // other name is looked up unchanged.
                if (av == "Search Autocomplete")
                {
                    av = "Search Auto Complete";
                }

                JfM jNiche = new JfM();
                Dictionary<string, List<dlDL>> m_dic = qye.Lf8;
                bool backup = true;
                // A null map ends the call with Nauk and iaul left exactly as before.
                if (m_dic == null)
                {
                    return;
                }
                Nauk = new Dictionary<string, List<dlDL>>(m_dic);

                qye rgsy = new qye();

                List<dlDL> m_list = null;
                var success = m_dic.TryGetValue(av, out m_list);
                // A missing key skips all removal, but iaul is still set below.
                if (success)
                {
                    bool isRegItem = false;

                    // Here Clipboard and DNS Cache do not skip the item loop: after the qye call
                    // their listed items are still processed, and backup=false then makes the
                    // stored list empty.
                    switch (av)
                    {
                        case "Clipboard":
                            rgsy.xyQ();
                            Nauk.Remove(av);
                            backup = false;
                            break;

                        case "Network Passwords":
                            // Turns on the empty-key cleanup in the HKEY_CURRENT_USER and
                            // HKEY_USERS branches for this category.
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
                                            // "HKEY_LOCAL_MACHINE" is 18 characters, so the opened
                                            // path starts at index 19.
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
                                // Counts every non-null item that passed iayX, whatever happened
                                // to it.
                                hlSZ.zlPP = hlSZ.zlPP + 1;
                            }
                        }
                    }
                    // Example: m_list {A, B} with B removed stores {A}; for Clipboard or DNS Cache
                    // an empty list is stored even when some items failed.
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
                // Set whether or not av was found.
                iaul = true;
                rgsy = null;
                jNiche = null;
                m_dic = null;
            }
            catch(Exception e)
            {
                nagS.xkT("deleteAllItems_SC_Win()", e.Message);
            }
        }
        /// <summary>
        /// Abort-button handler: hlSZ.hlen is the flag the cleaning loops test, so they stop at
        /// their next check; the click is then passed to ua1h.
        /// </summary>
        private void nayq(object sender, RoutedEventArgs e)
        {
            try
            {
                hlSZ.hlen = true;
                // Button and action are passed to ua1h as enum names turned into strings.
                ua1h(rUw.eUTM_BTN_TYPE.btnAbortCleaning.ToString(), AppActions.BTN_Click.ToString());
            }
            catch (Exception ex)
            {
                nagS.xkT("btnAbortCleaning_Click() ", ex.Message);
            }
        }
        /// <summary>
        /// Writes hlSZ.UliX into Qa5r if that control exists; a null Qa5r is skipped without
        /// logging.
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
        /// Launches update work in the background when Rr9.CBj is 0 or Rr9.GBT is set, provided no
        /// "Database Update" window is open. An open one is activated instead, and hlSZ.qlPA is
        /// cleared.
        /// </summary>
        void fayV()
        {
            try
            {
                if (Rr9.CBj == 0 || Rr9.GBT == true)
                {
                    bool canUpdate = false;
                    // Sets canUpdate to true, then looks through Application.Current.Windows for
                    // an exact, case-sensitive title match.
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
                        // Clearing GBT first means that a repeat call while the work runs passes
                        // the first test only when CBj is 0.
                        Rr9.GBT = false;
                        raxE(() => { });
                        BackgroundWorker bw = new BackgroundWorker();
                        bw.WorkerReportsProgress = true;
                        // A new worker has no handlers, so the removals do nothing and each
                        // handler is attached exactly once.
                        bw.DoWork -= new DoWorkEventHandler(GayT);
                        bw.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(Jayz);
                        bw.DoWork += new DoWorkEventHandler(GayT);
                        bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Jayz);
                        // Returns immediately: GayT runs on a thread-pool thread, and Jayz is
                        // raised when it finishes.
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
        /// Mouse-button handler: ba9i runs first, then the same update check as fayV.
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
        /// DoWork handler. Wayk's exceptions are logged here, so RunWorkerCompletedEventArgs.Error
        /// stays null and Jayz behaves the same after a failure.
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
        /// Completion handler: clears Rr9.GBT and calls raxE with an empty action.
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
        /// Counts calls in the field Jaue; only the 50th, 100th, 150th call and so on reach raxE.
        /// The count lives across calls and is not reset here.
        /// </summary>
        public void Maf6(string av)
        {
            try
            {
                Jaue++;
                if (Jaue % 50 == 0)
                {
                    raxE(() => {
                    });
                }

            }
            catch (Exception ex)
            {
                // The log text combines the running method's name from
                // MethodBase.GetCurrentMethod() and the exception message.
                di2.ciu.IiH(string.Format("{0}|setODProgress|Error:{1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }

        }

    }
}
