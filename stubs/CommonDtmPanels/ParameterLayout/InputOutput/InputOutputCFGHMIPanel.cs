// Stand-in for the missing common panels library: InputOutputCFGHMIPanel, the sketch view page of the logic and analog input assignments.
using System.Drawing;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;

namespace CommonDtmPanels.ParameterLayout.InputOutput
{
    /// <summary>
    /// Input/output configuration page: the assignments of the logic inputs (low/high), pulse and
    /// analog inputs in diGroupBox, the input delays in logicalInputgroupBox and the pulse input
    /// frequencies in groupBox1. Every value control is bound to the parameter its name starts with
    /// ("L1LsketchviewUserControl" shows L1L) unless a derived page sets LinkedParameterName; the
    /// values come from and go to the business side like any SketchViewCommonPanel.
    /// </summary>
    public class InputOutputCFGHMIPanel : SketchViewCommonPanel
    {
        protected GroupBox diGroupBox;
        protected GroupBox logicalInputgroupBox;
        protected GroupBox groupBox1;
        protected SketchviewUserControl L1LsketchviewUserControl;
        protected SketchviewUserControl L1HsketchviewUserControl;
        protected SketchviewUserControl L2LsketchviewUserControl;
        protected SketchviewUserControl L2HsketchviewUserControl;
        protected SketchviewUserControl L3LsketchviewUserControl;
        protected SketchviewUserControl L3HsketchviewUserControl;
        protected SketchviewUserControl L4LsketchviewUserControl;
        protected SketchviewUserControl L4HsketchviewUserControl;
        protected SketchviewUserControl L5LAsketchviewUserControl;
        protected SketchviewUserControl L5HsketchviewUserControl;
        protected SketchviewUserControl L6LsketchviewUserControl;
        protected SketchviewUserControl L6HsketchviewUserControl;
        protected SketchviewUserControl L11LsketchviewUserControl;
        protected SketchviewUserControl L11HsketchviewUserControl;
        protected SketchviewUserControl L12LsketchviewUserControl;
        protected SketchviewUserControl L12HsketchviewUserControl;
        protected SketchviewUserControl L13LsketchviewUserControl;
        protected SketchviewUserControl L13HsketchviewUserControl;
        protected SketchviewUserControl L14LsketchviewUserControl;
        protected SketchviewUserControl L14HsketchviewUserControl;
        protected SketchviewUserControl L15LsketchviewUserControl;
        protected SketchviewUserControl L15HsketchviewUserControl;
        protected SketchviewUserControl L16LsketchviewUserControl;
        protected SketchviewUserControl L16HsketchviewUserControl;
        protected SketchviewUserControl PI5AsketchviewUserControl;
        protected SketchviewUserControl PI6AsketchviewUserControl;
        protected SketchviewUserControl AI1AsketchviewUserControl;
        protected SketchviewUserControl AI2AsketchviewUserControl;
        protected SketchviewUserControl AI3AsketchviewUserControl;
        protected SketchviewUserControl AI4AsketchviewUserControl;
        protected SketchviewUserControl AI5AsketchviewUserControl;
        protected SketchviewUserControl L1DsketchviewUserControl;
        protected SketchviewUserControl L2DsketchviewUserControl;
        protected SketchviewUserControl L3DsketchviewUserControl;
        protected SketchviewUserControl L4DsketchviewUserControl;
        protected SketchviewUserControl L5DsketchviewUserControl;
        protected SketchviewUserControl L6DsketchviewUserControl;
        protected SketchviewUserControl L11DsketchviewUserControl;
        protected SketchviewUserControl L12DsketchviewUserControl;
        protected SketchviewUserControl L13DsketchviewUserControl;
        protected SketchviewUserControl L14DsketchviewUserControl;
        protected SketchviewUserControl L15DsketchviewUserControl;
        protected SketchviewUserControl L16DsketchviewUserControl;
        protected SketchviewUserControl PIL5sketchviewUserControl;
        protected SketchviewUserControl PIH5sketchviewUserControl;
        protected SketchviewUserControl PFI5sketchviewUserControl;
        protected SketchviewUserControl PIL6sketchviewUserControl;
        protected SketchviewUserControl PIH6sketchviewUserControl;
        protected SketchviewUserControl PFI6sketchviewUserControl;
        protected SketchviewUserControl sketchviewUserControl1;
        private bool bindingsDone;

        public InputOutputCFGHMIPanel()
        {
            InitializeLayout();
        }

        public override void BuildLayout(string context)
        {
            if (!bindingsDone)
            {
                BindLinkedParameterNames(Controls);
                BindEventHanders(Controls);
                bindingsDone = true;
            }
            PopulateSketchViewControlsList(Controls);
            base.BuildLayout(context);
        }

        public override void DestroyLayout()
        {
            base.DestroyLayout();
        }

        private static SketchviewUserControl CreateValueControl(string name, string code, string label, ValueControlType type, Point location, float labelWidth)
        {
            return new SketchviewUserControl
            {
                Name = name,
                LinkedParameterName = code,
                LabelText = label,
                LabelWidth = labelWidth,
                ValueControlType = type,
                Location = location,
                Size = new Size(labelWidth > 200F ? 427 : 305, 29),
                Font = new Font("Arial", 9F)
            };
        }

        private void InitializeLayout()
        {
            SuspendLayout();
            diGroupBox = new GroupBox { Name = "diGroupBox", Text = "Input assignments", Location = new Point(17, 10), Size = new Size(1042, 576) };
            logicalInputgroupBox = new GroupBox { Name = "logicalInputgroupBox", Text = "Input delays", Location = new Point(17, 600), Size = new Size(480, 450) };
            groupBox1 = new GroupBox { Name = "groupBox1", Text = "Pulse inputs", Location = new Point(520, 600), Size = new Size(480, 230) };
            L1LsketchviewUserControl = CreateValueControl("L1LsketchviewUserControl", "L1L", "L1L :", ValueControlType.Combobox, new Point(17, 20), 220F);
            diGroupBox.Controls.Add(L1LsketchviewUserControl);
            L1HsketchviewUserControl = CreateValueControl("L1HsketchviewUserControl", "L1H", "L1H :", ValueControlType.Combobox, new Point(17, 51), 220F);
            diGroupBox.Controls.Add(L1HsketchviewUserControl);
            L2LsketchviewUserControl = CreateValueControl("L2LsketchviewUserControl", "L2L", "L2L :", ValueControlType.Combobox, new Point(17, 82), 220F);
            diGroupBox.Controls.Add(L2LsketchviewUserControl);
            L2HsketchviewUserControl = CreateValueControl("L2HsketchviewUserControl", "L2H", "L2H :", ValueControlType.Combobox, new Point(17, 113), 220F);
            diGroupBox.Controls.Add(L2HsketchviewUserControl);
            L3LsketchviewUserControl = CreateValueControl("L3LsketchviewUserControl", "L3L", "L3L :", ValueControlType.Combobox, new Point(17, 144), 220F);
            diGroupBox.Controls.Add(L3LsketchviewUserControl);
            L3HsketchviewUserControl = CreateValueControl("L3HsketchviewUserControl", "L3H", "L3H :", ValueControlType.Combobox, new Point(17, 175), 220F);
            diGroupBox.Controls.Add(L3HsketchviewUserControl);
            L4LsketchviewUserControl = CreateValueControl("L4LsketchviewUserControl", "L4L", "L4L :", ValueControlType.Combobox, new Point(17, 206), 220F);
            diGroupBox.Controls.Add(L4LsketchviewUserControl);
            L4HsketchviewUserControl = CreateValueControl("L4HsketchviewUserControl", "L4H", "L4H :", ValueControlType.Combobox, new Point(17, 237), 220F);
            diGroupBox.Controls.Add(L4HsketchviewUserControl);
            L5LAsketchviewUserControl = CreateValueControl("L5LAsketchviewUserControl", "L5LA", "L5LA :", ValueControlType.Combobox, new Point(17, 268), 220F);
            diGroupBox.Controls.Add(L5LAsketchviewUserControl);
            L5HsketchviewUserControl = CreateValueControl("L5HsketchviewUserControl", "L5H", "L5H :", ValueControlType.Combobox, new Point(17, 299), 220F);
            diGroupBox.Controls.Add(L5HsketchviewUserControl);
            L6LsketchviewUserControl = CreateValueControl("L6LsketchviewUserControl", "L6L", "L6L :", ValueControlType.Combobox, new Point(17, 330), 220F);
            diGroupBox.Controls.Add(L6LsketchviewUserControl);
            L6HsketchviewUserControl = CreateValueControl("L6HsketchviewUserControl", "L6H", "L6H :", ValueControlType.Combobox, new Point(17, 361), 220F);
            diGroupBox.Controls.Add(L6HsketchviewUserControl);
            L11LsketchviewUserControl = CreateValueControl("L11LsketchviewUserControl", "L11L", "L11L :", ValueControlType.Combobox, new Point(17, 392), 220F);
            diGroupBox.Controls.Add(L11LsketchviewUserControl);
            L11HsketchviewUserControl = CreateValueControl("L11HsketchviewUserControl", "L11H", "L11H :", ValueControlType.Combobox, new Point(17, 423), 220F);
            diGroupBox.Controls.Add(L11HsketchviewUserControl);
            L12LsketchviewUserControl = CreateValueControl("L12LsketchviewUserControl", "L12L", "L12L :", ValueControlType.Combobox, new Point(17, 454), 220F);
            diGroupBox.Controls.Add(L12LsketchviewUserControl);
            L12HsketchviewUserControl = CreateValueControl("L12HsketchviewUserControl", "L12H", "L12H :", ValueControlType.Combobox, new Point(17, 485), 220F);
            diGroupBox.Controls.Add(L12HsketchviewUserControl);
            L13LsketchviewUserControl = CreateValueControl("L13LsketchviewUserControl", "L13L", "L13L :", ValueControlType.Combobox, new Point(17, 516), 220F);
            diGroupBox.Controls.Add(L13LsketchviewUserControl);
            L13HsketchviewUserControl = CreateValueControl("L13HsketchviewUserControl", "L13H", "L13H :", ValueControlType.Combobox, new Point(17, 547), 220F);
            diGroupBox.Controls.Add(L13HsketchviewUserControl);
            L14LsketchviewUserControl = CreateValueControl("L14LsketchviewUserControl", "L14L", "L14L :", ValueControlType.Combobox, new Point(17, 578), 220F);
            diGroupBox.Controls.Add(L14LsketchviewUserControl);
            L14HsketchviewUserControl = CreateValueControl("L14HsketchviewUserControl", "L14H", "L14H :", ValueControlType.Combobox, new Point(17, 609), 220F);
            diGroupBox.Controls.Add(L14HsketchviewUserControl);
            L15LsketchviewUserControl = CreateValueControl("L15LsketchviewUserControl", "L15L", "L15L :", ValueControlType.Combobox, new Point(17, 640), 220F);
            diGroupBox.Controls.Add(L15LsketchviewUserControl);
            L15HsketchviewUserControl = CreateValueControl("L15HsketchviewUserControl", "L15H", "L15H :", ValueControlType.Combobox, new Point(17, 671), 220F);
            diGroupBox.Controls.Add(L15HsketchviewUserControl);
            L16LsketchviewUserControl = CreateValueControl("L16LsketchviewUserControl", "L16L", "L16L :", ValueControlType.Combobox, new Point(17, 702), 220F);
            diGroupBox.Controls.Add(L16LsketchviewUserControl);
            L16HsketchviewUserControl = CreateValueControl("L16HsketchviewUserControl", "L16H", "L16H :", ValueControlType.Combobox, new Point(17, 733), 220F);
            diGroupBox.Controls.Add(L16HsketchviewUserControl);
            PI5AsketchviewUserControl = CreateValueControl("PI5AsketchviewUserControl", "PI5A", "PI5A :", ValueControlType.Combobox, new Point(516, 20), 220F);
            diGroupBox.Controls.Add(PI5AsketchviewUserControl);
            PI6AsketchviewUserControl = CreateValueControl("PI6AsketchviewUserControl", "PI6A", "PI6A :", ValueControlType.Combobox, new Point(516, 52), 220F);
            diGroupBox.Controls.Add(PI6AsketchviewUserControl);
            AI1AsketchviewUserControl = CreateValueControl("AI1AsketchviewUserControl", "AI1A", "AI1A :", ValueControlType.Combobox, new Point(516, 84), 220F);
            diGroupBox.Controls.Add(AI1AsketchviewUserControl);
            AI2AsketchviewUserControl = CreateValueControl("AI2AsketchviewUserControl", "AI2A", "AI2A :", ValueControlType.Combobox, new Point(516, 116), 220F);
            diGroupBox.Controls.Add(AI2AsketchviewUserControl);
            AI3AsketchviewUserControl = CreateValueControl("AI3AsketchviewUserControl", "AI3A", "AI3A :", ValueControlType.Combobox, new Point(516, 148), 220F);
            diGroupBox.Controls.Add(AI3AsketchviewUserControl);
            AI4AsketchviewUserControl = CreateValueControl("AI4AsketchviewUserControl", "AI4A", "AI4A :", ValueControlType.Combobox, new Point(516, 180), 220F);
            diGroupBox.Controls.Add(AI4AsketchviewUserControl);
            AI5AsketchviewUserControl = CreateValueControl("AI5AsketchviewUserControl", "AI5A", "AI5A :", ValueControlType.Combobox, new Point(516, 212), 220F);
            diGroupBox.Controls.Add(AI5AsketchviewUserControl);
            L1DsketchviewUserControl = CreateValueControl("L1DsketchviewUserControl", "L1D", "L1D :", ValueControlType.NumericUpDown, new Point(14, 20), 171F);
            logicalInputgroupBox.Controls.Add(L1DsketchviewUserControl);
            L2DsketchviewUserControl = CreateValueControl("L2DsketchviewUserControl", "L2D", "L2D :", ValueControlType.NumericUpDown, new Point(14, 50), 171F);
            logicalInputgroupBox.Controls.Add(L2DsketchviewUserControl);
            L3DsketchviewUserControl = CreateValueControl("L3DsketchviewUserControl", "L3D", "L3D :", ValueControlType.NumericUpDown, new Point(14, 80), 171F);
            logicalInputgroupBox.Controls.Add(L3DsketchviewUserControl);
            L4DsketchviewUserControl = CreateValueControl("L4DsketchviewUserControl", "L4D", "L4D :", ValueControlType.NumericUpDown, new Point(14, 110), 171F);
            logicalInputgroupBox.Controls.Add(L4DsketchviewUserControl);
            L5DsketchviewUserControl = CreateValueControl("L5DsketchviewUserControl", "L5D", "L5D :", ValueControlType.NumericUpDown, new Point(14, 140), 171F);
            logicalInputgroupBox.Controls.Add(L5DsketchviewUserControl);
            L6DsketchviewUserControl = CreateValueControl("L6DsketchviewUserControl", "L6D", "L6D :", ValueControlType.NumericUpDown, new Point(14, 170), 171F);
            logicalInputgroupBox.Controls.Add(L6DsketchviewUserControl);
            L11DsketchviewUserControl = CreateValueControl("L11DsketchviewUserControl", "L11D", "L11D :", ValueControlType.NumericUpDown, new Point(14, 200), 171F);
            logicalInputgroupBox.Controls.Add(L11DsketchviewUserControl);
            L12DsketchviewUserControl = CreateValueControl("L12DsketchviewUserControl", "L12D", "L12D :", ValueControlType.NumericUpDown, new Point(14, 230), 171F);
            logicalInputgroupBox.Controls.Add(L12DsketchviewUserControl);
            L13DsketchviewUserControl = CreateValueControl("L13DsketchviewUserControl", "L13D", "L13D :", ValueControlType.NumericUpDown, new Point(14, 260), 171F);
            logicalInputgroupBox.Controls.Add(L13DsketchviewUserControl);
            L14DsketchviewUserControl = CreateValueControl("L14DsketchviewUserControl", "L14D", "L14D :", ValueControlType.NumericUpDown, new Point(14, 290), 171F);
            logicalInputgroupBox.Controls.Add(L14DsketchviewUserControl);
            L15DsketchviewUserControl = CreateValueControl("L15DsketchviewUserControl", "L15D", "L15D :", ValueControlType.NumericUpDown, new Point(14, 320), 171F);
            logicalInputgroupBox.Controls.Add(L15DsketchviewUserControl);
            L16DsketchviewUserControl = CreateValueControl("L16DsketchviewUserControl", "L16D", "L16D :", ValueControlType.NumericUpDown, new Point(14, 350), 171F);
            logicalInputgroupBox.Controls.Add(L16DsketchviewUserControl);
            sketchviewUserControl1 = CreateValueControl("sketchviewUserControl1", null, string.Empty, ValueControlType.NumericUpDown, new Point(14, 380), 171F);
            logicalInputgroupBox.Controls.Add(sketchviewUserControl1);
            PIL5sketchviewUserControl = CreateValueControl("PIL5sketchviewUserControl", "PIL5", "PIL5 :", ValueControlType.NumericUpDown, new Point(14, 20), 220F);
            groupBox1.Controls.Add(PIL5sketchviewUserControl);
            PIH5sketchviewUserControl = CreateValueControl("PIH5sketchviewUserControl", "PIH5", "PIH5 :", ValueControlType.NumericUpDown, new Point(14, 52), 220F);
            groupBox1.Controls.Add(PIH5sketchviewUserControl);
            PFI5sketchviewUserControl = CreateValueControl("PFI5sketchviewUserControl", "PFI5", "PFI5 :", ValueControlType.NumericUpDown, new Point(14, 84), 220F);
            groupBox1.Controls.Add(PFI5sketchviewUserControl);
            PIL6sketchviewUserControl = CreateValueControl("PIL6sketchviewUserControl", "PIL6", "PIL6 :", ValueControlType.NumericUpDown, new Point(14, 116), 220F);
            groupBox1.Controls.Add(PIL6sketchviewUserControl);
            PIH6sketchviewUserControl = CreateValueControl("PIH6sketchviewUserControl", "PIH6", "PIH6 :", ValueControlType.NumericUpDown, new Point(14, 148), 220F);
            groupBox1.Controls.Add(PIH6sketchviewUserControl);
            PFI6sketchviewUserControl = CreateValueControl("PFI6sketchviewUserControl", "PFI6", "PFI6 :", ValueControlType.NumericUpDown, new Point(14, 180), 220F);
            groupBox1.Controls.Add(PFI6sketchviewUserControl);
            Controls.Add(diGroupBox);
            Controls.Add(logicalInputgroupBox);
            Controls.Add(groupBox1);
            AutoScroll = true;
            ResumeLayout(false);
        }
    }
}
