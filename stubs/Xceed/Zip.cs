// Stand-in for the outside Xceed library (not served by any registry): only what the program uses.
// A zip archive is a folder: reading and writing hand on to SharpZipLib, which decrypts ZipCrypto
// and AES entries with the password and encrypts new entries with ZipCrypto.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xceed.Compression;
using Xceed.FileSystem;

namespace Xceed.Zip
{
    public static class Licenser
    {
        /// <summary>Kept only; this stand-in checks no key.</summary>
        public static string LicenseKey { get; set; }
    }

    /// <summary>A folder inside a zip archive; Prefix is its path in the archive ("" for the root, else "a/b/").</summary>
    public class ZippedFolder : AbstractFolder
    {
        internal ZippedFolder(ZipArchive archive, string prefix)
        {
            Archive = archive ?? (ZipArchive)this;
            Prefix = prefix;
        }

        internal ZipArchive Archive { get; }

        internal string Prefix { get; }

        public override string Name => Path.GetFileName(Prefix.TrimEnd('/'));

        public override string HostedFullName => Path.Combine(Archive.ArchiveFile.HostedFullName, Prefix.Replace('/', Path.DirectorySeparatorChar));

        public override bool IsRoot => Prefix.Length == 0;

        internal override IEnumerable<KeyValuePair<string, AbstractFile>> Files(bool recursive)
        {
            using (ZipFile zip = Archive.Open())
                return zip.Cast<ZipEntry>()
                    .Where(entry => entry.IsFile && entry.Name.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
                    .Select(entry => new KeyValuePair<string, AbstractFile>(entry.Name.Substring(Prefix.Length), new ZippedFile(Archive, entry.Name, entry.Size)))
                    .Where(item => recursive || !item.Key.Contains('/'))
                    .ToList();
        }

        /// <summary>Rewrites the archive through a temporary file: the entries kept, then the new ones.</summary>
        internal override void Receive(IList<KeyValuePair<string, AbstractFile>> items, bool replaceExisting, FileSystemEvents events)
        {
            string archivePath = Archive.ArchiveFile.HostedFullName;
            string temp = Path.Combine(Archive.TempFolder?.HostedFullName ?? Path.GetDirectoryName(archivePath), Guid.NewGuid().ToString("N") + ".tmp");
            var names = new HashSet<string>(items.Select(item => Prefix + item.Key), StringComparer.OrdinalIgnoreCase);
            long total = items.Sum(item => item.Value.Size), processed = 0;
            try
            {
                using (var output = new ZipOutputStream(File.Create(temp)))
                {
                    output.SetLevel((int)Archive.DefaultCompressionLevel);
                    if (!string.IsNullOrEmpty(Archive.DefaultEncryptionPassword))
                        output.Password = Archive.DefaultEncryptionPassword;
                    if (File.Exists(archivePath))
                        using (ZipFile zip = Archive.Open(Archive.DefaultDecryptionPassword ?? Archive.DefaultEncryptionPassword))
                            foreach (ZipEntry entry in zip)
                            {
                                if (!names.Contains(entry.Name))
                                    Write(output, entry.Name, entry.DateTime, zip.GetInputStream(entry));
                                else if (!replaceExisting)
                                    throw new IOException("The archive already holds " + entry.Name);
                            }
                    foreach (var item in items)
                    {
                        Write(output, Prefix + item.Key, DateTime.Now, item.Value.OpenRead());
                        processed += item.Value.Size;
                        Report(events, item.Value, processed, total);
                    }
                }
                File.Copy(temp, archivePath, true);
            }
            finally
            {
                File.Delete(temp);
            }
        }

        private static void Write(ZipOutputStream output, string name, DateTime time, Stream source)
        {
            output.PutNextEntry(new ZipEntry(name) { DateTime = time });
            using (source)
                source.CopyTo(output);
            output.CloseEntry();
        }
    }

    public class ZipArchive : ZippedFolder
    {
        public ZipArchive(AbstractFile zipFile)
            : base(null, "")
        {
            ArchiveFile = (DiskFile)zipFile;
        }

        internal DiskFile ArchiveFile { get; }

        public AbstractFolder TempFolder { get; set; }

        public CompressionLevel DefaultCompressionLevel { get; set; } = CompressionLevel.Normal;

        public string DefaultEncryptionPassword { get; set; }

        public string DefaultDecryptionPassword { get; set; }

        /// <summary>The file at the given path in the archive ("a.txt", "\dir\a.txt" or "dir/a.txt").</summary>
        public AbstractFile GetFile(string name)
        {
            string key = name.Replace('\\', '/').TrimStart('/');
            return Files(true).Where(item => string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
                .Select(item => item.Value).FirstOrDefault() ?? throw new FileNotFoundException("No such file in the archive", name);
        }

        internal ZipFile Open(string password = null)
        {
            return new ZipFile(ArchiveFile.HostedFullName) { Password = password ?? DefaultDecryptionPassword };
        }
    }

    public class ZippedFile : AbstractFile
    {
        private readonly ZipArchive archive;
        private readonly string entryName;
        private readonly long size;

        internal ZippedFile(ZipArchive archive, string entryName, long size)
        {
            this.archive = archive;
            this.entryName = entryName;
            this.size = size;
        }

        public override string Name => Path.GetFileName(entryName);

        public override string HostedFullName => Path.Combine(archive.ArchiveFile.HostedFullName, entryName.Replace('/', Path.DirectorySeparatorChar));

        public override AbstractFolder ParentFolder
        {
            get
            {
                int slash = entryName.LastIndexOf('/');
                return slash < 0 ? archive : new ZippedFolder(archive, entryName.Substring(0, slash + 1));
            }
        }

        internal override long Size => size;

        /// <summary>The decompressed bytes; a wrong password throws here.</summary>
        internal override Stream OpenRead()
        {
            using (ZipFile zip = archive.Open())
            using (Stream input = zip.GetInputStream(zip.GetEntry(entryName)))
            {
                var copy = new MemoryStream();
                input.CopyTo(copy);
                copy.Position = 0;
                return copy;
            }
        }

        /// <summary>Removes the entry from the archive.</summary>
        public override void Delete()
        {
            using (ZipFile zip = archive.Open())
            {
                zip.BeginUpdate();
                zip.Delete(entryName);
                zip.CommitUpdate();
            }
        }
    }

    public class ZipEvents : FileSystemEvents
    {
        /// <summary>Never raised: this stand-in writes no archives spanned over disks.</summary>
        public event DiskRequiredEventHandler DiskRequired;
    }

    public delegate void DiskRequiredEventHandler(object sender, DiskRequiredEventArgs e);

    public class DiskRequiredEventArgs : EventArgs
    {
    }
}
