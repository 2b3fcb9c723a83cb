/*
 * Derives one 64-bit machine identifier from WMI hardware properties. PPhn first asks azS.fz6.hPW7
 * for a stored id and returns it unless it is -1. Otherwise it runs four WMI queries through
 * FPhx.kPhd and adds the values from WPht.vPhG. It joins them into one sorted, distinct string,
 * hashes that with FPhx.HPh7, turns the hash into a long with TPzE and passes it to uPWt. FPhD
 * keeps the last result, and PPhn returns it when a step fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LPhZ;
using pPhA;

namespace ePh9
{
    public class uPhg
    {
        /// <summary>
        /// Each property list names the columns kPhd reads from the matching query below. The
        /// network list reads only macaddress, so adapter names never become part of the id.
        /// </summary>
        public static readonly List<string> mPhj = new List<string> {
            "Name",
            "Manufacturer",
            "SMBIOSBIOSVersion",
            "SerialNumber",
            "ReleaseDate"
        };
        public static readonly List<string> bPhs = new List<string> {
            "Product",
            "Manufacturer",
            "SerialNumber",
            "Version"
        };
        public static readonly List<string> tPh4 = new List<string> { "macaddress" };
        public static readonly List<string> cPha = new List<string> { "Model", "Manufacturer" };
        public static readonly string WPhl = "Select Name, Manufacturer, SMBIOSBIOSVersion, SerialNumber, ReleaseDate from Win32_BIOS";
        public static readonly string TPh6 = "Select Product, Manufacturer, SerialNumber, Version from Win32_BaseBoard";
        /// <summary>
        /// Keeps connected adapters that have a MAC address. It drops adapters whose manufacturer
        /// is Microsoft and root-enumerated devices whose PNPDeviceID starts with ROOT\. The
        /// doubled escaping puts an escaped backslash into the WQL pattern.
        /// </summary>
        public static readonly string LPhS = "select name, macaddress from Win32_NetworkAdapter where netconnectionid<>NULL and macaddress<>NULL and Manufacturer <> 'Microsoft' AND NOT PNPDeviceID LIKE 'ROOT\\\\%'";
        public static readonly string gPhL = "Select Model, Manufacturer from Win32_ComputerSystem";
        /// <summary>
        /// Starts at long.MaxValue, which is what callers get if an exception occurs before any id
        /// is read or computed.
        /// </summary>
        public static long FPhD = long.MaxValue;

        public static long PPhn()
        {
            List<string> values = null;
            try
            {
                long cachedId = azS.fz6.hPW7();
                if (cachedId != -1)
                {
                    // Stores the returned id in FPhD, so a later failure still returns it.
                    return FPhD = cachedId;
                }
                var hashed = string.Empty;
                values = new List<string>();
                var biosValues = FPhx.kPhd(WPhl, mPhj);
                var baseBoardValues = FPhx.kPhd(TPh6, bPhs);
                // Stripping colons turns "00:1A:2B" into "001A2B", so a colon form and a bare form
                // from vPhG collapse into one entry in Distinct.
                var macAddresses = FPhx.kPhd(LPhS, tPh4).Select(x => x.Replace(":", "")).ToList();
                var computerSystemValues = FPhx.kPhd(gPhL, cPha);
                var originalMacAddresses = WPht.vPhG();
                values.AddRange(biosValues); values.AddRange(baseBoardValues); values.AddRange(macAddresses); values.AddRange(computerSystemValues); values.AddRange(originalMacAddresses);
                // Sorting before and after Distinct makes the joined string independent of query
                // order. For example, ["b","a","b"] becomes "ab".
                values.Sort();
                values = values.Distinct().ToList();
                values.Sort();
                var combined = string.Join("", values.ToArray());
                hashed = FPhx.HPh7(combined);
                // Encodes the lowercased hash as UTF-16 bytes and passes them to TPzE with seed 0.
                // The ulong result is cast to long, so the id can be negative.
                FPhD = (long)fPzP.gPzW.TPzE(0ul, System.Text.Encoding.Unicode.GetBytes(hashed.ToLower()));
                azS.fz6.uPWt(FPhD);
                try
                {
                    var details = new System.Text.StringBuilder();
                    biosValues.ForEach(x => details.Append(string.Format("\r\nBios:{0}", x)));
                    baseBoardValues.ForEach(x => details.Append(string.Format("\r\nBaseBoard:{0}", x)));
                    macAddresses.ForEach(x => details.Append(string.Format("\r\nNetworkAdapter:{0}", x)));
                    originalMacAddresses.ForEach(x => details.Append(string.Format("\r\nOriginalMacAddresses:{0}", x)));
                    computerSystemValues.ForEach(x => details.Append(string.Format("\r\nComputerSystem:{0}", x)));
                    var joined = string.Join("\t", values.ToArray());
                    details.Append("\r\n" + joined);
                    details.Append(string.Format("PC Details:{0}\r\nCombined:{1}\r\nString1:{2}\r\nString2:{3}", joined, combined, hashed, FPhD));
                    details.Remove(0, details.Length - 1);
                    details = null;
                }
                catch (Exception) { }
                return FPhD;
            }
            catch (Exception) { }
            finally { if (values != null) { values.Clear(); } values = null; }
            // Reached only after a caught exception. It returns whatever FPhD held, which is
            // already the new id if the failure came in uPWt.
            return FPhD;
        }
    }
}
