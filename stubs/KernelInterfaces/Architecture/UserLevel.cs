// Stand-in for the missing framework's kernel interfaces: UserLevel, the access level of the user of the frame application.
namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// Access level of the current user, lowest first.
    /// </summary>
    public enum UserLevel
    {
        Operator = 0,
        eSystem = 1,
        /// <summary>Factory loading tool.</summary>
        Loader = 2
    }
}
