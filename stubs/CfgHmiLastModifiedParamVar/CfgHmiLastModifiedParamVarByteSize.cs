// Stand-in for the missing variable-file layout library: CfgHmiLastModifiedParamVarByteSize (item sizes of the last-modified-parameter file).
namespace CfgHmiLastModifiedParamVar
{
    /// <summary>
    /// Size in bytes of each item of the "CfgHmiLastModifiedParamVar" variable file (a 16-bit
    /// parameter address each), named like the offsets in CfgHmiLastModifiedParamVarBytePosition.
    /// </summary>
    public enum CfgHmiLastModifiedParamVarByteSize
    {
        LastModifiedParam1 = 2,
        LastModifiedParam2 = 2,
        FileSize = 4
    }
}
