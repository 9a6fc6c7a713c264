namespace FMP
{
    /// <summary>
    /// One directory entry read with ReadDir: its attributes (seven 32-bit fields) and its name.
    /// </summary>
    public struct FS_Find_Data
    {
        public FS_Entry_Info info;
        public string strName;
    }

    /// <summary>The seven 32-bit fields that start a directory entry, in wire order.</summary>
    public struct FS_Entry_Info
    {
        public int Attrib;
        public int Size;
        public int DateTimeCreate;
        public int DateAccess;
        public int DateTimeWr;
        public int BlkCnt;
        public int BlckSize;
    }
}
