/*
 * Matches scan targets against detection databases and records every hit through one shared
 * sequence. Registry definitions are split into hive, subkey, value name and value data and probed
 * under the local-machine hive. Registry keys can be walked recursively, recording each subkey and
 * named value. Files are matched by MD5, by file signature and by a hash of the normalized path,
 * after exclusion lists and publisher keys are checked. Each recorded item is first checked
 * against HfW, then added through BuE into a per-type collection such as Tbd; on success cbc is
 * bumped, the optional obm callback fires and the item joins HfW. TJz closes a scan by merging
 * those collections into oby, handing them on, clearing them and reporting completion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using hECL;
using LQxe;
using IOR;
using ScanDll;

namespace yJE
{
    public partial class wJQ
    {
        /// <summary>
        /// Returns None, RegistryValue or RegistryValueData. A key-only entry can still record a
        /// detection but returns None, and so does any entry that is malformed, duplicated or
        /// outside the local-machine hive.
        /// </summary>
        private qmW.GmM.eDetectedRegistryType dJb<TKey>(string entry, LsM.tsf<TKey> record)
        {
            // Stays None unless the value branch or the value-data branch is reached; every early
            // return below hands back this initial value.
            qmW.GmM.eDetectedRegistryType detected = qmW.GmM.eDetectedRegistryType.None;
            string[] parts = null;
            string hive = string.Empty;
            string subKey = string.Empty;
            string valueName = string.Empty;
            string valueData = string.Empty;
            string extraData = string.Empty;
            try
            {
                try
                {
                    // Only the copy being split is lowercased, so every field and every later
                    // comparison is lowercase. EndsWith and Wfm.tPK below still see the entry in
                    // its original case.
                    parts = Regex.Split(entry.ToLower(), BECh.EECs(421240864 ^ 421152854));
                    bool matchData = false;
                    // Four and three parts are handled alike, and a fourth field is ignored. Two
                    // parts give a key-only entry. Six parts count only when the raw entry ends
                    // with the given suffix; the fifth field becomes extra data and the sixth is
                    // dropped. Any other count leaves hive empty and returns None at the check
                    // below.
                    if (parts.Length == 4)
                    {
                        hive = parts[0];
                        subKey = parts[1];
                        valueName = parts[2];
                    }
                    else if (parts.Length == 3)
                    {
                        hive = parts[0];
                        subKey = parts[1];
                        valueName = parts[2];
                    }
                    else if (parts.Length == 2)
                    {
                        hive = parts[0];
                        subKey = parts[1];
                    }
                    else if (parts.Length == 6)
                    {
                        // The suffix test is made on the original-case entry. Setting matchData
                        // switches the value branch from recording any present value to comparing
                        // its data.
                        if (entry.EndsWith(BECh.EECs(unchecked(-(1064581710)) ^ -1064704672)))
                        {
                            matchData = true;
                            hive = parts[0];
                            subKey = parts[1];
                            valueName = parts[2];
                            valueData = parts[3];
                            extraData = parts[4];
                        }
                    }

                    if (string.IsNullOrEmpty(hive))
                    {
                        return detected;
                    }
                    // Subkey paths longer than 255 characters are rejected before any registry
                    // call; for example, a 300-character path returns None.
                    if (subKey.Length > 255)
                    {
                        return detected;
                    }

                    // Stays zero when the open call below is not reached or throws, and then
                    // nothing further is recorded.
                    IntPtr keyExists = IntPtr.Zero;
                    try
                    {
                        // Only a root that maps to Registry.LocalMachine proceeds; any other hive
                        // returns None without logging.
                        RegistryKey root = Wfm.pP6(hive);
                        if (root != Registry.LocalMachine)
                        {
                            return detected;
                        }
                        HEFZ.IEFh(NEFF.VEFA, subKey, 0u, 257, out keyExists);
                    }
                    catch (Exception ex)
                    {
                        Wfm.APH(string.Format(BECh.EECs(-1672092188 ^ 1746207213 ^ -196950825), ex.Message));
                    }

                    // The handle filled by the open call decides whether the entry is examined at
                    // all.
                    if (keyExists != IntPtr.Zero)
                    {
                        // An empty value name means the entry named only a key, as in the two-part
                        // case.
                        if (string.IsNullOrEmpty(valueName))
                        {
                            // The item is built before the duplicate test so HfW.Contains can
                            // compare it with items already recorded.
                            jIe.sI7 keyItem = new jIe.sI7();
                            keyItem.KIS = hive;
                            keyItem.fIT = subKey;
                            keyItem.wkV = valueName;
                            keyItem.kIb = qmW.GmM.eDbType.Registry;
                            keyItem.ikL = qmW.GmM.eScanArea.Registry;
                            keyItem.fkB = true;
                            if (HfW.Contains(keyItem))
                            {
                                return detected;
                            }
                            string keyName = Wfm.tPK(entry);
                            // juc receives the record's xsW result and may change the item; an oIJ
                            // of Skipped means nothing is recorded.
                            juc(record.xsW(), ref keyItem);
                            if (keyItem.oIJ != qmW.GmM.eActionType.Skipped)
                            {
                                // Only when BuE accepts the item into Tbd are the counter,
                                // callback and HfW updated, so cbc counts accepted detections.
                                if (BuE<string>(ref Tbd, keyName, keyItem))
                                {
                                    cbc += 1;
                                    if (obm != null)
                                    {
                                        obm(cbc, ref keyItem, keyName);
                                    }
                                    HfW.Add(keyItem);
                                }
                            }
                        }
                        else
                        {
                            // Null or empty data means the value is absent or empty, so neither
                            // branch below records anything.
                            string data = HEFZ.qEFp(NEFF.VEFA, subKey, valueName);
                            if (!string.IsNullOrEmpty(data) && !matchData)
                            {
                                jIe.sI7 valueItem = new jIe.sI7();
                                valueItem.KIS = hive;
                                valueItem.fIT = subKey;
                                valueItem.wkV = valueName;
                                valueItem.kIb = qmW.GmM.eDbType.Registry;
                                valueItem.ikL = qmW.GmM.eScanArea.Registry;
                                valueItem.fkB = true;
                                string valueKeyName = Wfm.tPK(entry);
                                if (HfW.Contains(valueItem))
                                {
                                    return detected;
                                }
                                juc(record.xsW(), ref valueItem);
                                if (valueItem.oIJ != qmW.GmM.eActionType.Skipped)
                                {
                                    if (BuE<string>(ref Tbd, valueKeyName, valueItem))
                                    {
                                        cbc += 1;
                                        if (obm != null)
                                        {
                                            obm(cbc, ref valueItem, valueKeyName);
                                        }
                                        HfW.Add(valueItem);
                                    }
                                }
                                // Set even when juc marks the item Skipped or BuE declines it;
                                // only an HfW duplicate returns early with None.
                                detected = qmW.GmM.eDetectedRegistryType.RegistryValue;
                            }
                            else if (!string.IsNullOrEmpty(data) && matchData)
                            {
                                // Lowercased to match valueData, which came from the lowercased
                                // entry. Registry data "C:\App.exe" becomes "c:\app.exe" and
                                // equals a field "c:\app.exe"; any mismatch leaves the result
                                // None.
                                string currentData = Convert.ToString(data).ToLower();
                                if (currentData.Equals(valueData))
                                {
                                    jIe.sI7 dataItem = new jIe.sI7();
                                    dataItem.KIS = hive;
                                    dataItem.fIT = subKey;
                                    dataItem.wkV = valueName;
                                    dataItem.Nkd = valueData;
                                    dataItem.Sk9 = extraData;
                                    dataItem.kIb = qmW.GmM.eDbType.Registry;
                                    // Unlike the other two branches, this item carries the matched
                                    // data and extra field and uses the RegistryValueData scan
                                    // area.
                                    dataItem.ikL = qmW.GmM.eScanArea.RegistryValueData;
                                    dataItem.fkB = true;
                                    string dataKeyName = Wfm.tPK(entry);
                                    if (HfW.Contains(dataItem))
                                    {
                                        return detected;
                                    }
                                    juc(record.xsW(), ref dataItem);
                                    if (dataItem.oIJ != qmW.GmM.eActionType.Skipped)
                                    {
                                        if (BuE<string>(ref Tbd, dataKeyName, dataItem))
                                        {
                                            cbc += 1;
                                            if (obm != null)
                                            {
                                                obm(cbc, ref dataItem, dataKeyName);
                                            }
                                            HfW.Add(dataItem);
                                        }
                                    }
                                    detected = qmW.GmM.eDetectedRegistryType.RegistryValueData;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in parsing, lookup or recording is logged, and the method
                    // returns whatever detected held when it was thrown.
                    Wfm.APH(string.Format(BECh.EECs(-492996452 ^ -492873254), ex.Message));
                }
            }
            finally
            {
                // Locals are nulled on every path, including early returns; the value returned is
                // unaffected.
                parts = null;
                hive = null;
                subKey = null;
                valueName = null;
                valueData = null;
                extraData = null;
            }
            return detected;
        }

        /// <summary>
        /// Builds a RegistrySecurity object holding an allow rule that grants FullControl,
        /// inherited by container subkeys, to the current user account.
        /// </summary>
        public void DJW()
        {
            // The account name is the user's domain, a separator string and the user name.
            string account = Environment.UserDomainName + BECh.EECs(1372389571 ^ 1372390849) + Environment.UserName;
            RegistrySecurity security = new RegistrySecurity();
            RegistryAccessRule rule = new RegistryAccessRule(account, RegistryRights.FullControl, InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
            security.AddAccessRule(rule);
            rule = new RegistryAccessRule(account, RegistryRights.FullControl, InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
            security.RemoveAccessRule(rule);
            security.AddAccessRule(rule);
        }

        /// <summary>
        /// Recursively records a key's named values, then every subkey, its values and its
        /// descendants, all under the one name and with ThreatLevel, bII and Category copied from
        /// source. The key passed in is closed when the call ends, so the caller must not use it
        /// afterwards.
        /// </summary>
        public void lJS(RegistryKey key, string name, ref jIe.sI7 source)
        {
            try
            {
                try
                {
                    // An empty subkey name makes KJg read the values of this key itself.
                    KJg(key, string.Empty, name, ref source);
                    string[] subKeyNames = key.GetSubKeyNames();
                    for (int index = 0; index < subKeyNames.Length; index++)
                    {
                        string subKeyName = subKeyNames[index];
                        // The full path is split at the first occurrence of the separator string:
                        // the part before it goes to KIS and the rest to fIT. If the separator is
                        // absent, Substring throws and the outer catch ends the walk of this key.
                        // These subkey items keep the registry's original case, whereas KJg
                        // lowercases its paths.
                        string fullPath = Path.Combine(key.Name, subKeyName);
                        jIe.sI7 item = new jIe.sI7();
                        item.kIb = qmW.GmM.eDbType.Registry;
                        item.ikL = qmW.GmM.eScanArea.Registry;
                        item.KIS = fullPath.Substring(0, fullPath.IndexOf(BECh.EECs(unchecked(918127470 - 899143994) ^ 18984758)));
                        item.fIT = fullPath.Substring(fullPath.IndexOf(BECh.EECs(~-2067873774 ^ 2067872495)) + 1);
                        item.wkV = string.Empty;
                        // fkB is false for walked items, while items from definition entries in
                        // dJb set it to true.
                        item.fkB = false;
                        item.ThreatLevel = source.ThreatLevel;
                        item.bII = source.bII;
                        item.Category = source.Category;
                        // A subkey already in HfW is skipped entirely, so its values and
                        // descendants are not read either.
                        if (HfW.Contains(item))
                        {
                            continue;
                        }
                        // Every item is filed under the caller's name, not under a name derived
                        // from its own path.
                        if (BuE<string>(ref Tbd, name, item))
                        {
                            cbc += 1;
                            if (obm != null)
                            {
                                obm(cbc, ref item, name);
                            }
                            HfW.Add(item);
                        }
                        // KJg opens the subkey again for its values before lJS recurses. A
                        // subkey that cannot be opened, or has vanished, is skipped, and the walk
                        // goes on with its siblings; KJg has already logged the failure to open it.
                        KJg(key, subKeyName, name, ref source);
                        RegistryKey subKey = null;
                        try
                        {
                            // An open failure is swallowed, and the null key means this subkey is
                            // not descended.
                            subKey = key.OpenSubKey(subKeyName);
                        }
                        catch (Exception)
                        {
                        }
                        if (subKey != null)
                        {
                            // The recursive call closes subKey in its own finally block.
                            lJS(subKey, name, ref source);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the name with the error; the siblings that remain are not visited.
                    Wfm.APH(string.Format(BECh.EECs(-1441914217 << 5 ^ 1103524698), name, ex.Message));
                }
            }
            finally
            {
                // Closes the key even after a failure, including the root key the caller passed
                // in.
                key.Close();
            }
        }

        /// <summary>
        /// Records every named value of the key, or of its subkey when one is given. The default
        /// (unnamed) value is skipped. A subkey opened here is closed again; the key passed in
        /// stays open.
        /// </summary>
        public void KJg(RegistryKey key, string subKeyName, string name, ref jIe.sI7 source)
        {
            RegistryKey openedSubKey = null;
            try
            {
                if (!string.IsNullOrEmpty(subKeyName))
                {
                    // key is reassigned so the loop reads the subkey, while openedSubKey remembers
                    // what must be closed. If the subkey is missing, OpenSubKey yields null and
                    // nothing is recorded.
                    key = openedSubKey = key.OpenSubKey(subKeyName);
                }
                if (key != null)
                {
                    string[] valueNames = key.GetValueNames();
                    for (int index = 0; index < valueNames.Length; index++)
                    {
                        string valueName = valueNames[index];
                        if (string.IsNullOrEmpty(valueName))
                        {
                            continue;
                        }
                        // The path is lowercased, and the value name below is too, so items from
                        // this method are lowercase throughout.
                        string keyPath = key.Name.ToLower();
                        jIe.sI7 item = new jIe.sI7();
                        item.kIb = qmW.GmM.eDbType.Registry;
                        item.ikL = qmW.GmM.eScanArea.Registry;
                        // As in lJS, the path is split at the first separator into KIS and fIT; a
                        // path without one throws and is logged below.
                        item.KIS = keyPath.Substring(0, keyPath.IndexOf(BECh.EECs(-121654585 ^ -121653307)));
                        item.fIT = keyPath.Substring(keyPath.IndexOf(BECh.EECs(-1069958030 ^ -1069958800)) + 1);
                        item.wkV = valueName.ToLower();
                        item.fkB = false;
                        item.ThreatLevel = source.ThreatLevel;
                        item.bII = source.bII;
                        item.Category = source.Category;
                        // A value already in HfW is skipped, but the loop goes on with the
                        // remaining values.
                        if (HfW.Contains(item))
                        {
                            continue;
                        }
                        if (BuE<string>(ref Tbd, name, item))
                        {
                            cbc += 1;
                            if (obm != null)
                            {
                                obm(cbc, ref item, name);
                            }
                            HfW.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a read error partway through the values, is logged with
                // the name, and the values not yet read are skipped.
                Wfm.APH(string.Format(BECh.EECs(1192335614 ^ 1192475372), name, ex.Message));
            }
            finally
            {
                if (openedSubKey != null)
                {
                    openedSubKey.Close();
                }
            }
        }

        /// <summary>
        /// Matches a file using the cScanFile scanner. On a hit it fills item and returns true,
        /// with hash, dbType and record set. Exclusion lists and trusted publisher keys make it
        /// return false before anything is recorded.
        /// </summary>
        private bool yJ0(string path, ref jIe.sI7 item, out ulong hash, out qmW.GmM.eDbType dbType, string archive, out LsM.tsf<ulong> record)
        {
            // The filter object holds the path and archive so its methods can serve as predicates
            // over OMr.
            wJQ.BEA3 filter = new wJQ.BEA3();
            filter.vEAn = archive;
            filter.rEAX = path;
            // The out values are set first, so every false return leaves record null, hash zero
            // and dbType None.
            record = null;
            hash = 0ul;
            dbType = qmW.GmM.eDbType.None;
            try
            {
                filter.rEAX = filter.rEAX.ToLower();
                // archive must not be null (it is empty for a file outside an archive); a null
                // value throws here and the method returns false after logging.
                filter.vEAn = filter.vEAn.ToLower();
                string displayPath = filter.rEAX;
                if (!string.IsNullOrEmpty(filter.vEAn))
                {
                    // A hit in UMP excludes the whole archive. BinarySearch only finds entries if
                    // UMP is kept sorted.
                    if (UMP.BinarySearch(filter.vEAn) > -1)
                    {
                        return false;
                    }
                    // Any OMr entry that the filter's predicate accepts excludes the archive.
                    if (OMr.Count(new Func<string, bool>(filter.rEAp)) > 0)
                    {
                        return false;
                    }
                    // Builds a display form made of the archive path, a separator, the file's name
                    // after its last separator, and a closing suffix.
                    displayPath = filter.vEAn + BECh.EECs(-1777102957 ^ -655281762 ^ 1323342969) + filter.rEAX.Substring(filter.rEAX.LastIndexOf(BECh.EECs(-2101895058 ^ -2101893780)) + 1) + BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896707705);
                    // The CompressedZip mark later makes KIS hold the archive path and prevents
                    // the Packed or Setup marks from replacing it.
                    item.CkO = qmW.GmM.ePackedType.CompressedZip;
                }
                if (UMP.BinarySearch(filter.rEAX) > -1)
                {
                    return false;
                }
                if (OMr.Count(new Func<string, bool>(filter.qEA2)) > 0)
                {
                    return false;
                }

                eScanResult scanResult = default(eScanResult);
                try
                {
                    cScanFile scanFile = new cScanFile();
                    scanFile.FileName = filter.rEAX;
                    // Only a Signed result reaches the hash lookups; an IsoSigned result skips the
                    // path lookup as well.
                    scanResult = scanFile.ScanFile();
                    if (scanResult == eScanResult.Signed)
                    {
                        // Files with an MD5 signature type are looked up in afR by Md5Signature;
                        // all others are looked up in hfv by Signature.
                        if (scanFile.SignatureType == eSignatureType.MD5)
                        {
                            record = WJ7<ulong>(scanFile.Md5Signature, ref afR);
                            if (record != null)
                            {
                                // The publisher check runs only after a hash hit: a digitally
                                // signed file whose public key is in Jfg is rejected.
                                scanFile.VerifyDigitalSignature();
                                if (scanFile.IsDigitallySigned)
                                {
                                    if (Jfg.BinarySearch(scanFile.PublicKey) > -1)
                                    {
                                        return false;
                                    }
                                }
                                // In this MD5 branch the reported hash is scanFile.Signature, not
                                // the Md5Signature used for the lookup.
                                hash = scanFile.Signature;
                                item.KIS = item.CkO != qmW.GmM.ePackedType.CompressedZip ? filter.rEAX : filter.vEAn;
                                item.fIT = scanFile.Md5Signature.ToString();
                                item.wkV = scanFile.Signature.ToString();
                                item.Nkd = Wfm.sXg(filter.rEAX);
                                item.Sk9 = string.Format(BECh.EECs(976093984 ^ 976119422), scanFile.PublicKey.ToString(), scanFile.DigSignSubject);
                                item.zkG = displayPath;
                                item.kIb = qmW.GmM.eDbType.Md5;
                                dbType = qmW.GmM.eDbType.Md5;
                                // Packed is checked before Setup, so a file that is both is marked
                                // Packed.
                                if (item.CkO != qmW.GmM.ePackedType.CompressedZip)
                                {
                                    if (scanFile.Packed)
                                    {
                                        item.CkO = qmW.GmM.ePackedType.Packed;
                                    }
                                    else if (scanFile.Setup)
                                    {
                                        item.CkO = qmW.GmM.ePackedType.Setup;
                                    }
                                }
                                return true;
                            }
                        }
                        else
                        {
                            record = WJ7<ulong>(scanFile.Signature, ref hfv);
                            if (record != null)
                            {
                                scanFile.VerifyDigitalSignature();
                                if (scanFile.IsDigitallySigned)
                                {
                                    if (Jfg.BinarySearch(scanFile.PublicKey) > -1)
                                    {
                                        return false;
                                    }
                                }
                                hash = scanFile.Signature;
                                item.KIS = item.CkO != qmW.GmM.ePackedType.CompressedZip ? filter.rEAX : filter.vEAn;
                                item.fIT = scanFile.Md5Signature.ToString();
                                item.wkV = scanFile.Signature.ToString();
                                item.zkG = displayPath;
                                item.kIb = qmW.GmM.eDbType.FileSignature;
                                item.Nkd = Wfm.sXg(filter.rEAX);
                                item.Sk9 = string.Format(BECh.EECs(-1182414675 ^ -1182421517), scanFile.PublicKey.ToString(), scanFile.DigSignSubject);
                                dbType = qmW.GmM.eDbType.FileSignature;
                                if (item.CkO != qmW.GmM.ePackedType.CompressedZip)
                                {
                                    if (scanFile.Packed)
                                    {
                                        item.CkO = qmW.GmM.ePackedType.Packed;
                                    }
                                    else if (scanFile.Setup)
                                    {
                                        item.CkO = qmW.GmM.ePackedType.Setup;
                                    }
                                }
                                return true;
                            }
                        }
                    }

                    // The path lookup also runs after a Signed result whose hash lookup missed.
                    if (scanResult != eScanResult.IsoSigned)
                    {
                        string normalizedPath = filter.rEAX.ToLower();
                        ufI.v8x(ref normalizedPath);
                        // The path is lowercased, normalized by ufI.v8x, encoded with the system
                        // default code page and hashed by H2D.l2e.d2m with a zero seed. hJT hashes
                        // its path with Wfm.XXS instead.
                        byte[] pathBytes = Encoding.Default.GetBytes(normalizedPath);
                        ulong pathHash = H2D.l2e.d2m(0ul, pathBytes);
                        // The hash is computed before this test, but an empty normalized path
                        // never reaches the yfu lookup.
                        if (!string.IsNullOrEmpty(normalizedPath))
                        {
                            record = WJ7<ulong>(pathHash, ref yfu);
                            if (record != null)
                            {
                                scanFile.VerifyDigitalSignature();
                                if (scanFile.IsDigitallySigned)
                                {
                                    if (Jfg.BinarySearch(scanFile.PublicKey) > -1)
                                    {
                                        return false;
                                    }
                                }
                                hash = pathHash;
                                item.KIS = item.CkO != qmW.GmM.ePackedType.CompressedZip ? filter.rEAX : filter.vEAn;
                                item.fIT = scanFile.Md5Signature.ToString();
                                item.wkV = scanFile.Signature.ToString();
                                item.Nkd = Wfm.sXg(filter.rEAX);
                                item.Sk9 = string.Format(BECh.EECs(881368910 << 2 ^ -769517466), scanFile.PublicKey.ToString(), scanFile.DigSignSubject);
                                item.zkG = displayPath;
                                item.kIb = qmW.GmM.eDbType.FilePaths;
                                dbType = qmW.GmM.eDbType.FilePaths;
                                // When Wfm.SPV accepts the path, the target from Wfm.jPQ is
                                // recorded as a separate detection through NJm, with the same path
                                // hash and record. This happens only if the target exists and
                                // yQx7.xQxI does not reject it.
                                if (Wfm.SPV(filter.rEAX))
                                {
                                    string targetPath = Wfm.jPQ(filter.rEAX);
                                    if (!string.IsNullOrEmpty(targetPath))
                                    {
                                        if (!yQx7.xQxI(targetPath) && File.Exists(targetPath))
                                        {
                                            jIe.sI7 targetItem = new jIe.sI7();
                                            targetItem.KIS = targetPath;
                                            targetItem.fIT = Wfm.sXg(targetPath);
                                            targetItem.wkV = string.Empty;
                                            targetItem.zkG = targetPath;
                                            targetItem.kIb = qmW.GmM.eDbType.FilePaths;
                                            NJm<ulong>(targetItem, pathHash, qmW.GmM.eDbType.FilePaths, qmW.GmM.eScanArea.FileSystem, record);
                                        }
                                    }
                                }
                                return true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A scanner or lookup failure is logged with this instance and counts as no
                    // match.
                    Wfm.APH(string.Format(BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280097831), this, ex.Message));
                    return false;
                }
            }
            catch (Exception ex)
            {
                Wfm.APH(string.Format(BECh.EECs(-1075924626 ^ -1076063246), this, ex.Message));
                return false;
            }
            // Reached when no lookup produced a record.
            return false;
        }

        /// <summary>
        /// Has the same contract as yJ0, but computes its hashes with the Wfm helpers instead of
        /// cScanFile, and checks no publisher keys.
        /// </summary>
        private bool hJT(string path, ref jIe.sI7 item, out ulong hash, out qmW.GmM.eDbType dbType, string archive, out LsM.tsf<ulong> record)
        {
            // As in yJ0, the filter object carries the path and archive for the OMr predicate.
            wJQ.rEAP filter = new wJQ.rEAP();
            filter.AEAa = archive;
            filter.VEAr = path;
            record = null;
            hash = 0ul;
            dbType = qmW.GmM.eDbType.None;
            try
            {
                filter.VEAr = filter.VEAr.ToLower();
                filter.AEAa = filter.AEAa.ToLower();
                string displayPath = filter.VEAr;
                if (!string.IsNullOrEmpty(filter.AEAa))
                {
                    if (UMP.BinarySearch(filter.AEAa) > -1)
                    {
                        return false;
                    }
                    if (OMr.Count(new Func<string, bool>(filter.zEAN)) > 0)
                    {
                        return false;
                    }
                    displayPath = filter.AEAa + BECh.EECs(2147257168 ^ 2147395876) + filter.VEAr.Substring(filter.VEAr.LastIndexOf(BECh.EECs(1216175568 ^ 1216174290)) + 1) + BECh.EECs(-1542796188 ^ -1542756194);
                    item.CkO = qmW.GmM.ePackedType.CompressedZip;
                }
                if (UMP.BinarySearch(filter.VEAr) > -1)
                {
                    return false;
                }
                if (OMr.Count(new Func<string, bool>(filter.lEAo)) > 0)
                {
                    return false;
                }

                string md5 = string.Empty;
                string signature = string.Empty;
                long fileSize = 0;
                // Wfm.dXx classifies the file and reports its size through the out argument.
                qmW.GmM.eFileType fileType = Wfm.dXx(filter.VEAr, out fileSize);
                // Hash lookups run only for files that are not NONPE and are strictly smaller than
                // FOu.sZ8. A file whose size equals FOu.sZ8 goes straight to the path lookup.
                if (fileType != qmW.GmM.eFileType.NONPE && fileSize < FOu.sZ8)
                {
                    // A file that yQx7.IQza accepts is rejected outright, before any hashing.
                    if (yQx7.IQza(filter.VEAr))
                    {
                        return false;
                    }
                    md5 = Wfm.sXg(filter.VEAr);
                    if (!string.IsNullOrEmpty(md5))
                    {
                        // The MD5 text is turned into a ulong key by Wfm.XXS and looked up in afR.
                        ulong md5Hash = Wfm.XXS(md5);
                        record = WJ7<ulong>(md5Hash, ref afR);
                        if (record != null)
                        {
                            hash = md5Hash;
                            item.KIS = item.CkO != qmW.GmM.ePackedType.CompressedZip ? filter.VEAr : filter.AEAa;
                            item.fIT = md5;
                            // Even on an MD5 hit, wkV gets the signature that Wfm.WXM computes.
                            item.wkV = Wfm.WXM(filter.VEAr);
                            item.zkG = displayPath;
                            item.kIb = qmW.GmM.eDbType.Md5;
                            dbType = qmW.GmM.eDbType.Md5;
                            return true;
                        }
                    }
                    // Only PE files with a non-empty MD5 get a signature lookup in hfv; other
                    // types and files whose hash failed skip it.
                    if (fileType == qmW.GmM.eFileType.PE && !string.IsNullOrEmpty(md5))
                    {
                        signature = Wfm.WXM(filter.VEAr);
                        if (!string.IsNullOrEmpty(signature))
                        {
                            ulong signatureHash = Wfm.XXS(signature);
                            record = WJ7<ulong>(signatureHash, ref hfv);
                            if (record != null)
                            {
                                hash = signatureHash;
                                item.KIS = item.CkO != qmW.GmM.ePackedType.CompressedZip ? filter.VEAr : filter.AEAa;
                                item.fIT = md5;
                                item.wkV = signature;
                                item.zkG = displayPath;
                                item.kIb = qmW.GmM.eDbType.FileSignature;
                                dbType = qmW.GmM.eDbType.FileSignature;
                                return true;
                            }
                        }
                    }
                }

                // The path lookup is the fallback for every file. fIT and wkV carry whatever MD5
                // and signature were computed above, or empty strings if those steps were skipped.
                string normalizedPath = filter.VEAr.ToLower();
                ufI.v8x(ref normalizedPath);
                ulong pathHash = Wfm.XXS(normalizedPath);
                if (!string.IsNullOrEmpty(normalizedPath))
                {
                    record = WJ7<ulong>(pathHash, ref yfu);
                    if (record != null)
                    {
                        hash = pathHash;
                        item.KIS = item.CkO != qmW.GmM.ePackedType.CompressedZip ? filter.VEAr : filter.AEAa;
                        item.fIT = md5;
                        item.wkV = signature;
                        item.zkG = displayPath;
                        item.kIb = qmW.GmM.eDbType.FilePaths;
                        dbType = qmW.GmM.eDbType.FilePaths;
                        // As in yJ0, a target reported by Wfm.jPQ is recorded separately under the
                        // same path hash and record.
                        if (Wfm.SPV(filter.VEAr))
                        {
                            string targetPath = Wfm.jPQ(filter.VEAr);
                            if (!string.IsNullOrEmpty(targetPath))
                            {
                                if (!yQx7.xQxI(targetPath) && File.Exists(targetPath))
                                {
                                    jIe.sI7 targetItem = new jIe.sI7();
                                    targetItem.KIS = targetPath;
                                    targetItem.fIT = Wfm.sXg(targetPath);
                                    targetItem.wkV = string.Empty;
                                    targetItem.zkG = targetPath;
                                    targetItem.kIb = qmW.GmM.eDbType.FilePaths;
                                    NJm<ulong>(targetItem, pathHash, qmW.GmM.eDbType.FilePaths, qmW.GmM.eScanArea.FileSystem, record);
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with this instance and counts as no match.
                Wfm.APH(string.Format(BECh.EECs(~-2067873774 ^ 2067996017), this, ex.Message));
                return false;
            }
            return false;
        }

        /// <summary>
        /// The test depends on the exact runtime type. A List&lt;ulong&gt; is searched with
        /// BinarySearch and must be sorted ascending; for example, {5, 1, 3} may miss 5. A
        /// HashSet&lt;ulong&gt; uses Contains. Any other type, including subclasses of either,
        /// returns false.
        /// </summary>
        public bool KJx(ref ICollection<ulong> collection, ulong value)
        {
            bool isList = collection.GetType().Equals(typeof(List<ulong>));
            bool found;
            if (isList)
            {
                found = ((List<ulong>)collection).BinarySearch(value) > -1;
            }
            else
            {
                bool isHashSet = collection.GetType().Equals(typeof(HashSet<ulong>));
                if (isHashSet)
                {
                    found = collection.Contains(value);
                }
                else
                {
                    found = false;
                }
            }
            return found;
        }

        /// <summary>
        /// Finishes a scan. It does nothing when vbu is None; otherwise it processes and merges
        /// every per-type collection into oby, hands oby on, clears the collections and reports
        /// completion.
        /// </summary>
        public void TJz()
        {
            try
            {
                if (vbu == qmW.GmM.eScanType.None)
                {
                    return;
                }
                // xbZ is created on first use and reused afterwards.
                if (xbZ == null)
                {
                    xbZ = new ojC.ljj();
                }
                // The progress object is filled and passed on only when the qbh callback is set.
                if (qbh != null)
                {
                    xbZ.njx(true);
                    xbZ.ojf(HQb2.uQbp.LoadString(BECh.EECs(~-939776427 ^ 939654014)));
                    qbh(xbZ);
                }
                JfD.usI(new lst.KsY.JE1e(yuO));
                // Each collection is passed to os4 with its database type. Only after all seven
                // have been processed is each one merged into oby.
                JfD.os4<string>(ref MbE, qmW.GmM.eDbType.Cookies);
                JfD.os4<string>(ref LbH, qmW.GmM.eDbType.FilePathFIX);
                JfD.os4<ulong>(ref Vfx, qmW.GmM.eDbType.Md5);
                JfD.os4<ulong>(ref Efz, qmW.GmM.eDbType.FilePaths);
                JfD.os4<ulong>(ref IbQ, qmW.GmM.eDbType.Folders);
                JfD.os4<ulong>(ref vbV, qmW.GmM.eDbType.FileSignature);
                JfD.os4<string>(ref Tbd, qmW.GmM.eDbType.Registry);
                JfD.es3<string>(MbE, ref oby);
                JfD.es3<string>(LbH, ref oby);
                JfD.es3<ulong>(Vfx, ref oby);
                JfD.es3<ulong>(Efz, ref oby);
                JfD.es3<ulong>(IbQ, ref oby);
                JfD.es3<ulong>(vbV, ref oby);
                JfD.es3<string>(Tbd, ref oby);
                // cuQ and puV run only after every collection has been merged into oby.
                cuQ();
                puV(ref oby);
                // The collections are cleared only after puV has been given oby.
                MbE.Clear();
                Vfx.Clear();
                Efz.Clear();
                LbH.Clear();
                IbQ.Clear();
                vbV.Clear();
                Tbd.Clear();
                GC.Collect();
                // The optional dbF callback receives bb9 with the current date and time.
                if (dbF != null)
                {
                    dbF(string.Format(BECh.EECs(608453493 ^ -296661541 ^ -904451424), bb9, DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()));
                }
                // The completed state is set last, so an exception at any earlier step leaves the
                // previous state in place.
                aQ6A.BQ6F.RQ8P = O8M.a8b.eASPScan.ScanCompleted;
            }
            catch (Exception ex)
            {
                // Any failure in the completion steps is only logged, and the collections may be
                // left uncleared.
                Wfm.APH(string.Format(BECh.EECs(1315733187 << 2 ^ 968089108), ex.Message));
            }
        }
    }
}
