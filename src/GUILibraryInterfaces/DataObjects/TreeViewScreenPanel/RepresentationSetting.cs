using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.TreeViewScreenPanel
{
    /// <summary>
    /// One representation mode of a tree view screen (for example "GridRepresentation" or
    /// "SketchRepresentation"): the links of a node are chosen by the current representation.
    /// </summary>
    [Serializable]
    public class RepresentationSetting
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public RepresentationSetting()
        {
        }

        public RepresentationSetting(string id, string text, bool isDefault)
        {
            Id = id;
            Text = text;
            IsDefault = isDefault;
        }

        /// <summary>Id of the representation, as written in the links.</summary>
        public string Id { get; set; }

        /// <summary>Text shown to the user.</summary>
        public string Text { get; set; }

        /// <summary>The representation the screen starts with.</summary>
        public bool IsDefault { get; set; }

        /// <summary>Every attribute of the configuration item, by name.</summary>
        public IDictionary<string, string> Properties
        {
            get { return properties; }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
