// Stand-in for the FDT 1.x interop library: IFdtChannel, a communication channel of a device component.
namespace Jigfdt.Fdt100
{
    /// <summary>A channel: its path and its parameters (as XML) for a protocol.</summary>
    public interface IFdtChannel
    {
        string GetChannelParameters(string parameterPath, string protocolId);

        string GetChannelPath();

        bool SetChannelParameters(string parameterPath, string protocolId, string XmlDocument);
    }
}
