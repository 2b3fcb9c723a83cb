/*
 * Computes a 64-bit machine identifier from hardware values and caches it in K6qD.m6qU.macid.
 * GetMachineId returns the cached value when it is not -1. Otherwise it gathers values from four
 * WMI queries through WmiHelper and adapter addresses from MacAddressReader, then sorts and
 * deduplicates them. It hashes the joined text with WmiHelper.Sha1Hex and then Crc64, and writes
 * the result back to the cache. CurrentId keeps the last value produced and is what the method
 * returns when anything fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace MachineIdentity
{
    public class MachineId
    {
        /// <summary>
        /// Property-name lists, each paired with the query of the same ordinal below;
        /// QueryProperties reads these names from every object its query returns.
        /// </summary>
        public static readonly List<string> FirstProperties = new List<string>() { hECL.BECh.EECs(703877632 ^ 703877138), hECL.BECh.EECs(~979156240 ^ -979156751), hECL.BECh.EECs(881368910 << 2 ^ -769256286), hECL.BECh.EECs(419175247 >> 2 ^ 104793553), hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3232500) };
        public static readonly List<string> SecondProperties = new List<string>() { hECL.BECh.EECs(-121654585 ^ -121906403), hECL.BECh.EECs(376761963 ^ 376761461), hECL.BECh.EECs(-303919300 >> 1 ^ -151960420), hECL.BECh.EECs(639307425 ^ 639281111) };
        public static readonly List<string> ThirdProperties = new List<string>() { hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885073827) };
        public static readonly List<string> FourthProperties = new List<string>() { hECL.BECh.EECs(-2101895058 ^ -2101894572), hECL.BECh.EECs(-1572253437 ^ -1572252899) };

        public static readonly string FirstQuery = hECL.BECh.EECs(-121654585 ^ -121907005);
        public static readonly string SecondQuery = hECL.BECh.EECs(-1852618802 << 4 ^ 422581846);
        public static readonly string ThirdQuery = hECL.BECh.EECs(~979156240 ^ -978900571);
        public static readonly string FourthQuery = hECL.BECh.EECs(1315733187 << 2 ^ 968202132);
        /// <summary>
        /// Starts at long.MaxValue, so a failure before any successful computation or cache read
        /// returns that value.
        /// </summary>
        public static long CurrentId = long.MaxValue;
        public static long GetMachineId()
        {
            List<string> allValues = null;
            long cachedId;
            try
            {
                cachedId = K6qD.m6qU.macid;
                // -1 marks the cache as empty; any other value, including 0, is returned at once
                // without querying.
                if (cachedId != -1)
                {
                    CurrentId = cachedId;
                    return CurrentId;
                }
                string hashText = string.Empty;
                allValues = new List<string>();
                List<string> firstValues = MachineIdentity.Wmi.WmiHelper.QueryProperties(FirstQuery, FirstProperties);
                List<string> secondValues = MachineIdentity.Wmi.WmiHelper.QueryProperties(SecondQuery, SecondProperties);
                // QueryProperties has already lowercased and trimmed these values; a fixed
                // substring is additionally removed from each one.
                List<string> thirdValues = MachineIdentity.Wmi.WmiHelper.QueryProperties(ThirdQuery, ThirdProperties).Select(x => x.Replace(hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033592220), "")).ToList();
                List<string> fourthValues = MachineIdentity.Wmi.WmiHelper.QueryProperties(FourthQuery, FourthProperties);
                List<string> macValues = MachineIdentity.Network.MacAddressReader.GetMacAddresses();
                allValues.AddRange(firstValues);
                allValues.AddRange(secondValues);
                allValues.AddRange(thirdValues);
                allValues.AddRange(macValues);
                allValues.AddRange(fourthValues);
                // Sorting, deduplicating and sorting again makes the identifier independent of the
                // order in which sources report values, and a value reported twice counts once.
                // Example: ["b","a","b"] becomes ["a","b","b"], then ["a","b"], which joins to
                // "ab".
                allValues.Sort();
                allValues = allValues.Distinct().ToList();
                allValues.Sort();
                // Joined with no separator, so ["ab","c"] and ["a","bc"] give the same text and
                // the same identifier.
                string combined = string.Join("", allValues.ToArray());
                hashText = MachineIdentity.Wmi.WmiHelper.Sha1Hex(combined);
                // The lowercase hex digest is encoded as UTF-16 and run through Crc64 with seed 0.
                // The unsigned result is reinterpreted as long, so it may be negative.
                CurrentId = (long)MachineIdentity.Hashing.Crc64.Compute(0, Encoding.Unicode.GetBytes(hashText.ToLower()));
                // Writing back to the cache lets later calls return at the check above without
                // querying again.
                K6qD.m6qU.macid = CurrentId;
                // Errors in this block are swallowed, so they cannot change the identifier already
                // computed and cached.
                try
                {
                    StringBuilder details = new StringBuilder();
                    firstValues.ForEach(x => details.Append(string.Format(hECL.BECh.EECs(-266048011 ^ -266285519), x)));
                    secondValues.ForEach(x => details.Append(string.Format(hECL.BECh.EECs(976093984 ^ 975872252), x)));
                    thirdValues.ForEach(x => details.Append(string.Format(hECL.BECh.EECs(2144439853 ^ 2144677331), x)));
                    macValues.ForEach(x => details.Append(string.Format(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949488997), x)));
                    fourthValues.ForEach(x => details.Append(string.Format(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1092843746), x)));
                    string listed = string.Join(hECL.BECh.EECs(-1478573388 ^ -1478851034), allValues.ToArray());
                    details.Append(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46575571) + listed);
                    details.Append(string.Format(hECL.BECh.EECs(-1572253437 ^ -1571997655), listed, combined, hashText, CurrentId));
                    details.Remove(0, details.Length - 1);
                    details = null;
                }
                catch (Exception) { }
                return CurrentId;
            }
            catch (Exception) { }
            finally
            {
                // Runs after either return and after any swallowed exception, emptying the
                // combined list.
                if (allValues != null)
                {
                    allValues.Clear();
                }
                allValues = null;
            }
            // Reached when the outer catch swallows an error, for example when GetMacAddresses
            // returns null and AddRange throws. CurrentId is then still long.MaxValue or the last
            // value set.
            return CurrentId;
        }
    }
}
