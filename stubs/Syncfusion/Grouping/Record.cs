// Stand-in for the missing third-party grid control: Record (one row of the data source as the grid holds it).
using System;
using System.ComponentModel;
using System.Data;

namespace Syncfusion.Grouping
{
    public class Record : Element
    {
        private bool isExpanded;

        public Record(object data)
        {
            Data = data;
            NestedTables = new NestedTableCollection();
        }

        /// <summary>The source item: a DataRow, a DataRowView or a plain object.</summary>
        public object Data { get; private set; }

        public override Record ParentRecord
        {
            get { return this; }
        }

        public DataRow DataRow
        {
            get
            {
                DataRowView view = Data as DataRowView;
                return view != null ? view.Row : Data as DataRow;
            }
        }

        public object GetData()
        {
            return Data;
        }

        /// <summary>Values of the source table's primary key columns; empty when it has none.</summary>
        public object[] PrimaryKeys
        {
            get
            {
                DataRow row = DataRow;
                if (row == null || row.RowState == DataRowState.Detached || row.RowState == DataRowState.Deleted)
                {
                    return new object[0];
                }
                DataColumn[] keys = row.Table.PrimaryKey;
                object[] values = new object[keys.Length];
                for (int i = 0; i < keys.Length; i++)
                {
                    values[i] = row[keys[i]];
                }
                return values;
            }
        }

        public NestedTableCollection NestedTables { get; private set; }

        public bool HasNestedTables
        {
            get { return NestedTables.Count > 0; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    EventHandler handler = ExpandedChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>Raised when IsExpanded changes, so the grid showing the record can redraw.</summary>
        public event EventHandler ExpandedChanged;

        /// <summary>Expands or collapses this record, and when <paramref name="recursive"/> the records of its nested tables.</summary>
        public void SetExpanded(bool expand, bool recursive, bool expandParents)
        {
            IsExpanded = expand;
            if (recursive)
            {
                foreach (NestedTable table in NestedTables)
                {
                    foreach (Record record in table.Records)
                    {
                        record.SetExpanded(expand, true, false);
                    }
                }
            }
        }

        /// <summary>The value of a field (column) of the source item; null when it has no such field.</summary>
        public object GetValue(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            DataRow row = DataRow;
            if (row != null)
            {
                if (row.RowState == DataRowState.Detached || row.RowState == DataRowState.Deleted || !row.Table.Columns.Contains(fieldName))
                {
                    return null;
                }
                return row[fieldName];
            }
            if (Data != null)
            {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(Data).Find(fieldName, true);
                if (prop != null)
                {
                    return prop.GetValue(Data);
                }
            }
            return null;
        }

        /// <summary>Writes a field of the source item, converted to the type of its column.</summary>
        public void SetValue(string fieldName, object value)
        {
            DataRow row = DataRow;
            if (row != null)
            {
                if (!row.Table.Columns.Contains(fieldName))
                {
                    return;
                }
                DataColumn column = row.Table.Columns[fieldName];
                object converted = value;
                if (value == null)
                {
                    converted = DBNull.Value;
                }
                else if (value != DBNull.Value && column.DataType != value.GetType())
                {
                    converted = column.DataType == typeof(string)
                        ? value.ToString()
                        : Convert.ChangeType(value, column.DataType, System.Globalization.CultureInfo.CurrentCulture);
                }
                row[column] = converted;
                return;
            }
            if (Data != null)
            {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(Data).Find(fieldName, true);
                if (prop != null && !prop.IsReadOnly)
                {
                    prop.SetValue(Data, value);
                }
            }
        }
    }
}
