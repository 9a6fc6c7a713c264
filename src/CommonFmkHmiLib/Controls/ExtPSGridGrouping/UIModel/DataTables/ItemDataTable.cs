using System;
using System.Collections.Generic;
using System.Data;
using Syncfusion.Grouping;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.DataTables
{
    /// <summary>
    /// A DataTable of grid items (nodes or parameter rows) keyed by item id, with the parent id
    /// and name of each item; the grid binds to InnerTable.
    /// </summary>
    public abstract class ItemDataTable
    {
        public const string ItemIdColumnName = "ExtPSGridGrouping_ItemId";
        public const string ParentIdColumnName = "ExtPSGridGrouping_ParentId";
        public const string NameColumnName = "ExtPSGridGrouping_Name";

        private DataTable innerTable;
        private int internalColumnsCount;

        protected ItemDataTable(string tableName)
        {
            TableName = tableName;
            CreateInnerTable();
        }

        public string TableName { get; private set; }

        /// <summary>The DataTable the grid binds to.</summary>
        public DataTable InnerTable
        {
            get { return innerTable; }
        }

        /// <summary>Number of the table's own columns (before the configured columns are added).</summary>
        public int InternalColumnsCount
        {
            get { return internalColumnsCount; }
        }

        /// <summary>Every row, as descriptors.</summary>
        public RowDescriptorCollection RowDescriptors
        {
            get
            {
                RowDescriptorCollection rows = new RowDescriptorCollection();
                foreach (DataRow row in innerTable.Rows)
                {
                    rows.Add(ToDescriptor(row));
                }
                return rows;
            }
        }

        /// <summary>Adds an item (or returns the row of an item already there).</summary>
        public DataRow AddRow(string id, string parentId, string name)
        {
            DataRow row = FindRow(id);
            if (row != null)
            {
                return row;
            }
            row = innerTable.NewRow();
            row[ItemIdColumnName] = id;
            row[ParentIdColumnName] = parentId ?? string.Empty;
            row[NameColumnName] = name ?? string.Empty;
            InitializeRow(row);
            innerTable.Rows.Add(row);
            return row;
        }

        /// <summary>The row of an item, or null.</summary>
        public DataRow FindRow(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            return innerTable.Rows.Find(id);
        }

        public bool ContainsRow(string id)
        {
            return FindRow(id) != null;
        }

        /// <summary>Removes an item; removeChildren also removes its children, their children and so on.</summary>
        public bool RemoveRow(string id, bool removeChildren)
        {
            DataRow row = FindRow(id);
            if (row == null)
            {
                return false;
            }
            if (removeChildren)
            {
                foreach (RowDescriptor child in SelectRowFromParentId(id))
                {
                    RemoveRow(child.Id, true);
                }
            }
            OnRowRemoving(row);
            innerTable.Rows.Remove(row);
            return true;
        }

        /// <summary>The items whose parent is parentId.</summary>
        public List<RowDescriptor> SelectRowFromParentId(string parentId)
        {
            List<RowDescriptor> rows = new List<RowDescriptor>();
            foreach (DataRow row in innerTable.Rows)
            {
                if (string.Equals(row[ParentIdColumnName] as string, parentId, StringComparison.Ordinal))
                {
                    rows.Add(ToDescriptor(row));
                }
            }
            return rows;
        }

        /// <summary>The table row behind a grid element (record), or null.</summary>
        public DataRow GetRow(Element element)
        {
            if (element == null || !Element.IsRecord(element))
            {
                return null;
            }
            Record record = Element.GetRecord(element);
            if (record == null)
            {
                return null;
            }
            DataRow row = record.DataRow;
            if (row != null && row.Table == innerTable)
            {
                return row;
            }
            object id = null;
            try
            {
                id = record.GetValue(ItemIdColumnName);
            }
            catch (ArgumentException)
            {
            }
            return FindRow(id as string);
        }

        /// <summary>Removes every row.</summary>
        public void Clear()
        {
            foreach (DataRow row in innerTable.Rows)
            {
                OnRowRemoving(row);
            }
            innerTable.Rows.Clear();
        }

        /// <summary>Removes every row and the added columns, and frees the table.</summary>
        public void Release()
        {
            Clear();
            innerTable.Dispose();
            CreateInnerTable();
        }

        /// <summary>Adds the subclass' own columns.</summary>
        protected virtual void AddInternalColumns(DataTable table)
        {
        }

        /// <summary>Fills the subclass' columns of a new row.</summary>
        protected virtual void InitializeRow(DataRow row)
        {
        }

        /// <summary>Called before a row is removed.</summary>
        protected virtual void OnRowRemoving(DataRow row)
        {
        }

        private void CreateInnerTable()
        {
            innerTable = new DataTable(TableName);
            DataColumn idColumn = innerTable.Columns.Add(ItemIdColumnName, typeof(string));
            innerTable.Columns.Add(ParentIdColumnName, typeof(string));
            innerTable.Columns.Add(NameColumnName, typeof(string));
            AddInternalColumns(innerTable);
            innerTable.PrimaryKey = new[] { idColumn };
            internalColumnsCount = innerTable.Columns.Count;
        }

        private static RowDescriptor ToDescriptor(DataRow row)
        {
            return new RowDescriptor(row[ItemIdColumnName] as string, row[NameColumnName] as string);
        }
    }
}
