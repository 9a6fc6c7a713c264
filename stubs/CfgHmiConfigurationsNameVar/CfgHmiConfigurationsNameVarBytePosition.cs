// Stand-in for the missing variable-file layout library: CfgHmiConfigurationsNameVarBytePosition (byte offsets in the configuration-names file).
namespace CfgHmiConfigurationsNameVar
{
    /// <summary>
    /// Start byte of each field of the "CfgHmiConfigurationsNameVar" variable file: four
    /// configuration names, each in a fixed-width ASCII slot of
    /// CfgHmiConfigurationsNameVarByteSize.ConfName bytes, one after the other.
    /// </summary>
    public enum CfgHmiConfigurationsNameVarBytePosition
    {
        ConfName0 = 0,
        ConfName1 = 16,
        ConfName2 = 32,
        ConfName3 = 48
    }
}
