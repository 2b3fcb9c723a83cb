// Stand-in for the outside Xceed library (not served by any registry): only what the program uses.
// Folders copy their files to another folder, a disk folder or a zip archive (see Xceed.Zip).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Xceed.FileSystem
{
    public abstract class FileSystemItem
    {
        public abstract string Name { get; }

        /// <summary>Full name of the item, inside its host (a zip archive) where it has one.</summary>
        public abstract string HostedFullName { get; }
    }

    public abstract class AbstractFile : FileSystemItem
    {
        public abstract AbstractFolder ParentFolder { get; }

        public abstract void Delete();

        internal abstract long Size { get; }

        internal abstract Stream OpenRead();

        /// <summary>Copies this file into a folder (keeping its name) or over a file.</summary>
        public void CopyTo(FileSystemEvents events, object userData, FileSystemItem destination, bool replaceExisting)
        {
            var items = new[] { new KeyValuePair<string, AbstractFile>(Name, this) };
            if (destination is AbstractFolder folder)
                folder.Receive(items, replaceExisting, events);
            else
                ((AbstractFile)destination).ParentFolder.Receive(new[] { new KeyValuePair<string, AbstractFile>(destination.Name, this) }, replaceExisting, events);
        }

        /// <summary>Copies, then deletes this file from its source.</summary>
        public void MoveTo(FileSystemEvents events, object userData, FileSystemItem destination, bool replaceExisting)
        {
            CopyTo(events, userData, destination, replaceExisting);
            Delete();
        }
    }

    public abstract class AbstractFolder : FileSystemItem
    {
        public abstract bool IsRoot { get; }

        /// <summary>The files below this folder, keyed by their path relative to it ('/' separated).</summary>
        internal abstract IEnumerable<KeyValuePair<string, AbstractFile>> Files(bool recursive);

        /// <summary>Writes the given files below this folder under their relative paths.</summary>
        internal abstract void Receive(IList<KeyValuePair<string, AbstractFile>> items, bool replaceExisting, FileSystemEvents events);

        public AbstractFile[] GetFiles(bool recursive, params object[] filters)
        {
            return Matching(recursive, filters).Select(item => item.Value).ToArray();
        }

        /// <summary>Copies the files whose name matches one of the filters (wildcard masks) into destination.</summary>
        public void CopyFilesTo(FileSystemEvents events, object userData, AbstractFolder destination, bool recursive, bool replaceExisting, params object[] filters)
        {
            destination.Receive(Matching(recursive, filters).ToList(), replaceExisting, events);
        }

        private IEnumerable<KeyValuePair<string, AbstractFile>> Matching(bool recursive, object[] filters)
        {
            var masks = (filters ?? new object[0]).OfType<string>().Where(mask => mask != "" && mask != "*" && mask != "*.*").ToList();
            var patterns = masks.Select(mask => new Regex("^" + Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase)).ToList();
            return Files(recursive).Where(item => patterns.Count == 0 || patterns.Any(pattern => pattern.IsMatch(item.Value.Name)));
        }

        /// <summary>Raises ByteProgression after each file; a handler that throws stops the copy.</summary>
        internal static void Report(FileSystemEvents events, AbstractFile current, long processed, long total)
        {
            events?.OnByteProgression(new ByteProgressionEventArgs(current, new ByteProgressionInfo(processed, total)));
        }
    }

    public class DiskFile : AbstractFile
    {
        private readonly string path;

        public DiskFile(string fullName)
        {
            path = Path.GetFullPath(fullName);
        }

        public override string Name => Path.GetFileName(path);

        public override string HostedFullName => path;

        public override AbstractFolder ParentFolder => new DiskFolder(Path.GetDirectoryName(path));

        internal string FullName => path;

        internal override long Size => new FileInfo(path).Length;

        internal override Stream OpenRead() => new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

        public override void Delete() => File.Delete(path);
    }

    public class DiskFolder : AbstractFolder
    {
        private readonly string path;

        public DiskFolder(string fullName)
        {
            path = Path.GetFullPath(fullName);
        }

        public override string Name => Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));

        public override string HostedFullName => path;

        public override bool IsRoot => Path.GetPathRoot(path) == path;

        internal override IEnumerable<KeyValuePair<string, AbstractFile>> Files(bool recursive)
        {
            string root = path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Directory.GetFiles(path, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                .Select(file => new KeyValuePair<string, AbstractFile>(file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/'), new DiskFile(file)));
        }

        internal override void Receive(IList<KeyValuePair<string, AbstractFile>> items, bool replaceExisting, FileSystemEvents events)
        {
            string root = path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            long total = items.Sum(item => item.Value.Size), processed = 0;
            foreach (var item in items)
            {
                string target = Path.GetFullPath(Path.Combine(root, item.Key.Replace('/', Path.DirectorySeparatorChar)));
                // An entry name such as "../x" must not land outside this folder.
                if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    throw new IOException("The item " + item.Key + " would be written outside " + path);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (Stream source = item.Value.OpenRead())
                using (Stream output = new FileStream(target, replaceExisting ? FileMode.Create : FileMode.CreateNew))
                    source.CopyTo(output);
                processed += item.Value.Size;
                Report(events, item.Value, processed, total);
            }
        }
    }

    public class FileSystemEvents
    {
        public event ByteProgressionEventHandler ByteProgression;

        internal void OnByteProgression(ByteProgressionEventArgs e) => ByteProgression?.Invoke(this, e);
    }

    public delegate void ByteProgressionEventHandler(object sender, ByteProgressionEventArgs e);

    public class ByteProgressionEventArgs : EventArgs
    {
        internal ByteProgressionEventArgs(FileSystemItem currentItem, ByteProgressionInfo allFilesBytes)
        {
            CurrentItem = currentItem;
            AllFilesBytes = allFilesBytes;
        }

        public FileSystemItem CurrentItem { get; }

        public ByteProgressionInfo AllFilesBytes { get; }
    }

    public class ByteProgressionInfo
    {
        internal ByteProgressionInfo(long processed, long total)
        {
            Processed = processed;
            Total = total;
        }

        public long Processed { get; }

        public long Total { get; }

        public byte Percent => Total == 0 ? (byte)100 : (byte)(Processed * 100 / Total);
    }

    /// <summary>The program only names this type in an event handler it never attaches.</summary>
    public class ItemProgressionEventArgs : EventArgs
    {
    }
}
