using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.TreeViewScreenPanel
{
    /// <summary>
    /// Look of one tree view of a tree view screen. Colours are colour names or #RRGGBB values;
    /// an empty value keeps the default.
    /// </summary>
    [Serializable]
    public class TreeViewStyleSetting
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public TreeViewStyleSetting()
        {
        }

        public TreeViewStyleSetting(string treeViewName)
        {
            TreeViewName = treeViewName;
        }

        /// <summary>Tree view the style applies to ("*" or empty: every tree view).</summary>
        public string TreeViewName { get; set; }

        public string FontName { get; set; }

        /// <summary>Font size in points; 0 keeps the default.</summary>
        public float FontSize { get; set; }

        public bool Bold { get; set; }

        public string ForeColor { get; set; }

        public string BackColor { get; set; }

        /// <summary>Every attribute of the configuration item, by name.</summary>
        public IDictionary<string, string> Properties
        {
            get { return properties; }
        }

        public override string ToString()
        {
            return TreeViewName;
        }
    }
}
