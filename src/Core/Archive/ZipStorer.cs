/*
 * Wraps the framework's ZipArchive to open a zip file on disk, list its entries and copy single
 * entries out to files. Open creates the FileStream and hands it to the archive, which then owns
 * it, so disposing the storer closes both. ReadCentralDir wraps each archive entry in a
 * ZipFileEntry, and ExtractFile takes one of those back to reach the underlying entry's stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace LorleTec.Core.Archive
{
    /// <summary>
    /// Legge i pacchetti zip, appoggiandosi a <see cref="ZipArchive"/> del framework.
    /// </summary>
    internal class ZipStorer : IDisposable
    {
        ZipArchive archive;

        private ZipStorer(ZipArchive archive)
        {
            this.archive = archive;
        }

        public static ZipStorer Open(string path, FileAccess access)
        {
            FileStream stream = new FileStream(path, FileMode.Open, access);
            // Read access maps to ZipArchiveMode.Read, and every other FileAccess value asks for
            // Update mode.
            return new ZipStorer(new ZipArchive(stream, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update));
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> dir = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in this.archive.Entries)
                dir.Add(new ZipFileEntry(entry));
            return dir;
        }

        public void ExtractFile(ZipFileEntry entry, string path)
        {
            // Names ending in a slash are folder entries, so only the folder is created and
            // nothing is copied.
            if (entry.FilenameInZip.EndsWith("/"))
            {
                Directory.CreateDirectory(path);
                return;
            }
            // The target's parent folders are created first because FileMode.Create does not
            // create missing folders.
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            // An existing file at path is overwritten, and both streams are closed even if the
            // copy throws.
            using (Stream input = entry.Entry.Open())
            using (FileStream output = new FileStream(path, FileMode.Create, FileAccess.Write))
                input.CopyTo(output);
        }

        public void Dispose()
        {
            this.archive.Dispose();
        }

        /// <summary>
        /// Keeps the framework entry for ExtractFile and exposes its full name inside the zip as
        /// FilenameInZip.
        /// </summary>
        internal class ZipFileEntry
        {
            public ZipFileEntry(ZipArchiveEntry entry)
            {
                this.Entry = entry;
            }

            public ZipArchiveEntry Entry { get; private set; }

            public string FilenameInZip
            {
                get { return this.Entry.FullName; }
            }
        }
    }
}
