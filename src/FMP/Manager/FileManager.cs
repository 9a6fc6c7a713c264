using System;
using System.Collections.Generic;
using System.Linq;

using RENLAVO.DTSProtocol;
using FMP.FileTransfert;
using System.Diagnostics;


namespace FMP.Manager
{
    public class FileManager
    {
        private const UInt16 fileManagerBusyPreparingTheFile = 4001;

        private const UInt16 unknownState = 305;
        private const UInt16 creationOfPackageNotDone = 16;
        private const UInt16 creationOfPackageNotProperlyDone = 17;
        private const UInt16 cfi2FaultError = 18;
        private const UInt16 passwordlockedError = 19;
        private const UInt16 configBusyError = 20;
        private const UInt16 conditionsError = 21;
        private const UInt16 createError = 22;
        private const UInt16 writeCompatError = 23;
        private const UInt16 startofUpdatePackagefailed = 32;
        private const UInt16 startofUpdatePackagefailedConfigBusyError = 34;
        private const UInt16 startofUpdatePackagefailedLoadDriveError = 35;
        private const UInt16 startofUpdatePackagefailedPasswordLockedError = 36;

        private const UInt16 applyPackageSucceeds = 0;
        private const UInt16 applyPackageFailed = 48;
        private const UInt16 applyPackageSucceedsCompatWarning = 50;
        private const UInt16 applyPackageSucceedsFactorySettings = 51;
        private const UInt16 applyPackageFailedNotStartedError = 52;
        private const UInt16 applyPackageFailedReEntrancyError = 53;
        private const UInt16 applyPackageFailedInvalidPackageError = 54;
        private const UInt16 applyPackageFailedCompatFileError = 55;
        private const UInt16 applyPackageFailedCompatDataError = 56;
        private const UInt16 applyPackageFailedExtractError = 57;
        private const UInt16 applyPackageFailedLoadConfigError = 58;
        private const UInt16 applyPackageFailedValidationError = 59;

        private const UInt16 presetConfigSucceeds = 0;
        private const UInt16 presetConfigFailed = 48;
        private const UInt16 presetConfigOk = 49;
        private const UInt16 presetConfigNoPresetFile = 50;
        private const UInt16 presetConfigModeError = 51;
        private const UInt16 presetConfigSavedConfError = 52;
        private const UInt16 presetConfigManagerNotFreeError = 53;
        private const UInt16 presetConfigLockDriveError = 54;
        private const UInt16 presetConfigResetParamError = 55;
        private const UInt16 presetConfigOpenFileError = 56;
        private const UInt16 presetConfigReadFileError = 57;
        private const UInt16 presetConfigHeaderFileError = 58;
        private const UInt16 presetConfigDataFileErrorAdd = 59;
        private const UInt16 presetConfigDataFileErrorSize = 60;
        private const UInt16 presetConfigDataFileErrorValue = 61;
        private const UInt16 presetConfigCRCFileError = 62;
        private const UInt16 presetConfigCloseFileError = 63;
        private const UInt16 presetConfigValidationError = 64;
        private const UInt16 presetConfigCopyFileError = 65;

        public FMP.Server.RemoteServer fileServer { get; private set; }

        public FileManager(DTSProtocol dtsProtocol)
        {
            this.fileServer = new FMP.Server.RemoteServer(dtsProtocol);
        }

        public object[] ExecuteCommunicationRequest(params object[] arguments)
        {
            object[] res = null;
            if (arguments != null && arguments.Length > 0 && arguments[0] is DD.ProtMgr.Communication.Request)
            {
                DD.ProtMgr.Communication.Request req = (DD.ProtMgr.Communication.Request)arguments[0];
                this.fileServer.SetCurrentRequest(req);

                String reqName = req.Id;

                switch (reqName)
                {
                    case "UploadFile":
                        if (arguments.Length > 1)
                        {
                            object[] fileTransferargsObject = arguments[1] as object[];
                            res = UploadFile(fileTransferargsObject);
                        }
                        break;

                    case "DownloadFile":
                        if (arguments.Length > 1)
                        {
                            object[] fileTransferargsObject = arguments[1] as object[];
                            res = DownloadFile(fileTransferargsObject);
                        }
                        break;

                    case "DeleteFile":
                        if (arguments.Length > 1)
                        {
                            object[] fileTransferargsObject = arguments[1] as object[];
                            res = DeleteFile(fileTransferargsObject);
                        }
                        break;

                    case "OpenFile":
                        if (arguments.Length > 2)
                        {
                            String filePath = arguments[1] as String;
                            String mode = arguments[2] as String;

                            if (!String.IsNullOrEmpty(filePath) && mode != null)
                            {
                                Handle fileHandle = fileServer.FileOpen(filePath, mode);
                                res = new object[] { fileHandle };
                            }
                        }
                        break;

                    case "CloseFile":
                        if (arguments.Length > 1)
                        {
                            Handle fileHandle = arguments[1] as Handle;

                            if (fileHandle != null)
                            {
                                res = new object[] { fileServer.FileClose(fileHandle) };
                            }
                        }
                        break;

                    case "OpenDirectory":
                        if (arguments.Length > 1)
                        {
                            String filePath = arguments[1] as String;

                            if (!String.IsNullOrEmpty(filePath))
                            {
                                Handle fileHandle = fileServer.OpenDir(filePath);
                                res = new object[] { fileHandle };
                            }
                        }
                        break;

                    case "CloseDirectory":
                        if (arguments.Length > 1)
                        {
                            Handle dirHandle = arguments[1] as Handle;

                            if (dirHandle != null)
                            {
                                res = new object[] { fileServer.CloseDir(dirHandle) };
                            }
                        }
                        break;

                    case "ReadFile":
                        if (arguments.Length > 1)
                        {
                            object[] readArgs = arguments[1] as object[];
                            if (readArgs != null)
                            {
                                ushort length = (ushort)readArgs[0];
                                ushort forceRead = (ushort)readArgs[1];
                                Handle fileHandle = (Handle)readArgs[2];

                                byte[] fileContent = null;

                                List<byte> fileContentArray = new List<byte>();

                                ushort error;

                                while (true)
                                {
                                    error = fileServer.FileRead(ref fileContent, length, forceRead, fileHandle);
                                    if (error == 0)
                                    {
                                        ushort fileError = fileServer.FileError(fileHandle);
                                        if (fileError == fileManagerBusyPreparingTheFile || fileError == creationOfPackageNotDone)
                                        {
                                            continue;
                                        }
                                        if (fileError == creationOfPackageNotProperlyDone)
                                        {
                                            if (fileContent != null)
                                            {
                                                fileContentArray.AddRange(fileContent);
                                            }
                                        }

                                        break;
                                    }
                                    else if (fileHandle != null && fileServer.FileEOF(fileHandle) != false)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        if (fileContent != null)
                                        {
                                            fileContentArray.AddRange(fileContent);
                                        }
                                    }
                                }

                                res = new object[] { error, fileContentArray.ToArray() };
                            }
                        }
                        break;

                    case "WriteFile":
                        {
                            if (arguments.Length > 1)
                            {
                                object[] writeArgs = arguments[1] as object[];
                                if (writeArgs.Length > 3 && writeArgs[0] is byte[] && writeArgs[1] is ushort && writeArgs[2] is ushort && writeArgs[3] is Handle)
                                {
                                    byte[] fileContent = (byte[])writeArgs[0];
                                    ushort length = (ushort)writeArgs[1];
                                    ushort forceWrite = (ushort)writeArgs[2];
                                    Handle fileHandle = (Handle)writeArgs[3];

                                    res = new object[] { fileServer.FileWrite(fileContent, length, forceWrite, fileHandle), fileContent };
                                }
                            }
                        }
                        break;
                }
            }

            return res;
        }

        private Object[] UploadFile(object[] arguments)
        {
            object[] dtc = null;

            bool status = true;
            string errorMessage = "";
            
            if (arguments.Length > 0)
            {
                FileTransferArgs fileTransferArgs = arguments[0] as FileTransferArgs;
                if (fileTransferArgs != null && !String.IsNullOrEmpty(fileTransferArgs.FilePath)
                    && fileTransferArgs.FileOpenMode != null)
                {
                    fileTransferArgs.NumberOfByteTransferred = 0;

                    UInt16 fileManagerState = creationOfPackageNotDone;
                    int maxTimeOut = 100;
                    int timeOut;

                    Handle fileHandle;
                    ushort openFileErrorCode;
                    while (true)
                    {
                        openFileErrorCode = 0;
                        fileHandle = this.fileServer.FileOpen(fileTransferArgs.FilePath, fileTransferArgs.FileOpenMode, ref openFileErrorCode);
                        if (fileHandle == null)
                        {
                            if (maxTimeOut > 0 && !fileServer.DtsProtocol.IsAlReadyInTimeOut())
                            {
                                maxTimeOut--;
                                System.Threading.Thread.Sleep(250);
                                continue;
                            }
                            status = false;
                            dtc = new object[] { status, null, "Could not open the file to read" };

#if TRACE
                            Trace.WriteLine("FMP: Could not open the file to read. FilePath=" + fileTransferArgs.FilePath);
                            Trace.WriteLine("FMP:  FilePath" + fileTransferArgs.FilePath + " openFileErrorCode = " + openFileErrorCode);
#endif
                        }
                        break;
                    }

                    try
                    {
                        if (fileHandle != null)
                        {
                            timeOut = 100;
                            byte[] data = null;
                            List<byte> fileContentArray = new List<byte>();
                            while (true)
                            {
                                UInt16 toTrasfer = this.fileServer.FileRead(ref data, 1, 1000, fileHandle, fileTransferArgs);
                                fileTransferArgs.NumberOfByteTransferred += toTrasfer;

                                if (toTrasfer == 0)
                                {
                                    errorMessage = "";
                                    fileManagerState = fileServer.FileError(fileHandle);

                                    if (fileManagerState == fileManagerBusyPreparingTheFile)
                                    {
                                        if (timeOut > 0 && !this.fileServer.DtsProtocol.IsAlReadyInTimeOut())
                                        {
                                            timeOut--;
                                            errorMessage = "FileManager is busy preparing the file";

#if TRACE
                                            Trace.WriteLine("FMP: " + errorMessage);
#endif
                                            System.Threading.Thread.Sleep(250);
                                            continue;
                                        }
                                        status = false;
                                        errorMessage = "FileManager is busy preparing the file";
                                        break;
                                    }
                                    else if (fileManagerState == 0)
                                    {
                                        break;//transfer ok
                                    }
                                    else
                                    {
                                        status = false;
                                        errorMessage = "";
                                        PrePareErrorMessage(ref errorMessage, fileManagerState);
#if TRACE
                                        Trace.WriteLine("FMP: errorMessage = " + errorMessage);
#endif
                                        break;
                                    }
                                }

                                else
                                {
                                    if (data == null)
                                    {
                                        if (fileServer.FileEOF(fileHandle))
                                            break;
                                    }
                                    else fileContentArray.AddRange(data);
                                }
                            }
                            dtc = new object[] { status, fileContentArray.ToArray(), errorMessage };
                        }
                    }
                    finally
                    {
                        if (fileHandle != null)
                        {
                            fileManagerState = this.fileServer.FileClose(fileHandle);
                        }
                    }
                }
            }
            return dtc;
        }

        private Object[] DeleteFile(object[] arguments)
        {
            object[] dtc = { false, 0 };
            if (arguments.Length > 0)
            {
                FileTransferArgs fileTransferArgs = arguments[0] as FileTransferArgs;
                if (fileTransferArgs != null && !String.IsNullOrEmpty(fileTransferArgs.FilePath))
                {
                    bool Deleted = this.fileServer.Remove(fileTransferArgs.FilePath);
                    dtc[0] = Deleted;
                }
            }
            return dtc;
        }

        private Object[] DownloadFile(object[] arguments)
        {
            bool status = true;
            string errorMessage = "";
            
            if (arguments.Length > 0)
            {
                FileTransferArgs fileTransferArgs = arguments[0] as FileTransferArgs;

                if (fileTransferArgs != null && !String.IsNullOrEmpty(fileTransferArgs.FilePath) && 
                    fileTransferArgs.DataToTransfer != null && fileTransferArgs.FileOpenMode != null)
                {
                    Handle fileHandle = null;

                    int timeOut = 100;

                    while (true)
                    {
                        ushort openFileErrorCode = 0;
                        fileHandle = this.fileServer.FileOpen(fileTransferArgs.FilePath, fileTransferArgs.FileOpenMode, ref openFileErrorCode);

#if TRACE
                        Trace.WriteLine("FMP: handle=" + fileHandle + " openFileErrorCode = " + openFileErrorCode);
#endif

                        if (fileHandle == null)
                        {
                            if (timeOut > 0 && !fileServer.DtsProtocol.IsAlReadyInTimeOut())
                            {
                                timeOut--;
                                System.Threading.Thread.Sleep(250);
                                continue;
                            }
                            status = false;
                            errorMessage = "Could not open the file to download";
                        }
                        break;
                    }

                    try
                    {
                        timeOut = 100;

                        uint requestedWriteLength = (uint)fileTransferArgs.DataToTransfer.Length;
                        byte[] dataToRead = fileTransferArgs.DataToTransfer;

                        while (true)
                        {

                            fileTransferArgs.NumberOfByteTransferred = 0;
                            if (fileHandle != null)
                            {
                                this.fileServer.FileWrite(dataToRead, 1, requestedWriteLength, fileHandle, fileTransferArgs);

                                errorMessage = "";
                                UInt16 fileManagerState = fileServer.FileError(fileHandle);

                                if (fileManagerState == fileManagerBusyPreparingTheFile)
                                {
                                    errorMessage = "FileManager is busy preparing the file";

#if TRACE
                                    Trace.WriteLine("FMP: " + errorMessage);
#endif
                                    if (timeOut > 0 && !fileServer.DtsProtocol.IsAlReadyInTimeOut())
                                    {
                                        timeOut--;
                                        System.Threading.Thread.Sleep(250);
                                        continue;
                                    }
                                }
                            }
                            break;
                        }
                    }
                    finally
                    {
                        if (fileHandle != null)
                        {
                            UInt16 fileManagerState;

                            while (true)
                            {
                                errorMessage = "";
                                fileManagerState = this.fileServer.FileClose(fileHandle);

                                if (fileManagerState == fileManagerBusyPreparingTheFile)
                                {
#if TRACE
                                    Trace.WriteLine("FMP: " + "FileManager is busy preparing the file");
#endif
                                    System.Threading.Thread.Sleep(250);
                                    continue;
                                }
                                else break;
                            }

                            switch (fileManagerState)
                            {
                                case 0:
                                case presetConfigOk:
                                case applyPackageSucceedsFactorySettings:
                                case unknownState:   // UnknownState treat as OK
                                    {
                                        bool isPresetFile = fileTransferArgs.FilePath.Contains("ConfPreset.ini");
                                        if ((fileManagerState == presetConfigOk && !isPresetFile) || (fileManagerState == presetConfigModeError && isPresetFile))
                                            goto default;
                                        
                                        status = true;
                                        errorMessage = "";

                                    }
                                    break;

                                default:
                                    {
                                        if (fileTransferArgs.FilePath.Contains("ConfPreset.ini"))
                                        {
                                            errorMessage = "";
                                            status = false;
                                            PreParePresetErrorMessage(ref errorMessage, fileManagerState);
                                        }
                                        else
                                        {
                                            errorMessage = "";
                                            status = false;
                                            PrePareErrorMessage(ref errorMessage, fileManagerState);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    
                }
            }

            return new Object[] { status, errorMessage };
        }

        private void PreParePresetErrorMessage(ref string errorMessage, ushort fileManagerState)
        {
            switch (fileManagerState)
            { 
                case presetConfigFailed: errorMessage = "Preset Config Transfer Failed";
                        break;
                case presetConfigOk:
                        break;
                case presetConfigNoPresetFile: errorMessage = "No Preset Config File";
                        break;
                case presetConfigModeError: errorMessage = "MODE Error";
                        break;
                case presetConfigSavedConfError: errorMessage = "Saved Config Error";
                        break;
                case presetConfigManagerNotFreeError: errorMessage = "Manager Not Free Error";
                        break;
                case presetConfigLockDriveError: errorMessage = "Lock Drive Free Error";
                        break;
                case presetConfigResetParamError: errorMessage = "Reset Param Error";
                        break;
                case presetConfigOpenFileError: errorMessage = "Open File Error";
                        break;
                case presetConfigReadFileError: errorMessage = "Read File Error";
                        break;
                case presetConfigHeaderFileError: errorMessage = "Header File Error";
                        break;
                case presetConfigDataFileErrorAdd: errorMessage = "Data File Error : Address";
                        break;
                case presetConfigDataFileErrorSize: errorMessage = "Data File Error : Size";
                        break;
                case presetConfigDataFileErrorValue: errorMessage = "Data File Error : Value";
                        break;
                case presetConfigCRCFileError: errorMessage = "CRC File Error";
                        break;
                case presetConfigCloseFileError: errorMessage = "Close File Error";
                        break;
                case presetConfigValidationError: errorMessage = "Validation File Error";
                        break;
                case presetConfigCopyFileError: errorMessage = "Copy File Error";
                        break;
                default:
                        break;
            }
        }

        private void PrePareErrorMessage(ref string errorMessage, ushort fileManagerState)
        {
            switch (fileManagerState)
            {
                case cfi2FaultError: errorMessage = "Creation of Package not done - CFI2 fault error";
                        break;
                case passwordlockedError: errorMessage = "Creation of Package not done - Password locked error";
                        break;
                case configBusyError: errorMessage = "Creation of Package not done - Config busy error, Please try again";
                        break;
                case conditionsError: errorMessage = "Creation of Package not done - Conditions error";
                        break;
                case createError: errorMessage = "Creation of Package not done - Create error";
                        break;
                case writeCompatError: errorMessage = "Creation of Package not done - Write compat error";
                        break;
                case startofUpdatePackagefailed: errorMessage = "Start of Update Package failed";
                        break;
                case startofUpdatePackagefailedConfigBusyError: errorMessage = "Start of Update Package failed - Config busy error";
                        break;
                case startofUpdatePackagefailedLoadDriveError: errorMessage = "Start of Update Package failed - Lock drive error";
                        break;
                case startofUpdatePackagefailedPasswordLockedError: errorMessage = "Start of Update Package failed - Password locked error";
                        break;
                case applyPackageFailed: errorMessage = "Configuration transfer failed";
                        break;
                case applyPackageSucceedsCompatWarning: errorMessage = "Apply Package succeeds  - compat warning";
                        break;
                case applyPackageSucceedsFactorySettings: errorMessage = "Apply Package succeeds – factory settings";
                        break;
                case applyPackageFailedNotStartedError: errorMessage = "Configuration transfer failed – not started error";
                        break;
                case applyPackageFailedReEntrancyError: errorMessage = "Configuration transfer failed – re-entrancy error";
                        break;
                case applyPackageFailedInvalidPackageError: errorMessage = "Configuration transfer failed – invalid package error";
                        break;
                case applyPackageFailedCompatFileError: errorMessage = "Configuration transfer failed due to compatibility error \n project data and connected device is not compatibile";
                        break;
                case applyPackageFailedCompatDataError: errorMessage = "Configuration transfer failed due to compatibility error \n project data and connected device is not compatibile";
                        break;
                case applyPackageFailedExtractError: errorMessage = "Configuration transfer failed - Extract error";
                        break;
                case applyPackageFailedLoadConfigError: errorMessage = "Configuration transfer failed - Load config error";
                        break;
                case applyPackageFailedValidationError: errorMessage = "Configuration transfer failed - Validation error";
                        break;
                case fileManagerBusyPreparingTheFile: errorMessage = "File manager busy applying the confpackage";
                        break;
            }

#if TRACE
            Trace.WriteLine("FMP: " + errorMessage);
#endif
        }
    }
}
