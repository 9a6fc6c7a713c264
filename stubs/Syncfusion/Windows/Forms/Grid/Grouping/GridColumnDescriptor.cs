// Stand-in for the missing third-party grid control: GridColumnDescriptor (a column of a grouping grid table: field, header, width, styles).
using System;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridColumnDescriptor
    {
        private string name;
        private string mappingName;
        private string headerText;
        private int width = -1;
        private bool readOnly;

        public GridColumnDescriptor()
        {
            Appearance = new GridColumnDescriptorAppearance();
        }

        public GridColumnDescriptor(string name)
            : this(name, name)
        {
        }

        public GridColumnDescriptor(string name, string mappingName)
            : this()
        {
            this.name = name;
            this.mappingName = mappingName;
        }

        /// <summary>Raised after a property changed, so the grid can show the change.</summary>
        public event EventHandler Changed;

        public string Name
        {
            get { return name; }
            set { name = value; OnChanged(); }
        }

        /// <summary>The field of the data source the column shows; its name when not set.</summary>
        public string MappingName
        {
            get { return string.IsNullOrEmpty(mappingName) ? name : mappingName; }
            set { mappingName = value; OnChanged(); }
        }

        public string HeaderText
        {
            get { return headerText ?? name; }
            set { headerText = value; OnChanged(); }
        }

        /// <summary>Width in pixels; -1 until set.</summary>
        public int Width
        {
            get { return width; }
            set
            {
                if (width != value)
                {
                    width = value;
                    OnChanged();
                }
            }
        }

        /// <summary>Sets the width without raising Changed (used by the grid when the user resizes the column).</summary>
        internal void SetWidthSilently(int value)
        {
            width = value;
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnChanged(); }
        }

        public GridColumnDescriptorAppearance Appearance { get; private set; }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
