/*
 * Byte length of each field; with the offsets, fields fill bytes zero to four.
 */
namespace CfgParametersProtectionVarFileEncoder
{
    public enum CfgParametersProtectionVarByteSize
    {
        ULR=1,
        DLR=1,
        PCD=2,
        LAC=1
    }
}
