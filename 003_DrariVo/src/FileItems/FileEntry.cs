/*
 * Holds one file's name, full path, byte length, last write time, a size text and a flag for
 * showing that size, as plain settable properties with no checks or derived values.
 */
using System;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Security.Principal;
using System.Security.AccessControl;
using System.IO.Compression;
using System.Management;
using System.Security;
using System.Windows;
using System.Windows.Threading;


using Microsoft.VisualBasic;

using System.Windows.Shell;
using Microsoft.Win32;
using System.ComponentModel.Design;

namespace FileItems
{
    public class FileEntry
    {

        private String nameValue;
        private String sizeValue;
        private String fullPathValue;
        private Boolean ShowSizeV;
        private long LengthV;
        private DateTime LastWriteTimeV;

        public String Name { get => nameValue; set => nameValue = value; }
        /// <summary>
        /// Size is a separate string and is not computed from Length, so whoever fills the entry
        /// has to keep the two consistent.
        /// </summary>
        public String Size { get => sizeValue; set => sizeValue = value; }
        public String FullPath { get => fullPathValue; set => fullPathValue = value; }
        public long Length { get => LengthV; set => LengthV = value; }
        public Boolean ShowSize { get => ShowSizeV; set => ShowSizeV = value; }
        public DateTime LastWriteTime { get => LastWriteTimeV; set => LastWriteTimeV = value; }
    }
}
