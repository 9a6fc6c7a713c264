/*
 * Climbs an IDeviceBrick's ParentDevice chain and returns the topmost device it reaches.
 */
namespace CommonDtmShared.Common
{
    using RENLAVO.SysDev.Architecture;
    public static class CommonExtensions
    {
        public static IDeviceBrick GetRootDevice(this IDeviceBrick deviceBrick)
        {
            var result = deviceBrick;

            // A device whose parent is itself counts as the root, so the loop ends there.
            while (result.ParentDevice != null && result.ParentDevice != result)
            {
                result = result.ParentDevice;
            }

            return result;
        }
    }
}
