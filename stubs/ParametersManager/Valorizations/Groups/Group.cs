// Stand-in for the missing framework's parameter model: Group, a named set of parameters of a model (GRP#).
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Groups
{
    /// <summary>
    /// Group: references to parameters (keyed, in insertion order), sub-groups and own attributes.
    /// </summary>
    public class Group : Element, IGroup
    {
        private readonly List<KeyValuePair<string, IParameter>> parameters = new List<KeyValuePair<string, IParameter>>();
        private readonly List<IGroup> subgroups = new List<IGroup>();
        private readonly List<IAttribute> attributes = new List<IAttribute>();
        private bool modifiedSinceLastEnd;

        public event ParameterAdded OnParameterAdded;

        public event ParameterRemoved OnParameterRemoved;

        public event SubGroupAdded OnSubGroupAdded;

        public event SubGroupRemoved OnSubGroupRemoved;

        public event GroupCleared OnGroupCleared;

        public event NotifyGroupModified OnGroupModified;

        public Group(string id, IElement parent)
            : base(id, parent)
        {
        }

        public override string PathPrefix
        {
            get { return "GRP#"; }
        }

        public IList<IParameter> GetParameters()
        {
            lock (this.parameters)
            {
                return this.parameters.ConvertAll(p => p.Value);
            }
        }

        public IDictionary<string, IParameter> GetParametersByLocalId()
        {
            lock (this.parameters)
            {
                Dictionary<string, IParameter> result = new Dictionary<string, IParameter>();
                foreach (KeyValuePair<string, IParameter> entry in this.parameters)
                {
                    if (entry.Key != null && !result.ContainsKey(entry.Key))
                    {
                        result.Add(entry.Key, entry.Value);
                    }
                }
                return result;
            }
        }

        public IParameter GetParameter(string key)
        {
            lock (this.parameters)
            {
                int index = this.parameters.FindIndex(p => p.Key == key);
                return index >= 0 ? this.parameters[index].Value : null;
            }
        }

        public bool AddParameter(IParameter parameter)
        {
            return parameter != null && this.AddParameter(parameter, parameter.Id);
        }

        public bool AddParameter(IParameter parameter, string key)
        {
            return this.AddParameter(parameter, key, true);
        }

        /// <summary>Adds a parameter; notify false raises no ParameterAdded (the group-modified event still follows EndModification).</summary>
        public bool AddParameter(IParameter parameter, string key, bool notify)
        {
            if (parameter == null || key == null)
            {
                return false;
            }
            lock (this.parameters)
            {
                if (this.parameters.Exists(p => p.Key == key))
                {
                    return false;
                }
                this.parameters.Add(new KeyValuePair<string, IParameter>(key, parameter));
                this.modifiedSinceLastEnd = true;
            }
            ParameterAdded handler = this.OnParameterAdded;
            if (notify && handler != null)
            {
                handler(this, parameter);
            }
            this.NotifyIfEndOfModification();
            return true;
        }

        public bool RemoveParameter(string key)
        {
            IParameter removed = null;
            lock (this.parameters)
            {
                int index = this.parameters.FindIndex(p => p.Key == key);
                if (index >= 0)
                {
                    removed = this.parameters[index].Value;
                    this.parameters.RemoveAt(index);
                    this.modifiedSinceLastEnd = true;
                }
            }
            if (removed == null)
            {
                return false;
            }
            ParameterRemoved handler = this.OnParameterRemoved;
            if (handler != null)
            {
                handler(this, removed);
            }
            return true;
        }

        public bool RemoveParameter(IParameter parameter)
        {
            string key = null;
            lock (this.parameters)
            {
                int index = this.parameters.FindIndex(p => object.ReferenceEquals(p.Value, parameter));
                if (index >= 0)
                {
                    key = this.parameters[index].Key;
                }
            }
            return key != null && this.RemoveParameter(key);
        }

        public IList<IGroup> GetSubgroups()
        {
            lock (this.subgroups)
            {
                return new List<IGroup>(this.subgroups);
            }
        }

        public IGroup GetSubgroup(string groupId)
        {
            lock (this.subgroups)
            {
                return this.subgroups.Find(g => g.Id == groupId);
            }
        }

        public IGroup AddSubgroup(string groupId)
        {
            IGroup existing = this.GetSubgroup(groupId);
            if (existing != null)
            {
                return existing;
            }
            return this.AddSubGroup(new Group(groupId, this));
        }

        public bool IsPersistent { get; set; }

        public bool Persisted { get; set; }

        public IGroup AddSubGroup(IGroup group)
        {
            Element element = group as Element;
            if (element != null)
            {
                element.SetParent(this);
            }
            lock (this.subgroups)
            {
                this.subgroups.RemoveAll(g => g.Id == group.Id);
                this.subgroups.Add(group);
                this.modifiedSinceLastEnd = true;
            }
            SubGroupAdded handler = this.OnSubGroupAdded;
            if (handler != null)
            {
                handler(this, group);
            }
            return group;
        }

        public bool RemoveSubGroup(string groupId)
        {
            IGroup removed;
            lock (this.subgroups)
            {
                removed = this.subgroups.Find(g => g.Id == groupId);
                if (removed != null)
                {
                    this.subgroups.Remove(removed);
                    this.modifiedSinceLastEnd = true;
                }
            }
            if (removed == null)
            {
                return false;
            }
            SubGroupRemoved handler = this.OnSubGroupRemoved;
            if (handler != null)
            {
                handler(this, removed);
            }
            return true;
        }

        public IAttribute AddAttribute(IAttribute attribute)
        {
            Element element = attribute as Element;
            if (element != null)
            {
                element.SetParent(this);
            }
            lock (this.attributes)
            {
                this.attributes.RemoveAll(a => a.Id == attribute.Id);
                this.attributes.Add(attribute);
            }
            return attribute;
        }

        public IExtendedAttribute GetAttribute(string attributeId)
        {
            lock (this.attributes)
            {
                return this.attributes.Find(a => a.Id == attributeId) as IExtendedAttribute;
            }
        }

        public Dictionary<string, IExtendedAttribute> GetAttributes()
        {
            lock (this.attributes)
            {
                Dictionary<string, IExtendedAttribute> result = new Dictionary<string, IExtendedAttribute>();
                foreach (IAttribute attribute in this.attributes)
                {
                    IExtendedAttribute extended = attribute as IExtendedAttribute;
                    if (extended != null && !result.ContainsKey(attribute.Id))
                    {
                        result.Add(attribute.Id, extended);
                    }
                }

                return result;
            }
        }

        public void Clear()
        {
            this.Clear(true);
        }

        /// <summary>Clears the group; notify false raises no GroupCleared.</summary>
        public void Clear(bool notify)
        {
            lock (this.parameters)
            {
                this.modifiedSinceLastEnd |= this.parameters.Count > 0;
                this.parameters.Clear();
            }
            GroupCleared handler = this.OnGroupCleared;
            if (notify && handler != null)
            {
                handler(this);
            }
            this.NotifyIfEndOfModification();
        }

        /// <summary>
        /// Set by a caller before the last change of a batch: that change (add or clear) raises the
        /// group-modified event, with whether the batch changed the group.
        /// </summary>
        public bool EndModification { get; set; }

        private void NotifyIfEndOfModification()
        {
            if (!this.EndModification)
            {
                return;
            }
            bool modified;
            lock (this.parameters)
            {
                modified = this.modifiedSinceLastEnd;
                this.modifiedSinceLastEnd = false;
            }
            NotifyGroupModified handler = this.OnGroupModified;
            if (handler != null)
            {
                handler(this, modified);
            }
        }
    }
}
