// Stand-in for the missing framework's parameter model: the IGroup event types.
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Groups
{
    public delegate void ParameterAdded(IGroup group, IParameter parameter);

    public delegate void ParameterRemoved(IGroup group, IParameter parameter);

    public delegate void SubGroupAdded(IGroup group, IGroup subGroup);

    public delegate void SubGroupRemoved(IGroup group, IGroup subGroup);

    public delegate void GroupCleared(IGroup group);

    /// <summary>Raised by EndModification (modified tells whether anything changed since the last one).</summary>
    public delegate void NotifyGroupModified(IGroup group, bool modified);
}
