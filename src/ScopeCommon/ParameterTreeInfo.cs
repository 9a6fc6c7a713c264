namespace ScopeCommon
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Tree info
    /// </summary>
    [Serializable]
    public class ParameterTreeInfo
    {
        /// <summary>
        /// This stays null until the first AddChild, so ChildParameters returns null, not an empty
        /// list, for a leaf.
        /// </summary>
        private IList<ParameterTreeInfo> childParameters;

        /// <summary>
        /// Empty constructor for property initialization
        /// </summary>
        public ParameterTreeInfo()
        {
        }

        /// <summary>
        /// Constructor for Id and Label text
        /// </summary>
        /// <param name="id">Tree Id</param>
        /// <param name="label">Label text</param>
        public ParameterTreeInfo(string id, string label)
        {
            Id = id;
            Label = label;
        }
        
        /// <summary>
        /// Same as the two-argument constructor but also sets DeviceName.
        /// </summary>
        public ParameterTreeInfo(string id, string label, string deviceName)
        {
            Id = id;
            Label = label;
            DeviceName = deviceName;
        }

        /// <summary>
        /// List of Child ParameterTree info objects
        /// </summary>
        public IList<ParameterTreeInfo> ChildParameters
        {
            get { return childParameters; }
        }

        /// <summary>
        /// Device name
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// Id for tree
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Label to be displayed in the tree
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Free slot for the caller to attach its own object. It is not used anywhere in this
        /// class.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Add child
        /// </summary>
        /// <param name="info">ParameterTree Child to add</param>
        public void AddChild(ParameterTreeInfo info)
        {
            // The list is created lazily, which keeps leaf nodes without a list.
            if (childParameters == null)
            {
                childParameters = new List<ParameterTreeInfo>();
            }

            // Duplicates and null are not rejected, so the same child can be added twice.
            childParameters.Add(info);
        }

        /// <summary>
        /// Remove child
        /// </summary>
        /// <param name="info">ParameterTreeInfo to remove</param>
        public void RemoveChild(ParameterTreeInfo info)
        {
            if (childParameters != null)
            {
                // Remove only takes away the first matching entry, so a child added twice leaves
                // one copy behind.
                if (childParameters.Contains(info))
                {
                    childParameters.Remove(info);
                }
            }
        }
    }
}
