/*
 * Plain record of one installed program's name, version, code and path, each null until set.
 */
using System;

namespace UninstallEntries
{
    public class UninstallEntry
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string ProductCode { get; set; }
        public string InstalledPath { get; set; }
    }
}
