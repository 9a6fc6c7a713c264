// Stand-in for the missing Lanratra file encoders library: LanratraFileEncoder, base of the variable-file encoders (FileCfgFBUserPrgPrmFileEncoder, ParamBasedVarFilesEncoder and the encoders built on ParamBasedVarFilesEncoder).
using FortisFilesEncoders;

namespace LanratraFilesEncoders
{
    /// <summary>
    /// Encoder of a device file with the header/items/CRC layout of the program's own FortisFileEncoder
    /// (FortisFilesEncoders): element 0 holds the data size, element 1 the file object id, the items follow. Its callers
    /// use exactly that encoder's hooks (GetNumberOfItemsInTheFile, GetStartingIndexOfData,
    /// GetEncodedData, GetActualData, GetAttributeValue, UpdateAttribute), so it hands on to it.
    /// </summary>
    public class LanratraFileEncoder : FortisFileEncoder
    {
        public LanratraFileEncoder()
            : base()
        {
        }
    }
}
