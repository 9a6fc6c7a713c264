using System.Collections.Generic;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel
{
    /// <summary>A grid row as other panels see it: its id (parameter or node path) and name.</summary>
    public class RowDescriptor
    {
        public RowDescriptor(string id)
        {
            Id = id;
        }

        public RowDescriptor(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Id;
        }
    }

    /// <summary>A list of row descriptors.</summary>
    public class RowDescriptorCollection : List<RowDescriptor>
    {
        public RowDescriptorCollection()
        {
        }

        public RowDescriptorCollection(IEnumerable<RowDescriptor> rows)
            : base(rows)
        {
        }

        /// <summary>The row of an id, or null.</summary>
        public RowDescriptor this[string id]
        {
            get { return Find(r => r.Id == id); }
        }
    }

    /// <summary>A grid column as other panels see it: id, label and whether it can be searched.</summary>
    public class ColumnDescriptor
    {
        public ColumnDescriptor(string id, string name)
            : this(id, name, true)
        {
        }

        public ColumnDescriptor(string id, string name, bool searchable)
        {
            Id = id;
            Name = name;
            Searchable = searchable;
        }

        public string Id { get; private set; }

        /// <summary>Label of the column.</summary>
        public string Name { get; private set; }

        public bool Searchable { get; private set; }

        public override string ToString()
        {
            return Name ?? Id;
        }
    }

    /// <summary>A list of column descriptors (in display order when it comes from GetColumnOrder).</summary>
    public class ColumnDescriptorCollection : List<ColumnDescriptor>
    {
        /// <summary>The column of an id, or null.</summary>
        public ColumnDescriptor this[string id]
        {
            get { return Find(c => c.Id == id); }
        }
    }

    /// <summary>A grid cell as other panels see it: row id, column id and parameter id.</summary>
    public class CellDescriptor
    {
        public CellDescriptor(string rowId, string columnId, string paramId)
        {
            RowId = rowId;
            ColumnId = columnId;
            ParamId = paramId;
        }

        public string RowId { get; private set; }

        public string ColumnId { get; private set; }

        public string ParamId { get; private set; }

        public override string ToString()
        {
            return RowId + "[" + ColumnId + "]";
        }
    }

    /// <summary>A list of cell descriptors.</summary>
    public class CellDescriptorCollection : List<CellDescriptor>
    {
    }
}
