using System.Data;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.DataTables
{
    /// <summary>The nodes (group bars) of the tree grid; each row holds its NodeElement.</summary>
    public class NodeDataTable : ItemDataTable
    {
        public const string NodeElementColumnName = "ExtPSGridGrouping_NodeElement";

        public NodeDataTable()
            : base("ExtPSGridGrouping_NodeTable")
        {
        }

        protected override void AddInternalColumns(DataTable table)
        {
            table.Columns.Add(NodeElementColumnName, typeof(object));
        }

        /// <summary>The node of a node record cell (in this table or the root table), or null for parameter cells.</summary>
        public NodeElement GetNode(GridTableCellStyleInfoIdentity identity, NodeDataTable rootTable)
        {
            if (identity == null)
            {
                return null;
            }
            DataRow row = GetRow(identity.DisplayElement);
            if (row == null && rootTable != null)
            {
                row = rootTable.GetRow(identity.DisplayElement);
            }
            return row != null ? row[NodeElementColumnName] as NodeElement : null;
        }

        protected override void OnRowRemoving(DataRow row)
        {
            NodeElement node = row[NodeElementColumnName] as NodeElement;
            if (node != null)
            {
                node.Style = null;
            }
        }
    }
}
