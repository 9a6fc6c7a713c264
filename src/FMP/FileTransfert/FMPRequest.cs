/*
 * Forms the common base of the file-transfer requests. By default Execute passes the request
 * itself and all caller arguments to the file manager, and subclasses override RequestType and,
 * where needed, filter those arguments first. Outgoing frames get a two-byte header added by
 * EncapsulateInParentHeaderFrame. The encoder expects a ready byte array as its first argument and
 * returns it untouched. Replies go the other way: DecodeFromNativeFormat strips the first two
 * bytes through Decapsulate and returns the remaining payload as the only element of an object
 * array.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public abstract class FMPRequest : Request, IFileManagerRequest
    {
        /// <summary>
        /// Shared with subclasses, which call it from their own Execute overrides. It is set once
        /// in the constructor.
        /// </summary>
        protected readonly Manager.FileManager _fileManager;

        /// <summary>
        /// Header length used by both directions: it is the number of bytes written in front of a
        /// payload and the number skipped when a reply is read.
        /// </summary>
        private const int MODBUS_REQUEST_HEADER_SIZE = 2;
        private const byte MODBUS_REQUEST_CODE = 0x22;
        private const byte MODBUS_REQUEST_SUBCODE_STD = 1;
        private const int MODBUS_REQUEST_INDEX_SYS_FRAME_DATA = 2;
        private static Byte seqNumber = 0x80;

        protected FMPRequest(string requestId, RENLAVO.ProtMgr.Communication.Protocol owner, IKernel kernel, Manager.FileManager fileManager)
            : base(requestId, owner, kernel)
        {
            _fileManager = fileManager;
        }

        /// <summary>
        /// Base value for requests that do not override it. Each concrete request in these files
        /// returns its own enum member.
        /// </summary>
        public virtual FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.UNDEFINED;
            }
        }

        /// <summary>
        /// Arguments are forwarded without any check, so validation is left to the file manager or
        /// to a subclass override.
        /// </summary>
        public override object[] Execute(params object[] arguments)
        {
            return _fileManager.ExecuteCommunicationRequest(this, arguments);
        }

        
        /// <summary>
        /// No encoding happens here: the first argument must already be the complete byte array. An
        /// empty argument list throws IndexOutOfRangeException, and a non-byte[] first argument
        /// throws InvalidCastException.
        /// </summary>
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            return (byte[])arguments[0];
        }

        /// <summary>
        /// The object array always holds exactly one byte array. It is empty when the reply has two
        /// bytes or fewer.
        /// </summary>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            return new object[] { Decapsulate(response) };
        }

        //***************************************************************************
        // Parent Frames Encapsulation / Decapsulation
        //***************************************************************************

        public virtual byte[] EncapsulateInParentHeaderFrame(byte[] frameToEncapsulate)
        {
            // A null frame keeps the size at zero, so the result is just the two header bytes.
            UInt16 nFrameSize = 0;

            if (frameToEncapsulate != null)
            {
                nFrameSize = (UInt16)frameToEncapsulate.Length;
            }

            // For example, a 3-byte payload gives a 5-byte frame: the code byte, the subcode byte,
            // then the payload copied from index 2.
            Byte[] parentFrame = new byte[MODBUS_REQUEST_HEADER_SIZE + nFrameSize];

            parentFrame[0] = MODBUS_REQUEST_CODE;
            parentFrame[1] = MODBUS_REQUEST_SUBCODE_STD;

            if (frameToEncapsulate != null)
            {
                frameToEncapsulate.CopyTo(parentFrame, MODBUS_REQUEST_HEADER_SIZE);
            }

            return parentFrame;
        }

        public static Byte[] Decapsulate(Byte[] frameToDecapsulate)
        {
            Byte[] decapsulatedFrame = null;

            // Null and zero-length replies return a new empty array rather than null, so callers
            // never receive null.
            if ((frameToDecapsulate == null) || (frameToDecapsulate.Length == 0))
            {
                return new byte[0];
            }

            // The two header bytes are skipped without checking their values. For example, a
            // 5-byte reply [h0, h1, a, b, c] yields [a, b, c], while a reply of one or two bytes
            // yields an empty array.
            if (frameToDecapsulate.Length > MODBUS_REQUEST_HEADER_SIZE)
            {
                UInt16 nFrameSize = (UInt16)(frameToDecapsulate.Length - MODBUS_REQUEST_HEADER_SIZE);
  

                if (nFrameSize != 0)
                {
                    decapsulatedFrame = new Byte[nFrameSize];

                    for (int src = MODBUS_REQUEST_HEADER_SIZE, dest = 0; dest < nFrameSize; dest++, src++)
                    {
                        decapsulatedFrame[dest] = frameToDecapsulate[src];
                    }
                }
                else
                {
                    decapsulatedFrame = new byte[0];
                }
            }
            else
            {
                decapsulatedFrame = new byte[0];
            }

            return decapsulatedFrame;
        }
     }
}
