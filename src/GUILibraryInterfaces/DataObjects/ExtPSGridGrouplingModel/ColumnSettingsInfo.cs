using System;
using GUILibraryInterfaces.DataObjects.Common;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>
    /// One column of a hierarchical grid: which attribute of a parameter it shows and edits, how,
    /// and its place, width, sorting, filtering and styles.
    /// </summary>
    [Serializable]
    public class ColumnSettingsInfo
    {
        public delegate void LabelChangedEventHandler(object sender, string strColumnId, string strNewLabel);

        [field: NonSerialized]
        public event LabelChangedEventHandler LabelChanged;

        private string label;

        public ColumnSettingsInfo()
        {
            ColumnDisplayType = eColumnDisplayType.Text;
            SortDirection = SortDirection.Unsorted;
            IsResizeable = true;
            IsMoveable = true;
            DefaultColWidth = 80;
            ElementValueStyleDictionary = new SerializableDictionary<string, StyleDefinitionSetting>();
        }

        public string Id { get; set; }

        /// <summary>Header text; a change is announced by LabelChanged.</summary>
        public string Label
        {
            get { return label; }
            set
            {
                if (!string.Equals(label, value, StringComparison.Ordinal))
                {
                    label = value;
                    LabelChangedEventHandler handler = LabelChanged;
                    if (handler != null)
                    {
                        handler(this, Id, value);
                    }
                }
            }
        }

        /// <summary>1-based position of the column.</summary>
        public int Number { get; set; }

        public eColumnDisplayType ColumnDisplayType { get; set; }

        public bool AllowFilter { get; set; }

        public bool AllowSort { get; set; }

        public bool AlwaysVisible { get; set; }

        public int AutoHideOrder { get; set; }

        public int DefaultColWidth { get; set; }

        /// <summary>Width worked out from the content by CalculateDefaultWidth (0 before).</summary>
        public int CalculatedColWidth { get; private set; }

        public string DisplayParamAttributeName { get; set; }

        public string EditParamAttributeName { get; set; }

        public string DependentParamAttributeName { get; set; }

        public string FilterValue { get; set; }

        public bool Hidden { get; set; }

        public string HideRowElementName { get; set; }

        public eElementType HideRowElementType { get; set; }

        public string HideRowElementValue { get; set; }

        public bool IsFixedSize { get; set; }

        public bool IsMoveable { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsResizeable { get; set; }

        public string ReadOnlyAttributeName { get; set; }

        public string ReadOnlyPropName { get; set; }

        public bool Searchable { get; set; }

        public SortDirection SortDirection { get; set; }

        public int SortOrder { get; set; }

        public string StyleElementName { get; set; }

        public eElementType StyleElementType { get; set; }

        public eStyleType StyleType { get; set; }

        /// <summary>Styles by value of the style element.</summary>
        public SerializableDictionary<string, StyleDefinitionSetting> ElementValueStyleDictionary { get; set; }

        /// <summary>
        /// Order in which columns give up their space when the grid is too narrow: by AutoHideOrder,
        /// nulls first.
        /// </summary>
        public static int _CompareToByAutoHideOrder(ColumnSettingsInfo x, ColumnSettingsInfo y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            return x.AutoHideOrder.CompareTo(y.AutoHideOrder);
        }

        /// <summary>Forgets the width worked out from the content.</summary>
        public void ResetDefaultColumnWidth()
        {
            CalculatedColWidth = 0;
        }

        /// <summary>
        /// Widens the calculated width to the widest of a value and the label (fixed-size columns
        /// keep DefaultColWidth).
        /// </summary>
        public void CalculateDefaultWidth(int valueWidth, int labelWidth)
        {
            if (IsFixedSize)
            {
                CalculatedColWidth = DefaultColWidth;
                return;
            }
            int width = Math.Max(valueWidth, labelWidth);
            if (width > CalculatedColWidth)
            {
                CalculatedColWidth = width;
            }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
