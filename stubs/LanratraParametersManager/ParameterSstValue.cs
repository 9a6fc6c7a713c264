// Stand-in for the missing drive parameters library: ParameterSstValue (values of the drive's protection state word, SST).
namespace LanratraParametersManager
{
    /// <summary>
    /// Protection state of the drive as read from its SST word. Protected is the state in which
    /// the drive asks for the password (the locked state).
    /// </summary>
    public enum ParameterSstValue : short
    {
        Unprotected = 0,
        ProtectedUnlocked = 1,
        ProtectedLocked = 2,
        Protected = ProtectedLocked,
        Unknown = 3
    }
}
