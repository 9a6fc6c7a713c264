// Stand-in for the FDT 1.x interop library: IFdtChannelCollection, the channels of a device component.
namespace Jigfdt.Fdt100
{
    /// <summary>Channels by 1-based index or by path (COM collection shape).</summary>
    public interface IFdtChannelCollection
    {
        int Count { get; }

        IFdtChannel get_Item(ref object pvarIndex);
    }
}
