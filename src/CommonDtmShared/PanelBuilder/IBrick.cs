namespace CommonDtmShared.PanelBuilder
{
    /// <summary>
    /// Marks a power brick entry of an APM device (BrickInfo). Callers read the brick through
    /// its class, so the interface carries no member.
    /// </summary>
    public interface IBrick
    {
    }
}
