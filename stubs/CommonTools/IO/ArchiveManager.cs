// Stand-in for the missing CommonTools library: ArchiveManager, which packs a folder into a zip archive and unpacks one (System.IO.Compression).
using System.IO;
using System.IO.Compression;

namespace CommonTools.IO
{
    public static class ArchiveManager
    {
        /// <summary>Archives every file of sourceDirectory and its sub-folders into archiveFile.</summary>
        public static void Archive(string sourceDirectory, string archiveFile)
        {
            Archive(sourceDirectory, archiveFile, "*");
        }

        /// <summary>Archives the files of sourceDirectory and its sub-folders whose names match searchPattern into archiveFile.</summary>
        public static void Archive(string sourceDirectory, string archiveFile, string searchPattern)
        {
            string root = Path.GetFullPath(sourceDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipArchive zip = ZipFile.Open(archiveFile, ZipArchiveMode.Create))
            {
                foreach (string file in Directory.GetFiles(root, searchPattern, SearchOption.AllDirectories))
                    zip.CreateEntryFromFile(file, file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/'));
            }
        }

        /// <summary>Extracts every entry of archiveFile below targetDirectory.</summary>
        public static void Unarchive(string archiveFile, string targetDirectory)
        {
            ZipFile.ExtractToDirectory(archiveFile, targetDirectory);
        }
    }
}
