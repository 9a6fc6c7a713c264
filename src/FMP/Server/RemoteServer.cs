/*
 * Turns file and directory calls into protocol frames, sends them through the DTS transport with
 * the request last given to SetCurrentRequest, and decodes the replies. Serialized methods fill an
 * FMP_Message and pass it to ProcessMessage, which stamps sequence, acknowledge and client ids
 * under a lock. The open and remove services negotiate a session first when the client id is 0 or
 * the server answers 0x8280. Raw-frame methods build a 7-byte MessageHeader plus payload in
 * currentFrame and take their result from the reply header's context field. Negotiation sets
 * u16MaxDataSize, the chunk size for reads and writes.
 */
#region Usings
using System;
using System.Collections.Generic;
using DriveTransportServices;
using FileManagerProtocol;
using FMP.FileTransfert;
using FMP.Interface;
using Utilities = DriveTransportServices.Utilities;
#endregion

namespace FMP.Server
{
    public class RemoteServer : IFileServer
    {
        #region Private Methods
        /// <summary>
        /// Transport request handed to dtsProtocol.SendData on every send; SetCurrentRequest
        /// replaces it.
        /// </summary>
        private DD.ProtMgr.Communication.Request request;
        /// <summary>
        /// Reads and writes u16MaxDataSize, the chunk limit used by FileRead and FileWrite. The
        /// setter only raises it: a value not above the current size is ignored, and a larger one
        /// is stored less 18 (14 + 4). With the constructor's starting 100, assigning 1024 stores
        /// 1006.
        /// </summary>
        protected ushort MaxBufferSize
        {
            get { return u16MaxDataSize; }
            set { if (value > u16MaxDataSize)  u16MaxDataSize = (ushort)(value - 14 - 4);}
        }


        /// <summary>
        /// Transport every frame goes through: EncapsulateAndSend calls its SendData, and
        /// ProcessNegotiate checks its IsCommunicationFrameSizeReduced.
        /// </summary>
        private readonly RENLAVO.DTSProtocol.DTSProtocol dtsProtocol;

        public RENLAVO.DTSProtocol.DTSProtocol DtsProtocol
        {
            get { return dtsProtocol; }
        }

        /// <summary>
        /// Scratch buffer shared by the raw-frame methods: each builds its request here, sends it,
        /// and replaces it with the reply before decoding.
        /// </summary>
        private byte[] currentFrame;
        #endregion

        #region contructors
        /// <summary>
        /// Sets the defaults that ProcessNegotiate sends. MaxBufferSize is assigned after
        /// u16MaxDataSize = 100, so the setter sees a larger value and stores 1006.
        /// </summary>
        public RemoteServer(RENLAVO.DTSProtocol.DTSProtocol dtsProtocol)
        {
            this.dtsProtocol = dtsProtocol;
            u16VProt = 0x100;
            s16Timeout = 30000;
            u16MaxDataSize = 100;
            u16ReqId = 1039;
            MaxBufferSize = 1024;
        }
        #endregion
        /// <summary>
        /// Held by ProcessMessage so that the sequence and acknowledge counters move once per
        /// exchange.
        /// </summary>
        private object syncObject = new object();
        private ushort maxBufferSize = 1024;

        /// <summary>
        /// Sequence id stamped on the next message. It starts at 0x80; after the first answered
        /// exchange it becomes 0x81 and wraps to 0, and from then on it cycles 0 to 0x7F.
        /// </summary>
        private byte seqNb = 0x80;
        /// <summary>
        /// Acknowledge id sent with the next message: the sequence id of the last reply received.
        /// </summary>
        private byte ackNb = 0x80;
        /// <summary>
        /// Session id from negotiation. 0 means there is no session, and then the open and remove
        /// services negotiate before sending.
        /// </summary>
        public ushort u16ClientId;
        /// <summary>
        /// u16ReqId, u16VProt, u16MaxDataSize and s16Timeout are sent by ProcessNegotiate, which
        /// overwrites the last three with the server's values when it succeeds.
        /// </summary>
        public ushort u16ReqId;
        public ushort u16VProt;
        public ushort u16MaxDataSize;
        public short s16Timeout;

        #region MethodPublic

        #region Public



        /// <summary>
        /// Affect the current request processed by server
        /// this is a critical information to manage protocol depending on request Port
        /// </summary>
        /// <param name="request"></param>
        public void SetCurrentRequest(DD.ProtMgr.Communication.Request request)
        {
            this.request = request;

        }

        #endregion

        #region service Request

        /// <summary>
        /// Sends a finished frame through the transport. Returns the first reply element when it is
        /// a byte array, and null otherwise. The method never assigns frame_FMP.
        /// </summary>
        protected byte[] EncapsulateAndSend(ref byte[] frame_FMP)
        {
            byte[] ret = null;

            object[] datas = dtsProtocol.SendData(request, frame_FMP);
            if (datas != null && datas.Length > 0 && datas[0] is byte[])
                ret = (byte[])datas[0];
            return ret;
        }

        #endregion

        #region IFMP
        /// <summary>
        /// Sends an open request, negotiating a session first when needed. With a client id, the
        /// request is tried once, and only a failed reply with error 0x8280 leads on to
        /// negotiation. With no client id, or after that error, the id is cleared, ProcessNegotiate
        /// runs and, if it succeeds, the copy kept in fmp_MessageTemp is resent and its reply
        /// returned. If negotiation fails, false is returned.
        /// </summary>
        public bool IFMP_OpenService(ref FMP_Message fmp_Message)
        {
            FMP_Message fmp_MessageTemp = fmp_Message;
            // No session yet: skip the first attempt and negotiate directly.
            bool isOpen = (u16ClientId == 0);
            bool isSended = false;
            if (!isOpen)
            {
                isSended = ProcessMessage(ref fmp_Message);
                isOpen = (!isSended && fmp_Message.fmp_header.isError && fmp_Message.fmp_header.u16Error == 0x8280);
            }
            if (isOpen)
            {
                u16ClientId = 0;
                if (ProcessNegotiate())
                {
                    // ProcessMessage restamps the sequence, acknowledge and client fields, so the
                    // resent copy carries the newly negotiated client id.
                    isSended = ProcessMessage(ref fmp_MessageTemp);
                    fmp_Message = fmp_MessageTemp;
                }
            }
            return isSended;
        }

        /// <summary>
        /// Close, read, write and status are single exchanges that return ProcessMessage's result
        /// as is, with no renegotiation.
        /// </summary>
        public bool IFMP_CloseService(ref FMP_Message fmp_Message)
        {
            return ProcessMessage(ref fmp_Message);
        }

        public bool IFMP_ReadService(ref FMP_Message fmp_Message)
        {
            return ProcessMessage(ref fmp_Message);
        }

        public bool IFMP_WriteService(ref FMP_Message fmp_Message)
        {
            return ProcessMessage(ref fmp_Message);
        }

        /// <summary>
        /// Same negotiate-and-retry flow as IFMP_OpenService, used for the remove requests built by
        /// OperationEntryRemove.
        /// </summary>
        public bool IFMP_EntriesOpeService(ref FMP_Message fmp_Message)
        {
            FMP_Message fmp_MessageTemp = fmp_Message;
            bool isOpen = (u16ClientId == 0);
            bool isSended = false;
            if (!isOpen)
            {
                isSended = ProcessMessage(ref fmp_Message);
                isOpen = (!isSended && fmp_Message.fmp_header.isError && fmp_Message.fmp_header.u16Error == 0x8280);
            }
            if (isOpen)
            {
                u16ClientId = 0;
                if (ProcessNegotiate())
                {
                    isSended = ProcessMessage(ref fmp_MessageTemp);
                    fmp_Message = fmp_MessageTemp;
                }
            }
            return isSended;
        }

        public bool IFMP_StatusService(ref FMP_Message fmp_Message)
        {
            return ProcessMessage(ref fmp_Message);
        }

        /// <summary>
        /// Returns the negotiated chunk limit, so the chunk sizes of FileRead and FileWrite follow
        /// the last negotiation.
        /// </summary>
        public ushort IFMP_GetMaxBufferSize()
        {
            return MaxBufferSize;
        }


        /// <summary>
        /// Stamps the current sequence, acknowledge and client ids onto the message, then encodes,
        /// sends and replaces fmp_Message with the decoded reply. The counters advance only when a
        /// reply frame came back. Returns true only for a response without the error flag; callers
        /// read error codes from the replaced header either way.
        /// </summary>
        private bool ProcessMessage(ref FMP_Message fmp_Message)
        {
            lock (syncObject)
            {
                fmp_Message.fmp_header.u08SeqId = seqNb;
                fmp_Message.fmp_header.u08AckId = ackNb;
                fmp_Message.fmp_header.u16ClientId = u16ClientId;
				byte[] frame_FMP = ProtocolSerializer.EncodeMessageInNativeFormat(fmp_Message);
                frame_FMP = EncapsulateAndSend(ref frame_FMP);
                fmp_Message = ProtocolSerializer.DecodeMessageFromNativeFormat(frame_FMP);
                if (frame_FMP != null)
                {
                    // Wrap: 0x7F becomes 0x80, which is reset to 0, and the starting 0x80 goes to
                    // 0x81 and likewise to 0.
                    seqNb++;
                    if (seqNb >= 0x80)
                        seqNb = 0;
                    // The server's sequence id becomes the acknowledge on the next message.
                    ackNb = fmp_Message.fmp_header.u08SeqId;
                }

                return fmp_Message.fmp_header.isResponse && !fmp_Message.fmp_header.isError;
            }
        }

        /// <summary>
        /// Opens a session. Sends the version, maximum data size, timeout and request id in an
        /// 8-byte payload under client id 0, which both callers clear first. On a successful reply
        /// with error 0, it takes the server's client id, version, data size and timeout. Succeeds
        /// only when the server assigned a nonzero client id.
        /// </summary>
        private bool ProcessNegotiate()
        {
            bool ret = false;
            byte[] buffer = new byte[8];


            ProtocolSerializer.EncodeNegotiateMessageData(u16VProt, u16MaxDataSize, (ushort)s16Timeout, u16ReqId, ref buffer);
            FMP_Message fmp_Message = new FMP_Message { fmp_header = { u08Code = (byte)FMP_Codes.FMP_OpeCd_Negociate }, tu08MessageData = buffer, u16MessageDataSize = 8 };
            if (ProcessMessage(ref fmp_Message) && fmp_Message.fmp_header.u16Error == 0x0000)
            {
                ProtocolSerializer.DeoceNegotiateMessageData(fmp_Message.tu08MessageData, ref u16ClientId, ref u16VProt, ref u16MaxDataSize, ref s16Timeout);
                // On a reduced-frame transport the server's data size is replaced by 110, which
                // then limits every read and write chunk.
                if (dtsProtocol.IsCommunicationFrameSizeReduced)
                    u16MaxDataSize = 110;
                ret = u16ClientId != 0;
            }
            return ret;
        }
        #endregion

        #endregion

        #region Private Methods

        #region Entries
        /// <summary>
        /// Opens a file through the serialized path. Returns a HandleFID carrying the entity id and
        /// the index from the reply, or null when the open failed or the server returned id 0.
        /// errorCode always receives the error value OpenEntry left.
        /// </summary>
        public Handle FileOpen(string filePath, string accessMode, ref ushort errorCode)
        {
            HandleFID ret = null;
            ushort error = (ushort)Common.FmpErrorAccess_File_generic;
            ushort fid = 0x0000;
            uint index = 0x00000000;
            if (OpenEntry(filePath, accessMode, (byte)FMP_SubCodes.FMP_OpeCd_FileAttribute, ref fid, ref index, ref error) && fid != 0)
            {
                HandleFID handle = new HandleFID() { FID = fid };
                handle.index = index;
                ret = handle;
            }
            errorCode = error;
            return ret;
        }

        /// <summary>
        /// Same open, with the error code discarded.
        /// </summary>
        public Handle FileOpen(string filePath, string accessMode)
        {
            ushort errorCode = 0;
            return FileOpen(filePath, accessMode, ref errorCode);
        }

        /// <summary>
        /// Opens a directory through the raw-frame path, which has no sequence numbers, client id
        /// or renegotiation. Returns null on an error reply or an id of 0.
        /// </summary>
        public Handle OpenDir(string dirPath)
        {
            return OpenEntry(dirPath, string.Empty, (byte)FMP_SubCodes.FMP_OpeCd_DirectoryAttribute);
        }

        /// <summary>
        /// Returns the generic system error for a handle that is not a HandleFID. Otherwise returns
        /// the context field of the close reply, or 0 when no valid reply came back.
        /// </summary>
        public ushort CloseDir(Handle dirHandle)
        {
            HandleFID handle = dirHandle as HandleFID;
            ushort ret = (ushort)Common.FmpErrorSystem_generic;
            if (handle != null)
            {
                ret = CloseEntry(handle, (byte)FMP_SubCodes.FMP_OpeCd_DirectoryAttribute);
            }
            return ret;
        }

        /// <summary>
        /// Closes through the serialized path and returns the reply's error field; the success flag
        /// is not used. A handle that is not a HandleFID gets the generic file access error.
        /// </summary>
        public ushort FileClose(Handle filehandle)
        {
            ushort ret = (ushort)Common.FmpErrorAccess_File_generic;
            HandleFID handle = filehandle as HandleFID;
            if (handle != null)
            {
                CloseEntry(handle.FID, (byte)FMP_SubCodes.FMP_OpeCd_FileAttribute, ref ret);
            }
            return ret;
        }
        /// <summary>
        /// Reads up to u16Size × u16Count bytes in chunks no larger than the negotiated limit and
        /// returns the number of bytes received. bufferData always gets a new array, which is empty
        /// for a foreign handle. Each chunk updates handle.index and handle.error. For example, 100
        /// × 30 = 3000 bytes with a limit of 1006 asks for 1006, 1006 and then 988.
        /// </summary>
        public ushort FileRead(ref byte[] bufferData, ushort u16Size, ushort u16Count, Handle fileHandle, FileTransferArgs fileTransferArgs)
        {
            ushort readed = 0;
            List<byte> buffer = new List<byte>();
            HandleFID handle = fileHandle as HandleFID;
            if (handle != null)
            {
                // 32-bit product, so totals above 65535 bytes are kept.
                uint sizeToRead = (uint)u16Size * (uint)u16Count;
                byte[] data = null;
                handle.error = (ushort) Common.FmpErrorAccess_File_generic;
                do
                {
                    // Taking the smaller value keeps the chunk within a ushort even when
                    // sizeToRead exceeds 65535.
                    ushort size = (ushort)((sizeToRead < IFMP_GetMaxBufferSize()) ? sizeToRead : IFMP_GetMaxBufferSize());
                    
                    
                    if (ReadEntry(handle.FID, (byte)FMP_SubCodes.FMP_OpeCd_BasicRW, 0x00000000, size, ref data, ref handle.index, ref handle.error))
                    {
                        if (data != null)
                        {
                            readed += (ushort)(data.Length);
                            buffer.AddRange(data);
                            // A chunk shorter than asked ends the loop, as do a failed exchange
                            // and a null data buffer.
                            sizeToRead = (uint)(((data.Length == size) == true) ? (sizeToRead - data.Length) : 0);
                        }
                        else
                            sizeToRead = 0;
                    }
                    else
                        sizeToRead = 0;
                } while (sizeToRead > 0);
            }
            bufferData = buffer.ToArray();
            return readed;
        }

        /// <summary>
        /// Serialized close: the entity id goes in the header, and the reply's error field is
        /// copied out whatever the result.
        /// </summary>
        private bool CloseEntry(ushort EID, byte subCode, ref ushort u16Error)
        {
            FMP_Message fmp_Message = new FMP_Message();
            fmp_Message.fmp_header.EID = EID;
            fmp_Message.fmp_header.u08Code = (byte)FMP_Codes.FMP_OpeCd_Close;
            fmp_Message.fmp_header.u08SubCode = subCode;
            bool ret = IFMP_CloseService(ref fmp_Message);
            u16Error = fmp_Message.fmp_header.u16Error;
            return ret;
        }

        /// <summary>
        /// Serialized read of up to dataSize bytes at offset. u16Error starts as the generic file
        /// access error and stays so when the request cannot be encoded, in which case nothing is
        /// sent. Only a successful reply is decoded into dataBuffer and index.
        /// </summary>
        private bool ReadEntry(ushort EID, byte subCode, uint offset, ushort dataSize, ref byte[] dataBuffer, ref uint index, ref ushort u16Error)
        {
            u16Error = (ushort)Common.FmpErrorAccess_File_generic;
            bool isSended = false;

            FMP_Message fmp_Message = new FMP_Message();
            fmp_Message.fmp_header.EID = EID;
            fmp_Message.fmp_header.u08Code = (byte)FMP_Codes.FMP_OpeCd_Read;
            fmp_Message.fmp_header.u08SubCode = subCode;
			if (ProtocolSerializer.EncodeReadReqMessageData(dataSize, offset, ref fmp_Message.tu08MessageData))
            {
                fmp_Message.u16MessageDataSize = (ushort)fmp_Message.tu08MessageData.Length;
                isSended = IFMP_ReadService(ref fmp_Message);
                u16Error = fmp_Message.fmp_header.u16Error;
            }

            if (isSended)
                ProtocolSerializer.DecodeReadRespMessageData(fmp_Message.tu08MessageData, ref index, ref dataBuffer);

            return isSended;
        }

        /// <summary>
        /// Serialized write following the same pattern as ReadEntry: writtenBytes and index are set
        /// only from a successful reply.
        /// </summary>
        private bool WriteEntry(ushort EID, byte subCode, uint offset, byte[] dataBuffer, ref ushort writtenBytes, ref uint index, ref ushort u16Error)
        {
            u16Error = (ushort)Common.FmpErrorAccess_File_generic;
            bool isSended = false;

            FMP_Message fmp_Message = new FMP_Message();
            fmp_Message.fmp_header.EID = EID;
            fmp_Message.fmp_header.u08Code = (byte)FMP_Codes.FMP_OpeCd_Write;
            fmp_Message.fmp_header.u08SubCode = subCode;
            if (ProtocolSerializer.EncodeWriteReqMessageData(dataBuffer, offset, ref fmp_Message.tu08MessageData))
            {
                fmp_Message.u16MessageDataSize = (ushort)fmp_Message.tu08MessageData.Length;
                isSended = IFMP_WriteService(ref fmp_Message);
                u16Error = fmp_Message.fmp_header.u16Error;
            }

            if (isSended)
				ProtocolSerializer.DecodeWriteRespMessageData(fmp_Message.tu08MessageData, ref index, ref writtenBytes);

            return isSended;
        }


        /// <summary>
        /// Status query with no payload. The answer comes back in the reply's error field, which
        /// FileEOF and FileError read.
        /// </summary>
        private bool StatusEntry(ushort EID, byte subCode, ref ushort u16Error)
        {
            FMP_Message fmp_Message = new FMP_Message();
            fmp_Message.fmp_header.u08Code = (byte)FMP_Codes.FMP_OpeCd_Status;
            fmp_Message.fmp_header.u08SubCode = subCode;
            fmp_Message.fmp_header.EID = EID;
            fmp_Message.u16MessageDataSize = 0;
            bool ret = IFMP_StatusService(ref fmp_Message);
            u16Error = fmp_Message.fmp_header.u16Error;
            return ret;
        }
        #region V1
        /// <summary>
        /// Raw-frame read. Loops like the serialized FileRead but takes each chunk's byte count
        /// from the reply's context field. Returns whole items rather than bytes: 10 bytes with
        /// size 4 gives 2. A count of 0 sets buffer to null and returns 0 at once, even after
        /// earlier chunks.
        /// </summary>
        public ushort FileRead(ref byte[] buffer, UInt16 size, UInt16 count, Handle fileHandle)
        {
            HandleFID handle = fileHandle as HandleFID;
            ushort ret = 0;
            List<byte> buf = new List<byte>();
            object receivedBuffer = null;

            // The loop asks for at most size × count bytes.
            uint sizeToRead = (uint)size * (uint)count;

            if (handle != null)
            {
                do
                {
                    ushort bufferSize = (sizeToRead < MaxBufferSize) ? (ushort)sizeToRead : MaxBufferSize;
                    ushort byteCount = ReadEntry(handle, (byte)FMP_SubCodes.FileRead, bufferSize, ref receivedBuffer);
                    if (byteCount == 0)
                    {
                        buffer = null;
                        return byteCount;
                    }

                    if (receivedBuffer != null)
                    {
                        ret += byteCount;
                        buf.AddRange(receivedBuffer as byte[]);
                        // As in the serialized read, a chunk shorter than asked ends the loop.
                        sizeToRead = (byteCount == bufferSize) ? (sizeToRead - byteCount) : 0;
                    }
                    else
                        sizeToRead = 0;
                } while (sizeToRead > 0);
            }

            buffer = buf.ToArray();
            return (ushort)(ret / size);
        }

        /// <summary>
        /// Reads one directory entry through the raw path, passing size 1. A reply at least
        /// READ_DIR_MIN_SIZE long fills seven 4-byte fields from bytes 0 to 27 in order. Any bytes
        /// past READ_DIR_MIN_SIZE become strName, and with none strName is null. Returns the
        /// reply's context field, or 1 for a foreign handle. A short or missing reply leaves result
        /// untouched.
        /// </summary>
        public ushort ReadDir(Handle dirHandle, ref FS_Find_Data result)
        {
            HandleFID handle = dirHandle as HandleFID;
            ushort ret = 0x0001;
            object receivedBuffer = new byte[0];

            if (handle != null)
            {

                ret = ReadEntry(handle, (byte)FMP_SubCodes.DirectoryRead, 0x0001, ref receivedBuffer);
                byte[] byteReadBuffer = receivedBuffer as byte[];
                if (byteReadBuffer != null && byteReadBuffer.Length >= Constants.READ_DIR_MIN_SIZE)
                {
                    result.info.Attrib = Utilities.FromByteToInt32(byteReadBuffer[0], byteReadBuffer[1], byteReadBuffer[2], byteReadBuffer[3]);
                    result.info.Size = Utilities.FromByteToInt32(byteReadBuffer[4], byteReadBuffer[5], byteReadBuffer[6], byteReadBuffer[7]);
                    result.info.DateTimeCreate = Utilities.FromByteToInt32(byteReadBuffer[8], byteReadBuffer[9], byteReadBuffer[10], byteReadBuffer[11]);
                    result.info.DateAccess = Utilities.FromByteToInt32(byteReadBuffer[12], byteReadBuffer[13], byteReadBuffer[14], byteReadBuffer[15]);
                    result.info.DateTimeWr = Utilities.FromByteToInt32(byteReadBuffer[16], byteReadBuffer[17], byteReadBuffer[18], byteReadBuffer[19]);
                    result.info.BlkCnt = Utilities.FromByteToInt32(byteReadBuffer[20], byteReadBuffer[21], byteReadBuffer[22], byteReadBuffer[23]);
                    result.info.BlckSize = Utilities.FromByteToInt32(byteReadBuffer[24], byteReadBuffer[25], byteReadBuffer[26], byteReadBuffer[27]);
                    if (byteReadBuffer.Length > Constants.READ_DIR_MIN_SIZE)
                    {
                        // The name bytes are turned into a hex string and then back into text by
                        // the DriveTransportServices utilities.
                        byte[] nameByte = new byte[Convert.ToInt16(byteReadBuffer.Length - Constants.READ_DIR_MIN_SIZE)];
                        Array.Copy(byteReadBuffer, Constants.READ_DIR_MIN_SIZE, nameByte, 0, nameByte.Length);
                        result.strName = Utilities.ConvertBytesTabToStringHex(nameByte);
                        result.strName = Utilities.ConvertBytesTabToString(result.strName);
                    }
                    else
                    {
                        result.strName = null;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Raw-frame write of size × count bytes from buffer, in chunks of at most MaxBufferSize.
        /// Each chunk's written count comes from the reply's context field, and a short count stops
        /// the loop. Returns the number of whole items written, ret / size.
        /// </summary>
        public UInt16 FileWrite(object buffer, UInt16 size, UInt16 count, Handle fileHandle)
        {
            HandleFID handle = fileHandle as HandleFID;
            ushort ret = 0;
            byte[] inputBuffer = buffer as byte[];

            uint sizeToWrite = (uint)size * (uint)count;

            if (handle != null)
            {
                do
                {
                    ushort bufferSize = (ushort)((sizeToWrite < MaxBufferSize) ? sizeToWrite : MaxBufferSize);
                    object bytesToWrite = new byte[bufferSize];
                    // ret doubles as the source offset, so each chunk starts where the last
                    // accepted bytes ended.
                    Array.Copy(inputBuffer, ret, (byte[])bytesToWrite, 0, bufferSize);
                    ushort byteCount = WriteEntry(handle, (byte)FMP_SubCodes.FileWrite, bufferSize, bytesToWrite);
                    ret += byteCount;
                    sizeToWrite = (byteCount == bufferSize) ? (sizeToWrite - byteCount) : 0;
                } while (sizeToWrite > 0);
            }

            return (ushort)(ret / size);
        }


        #endregion
        /// <summary>
        /// Serialized write with progress reporting and abort. Chunks follow the negotiated limit,
        /// and writen, a uint, is both the running total and the source offset. handle.index and
        /// handle.error follow each reply. Returns the number of whole items written.
        /// </summary>
        public ushort FileWrite(object bufferData, ushort u16Size, uint u32Count, Handle fileHandle, FileTransferArgs fileTransferArgs)
        {
            uint writen = 0;
            byte[] inputBuffer = bufferData as byte[];
            HandleFID handle = fileHandle as HandleFID;
            if (handle != null)
            {
                uint sizeToWrite = (uint)u16Size * u32Count;
                ushort byteCount = 0;
                handle.error = (ushort)Common.FmpErrorAccess_File_generic;

                // Keep track of last update percentage
                uint percentOldValue = 0; 
                // Current operation percentage
                uint percent; 



                do
                {
                    ushort bufferSize = (ushort)((sizeToWrite < IFMP_GetMaxBufferSize()) ? sizeToWrite : IFMP_GetMaxBufferSize());
                    object bytesToWrite = new byte[bufferSize];
                    Array.Copy(inputBuffer, writen, (byte[])bytesToWrite, 0, bufferSize);
                    if (WriteEntry(handle.FID, (byte)FMP_SubCodes.FMP_OpeCd_BasicRW, 0x00000000, bytesToWrite as byte[], ref byteCount, ref handle.index, ref handle.error))
                    {
                        writen += byteCount;
                        sizeToWrite = (uint)(((byteCount == bufferSize) == true) ? (sizeToWrite - byteCount) : 0);
                    }
                    else
                        sizeToWrite = 0;

                    // Progress is the share of the total written, or 100 once nothing remains,
                    // whether the write finished, came up short or failed. With 3000 bytes, chunks
                    // of 1006 and an interval of 10, the reports are 33, 67 and then 100.
                    percent = sizeToWrite == 0 ? 100 : (writen * 100) / (u16Size * u32Count);
                    // 100 is always reported, even when it is within ProgressInterval of the last
                    // reported value.
                    if ((percent != percentOldValue && percent - percentOldValue >= fileTransferArgs.ProgressInterval) || percent == 100)
                    {
                        fileTransferArgs.NotifyFileTransferProgress(percent);
                        percentOldValue = percent;
                    }
                } while (sizeToWrite > 0 && !fileTransferArgs.OperationAborted);
            }
            return (ushort)(writen / u16Size);
        }

        /// <summary>
        /// Serialized remove of a NUL-terminated name. It goes through IFMP_EntriesOpeService, so a
        /// session is negotiated first when there is none.
        /// </summary>
        public Boolean Remove(string filename)
        {
            return OperationEntryRemove(filename + '\0', (byte)FMP_SubCodes.FileDelete);
        }
		/// <summary>
		/// RemoveDir, Rename and MakeDir use the raw path and return the reply's context field.
		/// Each path is NUL-terminated.
		/// </summary>
		public ushort RemoveDir(string dirname)
		{
			return OperationEntry(dirname + '\0', (byte)FMP_SubCodes.DirectoryDelete);
		}
		/// <summary>
		/// Both paths are sent back to back: old "a" and new "b" give the four-byte payload a\0b\0.
		/// </summary>
		public ushort Rename(string oldPathName, string newPathName)
		{
			return OperationEntry(oldPathName + '\0' + newPathName + '\0', (byte)FMP_SubCodes.FileMove);
		}
		public ushort MakeDir(string newdirname)
		{
			return OperationEntry(newdirname + '\0', (byte)FMP_SubCodes.DirectoryMove);
		}
        /// <summary>
        /// Reads the position with the DataPos subcode on the raw path. The first 4 reply bytes
        /// form the result. Returns -1 for a foreign handle or for a reply shorter than 4 bytes.
        /// </summary>
        public int FileTell(Handle fileHandle)
        {
            HandleFID handle = fileHandle as HandleFID;
            object receivedBuffer = new byte[0];
            int ret = -1;


            if (handle != null)
            {
                ReadEntry(handle, (byte)FMP_SubCodes.DataPos, 0x0001, ref receivedBuffer);
                byte[] byteReadBuffer = receivedBuffer as byte[];

                if (byteReadBuffer != null && byteReadBuffer.Length >= 4)
                    ret = Utilities.FromByteToInt32(byteReadBuffer[0], byteReadBuffer[1], byteReadBuffer[2], byteReadBuffer[3]);
            }
            return ret;
        }

        /// <summary>
        /// Sends a 6-byte payload under DataPos: the 4 offset bytes from From32ToByte, then origin,
        /// high byte first. Returns the reply's context field, or 1 for a foreign handle.
        /// </summary>
        public ushort FileSeek(Handle fileHandle, int offset, ushort origin)
        {
            HandleFID handle = fileHandle as HandleFID;
            ushort ret = 0x0001;
            byte[] dataToWrite = new byte[6];

            if (handle != null)
            {

                byte[] offSetBuffer = Utilities.From32ToByte(offset);

                for (ushort i = 0; i < 4; i++)
                    dataToWrite[i] = offSetBuffer[i];

                dataToWrite[4] = Utilities.GetMostSignificantByte(origin);
                dataToWrite[5] = Utilities.GetLeastSignificantByte(origin);

                ret = WriteEntry(handle, (byte)FMP_SubCodes.DataPos, (ushort)6, dataToWrite);
            }

            return ret;
        }

        /// <summary>
        /// True only when the status exchange succeeds and its error field is 1; handle.error keeps
        /// that field.
        /// </summary>
        public bool FileEOF(Handle fileHandle)
        {
            HandleFID handle = fileHandle as HandleFID;
            return handle!=null && StatusEntry(handle.FID, (byte)FMP_SubCodes.StatusEOFReached, ref handle.error) && handle.error == 0x0001;
        }

        /// <summary>
        /// Returns the status answer, or 1 for a foreign handle or a failed exchange.
        /// </summary>
        public ushort FileError(Handle fileHandle)
        {
            HandleFID handle = fileHandle as HandleFID;

            if (handle != null && StatusEntry(handle.FID, (byte)FMP_SubCodes.StatusError, ref handle.error))
                return handle.error;

            return 1;
        }
        #endregion

        #region Entries

        /// <summary>
        /// Raw-frame open. A NUL is appended to the path, and the header's data size is the path's
        /// UTF-8 byte count plus 1 for the access mode byte that CreateService puts in front. "a/b"
        /// becomes 4 bytes, so the size is 5, matching the 5-byte payload. The FID is the reply's
        /// context field. Returns null on an error reply or an FID of 0.
        /// </summary>
        private Handle OpenEntry(string filePath, string accessMode, byte subCode)
        {
            Handle ret = null;

            bool isResponse = false;
            bool isError = true;
            byte Code = (byte)FMP_Codes.FMP_OpeCd_Open;

            ushort messageDataSize = 0;
            ushort fid = 0;

            if (filePath != null && accessMode != null)
            {
                filePath = filePath + '\0';
                UInt16 pathLenght = (UInt16)System.Text.Encoding.UTF8.GetByteCount(filePath);
                UInt16 serviceRequestSize = pathLenght;

                byte[] serviceHeader = FMP.Services.MessageHeader.EncodeHeaderInNativeFormat(false, false, Code, subCode, 0x0000, (ushort)(serviceRequestSize + 1));
                byte[] serviceRequest = FMP.Services.CreateService.EncodeRequestInNativeFormat(filePath, accessMode);
                currentFrame = new byte[serviceHeader.Length + serviceRequest.Length];


                Array.Copy(serviceHeader, currentFrame, serviceHeader.Length);
                Array.Copy(serviceRequest, 0, currentFrame, serviceHeader.Length, serviceRequest.Length);
            }

            byte[] testtmp = EncapsulateAndSend(ref currentFrame);
            currentFrame = testtmp;
            fid = FMP.Services.MessageHeader.DecodeHeaderInNativeFormat(currentFrame, ref isResponse, ref isError, ref Code, ref subCode, ref messageDataSize);

            if (!isError && fid != 0)
            {
                ret = new HandleFID();
                ((HandleFID)ret).FID = fid;
            }

            return ret;
        }

        /// <summary>
        /// Serialized open via IFMP_OpenService. EID and index are decoded only from a successful
        /// reply, while u16Error is copied from the header on both outcomes.
        /// </summary>
        private bool OpenEntry(string filePath, string accessMode, byte subCode, ref ushort EID, ref uint index, ref ushort u16Error)
        {
            EID = 0;
            u16Error = (ushort)Common.FmpErrorAccess_File_generic;
            bool ret = false;
            FMP_Message fmp_Message = new FMP_Message();

            fmp_Message.fmp_header.u08Code = (byte)FMP_Codes.FMP_OpeCd_Open;
            fmp_Message.fmp_header.u08SubCode = subCode;
            if (ProtocolSerializer.EncodeOpenReqMessageData(filePath, accessMode, ref fmp_Message.tu08MessageData))
            {
                fmp_Message.u16MessageDataSize = (UInt16)fmp_Message.tu08MessageData.Length;
                ret = IFMP_OpenService(ref fmp_Message);
            }
            if (ret)
            {
                ProtocolSerializer.DecodeOpenRespMessageData(fmp_Message.tu08MessageData, ref EID, ref index);
                u16Error = fmp_Message.fmp_header.u16Error;
            }
            else
            {
                u16Error = fmp_Message.fmp_header.u16Error;
            }
            return ret;
        }

        /// <summary>
        /// Same raw open as the three-argument overload, except that on an error reply the context
        /// field is written to errorCode.
        /// </summary>
        private Handle OpenEntry(string filePath, string accessMode, byte subCode, ref ushort errorCode)
        {
            Handle ret = null;

            bool isResponse = false;
            bool isError = true;
            byte Code = (byte)FMP_Codes.FMP_OpeCd_Open;

            ushort messageDataSize = 0;
            ushort fid = 0;

            if (filePath != null && accessMode != null)
            {
                filePath = filePath + '\0';
                UInt16 pathLenght = (UInt16)System.Text.Encoding.UTF8.GetByteCount(filePath);
                UInt16 serviceRequestSize = pathLenght;

                byte[] serviceHeader = FMP.Services.MessageHeader.EncodeHeaderInNativeFormat(false, false, Code, subCode, 0x0000, (ushort)(serviceRequestSize + 1));
                byte[] serviceRequest = FMP.Services.CreateService.EncodeRequestInNativeFormat(filePath, accessMode);
                currentFrame = new byte[serviceHeader.Length + serviceRequest.Length];


                Array.Copy(serviceHeader, currentFrame, serviceHeader.Length);
                Array.Copy(serviceRequest, 0, currentFrame, serviceHeader.Length, serviceRequest.Length);
            }

            byte[] testtmp = EncapsulateAndSend(ref currentFrame);
            currentFrame = testtmp;
            fid = FMP.Services.MessageHeader.DecodeHeaderInNativeFormat(currentFrame, ref isResponse, ref isError, ref Code, ref subCode, ref messageDataSize);

            if (!isError && fid != 0)
            {
                ret = new HandleFID();
                ((HandleFID)ret).FID = fid;
            }
            else if (isError)
            {
                errorCode = fid;
            }
            return ret;
        }

        /// <summary>
        /// Raw close: a header only, with the FID in the context field and a data size of 0.
        /// Returns the reply's context field, or 0 when no valid reply came back.
        /// </summary>
        private ushort CloseEntry(HandleFID fid, byte subCode)
        {
            bool isResponse = true;
            bool isError = false;
            byte Code = (byte)FMP_Codes.FMP_OpeCd_Close;

            ushort messageDataSize = 0;

            ushort fid2 = fid.FID;

            currentFrame = FMP.Services.MessageHeader.EncodeHeaderInNativeFormat(false, false, (byte)FMP_Codes.FMP_OpeCd_Close, subCode, fid2, 0x0000);
            byte[] testtmp = EncapsulateAndSend(ref currentFrame);
            currentFrame = testtmp;
            return FMP.Services.MessageHeader.DecodeHeaderInNativeFormat(currentFrame, ref isResponse, ref isError, ref Code, ref subCode, ref messageDataSize);
        }

        /// <summary>
        /// Raw read: a header with the FID and a data size of 4, followed by the DataRead request
        /// for size bytes. On a valid reply without the exception bits, the messageDataSize bytes
        /// after the header are copied into buffer. Returns the reply's context field.
        /// </summary>
        private ushort ReadEntry(HandleFID fid, byte subCode, UInt16 size, ref object buffer)
        {
            bool isResponse = false;
            bool isError = true;
            byte Code = (byte)FMP_Codes.FMP_OpeCd_Read;

            ushort messageDataSize = 0;
            ushort ret = 0;
            if (fid != null)
            {

                ushort fid2 = fid.FID;
                UInt16 serviceRequestSize = 4;

                byte[] serviceHeader = FMP.Services.MessageHeader.EncodeHeaderInNativeFormat(false, false, Code, subCode, fid2, serviceRequestSize);
                byte[] serviceRequest = FileManager.FMP_Services.DataRead.EncodeRequestInNativeFormat(size);

                currentFrame = new byte[serviceHeader.Length + serviceRequest.Length];


                Array.Copy(serviceHeader, currentFrame, serviceHeader.Length);
                Array.Copy(serviceRequest, 0, currentFrame, serviceHeader.Length, serviceRequest.Length);

                byte[] testtmp = EncapsulateAndSend(ref currentFrame);
                currentFrame = testtmp;
                ret = FMP.Services.MessageHeader.DecodeHeaderInNativeFormat(currentFrame, ref isResponse, ref isError, ref Code, ref subCode, ref messageDataSize);

                if (!isError)
                {
                    serviceRequest = new byte[messageDataSize];
                    // Offset 7 skips the 7-byte header that MessageHeader decodes.
                    Array.Copy(currentFrame, 7, serviceRequest, 0, (int)messageDataSize);
                    buffer = serviceRequest;

                }
            }
            return ret;
        }

        /// <summary>
        /// Raw write: a header with the FID and the payload length, followed by the bytes
        /// themselves. Returns the reply's context field, which FileWrite treats as the number of
        /// bytes written.
        /// </summary>
        private ushort WriteEntry(HandleFID fid, byte subCode, UInt16 size, object buffer)
        {
            bool isResponse = true;
            bool isError = false;
            byte Code = (byte)FMP_Codes.FMP_OpeCd_Write;

            ushort messageDataSize = 0;
            ushort ret = 0;
            if (fid != null)
            {
                ushort fid2 = fid.FID;
                byte[] bytedata = buffer as byte[];
                UInt16 serviceRequestSize = (UInt16)bytedata.Length;

                byte[] serviceHeader = FMP.Services.MessageHeader.EncodeHeaderInNativeFormat(false, false, Code, subCode, fid2, serviceRequestSize);
                currentFrame = new byte[serviceHeader.Length + bytedata.Length];


                Array.Copy(serviceHeader, currentFrame, serviceHeader.Length);
                Array.Copy(bytedata, 0, currentFrame, serviceHeader.Length, bytedata.Length);

                byte[] testtmp = EncapsulateAndSend(ref currentFrame);
                currentFrame = testtmp;
                ret = FMP.Services.MessageHeader.DecodeHeaderInNativeFormat(currentFrame, ref isResponse, ref isError, ref Code, ref subCode, ref messageDataSize);
            }
            return ret;
        }


        /// <summary>
        /// Serialized remove: the UTF-8 path is the whole payload, routed through
        /// IFMP_EntriesOpeService for session handling.
        /// </summary>
        private bool OperationEntryRemove(string filePath, byte subCode)
        {
            byte Code = (byte)FMP_Codes.FMP_OpeCd_Remove;
            FMP_Message fmp_Message = new FMP_Message();
            fmp_Message.fmp_header.u08Code = Code;
            fmp_Message.fmp_header.u08SubCode = subCode;
            fmp_Message.tu08MessageData = FMP.Services.OperationService.EncodeRequestInNativeFormat(filePath);
            fmp_Message.u16MessageDataSize = (UInt16)fmp_Message.tu08MessageData.Length;

            return IFMP_EntriesOpeService(ref fmp_Message);
        }
        /// <summary>
        /// Raw operation request sent under the remove code, with subCode choosing the operation.
        /// The header's data size is the path's UTF-8 byte count, which equals the length of the
        /// OperationService payload. Returns the reply's context field.
        /// </summary>
        private ushort OperationEntry(string filePath, byte subCode)
        {
            bool isResponse = true;
            bool isError = false;
            byte Code = (byte)FMP_Codes.FMP_OpeCd_Remove;

            ushort messageDataSize = 0;
            if (filePath != null)
            {
                ushort serviceRequestSize = (UInt16)System.Text.Encoding.UTF8.GetByteCount(filePath);

                byte[] serviceHeader = FMP.Services.MessageHeader.EncodeHeaderInNativeFormat(false, false, Code, subCode, 0, serviceRequestSize);
                byte[] serviceRequest = FMP.Services.OperationService.EncodeRequestInNativeFormat(filePath);

                currentFrame = new byte[serviceHeader.Length + serviceRequest.Length];


                Array.Copy(serviceHeader, currentFrame, serviceHeader.Length);
                Array.Copy(serviceRequest, 0, currentFrame, serviceHeader.Length, serviceRequest.Length);
            }

            byte[] testtmp = EncapsulateAndSend(ref currentFrame);
            currentFrame = testtmp;

            return FMP.Services.MessageHeader.DecodeHeaderInNativeFormat(currentFrame, ref isResponse, ref isError, ref Code, ref subCode, ref messageDataSize);
        }


        /// <summary>
        /// Raw status query: a header only, with the FID in the context field. Returns the reply's
        /// context field.
        /// </summary>
        private ushort StatEntry(HandleFID fid, byte subCode)
        {
            bool isResponse = true;
            bool isError = false;
            byte Code = (byte)FMP_Codes.FMP_OpeCd_Read;

            ushort messageDataSize = 0;

            ushort fid2 = fid.FID;

            currentFrame = FMP.Services.MessageHeader.EncodeHeaderInNativeFormat(false, false, (byte)FMP_Codes.FMP_OpeCd_Status, subCode, fid2, 0x0000);
            byte[] testtmp = EncapsulateAndSend(ref currentFrame);
            currentFrame = testtmp;
            return FMP.Services.MessageHeader.DecodeHeaderInNativeFormat(currentFrame, ref isResponse, ref isError, ref Code, ref subCode, ref messageDataSize);
        }
        #endregion
        #endregion
    }
}
