namespace FMP
{
    public static class Constants
    {
        /// <summary>
        /// header index definitions
        /// </summary>
        public const byte MESSAGE_HEADER_SIZE_ID = 0;
        public const byte MESSAGE_HEADER_CODE_ID = 1;
        public const byte MESSAGE_HEADER_SUBCODE_ID = 2;
        public const byte MESSAGE_HEADER_CONTEXT_ID = 3;
        public const byte MESSAGE_HEADER_DATA_SIZE_ID = 5;
        public const byte MESSAGE_HEADER_SIZE = 7;

        /// <summary>
        /// function codes
        /// </summary>
        public const byte FUNCTION_CODE_FILE_MANAGER = 0x22;

        /// <summary>
        /// fopen and opendir
        /// </summary>
        public const byte OPEN_CODE = 0x2;
        public const byte OPEN_SUB_CODE_FILE = 0x1;
        public const byte OPEN_SUB_CODE_DIR = 0x2;

        /// <summary>
        /// fclose and closedir
        /// </summary>
        public const byte CLOSE_CODE = 0x3;
        public const byte CLOSE_SUB_CODE_FILE = 0x1;
        public const byte CLOSE_SUB_CODE_DIR = 0x2;

        /// <summary>
        /// fread and readdir
        /// </summary>
        public const byte READ_CODE = 0x4;
        public const byte READ_SUB_CODE_FILE = 0x1;
        public const byte READ_SUB_CODE_DIR = 0x2;
        /// <summary>
        /// Smallest reply for a directory read.
        /// </summary>
        public const byte READ_DIR_MIN_SIZE =28 ;
        public const byte READ_SUB_CODE_TELL = 0x3;

        /// <summary>
        /// fwrite and fseek
        /// </summary>
        public const byte WRITE_CODE = 0x5;
        public const byte WRITE_SUB_CODE_FILE = 0x1;
        public const byte WRITE_SUB_CODE_SEEK = 0x2;

        /// <summary>
        /// remove: OPE_CODE = 0x6
        /// remdir: OPE_CODE = 0x6
        /// </summary>
        public const byte OPE_CODE = 0x6;
        public const byte OPE_SUB_CODE_REMOVE = 0x1;
        public const byte OPE_SUB_CODE_REMDIR = 0x2;
        public const byte OPE_SUB_CODE_MAKE = 0x3;
        public const byte OPE_SUB_CODE_RENAME = 0x4;


        /// <summary>
        /// ferror and feof
        /// </summary>
        public const byte STAT_ENTRY = 0x7;
        public const byte STAT_SUB_CODE_EOF = 0x1;
        public const byte STAT_SUB_CODE_ERROR = 0x2;

        /// <summary>
        /// 
        ///     + Offset   0 [21/2/1 Bytes] : size = 0x0A (10 decimal) with estimated file length < 0xFFFF
        ///       Or
        ///       Offset   0 [21/2/1 Bytes] : size = 0x0C (12 decimal) with estimated file length > 0xFFFF
        ///
        /// 
        /// </summary>
        public const byte FILE_HEADER_SIZE = 0x0A;

    }
}
