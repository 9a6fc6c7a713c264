// Stand-in for the missing variable-file layout library: CfgHmiLastModifiedParamVarBytePosition (byte offsets in the last-modified-parameter file).
namespace CfgHmiLastModifiedParamVar
{
    /// <summary>
    /// Start byte of each of the two items of the "CfgHmiLastModifiedParamVar" variable file
    /// (the items are looked up by parameter id, so the names are the ids of the file's
    /// parameters in the parameter model).
    /// </summary>
    public enum CfgHmiLastModifiedParamVarBytePosition
    {
        LastModifiedParam1 = 0,
        LastModifiedParam2 = 2
    }
}
