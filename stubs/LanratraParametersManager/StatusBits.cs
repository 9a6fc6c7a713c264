// Stand-in for the missing drive parameters library: StatusBits (bit positions in the drive's status word).
namespace LanratraParametersManager
{
    /// <summary>Bit index of each flag in the drive's 32-bit status word (bit 0 = least significant).</summary>
    public enum StatusBits : byte
    {
        MotorRunning = 2,
        CurrentInjected = 3,
        DriveInFault = 5
    }
}
