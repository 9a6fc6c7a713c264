// Stand-in for the missing device-architecture library: eFdtDocVariable, the columns of a printed parameter table.
namespace RENLAVO.SysDev.DTMTools
{
    /// <summary>Columns of a parameter table printed by the frame application.</summary>
    public enum eFdtDocVariable
    {
        Code,
        Label,
        CurrentValue,
        DefaultValue,
        Minimum,
        Maximum,
        Unit,
        Modified,
    }
}
