namespace ScopeCommon
{
    using System;
    using System.Drawing.Imaging;

    /// <summary>
    /// Only the path and format are held. No file is opened or checked here.
    /// </summary>
    [Serializable]
    public struct TraceImage
    {
        /// <summary>
        /// The path to the file
        /// </summary>
        public readonly string FilePath;

        /// <summary>
        /// The format of the file
        /// </summary>
        public readonly ImageFormat ImageFormat;

        /// <summary>
        /// Creates a new trace image with the given path and format.
        /// </summary>
        /// <param name="filePath">The path to the file</param>
        /// <param name="format">The format of the file</param>
        public TraceImage(string filePath, ImageFormat format)
        {
            // A null path or format is stored as given.
            FilePath = filePath;
            ImageFormat = format;
        }
    }
}
