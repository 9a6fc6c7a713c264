// Stand-in for the missing drive parameters library: ErrorCode (last-fault codes of the drive that block transfers).
namespace LanratraParametersManager
{
    /// <summary>
    /// Codes of the drive's last-fault word (LFT) that the transfer checks look at. CFI has the
    /// same code as in the drive's LFT value list; FPF has a code that list does not use.
    /// </summary>
    public enum ErrorCode : ushort
    {
        /// <summary>No fault.</summary>
        NOF = 0,

        /// <summary>Firmware/package fault: blocks every transfer.</summary>
        FPF = 1,

        /// <summary>Invalid configuration: blocks upload and connect.</summary>
        CFI = 4
    }
}
