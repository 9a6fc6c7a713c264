// Stand-in for the missing third-party grid control: GridTable (the records of the data source, filtered and sorted as the descriptor says).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTable
    {
        /// <summary>Display rows before the first record: the caption row (0) and the column header row (1).</summary>
        public const int RecordRowOffset = 2;

        private readonly Dictionary<object, GridRecord> known = new Dictionary<object, GridRecord>();
        private readonly RecordCollection records = new RecordCollection();
        private readonly RecordCollection unsortedRecords = new RecordCollection();
        private readonly ElementCollection elements = new ElementCollection();
        private readonly GridCaptionRow captionRow = new GridCaptionRow();
        private readonly GridColumnHeaderRow columnHeaderRow = new GridColumnHeaderRow();
        private object dataSource;
        private DataTable watchedTable;
        private bool dirty = true;
        private Element currentElement;

        public GridTable(GridTableDescriptor tableDescriptor)
        {
            TableDescriptor = tableDescriptor;
            tableDescriptor.RecordsChanged += delegate { MarkDirty(); };
        }

        /// <summary>Raised when the records must be chosen again (data, filters or sort keys changed).</summary>
        public event EventHandler RecordsInvalidated;

        /// <summary>Raised when a record was expanded or collapsed.</summary>
        public event EventHandler RecordExpandedChanged;

        /// <summary>Raised when CurrentElement changed.</summary>
        public event EventHandler CurrentElementChanged;

        public GridTableDescriptor TableDescriptor { get; private set; }

        /// <summary>The records that pass the filters, in sort order.</summary>
        public RecordCollection Records
        {
            get { EnsureRecords(); return records; }
        }

        /// <summary>The elements of the table: caption row, column header row, then one GridRecordRow per record.</summary>
        public ElementCollection Elements
        {
            get { EnsureRecords(); return elements; }
        }

        /// <summary>The elements by display row index (same order as Elements).</summary>
        public ElementCollection DisplayElements
        {
            // In this stub, DisplayElements returns the same collection as Elements, because it
            // builds no groups and hides nothing. In Syncfusion's grouping grid, DisplayElements
            // holds only the visible elements and leaves out those inside collapsed groups or
            // records, while Elements holds them all.
            get { EnsureRecords(); return elements; }
        }

        public Element CurrentElement
        {
            get { return currentElement; }
            set
            {
                if (!ReferenceEquals(currentElement, value))
                {
                    currentElement = value;
                    EventHandler handler = CurrentElementChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public void ExpandAllRecords()
        {
            foreach (Record record in Records)
            {
                record.SetExpanded(true, true, false);
            }
        }

        public void CollapseAllRecords()
        {
            foreach (Record record in Records)
            {
                record.SetExpanded(false, true, false);
            }
        }

        internal object DataSource
        {
            get { return dataSource; }
            set
            {
                if (watchedTable != null)
                {
                    watchedTable.RowChanged -= Table_RowChanged;
                    watchedTable.RowDeleted -= Table_RowChanged;
                    watchedTable.TableCleared -= Table_TableCleared;
                }
                dataSource = value;
                known.Clear();
                watchedTable = value as DataTable;
                if (watchedTable == null && value is DataView)
                {
                    watchedTable = ((DataView)value).Table;
                }
                if (watchedTable != null)
                {
                    watchedTable.RowChanged += Table_RowChanged;
                    watchedTable.RowDeleted += Table_RowChanged;
                    watchedTable.TableCleared += Table_TableCleared;
                }
                MarkDirty();
            }
        }

        /// <summary>Names of the fields of the data source.</summary>
        internal List<string> GetFieldNames()
        {
            List<string> names = new List<string>();
            DataTable table = watchedTable;
            if (table != null)
            {
                foreach (DataColumn column in table.Columns)
                {
                    names.Add(column.ColumnName);
                }
            }
            else
            {
                IEnumerable list = dataSource as IEnumerable;
                if (list != null && !(dataSource is string))
                {
                    foreach (object item in list)
                    {
                        foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(item))
                        {
                            names.Add(prop.Name);
                        }
                        break;
                    }
                }
            }
            return names;
        }

        internal string SourceName
        {
            get { return watchedTable != null ? watchedTable.TableName : null; }
        }

        internal void MarkDirty()
        {
            dirty = true;
            EventHandler handler = RecordsInvalidated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void EnsureRecords()
        {
            if (!dirty)
            {
                return;
            }
            dirty = false;

            List<object> items = new List<object>();
            if (dataSource is DataTable)
            {
                foreach (DataRow row in ((DataTable)dataSource).Rows)
                {
                    if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                    {
                        items.Add(row);
                    }
                }
            }
            else if (dataSource is DataView)
            {
                foreach (DataRowView view in (DataView)dataSource)
                {
                    items.Add(view.Row);
                }
            }
            else if (dataSource is IEnumerable && !(dataSource is string))
            {
                foreach (object item in (IEnumerable)dataSource)
                {
                    items.Add(item);
                }
            }

            Dictionary<object, GridRecord> stillKnown = new Dictionary<object, GridRecord>();
            unsortedRecords.Clear();
            foreach (object item in items)
            {
                GridRecord record;
                if (!known.TryGetValue(item, out record))
                {
                    record = new GridRecord(item);
                    record.ExpandedChanged += Record_ExpandedChanged;
                }
                stillKnown[item] = record;
                unsortedRecords.Add(record);
            }
            known.Clear();
            foreach (KeyValuePair<object, GridRecord> pair in stillKnown)
            {
                known.Add(pair.Key, pair.Value);
            }

            List<Record> chosen = new List<Record>();
            foreach (Record record in unsortedRecords)
            {
                if (TableDescriptor.RecordFilters.CompareRecord(record))
                {
                    chosen.Add(record);
                }
            }
            SortStable(chosen);

            records.Clear();
            elements.Clear();
            elements.Add(captionRow);
            elements.Add(columnHeaderRow);
            foreach (Record record in chosen)
            {
                records.Add(record);
                elements.Add(((GridRecord)record).RecordRow);
            }
            if (currentElement != null && !elements.Contains(currentElement))
            {
                CurrentElement = null;
            }
        }

        private void SortStable(List<Record> list)
        {
            List<SortColumnDescriptor> keys = new List<SortColumnDescriptor>();
            List<string> fields = GetFieldNames();
            foreach (SortColumnDescriptor key in TableDescriptor.SortedColumns)
            {
                if (fields.Contains(key.Name))
                {
                    keys.Add(key);
                }
            }
            if (keys.Count == 0)
            {
                return;
            }
            List<KeyValuePair<int, Record>> indexed = new List<KeyValuePair<int, Record>>();
            for (int i = 0; i < list.Count; i++)
            {
                indexed.Add(new KeyValuePair<int, Record>(i, list[i]));
            }
            indexed.Sort(delegate (KeyValuePair<int, Record> a, KeyValuePair<int, Record> b)
            {
                foreach (SortColumnDescriptor key in keys)
                {
                    int cmp = CompareValues(a.Value.GetValue(key.Name), b.Value.GetValue(key.Name));
                    if (cmp != 0)
                    {
                        return key.SortDirection == ListSortDirection.Ascending ? cmp : -cmp;
                    }
                }
                return a.Key.CompareTo(b.Key);
            });
            list.Clear();
            foreach (KeyValuePair<int, Record> pair in indexed)
            {
                list.Add(pair.Value);
            }
        }

        private static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a == DBNull.Value;
            bool bNull = b == null || b == DBNull.Value;
            if (aNull || bNull)
            {
                return aNull == bNull ? 0 : (aNull ? -1 : 1);
            }
            if (a.GetType() == b.GetType() && a is IComparable && !(a is string))
            {
                return ((IComparable)a).CompareTo(b);
            }
            return FilterConditionCompare(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture), Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture));
        }

        private static int FilterConditionCompare(string a, string b)
        {
            double da, db;
            if (double.TryParse(a, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out da)
                && double.TryParse(b, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out db))
            {
                return da.CompareTo(db);
            }
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }

        private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            MarkDirty();
        }

        private void Table_TableCleared(object sender, DataTableClearEventArgs e)
        {
            MarkDirty();
        }

        private void Record_ExpandedChanged(object sender, EventArgs e)
        {
            EventHandler handler = RecordExpandedChanged;
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }
    }
}
