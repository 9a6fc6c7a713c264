namespace FileManagerProtocol
{
    /// <summary>
    /// Define the errors code that can be received.
    /// </summary>
    public static class ERROR_CODES
    {
        /// <summary>
        /// Miscellaneous error.
        /// </summary>
        public const ushort UNSPECIFIED_ERROR = 0x8080;
        /// <summary>
        /// invalid DTBuffer length
        /// </summary>
        public const ushort FRAME_INV_LGTH = 0x8081; 
        /// <summary>
        /// invalid header length
        /// </summary>
        public const ushort HEADER_INV_LGTH = 0x8082; 
        /// <summary>
        /// invalid message length
        /// </summary>
        public const ushort MESSAGE_INV_LGTH = 0x8083;
        /// <summary>
        /// Unknown code.
        /// </summary>
        public const ushort UNKNOWN_CODE = 0x8180; 
        /// <summary>
        /// Unknown subcode.
        /// </summary>
        public const ushort UNKNOWN_SUBCODE = 0x8181;
        /// <summary>
        /// unautorized sequence like sending a fread when the file was not opened 
        /// </summary>
        public const ushort SEQUENCEMENT_ERROR = 0x8182; 
        /// <summary>
        /// Codes starting 0x82 report an unknown client, file or directory id; codes starting 0x83
        /// report a limit reached.
        /// </summary>
        public const ushort UNKWOWN_CLIENTID = 0x8280; 
        public const ushort UNKWOWN_FID = 0x8281; 
        public const ushort UNKNOWN_DID = 0x8282; 
        public const ushort MAXNB_CLIENT_REACHED = 0x8300; 
        public const ushort MAXNB_FID_REACHED = 0x8301; 
        /// <summary>
        /// max number of directory id reached
        /// </summary>
        public const ushort MAXNB_DID_REACHED = 0x8302; 

    }

    /// <summary>
    /// Decode the header received into the message.
    /// </summary>
    public struct FMP_Header
    {
        /// <summary>
        /// Received by negotiate.
        /// </summary>
        public ushort u16ClientId;
        /// <summary>
        /// Sequence and acknowledge ids pair each response with its request.
        /// </summary>
        public byte  u08SeqId;
        public byte  u08AckId;
        public bool  isResponse;
        public byte  u08Code;
        public byte  u08SubCode;
        /// <summary>
        /// Received by open file or dir.
        /// </summary>
        public ushort EID;
        /// <summary>
        /// Set to true if it is an error.
        /// </summary>
        public bool  isError;
        /// <summary>
        /// Specify the error code.
        /// </summary>
        public ushort u16Error;

    }

    /// <summary>
    /// Define a file manager protocol message.
    /// </summary>
    public struct FMP_Message
    {
        public FMP_Header fmp_header;
        /// <summary>
        /// Should match the length of tu08MessageData.
        /// </summary>
        public ushort u16MessageDataSize;
        public byte[] tu08MessageData;
    }

    /// <summary>
    /// Function code definitions.
    /// </summary>
    public static class FUNCTION_CODE
    {
        /// <summary>
        /// Matches the Constants codes; 0x1 has no entry in Constants.
        /// </summary>
        public const byte NEGOTIATE = 0x1;
        public const byte OPEN = 0x2;
        public const byte CLOSE = 0x3;
        public const byte READ = 0x4;
        public const byte WRITE = 0x5;
        public const byte ENTOPE = 0x6;
        public const byte STATUS = 0x7;
    }

    /// <summary>
    /// Function subcode definitions.
    /// </summary>
    public static class FUNCTION_SUBCODE
    {
        /// <summary>
        /// Subcode values repeat across codes, so a subcode only means something alongside its
        /// code.
        /// </summary>
        public const byte OPENFILE = 0x1;
        public const byte OPENDIR = 0x2;
        public const byte CLOSEFILE = 0x1;
        public const byte CLOSEDIR = 0x2;
        public const byte READFILE = 0x1;
        public const byte READDIR = 0x2;
        public const byte READTELL = 0x3;
        public const byte WRITEFILE = 0x1;
        public const byte WRITESEEK = 0x2;
        public const byte OPE_SUB_CODE_MAKE = 0x3;
        public const byte OPE_SUB_CODE_REMDIR = 0x2;
        public const byte OPE_SUB_CODE_REMOVE = 0x1;
        public const byte OPE_SUB_CODE_RENAME = 0x4;
        public const byte STATUS_EOF = 0x1;
        public const byte STATUS_ERROR = 0x2;
    }
}
