// Stand-in for the missing third-party grid control: GridTableDescriptor (columns, order, filters, sort keys, options and styles of a table).
using System;
using System.Collections.Generic;
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTableDescriptor
    {
        private SortColumnDescriptorCollection sortedColumns;
        private string frozenColumn = string.Empty;

        public GridTableDescriptor()
        {
            Columns = new GridColumnDescriptorCollection();
            VisibleColumns = new GridVisibleColumnDescriptorCollection();
            RecordFilters = new RecordFilterDescriptorCollection();
            TableOptions = new GridTableOptionsStyleInfo();
            TopLevelGroupOptions = new GridGroupOptionsStyleInfo();
            ChildGroupOptions = new GridGroupOptionsStyleInfo();
            Appearance = new GridTableDescriptorAppearance();
            SortedColumns = new SortColumnDescriptorCollection();

            Columns.Changed += delegate { OnLayoutChanged(); };
            VisibleColumns.Changed += delegate { OnLayoutChanged(); };
            TableOptions.Changed += delegate { OnLayoutChanged(); };
            TopLevelGroupOptions.Changed += delegate { OnLayoutChanged(); };
            ChildGroupOptions.Changed += delegate { OnLayoutChanged(); };
            RecordFilters.Changed += delegate { OnRecordsChanged(); };
        }

        /// <summary>Raised when columns, their order or the options changed.</summary>
        public event EventHandler LayoutChanged;

        /// <summary>Raised when filters or sort keys changed, so the records must be chosen and ordered again.</summary>
        public event EventHandler RecordsChanged;

        /// <summary>Name of the table (the source table's name).</summary>
        public string Name { get; set; }

        public GridColumnDescriptorCollection Columns { get; private set; }
        public GridVisibleColumnDescriptorCollection VisibleColumns { get; private set; }
        public RecordFilterDescriptorCollection RecordFilters { get; private set; }
        public GridTableOptionsStyleInfo TableOptions { get; private set; }
        public GridGroupOptionsStyleInfo TopLevelGroupOptions { get; private set; }
        public GridGroupOptionsStyleInfo ChildGroupOptions { get; private set; }
        public GridTableDescriptorAppearance Appearance { get; private set; }

        /// <summary>The sort keys; the collection set is kept and watched, later changes to it sort again.</summary>
        public SortColumnDescriptorCollection SortedColumns
        {
            get { return sortedColumns; }
            set
            {
                if (sortedColumns != null)
                {
                    sortedColumns.Changed -= SortedColumns_Changed;
                }
                sortedColumns = value ?? new SortColumnDescriptorCollection();
                sortedColumns.Changed += SortedColumns_Changed;
                OnRecordsChanged();
            }
        }

        /// <summary>Name of the last column that stays in place when scrolling sideways; empty for none.</summary>
        public string FrozenColumn
        {
            get { return frozenColumn; }
            set
            {
                frozenColumn = value ?? string.Empty;
                OnLayoutChanged();
            }
        }

        public void ResetRelations()
        {
            OnLayoutChanged();
        }

        /// <summary>Fills Columns and VisibleColumns with the given fields when no columns were set up.</summary>
        internal void EnsureColumns(IEnumerable<string> fieldNames)
        {
            if (Columns.Count > 0)
            {
                return;
            }
            foreach (string field in fieldNames)
            {
                Columns.Add(new GridColumnDescriptor(field));
                VisibleColumns.Add(field);
            }
        }

        private void SortedColumns_Changed(object sender, EventArgs e)
        {
            OnRecordsChanged();
        }

        private void OnLayoutChanged()
        {
            EventHandler handler = LayoutChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void OnRecordsChanged()
        {
            EventHandler handler = RecordsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
