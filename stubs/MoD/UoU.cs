// Stand-in for the outside wrapper of the native unrar library (namespace MoD), which no registry
// serves. It declares only the members the program calls and hands the work on to SharpCompress.
using System;
using System.Collections.Generic;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Archives.Rar;
using SharpCompress.Common;

namespace MoD
{
    public class ChangeVolumeEventArgs : EventArgs
    {
    }

    public class PositionChangedEventArgs : EventArgs
    {
    }

    public class ProcessDataEventArgs : EventArgs
    {
    }

    public static class ioK
    {
        public delegate void Moc(object sender, ChangeVolumeEventArgs e);
    }

    public static class uo8
    {
        public delegate void zoL(object sender, PositionChangedEventArgs e);
    }

    public static class poV
    {
        public delegate void sod(object sender, ProcessDataEventArgs e);
    }

    /// <summary>An entry of the archive: its name inside it, and whether it is a folder.</summary>
    public class EntryInfo
    {
        public string FileName { get; internal set; }

        public bool IsDirectory { get; internal set; }
    }

    /// <summary>
    /// A RAR archive read entry by entry: Open, then ReadHeader moves to each entry in turn and
    /// Koj extracts it under ExtractPath, keeping its folders.
    /// </summary>
    public class UoU : IDisposable
    {
        public enum OpenMode
        {
            List,
            Extract
        }

        private RarArchive archive;
        private IEnumerator<RarArchiveEntry> entries;

        public string FileName { get; set; }

        public string ExtractPath { get; set; }

        public OpenMode RarOpenMode { get; set; }

        public EntryInfo CurrentFile { get; private set; }

        /// <summary>The volume, position and data callbacks; the archive is read as a whole, so none is raised.</summary>
        public void ChangeVolumeFunc(ioK.Moc handler)
        {
        }

        public void PositionChangedFunc(uo8.zoL handler)
        {
        }

        public void ProcessDataFunc(poV.sod handler)
        {
        }

        public void Open(string fileName, OpenMode mode)
        {
            Close();
            FileName = fileName;
            RarOpenMode = mode;
            archive = RarArchive.Open(fileName);
            entries = archive.Entries.ToList().GetEnumerator();
        }

        /// <summary>The names of the entries of FileName.</summary>
        public string[] FileNamesInArchive()
        {
            using (RarArchive list = RarArchive.Open(FileName))
            {
                return list.Entries.Select(e => e.Key).ToArray();
            }
        }

        public bool ReadHeader()
        {
            if (entries == null || !entries.MoveNext())
            {
                CurrentFile = null;
                return false;
            }
            CurrentFile = new EntryInfo { FileName = entries.Current.Key, IsDirectory = entries.Current.IsDirectory };
            return true;
        }

        /// <summary>Extracts the current entry under ExtractPath; a folder entry needs nothing.</summary>
        public void Koj()
        {
            if (!entries.Current.IsDirectory)
            {
                entries.Current.WriteToDirectory(ExtractPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
            }
        }

        public void Close()
        {
            entries = null;
            CurrentFile = null;
            if (archive != null)
            {
                archive.Dispose();
                archive = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
