namespace CfgHmiPresenceTokenMenuVarFileEncoder
{
    /// <summary>
    /// Offsets of the parameters of the "CfgHmiPresenceTokenMenuVar" file. The file holds no
    /// parameter at a fixed offset: the encoder writes the menu count and the visibility bits itself.
    /// </summary>
    public enum CfgHmiPresenceTokenMenuVarBytePosition
    {
    }

    /// <summary>
    /// Sizes of the parameters of the "CfgHmiPresenceTokenMenuVar" file (none, see the offsets).
    /// </summary>
    public enum CfgHmiPresenceTokenMenuVarByteSize
    {
    }
}
