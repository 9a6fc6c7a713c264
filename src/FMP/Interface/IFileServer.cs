using System.Linq;

namespace FMP.Interface
{
    /// <summary>
    /// File and directory calls named after their C library counterparts; handles from FileOpen and
    /// OpenDir must be passed back to the matching close call.
    /// </summary>
    public interface IFileServer
    {

        /// <summary>
        /// file I/O
        /// fopen
        /// </summary>
        /// <param name="filePath"><string>path where to find the file to open</param>
        /// <param name="accessMode"><remarks>read or write mode</remarks></param>
        /// <returns>file handle </returns>
        Handle FileOpen(string filePath, string accessMode);

        /// <summary>
        /// file I/O
        /// opendir
        /// </summary>
        /// <param name="dirPath"><string>path where to find the dir which is to be opened</param>
        /// <returns>dir handle </returns>
        Handle OpenDir(string dirPath);

        /// <summary>
        /// file I/O
        /// fclose
        /// </summary>
        /// <param name="fileHandle">file to close</param>
        /// <returns><int>0 on success, -1 when closing fails</returns>
        ushort FileClose(Handle fileHandle);

        /// <summary>
        /// file I/O
        /// closedir
        /// </summary>
        /// <param name="dirHandle">dir to close</param>
        /// <returns><int>0 on success, -1 when closing fails</returns>
        ushort CloseDir(Handle dirHandle);

        /// <summary>
        /// fread
        /// </summary>
        /// <param name="buffer">void pointer to the array or object to be read. In our case, usually an array of bytes</param>
        /// <param name="size">size of the element pointed to by buffer, in bytes</param>
        /// <param name="count">number of elements to read, each one with a size of size bytes.</param>
        /// <param name="fileHandle">file where to read from</param>
        /// <returns>The total number of elements successfully read.</returns>
        ushort FileRead(ref byte[] buffer, ushort size, ushort count, Handle fileHandle);

        /// <summary>
        /// Fills result with the next entry of an open directory.
        /// </summary>
        ushort ReadDir(Handle dirHandle, ref FS_Find_Data result);

        /// <summary>
        /// write a buffer in a file
        /// </summary>
        /// <param name="size">size of the element pointed to by buffer, in bytes</param>
        /// <param name="count">number of elements to read, each one with a size of size bytes.</param>
        /// <param name="fileHandle">file where to read from</param>
        /// <returns>The total number of elements successfully write.</returns>
        ushort FileWrite(object buffer, ushort size, ushort count, Handle fileHandle);


        /// <summary>
        /// remove a file or a directory
        /// </summary>
        /// <param name="filename">the file to remove</param>
        bool Remove(string filename);

        ushort RemoveDir(string dirname);

        ushort Rename(string oldPathName, string newPathName);

        ushort MakeDir(string newdirname);

        /// <summary>
        /// Returns the current position in an open file.
        /// </summary>
        int FileTell(Handle fileHandle);

        /// <summary>
        /// Moves the position in an open file by offset, measured from origin.
        /// </summary>
        ushort FileSeek(Handle fileHandle, int offset, ushort origin);

        bool FileEOF(Handle fileName);

        ushort FileError(Handle fileName);
    }
}
