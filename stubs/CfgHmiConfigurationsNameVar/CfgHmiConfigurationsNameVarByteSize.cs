// Stand-in for the missing variable-file layout library: CfgHmiConfigurationsNameVarByteSize (field sizes of the configuration-names file).
namespace CfgHmiConfigurationsNameVar
{
    /// <summary>
    /// Size in bytes of each field of the "CfgHmiConfigurationsNameVar" variable file, named like
    /// the offsets in CfgHmiConfigurationsNameVarBytePosition; ConfName is the width of one name
    /// slot and FileSize the size of the whole file (four slots).
    /// </summary>
    public enum CfgHmiConfigurationsNameVarByteSize
    {
        ConfName = 16,
        ConfName0 = ConfName,
        ConfName1 = ConfName,
        ConfName2 = ConfName,
        ConfName3 = ConfName,
        FileSize = 4 * ConfName
    }
}
