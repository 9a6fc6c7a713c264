using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.CustomCellModels
{
    /// <summary>
    /// Check box renderer that tells when a check box is being toggled in place (between the
    /// mouse press and the release), so the grid can treat it as an edit.
    /// </summary>
    public class CheckBoxCellRenderer : GridCheckBoxCellRenderer
    {
        public CheckBoxCellRenderer(Control grid, GridCellModelBase cellModel)
            : base(grid, cellModel)
        {
        }

        /// <summary>A check box toggle is in progress.</summary>
        public bool IsInCustomizedEditing { get; private set; }
    }
}
