using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.TreeViewScreenPanel
{
    /// <summary>
    /// One tab of the tree area of a tree view screen; the tree views shown in it are given by the
    /// tree view structure tab links.
    /// </summary>
    [Serializable]
    public class TabSetting
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public TabSetting()
        {
        }

        public TabSetting(string id, string text, int order)
        {
            Id = id;
            Text = text;
            Order = order;
        }

        /// <summary>Id of the tab.</summary>
        public string Id { get; set; }

        /// <summary>Caption of the tab.</summary>
        public string Text { get; set; }

        /// <summary>Tool tip of the tab.</summary>
        public string ToolTip { get; set; }

        /// <summary>Position of the tab; lower first.</summary>
        public int Order { get; set; }

        /// <summary>False hides the tab.</summary>
        public bool Visible { get; set; } = true;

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
