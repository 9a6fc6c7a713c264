// Stand-in for the missing framework's files manager: DataFilesManager, reads the data folder from disk or from "<data>.zip".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace FilesManager.Architecture
{
    /// <summary>
    /// The data folder on disk, or the archive "&lt;data folder&gt;.zip" when the folder itself is
    /// missing. Files of the archive are extracted under a private storage folder of the process.
    /// </summary>
    public class DataFilesManager : IFilesManager
    {
        private readonly object sync = new object();
        private readonly string dataFolder;
        private readonly string archivePath;
        private readonly string storageFolder;

        public DataFilesManager(string dataFolderAbsolutePath)
        {
            if (string.IsNullOrEmpty(dataFolderAbsolutePath))
            {
                throw new ArgumentNullException("dataFolderAbsolutePath");
            }
            dataFolder = Path.GetFullPath(Normalize(dataFolderAbsolutePath)).TrimEnd(Path.DirectorySeparatorChar);
            archivePath = dataFolder + ".zip";
            storageFolder = Path.Combine(Path.GetTempPath(), "DriveDtmStorage", Guid.NewGuid().ToString("N"));
        }

        public string DataFolderAbsolutePath
        {
            get { return dataFolder; }
        }

        public bool DataFolderZipped
        {
            get { return !Directory.Exists(dataFolder) && File.Exists(archivePath); }
        }

        public string[] ExtractFileToIsoLatedStorage(string filePath)
        {
            string entryName = ToEntryName(filePath);
            if (entryName == null)
            {
                return null;
            }
            lock (sync)
            {
                using (ZipArchive archive = ZipFile.OpenRead(archivePath))
                {
                    ZipArchiveEntry entry = FindEntry(archive, entryName);
                    if (entry == null)
                    {
                        return null;
                    }
                    string storageName = Guid.NewGuid().ToString("N") + "_" + entry.Name;
                    string target = Path.Combine(storageFolder, storageName);
                    Directory.CreateDirectory(storageFolder);
                    entry.ExtractToFile(target, true);
                    return new string[] { target, storageName };
                }
            }
        }

        public void DeleteIsolatedStorageFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            string target = Path.IsPathRooted(fileName) ? fileName : Path.Combine(storageFolder, fileName);
            string full = Path.GetFullPath(target);
            // Only copies made by this manager are deleted.
            if (!full.StartsWith(storageFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            {
                return;
            }
            lock (sync)
            {
                if (File.Exists(full))
                {
                    File.Delete(full);
                }
            }
        }

        public bool IsFileExist(string filePath)
        {
            if (!DataFolderZipped)
            {
                return File.Exists(ToDiskPath(filePath));
            }
            string entryName = ToEntryName(filePath);
            if (entryName == null)
            {
                return false;
            }
            lock (sync)
            {
                using (ZipArchive archive = ZipFile.OpenRead(archivePath))
                {
                    return FindEntry(archive, entryName) != null;
                }
            }
        }

        public string BuildStringReader(string filePath)
        {
            if (!DataFolderZipped)
            {
                return File.ReadAllText(ToDiskPath(filePath));
            }
            string entryName = ToEntryName(filePath);
            if (entryName == null)
            {
                throw new FileNotFoundException("Not in the data archive.", filePath);
            }
            lock (sync)
            {
                using (ZipArchive archive = ZipFile.OpenRead(archivePath))
                {
                    ZipArchiveEntry entry = FindEntry(archive, entryName);
                    if (entry == null)
                    {
                        throw new FileNotFoundException("Not in the data archive.", filePath);
                    }
                    using (StreamReader reader = new StreamReader(entry.Open(), Encoding.UTF8, true))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>Removes every extracted copy.</summary>
        public void ClearIsolatedStorage()
        {
            lock (sync)
            {
                if (Directory.Exists(storageFolder))
                {
                    Directory.Delete(storageFolder, true);
                }
            }
        }

        /// <summary>Turns '\' and '/' into the separator of the running system.</summary>
        public static string Normalize(string path)
        {
            if (path == null)
            {
                return null;
            }
            return path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        private string ToDiskPath(string filePath)
        {
            string normalized = Normalize(filePath);
            return Path.IsPathRooted(normalized) ? normalized : Path.Combine(dataFolder, normalized);
        }

        /// <summary>Name of the file inside the archive ('/' separated), or null when it lies outside the data folder.</summary>
        private string ToEntryName(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }
            string full = Path.GetFullPath(ToDiskPath(filePath));
            string prefix = dataFolder + Path.DirectorySeparatorChar;
            if (!full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return full.Substring(prefix.Length).Replace(Path.DirectorySeparatorChar, '/');
        }

        private static ZipArchiveEntry FindEntry(ZipArchive archive, string entryName)
        {
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                if (string.Equals(entry.FullName.Replace('\\', '/'), entryName, StringComparison.OrdinalIgnoreCase))
                {
                    return entry;
                }
            }
            return null;
        }
    }
}
