/*
 * Part of ScanEngine that checks registry entries and files against signature tables and reports
 * each match. FindRegistryInDatabase parses one delimited database entry and checks that its key
 * exists under the local machine root. Where the entry names a value, or a value and its data, it
 * checks those as well. GetRegistryTree and GetRegistryValueTree walk a key's subkeys and values
 * recursively and report each one that OYj accepts. DoMyMd5ScanPath and DoMyMd5Scan look a file up
 * by content or signature code and then by a code made from its path, fill the caller's scan
 * record on a match, and can report a related package file through eYc. Every report follows the
 * same steps: skip what LqX already holds, call OYj with Hqb, raise the count through bdM and FdF,
 * advance tA6, call TAc, then add the item to LqX.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using static EUU.rUw;
namespace DrariVo.Core.Services.UtilityServices.Scanning
{
#region ScanEngine
    public partial class ScanEngine
    {
        #region Private Members
        /// <summary>
        /// Returns what kind of match one database entry produced. It returns None for a malformed
        /// entry, a root other than Registry.LocalMachine, a key that is not found, a duplicate, or
        /// value data that differs. It also returns None when only a key path is given, even though
        /// that key is still reported. It returns RegistryValue when the named value exists, and
        /// RegistryValueData when the value's data also matches.
        /// </summary>
        private eDetectedRegistryType FindRegistryInDatabase<T>(string registryItem, aEw.uEQ<T> pathSignature)
        {
            // Only the two value branches below change this, and the finally block leaves it
            // alone, so every exit returns None unless one of those branches ran to its end.
            eDetectedRegistryType detectedRegistryType = eDetectedRegistryType.None;
            String[] items = null;
            RegistryKey registryKey = null;
            string regFullPath = string.Empty;
            string regPath = string.Empty;
            string regKeyName = string.Empty;
            string regEntryCompare = string.Empty;
            string regEntryName = string.Empty;
            try
            {
                // Lower-casing first makes every part lower case, including the expected data that
                // is compared later. The pattern escapes ^ so the split is on the literal ^~^; for
                // example hklm^~^software\x^~^run gives three parts: full path, key path and value
                // name.
                items = Regex.Split(registryItem.ToLower(), "\\^~\\^");
                bool isRegValue = false;
                // The number of parts picks the entry's shape: 2 is a key only, 3 or 4 adds a
                // value name (a fourth part is not read), and 6 is a value-data entry. Any other
                // count leaves regFullPath empty, so the method returns None just below.
                if (items.Length == 4)
                {
                    regFullPath = items[0];
                    regPath = items[1];
                    regKeyName = items[2];
                }
                else if (items.Length == 3)
                {
                    regFullPath = items[0];
                    regPath = items[1];
                    regKeyName = items[2];
                }
                else if (items.Length == 2)
                {
                    regFullPath = items[0];
                    regPath = items[1];
                }
                else if (items.Length == 6)
                {
                    // A six-part entry counts only when it ends with ^~^1, and the suffix has no
                    // letters, so testing the raw string agrees with the lower-cased parts. Parts
                    // 3 and 4 hold the expected data and the entry name, and part 5 is that
                    // trailing 1. A six-part entry without the suffix leaves regFullPath empty and
                    // gives None.
                    if (registryItem.EndsWith("^~^1"))
                    {
                        isRegValue = true;
                        regFullPath = items[0];
                        regPath = items[1];
                        regKeyName = items[2];
                        regEntryCompare = items[3];
                        regEntryName = items[4];
                    }
                }
                if (string.IsNullOrEmpty(regFullPath))
                    return detectedRegistryType;
                // Key paths longer than 255 characters are rejected before any registry call is
                // made.
                if (regPath.Length > 255)
                    return detectedRegistryType;
                IntPtr pathFound = IntPtr.Zero;
                try
                {
                    // Only entries whose root Pqc.k5J resolves to Registry.LocalMachine go on. The
                    // lookup below then passes TlsJ.ulsC with regPath rather than the resolved
                    // key.
                    RegistryKey rootKey = this.Pqc.k5J(regFullPath);
                    if (rootKey != Registry.LocalMachine)
                        return detectedRegistryType;
                    rootKey = null;
                    // If this call throws, pathFound stays zero, so the error is only logged and the
                    // entry counts as not found.
                    klsd.Xlsh(TlsJ.ulsC, regPath, 0u, 257, out pathFound);
                }
                catch (Exception pathException)
                {
                    this.Pqc.g5Q(string.Format("cScanEngine|FindRegistryInDatabase()|exception:{0}", pathException.Message));
                }
                // A non-zero handle from Xlsh is the only sign that the key is present. If it
                // stays zero, nothing is reported and None is returned.
                if (pathFound != IntPtr.Zero)
                {
                #region do normal search indermine if path exists
                    // With no value name the entry names a key, so the key itself is the finding.
                    if (string.IsNullOrEmpty(regKeyName))
                    {
                    #region db registry path item
                        PN1.ENf registryItemDatum = new PN1.ENf();
                        registryItemDatum.KNN = regFullPath;
                        registryItemDatum.kNE = regPath;
                        registryItemDatum.qNC = regKeyName;
                        registryItemDatum.uN3 = eDbType.Registry;
                        registryItemDatum.CXD = eScanArea.Registry;
                        registryItemDatum.mNz = true;
                        string fileName;

                        // Contains on LqX stops the same item from being reported twice within the
                        // scan. Here a duplicate is simply passed over.
                        if (!this.LqX.Contains(registryItemDatum))
                        {
                            // Pqc.Uum works on the raw entry, not the lower-cased parts, and its
                            // result is the name that OYj and TAc receive.
                            fileName = this.Pqc.Uum(registryItem);
                            // qYz fills the datum from pathSignature.wEU(). If it sets hNH to
                            // Skipped, the item is dropped before OYj is asked.
                            this.qYz(pathSignature.wEU(), ref registryItemDatum);
                            if (registryItemDatum.hNH != eActionType.Skipped)
                            {
                                // OYj gets Hqb by ref along with the name and the datum, and only
                                // a true result reports the item. The count is raised through
                                // bdM(FdF() + 1), tA6 is advanced, TAc is called with the new tA6,
                                // and then the datum goes into LqX. TAc gets the datum by ref, so
                                // whatever it leaves there is what LqX stores.
                                if (this.OYj<string>(ref this.Hqb, fileName, registryItemDatum))
                                {
                                    this.bdM(this.FdF() + 1);
                                    this.tA6 = this.tA6 + 1;
                                    if (this.TAc != null)
                                        this.TAc.Invoke(this.tA6, ref registryItemDatum, fileName);
                                    this.LqX.Add(registryItemDatum);
                                }
                            }
                            registryItemDatum = null;
                            fileName = null;
                        }
                        #endregion

                    }
                    else
                    {
                    #region Full reg path db item
                        // AlsO is called with TlsJ.ulsC, the key path and the value name. A null
                        // or empty result reports nothing and leaves the return value at None.
                        string entryNameCompare = klsd.AlsO(TlsJ.ulsC, regPath, regKeyName);
                        // Entries that are not six-part data entries need only this non-empty
                        // result to count as a value match.
                        if (!string.IsNullOrEmpty(entryNameCompare) && !isRegValue)
                        {
                            PN1.ENf registryItemDatum = new PN1.ENf();
                            registryItemDatum.KNN = regFullPath;
                            registryItemDatum.kNE = regPath;
                            registryItemDatum.qNC = regKeyName;
                            registryItemDatum.uN3 = eDbType.Registry;
                            registryItemDatum.CXD = eScanArea.Registry;
                            registryItemDatum.mNz = true;
                            string fileName;
                            // A duplicate returns at once, so its result is None rather than
                            // RegistryValue.
                            if (this.LqX.Contains(registryItemDatum))
                            {
                                registryItemDatum = null;
                                return detectedRegistryType;
                            }
                            fileName = this.Pqc.Uum(registryItem);
                            this.qYz(pathSignature.wEU(), ref registryItemDatum);
                            if (registryItemDatum.hNH != eActionType.Skipped)
                            {
                                if (this.OYj<string>(ref this.Hqb, fileName, registryItemDatum))
                                {
                                    this.bdM(this.FdF() + 1);
                                    this.tA6 = this.tA6 + 1;
                                    if (this.TAc != null)
                                        this.TAc.Invoke(this.tA6, ref registryItemDatum, fileName);
                                    this.LqX.Add(registryItemDatum);
                                }
                            }
                            registryItemDatum = null;
                            // This is set whether the item was Skipped, rejected by OYj or
                            // reported, because finding the value alone decides the return.
                            detectedRegistryType = eDetectedRegistryType.RegistryValue;
                        }
                        else if (!string.IsNullOrEmpty(entryNameCompare) & isRegValue)
                        {
                            // The text from AlsO is lower-cased to match regEntryCompare, which
                            // came from the lower-cased entry. For example, data C:\App.exe
                            // becomes c:\app.exe and equals a part c:\app.exe, while any other
                            // text leaves the result at None.
                            string registryValueCompare = Convert.ToString(entryNameCompare).ToLower();
                            if (registryValueCompare.Equals(regEntryCompare))
                            {
                            #region db value item
                                PN1.ENf registryItemDatum = new PN1.ENf();
                                registryItemDatum.KNN = regFullPath;
                                registryItemDatum.kNE = regPath;
                                registryItemDatum.qNC = regKeyName;
                                // Data items also carry the expected data in uNh and the entry
                                // name in nNq, and use the RegistryValueData area instead of
                                // Registry, so they stay distinct in LqX from a plain value item
                                // for the same key.
                                registryItemDatum.uNh = regEntryCompare;
                                registryItemDatum.nNq = regEntryName;
                                registryItemDatum.uN3 = eDbType.Registry;
                                registryItemDatum.CXD = eScanArea.RegistryValueData;
                                registryItemDatum.mNz = true;
                                string fileName;
                                if (this.LqX.Contains(registryItemDatum))
                                {
                                    registryItemDatum = null;
                                    return detectedRegistryType;
                                }
                                fileName = this.Pqc.Uum(registryItem);
                                this.qYz(pathSignature.wEU(), ref registryItemDatum);
                                if (registryItemDatum.hNH != eActionType.Skipped)
                                {
                                    if (this.OYj<string>(ref this.Hqb, fileName, registryItemDatum))
                                    {
                                        this.bdM(this.FdF() + 1);
                                        this.tA6 = this.tA6 + 1;
                                        if (this.TAc != null)
                                            this.TAc.Invoke(this.tA6, ref registryItemDatum, fileName);
                                        this.LqX.Add(registryItemDatum);
                                    }
                                }
                                registryItemDatum = null;
                                detectedRegistryType = eDetectedRegistryType.RegistryValueData;
                                #endregion
                            }
                        }
                        #endregion

                    }
                #endregion

                }

            }
            catch (Exception registryInDatabaseException)
            {
                // If an exception is thrown before a branch sets the result, None is returned.
                this.Pqc.g5Q(string.Format("cScanEngine|FindRegistryInDatabase()|outer exception:{0}", registryInDatabaseException.Message));
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                    registryKey = null;
                }
                if (items != null)
                {
                    items = null;
                }
                regFullPath = null;
                regPath = null;
                regKeyName = null;
                regEntryCompare = null;
                regEntryName = null;
            }
            return detectedRegistryType;
        }
        #endregion
        #region Public Members



        #region RecursiveSearch

        /// <summary>
        /// Works only on a RegistrySecurity object held in a local variable. It adds an allow rule
        /// that gives the current user FullControl with ContainerInherit, removes the matching
        /// rule, then adds it again, so the object ends up holding that one rule.
        /// </summary>
        public void RegistrySecuritySettings()
        {
            var user = Environment.UserDomainName + "\\" + Environment.UserName;

            var regSec = new RegistrySecurity();
            var restrictiveRule = new RegistryAccessRule(user, RegistryRights.FullControl, InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
            regSec.AddAccessRule(restrictiveRule);

            restrictiveRule = new RegistryAccessRule(user, RegistryRights.FullControl, InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
            regSec.RemoveAccessRule(restrictiveRule);

            regSec.AddAccessRule(restrictiveRule);
        }

        /// <summary>
        /// Walks registryKey depth first: first its own values, then for each subkey a key item,
        /// that subkey's values, and a recursive call on the opened subkey. Each item copies
        /// ThreatLevel, tNM and Category from scanArea and sets mNz to false. The finally block
        /// closes registryKey, so this method owns the key it is given and the caller must not use
        /// it afterwards. registryKey is expected to be non-null.
        /// </summary>
        public void GetRegistryTree(RegistryKey registryKey, string regToCompare, ref PN1.ENf scanArea)
        {
            try
            {
                //Search for Values in Search Tree
                GetRegistryValueTree(registryKey, string.Empty, regToCompare, ref scanArea);

                //Search for Sub Keys in Search Tree
                string[] subKeyNames = registryKey.GetSubKeyNames();
                for (int i = 0; i < subKeyNames.Length; i++)
                {
                    string subKeyName = subKeyNames[i];
                    // Path.Combine joins with a backslash. For example, Name
                    // HKEY_CURRENT_USER\Software\Foo with subkey Bar gives
                    // HKEY_CURRENT_USER\Software\Foo\Bar.
                    string regSubFullPath = Path.Combine(registryKey.Name, subKeyName);
                    PN1.ENf registryItemDatum = new PN1.ENf();
                    registryItemDatum.uN3 = eDbType.Registry;
                    registryItemDatum.CXD = eScanArea.Registry;
                    // Splitting at the first backslash puts the root name in KNN and the rest in
                    // kNE; in the example that is HKEY_CURRENT_USER and Software\Foo\Bar. Unlike
                    // value items, key items keep their original case here.
                    registryItemDatum.KNN = regSubFullPath.Substring(0, regSubFullPath.IndexOf("\\"));
                    registryItemDatum.kNE = regSubFullPath.Substring(regSubFullPath.IndexOf("\\") + 1);
                    registryItemDatum.qNC = string.Empty;
                    registryItemDatum.mNz = false;
                    registryItemDatum.ThreatLevel = scanArea.ThreatLevel;
                    registryItemDatum.tNM = scanArea.tNM;
                    registryItemDatum.Category = scanArea.Category;

                    // An item already in LqX skips the whole subkey, including its values and the
                    // recursion into it.
                    if (this.LqX.Contains(registryItemDatum))
                    {
                        registryItemDatum = null;
                        continue;
                    }
                    // Here regToCompare, rather than a name derived from a database entry, is what
                    // OYj and TAc receive.
                    if (this.OYj<string>(ref this.Hqb, regToCompare, registryItemDatum))
                    {
                        this.bdM(this.FdF() + 1);
                        this.tA6 = this.tA6 + 1;
                        if (this.TAc != null)
                            this.TAc.Invoke(this.tA6, ref registryItemDatum, regToCompare);
                        this.LqX.Add(registryItemDatum);
                    }
                    // The values of this subkey are read here and again at the start of the
                    // recursive call below. The LqX check stops a value that was already added
                    // from being reported a second time.
                    GetRegistryValueTree(registryKey, subKeyName, regToCompare, ref scanArea);
                    registryItemDatum = null;
                    RegistryKey subRegistryKey = null;
                    try
                    {
                        // OpenSubKey with just a name opens the key read-only. A missing subkey
                        // gives null and a denied one throws; either way only that branch is
                        // skipped and the loop goes on.
                        subRegistryKey = registryKey.OpenSubKey(subKeyName);
                    }
                    catch (Exception openException)
                    {
                        this.Pqc.g5Q(string.Format("cScanEngine|GetRegistryTree({0})|error:{1}", regToCompare,
                            openException.Message));
                    }
                    // The recursive call closes subRegistryKey in its own finally block.
                    if (subRegistryKey != null)
                        GetRegistryTree(subRegistryKey, regToCompare, ref scanArea);
                }
            }
            catch (Exception exception)
            {
                // An error here stops the remaining subkeys of this key only. Any outer call
                // carries on with its own loop.
                this.Pqc.g5Q(string.Format("cScanEngine|GetRegistryTree({0})|error:{1}", regToCompare,
                    exception.Message));
            }
            finally
            {
                registryKey.Close();
            }
        }

        /// <summary>
        /// Reports each named value of registryKey, or of its child subKey when one is given, as an
        /// item whose path and value name are lower-cased. It uses the same LqX, OYj and TAc steps
        /// as the key items.
        /// </summary>
        public void GetRegistryValueTree(RegistryKey registryKey, string subKey, string regToCompare, ref PN1.ENf scanArea)
        {
            RegistryKey openedSubKey = null;
            try
            {
                if (!string.IsNullOrEmpty(subKey))
                    registryKey = openedSubKey = registryKey.OpenSubKey(subKey);
                // When the subkey is missing, OpenSubKey returns null and the method does nothing.
                if (registryKey != null)
                {
                    //Search for Sub Key Values in Search Tree
                    string[] regValueNames = registryKey.GetValueNames();
                    for (int j = 0; j < regValueNames.Length; j++)
                    {
                        string subValueName = regValueNames[j];

                        // The unnamed default value comes back with an empty name and is skipped.
                        if (string.IsNullOrEmpty(subValueName))
                            continue;

                        // The key name is lower-cased before the split. For example,
                        // HKEY_LOCAL_MACHINE\Software\X gives KNN hkey_local_machine and kNE
                        // software\x.
                        string regValueSubFullPath = registryKey.Name.ToLower();
                        PN1.ENf registryValueItemDatum = new PN1.ENf();
                        registryValueItemDatum.uN3 = eDbType.Registry;
                        registryValueItemDatum.CXD = eScanArea.Registry;
                        registryValueItemDatum.KNN = regValueSubFullPath.Substring(0, regValueSubFullPath.IndexOf("\\"));
                        registryValueItemDatum.kNE = regValueSubFullPath.Substring(regValueSubFullPath.IndexOf("\\") + 1);
                        registryValueItemDatum.qNC = subValueName.ToLower();
                        registryValueItemDatum.mNz = false;
                        registryValueItemDatum.ThreatLevel = scanArea.ThreatLevel;
                        registryValueItemDatum.tNM = scanArea.tNM;
                        registryValueItemDatum.Category = scanArea.Category;

                        if (this.LqX.Contains(registryValueItemDatum))
                        {
                            registryValueItemDatum = null;
                            continue;
                        }
                        if (this.OYj<string>(ref this.Hqb, regToCompare, registryValueItemDatum))
                        {
                            this.bdM(this.FdF() + 1);
                            this.tA6 = this.tA6 + 1;
                            if (this.TAc != null)
                                this.TAc.Invoke(this.tA6, ref registryValueItemDatum, regToCompare);
                            this.LqX.Add(registryValueItemDatum);
                        }
                        registryValueItemDatum = null;
                    }
                }
            }
            catch (Exception exception)
            {
                this.Pqc.g5Q(string.Format("cScanEngine|GetRegistryValueTree({0})|error:{1}", regToCompare,
                    exception.Message));
            }
            finally
            {
                if (openedSubKey != null)
                    openedSubKey.Close();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Checks one file, which may have been extracted from the archive packedName, against
        /// three tables in turn. The first is fqs by Md5Signature or NqQ by Signature, chosen when
        /// cScanFile reports MalwareDetected. The second is iqn by a code made from the path. On a
        /// match it fills scanArea and the out values and returns true. It returns false for
        /// skipped paths, for a signer listed in NqE, for no match, and on any exception.
        /// </summary>
        private bool DoMyMd5ScanPath(string file, ref PN1.ENf scanArea, out ulong signatureCode, out eDbType dbType, string packedName, out aEw.uEQ<ulong> pathSignature)
        {
            pathSignature = null;
            signatureCode = 0;
            dbType = eDbType.None;
            string fileName;
            try
            {
                #region Initialize Local Scan Paramters
                // Both names are lower-cased so that the skip lists and the path code ignore case.
                // packedName must not be null, since ToLower would throw and the outer catch would
                // return false; an empty packedName means a loose file.
                file = file.ToLower();
                packedName = packedName.ToLower();
                fileName = file;
                if (!string.IsNullOrEmpty(packedName))
                {
                    #region Skip Common Paths
                    // A non-negative BinarySearch result on SOr puts the archive on the skip list.
                    // yOy entries match anywhere in the archive name, but for the file itself
                    // below they match only at the start of the path.
                    if (this.SOr.BinarySearch(packedName) > -1)
                        return false;
                    if (this.yOy.Count(t => packedName.Contains(t)) > 0)
                        return false;
                    #endregion
                    #region Cleanup Packed Name
                    // For example, archive c:\dl\a.zip with extracted file c:\tmp\x\b.exe gives
                    // c:\dl\a.zip-Compressed File-(b.exe). A file path with no backslash is used
                    // whole, since LastIndexOf gives -1.
                    fileName = packedName + "-Compressed File-(" + file.Substring(file.LastIndexOf("\\") + 1) + ")";
                    // Setting vXl here makes every match below record the archive, not the
                    // extracted file, in KNN.
                    scanArea.vXl = ePackedType.CompressedZip;
                    #endregion
                }
                #region Skip Common Paths
                if (this.SOr.BinarySearch(file) > -1)
                    return false;

                if (this.yOy.Count(t => file.StartsWith(t)) > 0)
                    return false;
                #endregion
                #region Local Scan Items
                ScanDll.eScanResult worldFileScanResult = default(ScanDll.eScanResult);
                #endregion
                #endregion
                try
                {
                    #region Scan File System File
                    // The result and SignatureType from cScanFile decide which table aYZ searches.
                    // aYZ returns null when the code is not in that table.
                    ScanDll.cScanFile worldFile = new ScanDll.cScanFile();
                    worldFile.FileName = file;
                    worldFileScanResult = worldFile.ScanFile();
                    if (worldFileScanResult == ScanDll.eScanResult.MalwareDetected)
                    {
                        if (worldFile.SignatureType == ScanDll.eSignatureType.EmailSignature)
                        {
                            pathSignature = this.aYZ<ulong>(worldFile.Md5Signature, ref this.fqs);
                            if (pathSignature != null)
                            {
                                // A signed file whose PublicKey NqE.BinarySearch finds cancels the
                                // match and returns false at once, without trying the path check.
                                worldFile.VerifyDigitalSignature();
                                if (worldFile.IsDigitallySigned)
                                {
                                    if (this.NqE.BinarySearch(worldFile.PublicKey) > -1)
                                    {
                                        worldFile = null;
                                        return false;
                                    }
                                }
                                #region Virus Item Detected
                                // signatureCode takes Signature even though the lookup used
                                // Md5Signature.
                                signatureCode = worldFile.Signature;

                                scanArea.KNN = (scanArea.vXl != ePackedType.CompressedZip)
                                                  ? file
                                                  : packedName;
                                scanArea.kNE = worldFile.Md5Signature.ToString();
                                scanArea.qNC = worldFile.Signature.ToString();
                                scanArea.uNh = this.Pqc.t5g(file);
                                // nNq stores the signer's public key and subject joined by a pipe.
                                scanArea.nNq = string.Format("{0}|{1}", worldFile.PublicKey.ToString(),
                                                              worldFile.DigSignSubject);
                                scanArea.UXK = fileName;
                                scanArea.uN3 = eDbType.Md5;
                                dbType = eDbType.Md5;
                                // Packed or Setup is recorded only for loose files, and Packed
                                // wins when both are set.
                                if (scanArea.vXl != ePackedType.CompressedZip)
                                {
                                    if (worldFile.Packed)
                                    {
                                        scanArea.vXl = ePackedType.Packed;
                                    }
                                    else if (worldFile.Setup)
                                    {
                                        scanArea.vXl = ePackedType.Setup;
                                    }
                                }
                                #endregion

                                worldFile = null;
                                return true;
                            }
                        }
                        else
                        {
                            // Every signature type other than the email one is looked up by
                            // Signature in NqQ.
                            pathSignature = this.aYZ<ulong>(worldFile.Signature, ref this.NqQ);
                            if (pathSignature != null)
                            {
                                worldFile.VerifyDigitalSignature();
                                if (worldFile.IsDigitallySigned)
                                {
                                    if (this.NqE.BinarySearch(worldFile.PublicKey) > -1)
                                    {
                                        worldFile = null;
                                        return false;
                                    }
                                }
                                #region Virus Item
                                signatureCode = worldFile.Signature;

                                scanArea.KNN = (scanArea.vXl != ePackedType.CompressedZip)
                                                  ? file
                                                  : packedName;
                                scanArea.kNE = worldFile.Md5Signature.ToString();
                                scanArea.qNC = worldFile.Signature.ToString();
                                scanArea.UXK = fileName;
                                scanArea.uN3 = eDbType.FileSignature;
                                scanArea.uNh = this.Pqc.t5g(file);
                                scanArea.nNq = string.Format("{0}|{1}", worldFile.PublicKey.ToString(), worldFile.DigSignSubject);
                                dbType = eDbType.FileSignature;
                                if (scanArea.vXl != ePackedType.CompressedZip)
                                {
                                    if (worldFile.Packed)
                                    {
                                        scanArea.vXl = ePackedType.Packed;
                                    }
                                    else if (worldFile.Setup)
                                    {
                                        scanArea.vXl = ePackedType.Setup;
                                    }
                                }
                                #endregion

                                worldFile = null;
                                return true;

                            }
                        }
                    }
                    // A MalwareDetected result that found nothing in either table also falls
                    // through to here. Only FileExcluded skips the path check.
                    if (worldFileScanResult != ScanDll.eScanResult.FileExcluded)
                    {
                        ulong pathSignatureCode = 0;
                        string pathName = file.ToLower();
                        // Jq9.cF2 rewrites the path in place before the code is made, so the codes
                        // stored in iqn must come from the same rewrite.
                        this.Jq9.cF2(ref pathName);
                        // Encoding.Default follows the system code page on .NET Framework, so a
                        // path with non-ASCII characters gives bytes, and therefore a code, that
                        // depend on the machine's settings.
                        byte[] tempSignature = System.Text.Encoding.Default.GetBytes(pathName);
                        pathSignatureCode = k90.Q9m.o9k(0ul, tempSignature);
                        tempSignature = null;
                        // This test comes after the code is made, so an empty rewritten path is
                        // never looked up.
                        if (!string.IsNullOrEmpty(pathName))
                        {
                            pathSignature = this.aYZ<ulong>(pathSignatureCode, ref this.iqn);
                            if (pathSignature != null)
                            {
                                #region Virus Item
                                // Path matches follow the same NqE signer rule as content matches.
                                worldFile.VerifyDigitalSignature();
                                if (worldFile.IsDigitallySigned)
                                {
                                    if (this.NqE.BinarySearch(worldFile.PublicKey) > -1)
                                    {
                                        worldFile = null;
                                        return false;
                                    }
                                }
                                signatureCode = pathSignatureCode;

                                scanArea.KNN = (scanArea.vXl != ePackedType.CompressedZip)
                                      ? file
                                      : packedName;
                                scanArea.kNE = worldFile.Md5Signature.ToString();
                                scanArea.qNC = worldFile.Signature.ToString();
                                scanArea.uNh = this.Pqc.t5g(file);
                                scanArea.nNq = string.Format("{0}|{1}", worldFile.PublicKey.ToString(), worldFile.DigSignSubject);
                                scanArea.UXK = fileName;
                                scanArea.uN3 = eDbType.FilePaths;
                                dbType = eDbType.FilePaths;

                                // When Pqc.L5L accepts the file, Pqc.m57 names a related file. If
                                // that file exists and flBk.UlB0.tlBi returns false for it, eYc
                                // reports it under the same path code and pathSignature as this
                                // file.
                                if (this.Pqc.L5L(file))
                                {
                                    string packageFileName = this.Pqc.m57(file);
                                    if (!string.IsNullOrEmpty(packageFileName))
                                    {
                                        if (!flBk.UlB0.tlBi(packageFileName))
                                            if (File.Exists(packageFileName))
                                            {
                                                ulong cachedPathSignature = pathSignatureCode;
                                                PN1.ENf itemExtra = new PN1.ENf();
                                                itemExtra.KNN = packageFileName;
                                                itemExtra.kNE = this.Pqc.t5g(packageFileName);
                                                itemExtra.qNC = string.Empty;
                                                itemExtra.UXK = packageFileName;
                                                itemExtra.uN3 = eDbType.FilePaths;
                                                eDbType cachedDbType = eDbType.FilePaths;
                                                this.eYc<ulong>(itemExtra, cachedPathSignature, cachedDbType, eScanArea.FileSystem, pathSignature);
                                            }
                                    }
                                }
                                #endregion

                                worldFile = null;
                                return true;

                            }
                        }
                    }

                    #region Cleanup
                    worldFile = null;
                    #endregion
                    #endregion

                }
                catch (Exception Md5Exception)
                {
                    // The inner and outer catches both log and return false, so a scan error looks
                    // the same to the caller as a file with no match.
                    this.Pqc.g5Q(string.Format("Error in {0} - Details {1}", this.ToString(), Md5Exception.Message));
                    return false;
                }
            }
            catch (Exception Md5Exception)
            {
                this.Pqc.g5Q(string.Format("Error in {0} - Details {1}", this.ToString(), Md5Exception.Message));
                return false;
            }
            // Each false return after a lookup miss leaves pathSignature null. A signer found in
            // NqE, however, returns false with pathSignature still set.
            return false;
        }


        /// <summary>
        /// Does the same three-step check as DoMyMd5ScanPath, but it computes the codes itself
        /// through Pqc instead of through cScanFile, and it has no signer check. md5Signature
        /// receives whichever code matched: content, signature or path.
        /// </summary>
        private bool DoMyMd5Scan(string file, ref PN1.ENf scanArea, out ulong md5Signature, out eDbType dbType, string packageZipName, out aEw.uEQ<ulong> pathSignature)
        {
            pathSignature = null;
            md5Signature = 0;
            dbType = eDbType.None;
            string fileName;
            ulong fileMd5Signature;
            ulong fileSignature;
            ulong filePathSignature;
            try
            {
                #region Initialize Local Scan Paramters
                file = file.ToLower();
                packageZipName = packageZipName.ToLower();
                fileName = file;
                if (!string.IsNullOrEmpty(packageZipName))
                {
                    #region Skip Common Paths
                    if (this.SOr.BinarySearch(packageZipName) > -1)
                        return false;
                    if (this.yOy.Count(t => packageZipName.Contains(t)) > 0)
                        return false;
                    #endregion
                    #region Cleanup Packed Name
                    fileName = packageZipName + "-Compressed File-(" + file.Substring(file.LastIndexOf("\\") + 1) + ")";
                    scanArea.vXl = ePackedType.CompressedZip;
                    #endregion
                }
                #endregion
                #region Skip Common Paths
                if (this.SOr.BinarySearch(file) > -1)
                    return false;
                if (this.yOy.Count(t => file.StartsWith(t)) > 0)
                    return false;
                #endregion

                #region Local Scan Variables
                fileMd5Signature = 0;
                fileSignature = 0;
                string correctedVirusEntryFileMd5 = string.Empty;
                string correctedVirusEntryFilesignature = string.Empty;
                long fileLength = 0L;
                #endregion
                // K52 returns the file type and its length. The content checks run only for types
                // other than NONPE that are shorter than Srg.Rr9.i4V; otherwise both code strings
                // stay empty and only the path check runs.
                eFileType fileTypeInfo = this.Pqc.K52(file, out fileLength);
                if (!fileTypeInfo.Equals(eFileType.NONPE) && fileLength < Srg.Rr9.i4V)
                {
                    // When yl48 returns true the scan ends with false, which skips the path check
                    // as well.
                    if (flBk.UlB0.yl48(file))
                        return false;
                    correctedVirusEntryFileMd5 = this.Pqc.t5g(file);
                    if (!string.IsNullOrEmpty(correctedVirusEntryFileMd5))
                    {
                        // f59 turns the text from t5g into the ulong key that fqs is searched
                        // with. An empty text skips both content lookups.
                        fileMd5Signature = this.Pqc.f59(correctedVirusEntryFileMd5);

                        pathSignature = this.aYZ<ulong>(fileMd5Signature, ref this.fqs);
                        if (pathSignature != null)
                        {
                            #region Virus Item
                            md5Signature = fileMd5Signature;

                            scanArea.KNN = (scanArea.vXl != ePackedType.CompressedZip)
                                              ? file
                                              : packageZipName;
                            scanArea.kNE = correctedVirusEntryFileMd5;
                            scanArea.qNC = this.Pqc.o5M(file);
                            scanArea.UXK = fileName;
                            scanArea.uN3 = eDbType.Md5;
                            dbType = eDbType.Md5;
                            #endregion

                            return true;

                        }
                    }
                    // Only PE files get the NqQ lookup by the o5M text, and only when the t5g text
                    // was produced.
                    if (fileTypeInfo.Equals(eFileType.PE) && !string.IsNullOrEmpty(correctedVirusEntryFileMd5))
                    {
                        correctedVirusEntryFilesignature = this.Pqc.o5M(file);
                        if (!string.IsNullOrEmpty(correctedVirusEntryFilesignature))
                        {
                            fileSignature = this.Pqc.f59(correctedVirusEntryFilesignature);

                            pathSignature = this.aYZ<ulong>(fileSignature, ref this.NqQ);
                            if (pathSignature != null)
                            {
                                #region Virus Item
                                md5Signature = fileSignature;

                                scanArea.KNN = (scanArea.vXl != ePackedType.CompressedZip)
                                                  ? file
                                                  : packageZipName;
                                scanArea.kNE = correctedVirusEntryFileMd5;
                                scanArea.qNC = correctedVirusEntryFilesignature;
                                scanArea.UXK = fileName;
                                scanArea.uN3 = eDbType.FileSignature;
                                dbType = eDbType.FileSignature;
                                #endregion

                                return true;

                            }
                        }
                    }
                }

                filePathSignature = 0;
                string filePath = file.ToLower();
                this.Jq9.cF2(ref filePath);
                // Unlike DoMyMd5ScanPath, the path code comes from Pqc.f59 on the string rather
                // than from k90.Q9m.o9k over its bytes, yet both results are searched in iqn.
                filePathSignature = this.Pqc.f59(filePath);
                if (!string.IsNullOrEmpty(filePath))
                {
                    pathSignature = this.aYZ<ulong>(filePathSignature, ref this.iqn);
                    if (pathSignature != null)
                    {
                        #region Virus Item
                        md5Signature = filePathSignature;

                        scanArea.KNN = (scanArea.vXl != ePackedType.CompressedZip)
                              ? file
                              : packageZipName;
                        // For files that skipped the content checks, kNE and qNC are recorded as
                        // empty strings.
                        scanArea.kNE = correctedVirusEntryFileMd5;
                        scanArea.qNC = correctedVirusEntryFilesignature;
                        scanArea.UXK = fileName;
                        scanArea.uN3 = eDbType.FilePaths;
                        dbType = eDbType.FilePaths;

                        // The related file is handled as in DoMyMd5ScanPath, reported through eYc
                        // under the same path code and pathSignature.
                        if (this.Pqc.L5L(file))
                        {
                            string packageFileName = this.Pqc.m57(file);
                            if (!string.IsNullOrEmpty(packageFileName))
                            {
                                if (!flBk.UlB0.tlBi(packageFileName))
                                    if (File.Exists(packageFileName))
                                    {
                                        ulong cachedPathSignature = filePathSignature;
                                        PN1.ENf itemExtra = new PN1.ENf();
                                        itemExtra.KNN = packageFileName;
                                        itemExtra.kNE = this.Pqc.t5g(packageFileName);
                                        itemExtra.qNC = string.Empty;
                                        itemExtra.UXK = packageFileName;
                                        itemExtra.uN3 = eDbType.FilePaths;
                                        eDbType cachedDbType = eDbType.FilePaths;
                                        this.eYc<ulong>(itemExtra, cachedPathSignature, cachedDbType, eScanArea.FileSystem, pathSignature);
                                    }
                            }
                        }
                        #endregion

                        return true;

                    }
                }
            }
            catch (Exception md5Exception)
            {
                this.Pqc.g5Q(string.Format("Error in {0} - Details {1}", this.ToString(), md5Exception.Message));
                return false;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Picks the search by the collection's exact runtime type: BinarySearch for
        /// List&lt;ulong&gt;, which needs the list sorted in ascending order, and Contains for
        /// HashSet&lt;ulong&gt;. Any other type, subclasses included, returns false, and a null
        /// collection throws.
        /// </summary>
        public bool VerifyCollectionContainsItem(ref ICollection<ulong> collection, ulong item)
        {
            if (collection.GetType().Equals(typeof(List<ulong>)))
            {
                // For example, with the list {3, 7, 9}, item 7 gives index 1 and true, while item
                // 5 gives a negative complement and false.
                return (collection as List<ulong>).BinarySearch(item) > -1;
            }
            else if (collection.GetType().Equals(typeof(HashSet<ulong>)))
            { return collection.Contains(item); }
            return false;
        }
        #endregion
    }
#endregion
}
