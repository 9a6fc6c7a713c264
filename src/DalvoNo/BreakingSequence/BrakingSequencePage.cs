using System.Windows.Forms;
using CommonDtmPanels.Common;

namespace DalvoNo.BreakingSequence
{
    /// <summary>
    /// Plain page of the braking sequence screen ("BrakeinCtlPage1/2"): one value control per
    /// braking sequence bit of the panel's context (comma separated).
    /// </summary>
    public class BrakingSequencePage : SketchViewCommonPanel
    {
        public override void BuildLayout(string context)
        {
            if (!layoutBuilt && Controls.Count == 0)
            {
                FlowLayoutPanel layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
                ContextValueControls.Add(layout, context);
                Controls.Add(layout);
                BindEventHanders(Controls);
                PopulateSketchViewControlsList(Controls);
            }
            base.BuildLayout(context);
        }
    }
}
