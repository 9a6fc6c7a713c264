// Stand-in for the missing third-party grid control: GridCellModelBase (a cell type: its model, and the renderer it makes per control).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCellModelBase
    {
        private readonly Dictionary<Control, GridCellRendererBase> renderers = new Dictionary<Control, GridCellRendererBase>();

        public GridCellModelBase(GridModel grid)
        {
            Model = grid;
        }

        public GridModel Model { get; private set; }

        /// <summary>True when cells of this type can be edited in place.</summary>
        public virtual bool IsEditable
        {
            get { return true; }
        }

        public virtual GridCellRendererBase CreateRenderer(Control control)
        {
            return new GridCellRendererBase(control, this);
        }

        /// <summary>The renderer of this model for a control, made once.</summary>
        public GridCellRendererBase GetRenderer(Control control)
        {
            GridCellRendererBase renderer;
            if (!renderers.TryGetValue(control, out renderer))
            {
                renderer = CreateRenderer(control);
                renderers[control] = renderer;
            }
            return renderer;
        }
    }
}
