// Stand-in for the missing device-architecture library: eCommandOption, the scope's trigger types and acquisition modes.
namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>Trigger condition types and acquisition modes of the oscilloscope (as named in the scope data model).</summary>
    public enum eCommandOption
    {
        None,
        RisingEdge,
        FallingEdge,
        LimitCrossing,
        WindowsIn,
        WindowsOut,
        BinaryAnd,
        BinaryOr,
        Single,
        Auto,
        Stop,
    }
}
