// Stand-in for the missing framework's parameter model: IGroup, a named set of parameters of a model (GRP#).
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Groups
{
    public interface IGroup : IElement
    {
        event ParameterAdded OnParameterAdded;

        event ParameterRemoved OnParameterRemoved;

        event SubGroupAdded OnSubGroupAdded;

        event SubGroupRemoved OnSubGroupRemoved;

        event GroupCleared OnGroupCleared;

        event NotifyGroupModified OnGroupModified;

        IList<IParameter> GetParameters();

        IParameter GetParameter(string key);

        /// <summary>The parameters of the group by their key in the group (their local id), in insertion order.</summary>
        IDictionary<string, IParameter> GetParametersByLocalId();

        bool AddParameter(IParameter parameter);

        bool AddParameter(IParameter parameter, string key);

        bool RemoveParameter(string key);

        bool RemoveParameter(IParameter parameter);

        IList<IGroup> GetSubgroups();

        IGroup GetSubgroup(string groupId);

        IGroup AddSubgroup(string groupId);

        IGroup AddSubGroup(IGroup group);

        bool RemoveSubGroup(string groupId);

        /// <summary>True when the model marks the group persistent (its content is saved with the data set).</summary>
        bool IsPersistent { get; }

        /// <summary>False while the group's content differs from what the model declared (set by the owner).</summary>
        bool Persisted { get; set; }

        IExtendedAttribute GetAttribute(string attributeId);

        /// <summary>The group's own attributes by id.</summary>
        Dictionary<string, IExtendedAttribute> GetAttributes();

        void Clear();

        /// <summary>Ends a series of changes: raises OnGroupModified.</summary>
        bool EndModification { get; set; }
        void Clear(bool notify);
        bool AddParameter(IParameter parameter, string key, bool notify);
    }
}
