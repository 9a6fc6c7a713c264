/*
 * Byte offset of each field; PCD takes offsets two and three.
 */
namespace CfgParametersProtectionVarFileEncoder
{
    public enum CfgParametersProtectionVarBytePosition
    {
        ULR=0,
        DLR=1,
        PCD=2,
        LAC=4
    }
}
