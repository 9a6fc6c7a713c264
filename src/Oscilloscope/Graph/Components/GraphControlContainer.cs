using System.ComponentModel;
using System.Windows.Forms;

namespace Oscilloscope.Graph.Components
{
    /// <summary>
    /// Holds one chart (GraphControl) filling the container; ScopeControl stacks one container per
    /// channel in multi view, and uses a single default container otherwise.
    /// </summary>
    [ToolboxItem(false)]
    public class GraphControlContainer : UserControl
    {
        private readonly GraphControl graphControl;
        private bool zoomAreaChecked;

        public GraphControlContainer()
        {
            this.graphControl = new GraphControl();
            this.graphControl.Dock = DockStyle.Fill;
            this.Controls.Add(this.graphControl);
        }

        /// <summary>
        /// The chart shown by this container.
        /// </summary>
        public GraphControl GraphControl
        {
            get { return this.graphControl; }
        }

        /// <summary>
        /// Area zoom state of the chart: when checked, mouse dragging zooms on X and Y.
        /// </summary>
        [DefaultValue(false)]
        public bool ZoomAreaChecked
        {
            get
            {
                return this.zoomAreaChecked;
            }
            set
            {
                this.zoomAreaChecked = value;
                this.graphControl.EnableXZooming = value;
                this.graphControl.EnableYZooming = value;
            }
        }
    }
}
