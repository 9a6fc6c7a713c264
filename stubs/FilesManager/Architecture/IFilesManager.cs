// Stand-in for the missing framework's files manager: IFilesManager, access to the program's data folder (plain or zipped).
namespace FilesManager.Architecture
{
    /// <summary>
    /// The program's data folder. It is either a plain folder or a zip archive; files of a zipped
    /// folder are extracted to a private storage folder before use.
    /// </summary>
    public interface IFilesManager
    {
        /// <summary>Absolute path of the data folder (of the archive's folder when zipped).</summary>
        string DataFolderAbsolutePath { get; }

        /// <summary>True when the data folder is a zip archive.</summary>
        bool DataFolderZipped { get; }

        /// <summary>
        /// Extracts a data file to private storage: [0] the absolute path of the extracted copy,
        /// [1] its name in private storage (for DeleteIsolatedStorageFile). Null when the file is not in the data.
        /// </summary>
        string[] ExtractFileToIsoLatedStorage(string filePath);

        /// <summary>Deletes an extracted copy (by its private-storage name or its absolute path).</summary>
        void DeleteIsolatedStorageFile(string fileName);

        /// <summary>True when the data file exists (in the archive or on disk).</summary>
        bool IsFileExist(string filePath);

        /// <summary>The whole text of a data file (from the archive or from disk).</summary>
        string BuildStringReader(string filePath);
    }
}
