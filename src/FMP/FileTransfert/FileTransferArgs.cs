using System;

namespace FMP.FileTransfert
{
    /// <summary>
    /// Arguments of an UploadFile, DownloadFile or DeleteFile request: the file path on the drive,
    /// the open mode ("r"/"w"), the data to download, and the progress of the transfer.
    /// </summary>
    public class FileTransferArgs
    {
        public FileTransferArgs()
        {
            this.ProgressInterval = 10;
        }

        /// <summary>Raised with the percentage done while data is written to the drive.</summary>
        public event EventHandler<FileTransferProgressEventArgs> FileTransferProgress;

        public string FilePath { get; set; }

        public string FileOpenMode { get; set; }

        /// <summary>Data to write to the drive (DownloadFile).</summary>
        public byte[] DataToTransfer { get; set; }

        /// <summary>Bytes moved so far.</summary>
        public uint NumberOfByteTransferred { get; set; }

        /// <summary>Smallest step, in percent, between two progress notifications.</summary>
        public uint ProgressInterval { get; set; }

        /// <summary>Set to stop a running download after the current block.</summary>
        public bool OperationAborted { get; set; }

        /// <summary>Last percentage notified.</summary>
        public uint Percent { get; private set; }

        public void NotifyFileTransferProgress(uint percent)
        {
            this.Percent = percent;
            EventHandler<FileTransferProgressEventArgs> handler = this.FileTransferProgress;
            if (handler != null)
            {
                handler(this, new FileTransferProgressEventArgs(percent));
            }
        }
    }

    /// <summary>Progress of a file transfer, in percent.</summary>
    public class FileTransferProgressEventArgs : EventArgs
    {
        public FileTransferProgressEventArgs(uint percent)
        {
            this.Percent = percent;
        }

        public uint Percent { get; private set; }
    }
}
