using System.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.CustomCellModels
{
    /// <summary>
    /// The expand/collapse button of a group bar cell; a click on it toggles the node record
    /// (the grid handles TableControlCellButtonClicked for this button type).
    /// </summary>
    public class NodeButtonStaticCellButton : GridCellButton
    {
        public NodeButtonStaticCellButton(GridCellRendererBase control)
            : base(control)
        {
        }

        /// <summary>The look of the button, taken from the cell style's Tag.</summary>
        public NodeButtonStaticInfo Info { get; set; }

        /// <summary>Places the button in a cell: square, after the indentation, vertically centred.</summary>
        public void Layout(Rectangle cellBounds)
        {
            int size = System.Math.Min(cellBounds.Height, 16);
            int left = cellBounds.Left + (Info != null ? Info.IndentPixels : 0) + 2;
            Bounds = new Rectangle(left, cellBounds.Top + (cellBounds.Height - size) / 2, size, size);
        }

        /// <summary>Draws the button image (greyed when disabled).</summary>
        public void Draw(Graphics graphics)
        {
            if (Info == null || Info.ButtonImage == null || Bounds.IsEmpty)
            {
                return;
            }
            if (Info.Enabled)
            {
                graphics.DrawImage(Info.ButtonImage, Bounds);
            }
            else
            {
                System.Windows.Forms.ControlPaint.DrawImageDisabled(graphics, Info.ButtonImage, Bounds.X, Bounds.Y, Color.Transparent);
            }
        }
    }
}
