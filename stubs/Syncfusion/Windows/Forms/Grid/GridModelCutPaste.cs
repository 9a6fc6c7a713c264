// Stand-in for the missing third-party grid control: GridModelCutPaste (clipboard operations of a grid model).
namespace Syncfusion.Windows.Forms.Grid
{
    public class GridModelCutPaste
    {
        private readonly GridModel model;

        internal GridModelCutPaste(GridModel model)
        {
            this.model = model;
        }

        /// <summary>Raises ClipboardCopy; when no handler did the copy, the control copies its selected cells.</summary>
        public bool Copy()
        {
            GridCutPasteEventArgs e = new GridCutPasteEventArgs(GridRangeInfo.Table());
            if (model.RaiseClipboardCopy(e))
            {
                return true;
            }
            if (model.DefaultCopy != null)
            {
                model.DefaultCopy();
                return true;
            }
            return false;
        }
    }
}
