namespace DalvoNo.InputOutputCFG
{
    public class InputOutputPage1 : CommonDtmPanels.ParameterLayout.InputOutput.InputOutputCFGHMIPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CommonDtmPanels.Common.SketchviewUserControl L7HsketchviewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl L7LsketchviewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl L8HsketchviewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl L8LsketchviewUserControl;
        private CommonDtmPanels.Common.SketchviewUserControl sketchviewUserControl7;
        private CommonDtmPanels.Common.SketchviewUserControl sketchviewUserControl6;

        /// <summary>
        /// Initializes a new instance of the <see cref="InputOutputPage1"/> class.
        /// </summary>
        public InputOutputPage1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputOutputPage1));
            this.L7LsketchviewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.L7HsketchviewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.L8HsketchviewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.L8LsketchviewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.sketchviewUserControl6 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.sketchviewUserControl7 = new CommonDtmPanels.Common.SketchviewUserControl();
            this.diGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.logicalInputgroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // diGroupBox
            // 
            this.diGroupBox.Controls.Add(this.L8HsketchviewUserControl);
            this.diGroupBox.Controls.Add(this.L8LsketchviewUserControl);
            this.diGroupBox.Controls.Add(this.L7HsketchviewUserControl);
            this.diGroupBox.Controls.Add(this.L7LsketchviewUserControl);
            this.diGroupBox.Size = new System.Drawing.Size(1042, 576);
            this.diGroupBox.Controls.SetChildIndex(this.L1LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L1HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L2LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L2HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L3LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L3HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L4LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L4HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L5LAsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L6LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L6HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L5HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.PI5AsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.AI1AsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.AI2AsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.AI3AsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.AI4AsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.AI5AsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.PI6AsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L11LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L11HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L12LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L12HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L13LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L13HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L14LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L14HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L15LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L15HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L16LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L16HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L7LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L7HsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L8LsketchviewUserControl, 0);
            this.diGroupBox.Controls.SetChildIndex(this.L8HsketchviewUserControl, 0);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(17, 626);
            // 
            // L16DsketchviewUserControl
            // 
            this.L16DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L16DsketchviewUserControl.EnumItems")));
            this.L16DsketchviewUserControl.Location = new System.Drawing.Point(14, 406);
            // 
            // L15DsketchviewUserControl
            // 
            this.L15DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L15DsketchviewUserControl.EnumItems")));
            this.L15DsketchviewUserControl.Location = new System.Drawing.Point(14, 376);
            // 
            // L14DsketchviewUserControl
            // 
            this.L14DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L14DsketchviewUserControl.EnumItems")));
            this.L14DsketchviewUserControl.Location = new System.Drawing.Point(14, 348);
            // 
            // L13DsketchviewUserControl
            // 
            this.L13DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L13DsketchviewUserControl.EnumItems")));
            this.L13DsketchviewUserControl.Location = new System.Drawing.Point(14, 320);
            // 
            // L12DsketchviewUserControl
            // 
            this.L12DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L12DsketchviewUserControl.EnumItems")));
            this.L12DsketchviewUserControl.Location = new System.Drawing.Point(14, 292);
            // 
            // L11DsketchviewUserControl
            // 
            this.L11DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L11DsketchviewUserControl.EnumItems")));
            this.L11DsketchviewUserControl.Location = new System.Drawing.Point(14, 264);
            // 
            // L6DsketchviewUserControl
            // 
            this.L6DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L6DsketchviewUserControl.EnumItems")));
            // 
            // L5DsketchviewUserControl
            // 
            this.L5DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L5DsketchviewUserControl.EnumItems")));
            // 
            // L4DsketchviewUserControl
            // 
            this.L4DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L4DsketchviewUserControl.EnumItems")));
            // 
            // L3DsketchviewUserControl
            // 
            this.L3DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L3DsketchviewUserControl.EnumItems")));
            // 
            // L2DsketchviewUserControl
            // 
            this.L2DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L2DsketchviewUserControl.EnumItems")));
            // 
            // sketchviewUserControl1
            // 
            this.sketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl1.EnumItems")));
            // 
            // L1DsketchviewUserControl
            // 
            this.L1DsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L1DsketchviewUserControl.EnumItems")));
            // 
            // L1LsketchviewUserControl
            // 
            this.L1LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L1LsketchviewUserControl.EnumItems")));
            // 
            // L2HsketchviewUserControl
            // 
            this.L2HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L2HsketchviewUserControl.EnumItems")));
            // 
            // L2LsketchviewUserControl
            // 
            this.L2LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L2LsketchviewUserControl.EnumItems")));
            // 
            // L1HsketchviewUserControl
            // 
            this.L1HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L1HsketchviewUserControl.EnumItems")));
            // 
            // L5HsketchviewUserControl
            // 
            this.L5HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L5HsketchviewUserControl.EnumItems")));
            // 
            // L6HsketchviewUserControl
            // 
            this.L6HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L6HsketchviewUserControl.EnumItems")));
            // 
            // L6LsketchviewUserControl
            // 
            this.L6LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L6LsketchviewUserControl.EnumItems")));
            // 
            // L5LAsketchviewUserControl
            // 
            this.L5LAsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L5LAsketchviewUserControl.EnumItems")));
            // 
            // L4HsketchviewUserControl
            // 
            this.L4HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L4HsketchviewUserControl.EnumItems")));
            // 
            // L4LsketchviewUserControl
            // 
            this.L4LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L4LsketchviewUserControl.EnumItems")));
            // 
            // L3HsketchviewUserControl
            // 
            this.L3HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L3HsketchviewUserControl.EnumItems")));
            // 
            // L3LsketchviewUserControl
            // 
            this.L3LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L3LsketchviewUserControl.EnumItems")));
            // 
            // AI5AsketchviewUserControl
            // 
            this.AI5AsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("AI5AsketchviewUserControl.EnumItems")));
            this.AI5AsketchviewUserControl.Location = new System.Drawing.Point(516, 535);
            // 
            // AI4AsketchviewUserControl
            // 
            this.AI4AsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("AI4AsketchviewUserControl.EnumItems")));
            this.AI4AsketchviewUserControl.Location = new System.Drawing.Point(516, 503);
            // 
            // AI3AsketchviewUserControl
            // 
            this.AI3AsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("AI3AsketchviewUserControl.EnumItems")));
            this.AI3AsketchviewUserControl.Location = new System.Drawing.Point(516, 471);
            // 
            // AI2AsketchviewUserControl
            // 
            this.AI2AsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("AI2AsketchviewUserControl.EnumItems")));
            this.AI2AsketchviewUserControl.Location = new System.Drawing.Point(516, 439);
            // 
            // AI1AsketchviewUserControl
            // 
            this.AI1AsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("AI1AsketchviewUserControl.EnumItems")));
            this.AI1AsketchviewUserControl.Location = new System.Drawing.Point(516, 407);
            // 
            // PI5AsketchviewUserControl
            // 
            this.PI5AsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PI5AsketchviewUserControl.EnumItems")));
            this.PI5AsketchviewUserControl.IsDirectMode = true;
            this.PI5AsketchviewUserControl.LabelText = "PI7A    Pulse Input DI7 Assignment :";
            this.PI5AsketchviewUserControl.LinkedParameterName = "PI7A";
            this.PI5AsketchviewUserControl.Location = new System.Drawing.Point(516, 343);
            // 
            // PI6AsketchviewUserControl
            // 
            this.PI6AsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PI6AsketchviewUserControl.EnumItems")));
            this.PI6AsketchviewUserControl.LabelText = "PI8A    Pulse Input DI8 Assignment :";
            this.PI6AsketchviewUserControl.LinkedParameterName = "PI8A";
            this.PI6AsketchviewUserControl.Location = new System.Drawing.Point(516, 375);
            // 
            // logicalInputgroupBox
            // 
            this.logicalInputgroupBox.Controls.Add(this.sketchviewUserControl7);
            this.logicalInputgroupBox.Controls.Add(this.sketchviewUserControl6);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L1DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L2DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L3DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L4DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L5DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L6DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L11DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L12DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L13DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L14DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L15DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.L16DsketchviewUserControl, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.sketchviewUserControl1, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.sketchviewUserControl6, 0);
            this.logicalInputgroupBox.Controls.SetChildIndex(this.sketchviewUserControl7, 0);
            // 
            // L11HsketchviewUserControl
            // 
            this.L11HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L11HsketchviewUserControl.EnumItems")));
            this.L11HsketchviewUserControl.Location = new System.Drawing.Point(17, 533);
            // 
            // L11LsketchviewUserControl
            // 
            this.L11LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L11LsketchviewUserControl.EnumItems")));
            this.L11LsketchviewUserControl.Location = new System.Drawing.Point(17, 504);
            // 
            // L12HsketchviewUserControl
            // 
            this.L12HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L12HsketchviewUserControl.EnumItems")));
            this.L12HsketchviewUserControl.LabelWidth = 270F;
            this.L12HsketchviewUserControl.Location = new System.Drawing.Point(516, 56);
            this.L12HsketchviewUserControl.Size = new System.Drawing.Size(506, 32);
            // 
            // L12LsketchviewUserControl
            // 
            this.L12LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L12LsketchviewUserControl.EnumItems")));
            this.L12LsketchviewUserControl.LabelWidth = 270F;
            this.L12LsketchviewUserControl.Location = new System.Drawing.Point(516, 27);
            this.L12LsketchviewUserControl.Size = new System.Drawing.Size(506, 32);
            // 
            // L16HsketchviewUserControl
            // 
            this.L16HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L16HsketchviewUserControl.EnumItems")));
            this.L16HsketchviewUserControl.Location = new System.Drawing.Point(516, 311);
            // 
            // L16LsketchviewUserControl
            // 
            this.L16LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L16LsketchviewUserControl.EnumItems")));
            this.L16LsketchviewUserControl.Location = new System.Drawing.Point(516, 279);
            // 
            // L15HsketchviewUserControl
            // 
            this.L15HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L15HsketchviewUserControl.EnumItems")));
            this.L15HsketchviewUserControl.Location = new System.Drawing.Point(516, 247);
            // 
            // L15LsketchviewUserControl
            // 
            this.L15LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L15LsketchviewUserControl.EnumItems")));
            this.L15LsketchviewUserControl.Location = new System.Drawing.Point(516, 215);
            // 
            // L14HsketchviewUserControl
            // 
            this.L14HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L14HsketchviewUserControl.EnumItems")));
            this.L14HsketchviewUserControl.Location = new System.Drawing.Point(516, 183);
            // 
            // L14LsketchviewUserControl
            // 
            this.L14LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L14LsketchviewUserControl.EnumItems")));
            this.L14LsketchviewUserControl.Location = new System.Drawing.Point(516, 151);
            // 
            // L13HsketchviewUserControl
            // 
            this.L13HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L13HsketchviewUserControl.EnumItems")));
            this.L13HsketchviewUserControl.Location = new System.Drawing.Point(516, 119);
            // 
            // L13LsketchviewUserControl
            // 
            this.L13LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L13LsketchviewUserControl.EnumItems")));
            this.L13LsketchviewUserControl.Location = new System.Drawing.Point(516, 87);
            // 
            // PIL5sketchviewUserControl
            // 
            this.PIL5sketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PIL5sketchviewUserControl.EnumItems")));
            this.PIL5sketchviewUserControl.LabelText = "PIL7  DI7 PulseInput Low Frequency :";
            this.PIL5sketchviewUserControl.LinkedParameterName = "PIL7";
            // 
            // PFI6sketchviewUserControl
            // 
            this.PFI6sketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PFI6sketchviewUserControl.EnumItems")));
            this.PFI6sketchviewUserControl.LabelText = "PFI8   DI8 Frequency filter :";
            this.PFI6sketchviewUserControl.LinkedParameterName = "PFI8";
            // 
            // PIH6sketchviewUserControl
            // 
            this.PIH6sketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PIH6sketchviewUserControl.EnumItems")));
            this.PIH6sketchviewUserControl.LabelText = "PIH8   DI8 PulseInput High Frequency :";
            this.PIH6sketchviewUserControl.LinkedParameterName = "PIH8";
            // 
            // PFI5sketchviewUserControl
            // 
            this.PFI5sketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PFI5sketchviewUserControl.EnumItems")));
            this.PFI5sketchviewUserControl.LabelText = "PFI7   DI7 Frequency filter :";
            this.PFI5sketchviewUserControl.LinkedParameterName = "PFI7";
            // 
            // PIH5sketchviewUserControl
            // 
            this.PIH5sketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PIH5sketchviewUserControl.EnumItems")));
            this.PIH5sketchviewUserControl.LabelText = "PIH7   DI7 PulseInput High Frequency :";
            this.PIH5sketchviewUserControl.LinkedParameterName = "PIH7";
            // 
            // PIL6sketchviewUserControl
            // 
            this.PIL6sketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PIL6sketchviewUserControl.EnumItems")));
            this.PIL6sketchviewUserControl.LabelText = "PIL8   DI8 PulseInput Low Frequency :";
            this.PIL6sketchviewUserControl.LinkedParameterName = "PIL8";
            // 
            // L7LsketchviewUserControl
            // 
            this.L7LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L7LsketchviewUserControl.EnumItems")));
            this.L7LsketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.L7LsketchviewUserControl.GroupName = null;
            this.L7LsketchviewUserControl.HideLongLabel = true;
            this.L7LsketchviewUserControl.HideModifySymbol = false;
            this.L7LsketchviewUserControl.IsAcceptDiscard = false;
            this.L7LsketchviewUserControl.IsDirectMode = false;
            this.L7LsketchviewUserControl.LabelText = "L7L    DI7 Low Assignment :";
            this.L7LsketchviewUserControl.LabelWidth = 220F;
            this.L7LsketchviewUserControl.LinkedParameterName = "L7L";
            this.L7LsketchviewUserControl.Location = new System.Drawing.Point(17, 377);
            this.L7LsketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.L7LsketchviewUserControl.MaxValue = "";
            this.L7LsketchviewUserControl.MinValue = "";
            this.L7LsketchviewUserControl.ModifiedCv = false;
            this.L7LsketchviewUserControl.ModifiedFs = false;
            this.L7LsketchviewUserControl.Name = "L7LsketchviewUserControl";
            this.L7LsketchviewUserControl.Padding = new System.Windows.Forms.Padding(2);
            this.L7LsketchviewUserControl.Size = new System.Drawing.Size(427, 29);
            this.L7LsketchviewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueControl;
            this.L7LsketchviewUserControl.TabIndex = 73;
            this.L7LsketchviewUserControl.Value = "";
            this.L7LsketchviewUserControl.ValueControlEnabled = true;
            this.L7LsketchviewUserControl.ValueControlReadOly = false;
            this.L7LsketchviewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBoxControl;
            this.L7LsketchviewUserControl.ValueControlWidth = 150F;
            this.L7LsketchviewUserControl.WTooltipText = "";
            // 
            // L7HsketchviewUserControl
            // 
            this.L7HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L7HsketchviewUserControl.EnumItems")));
            this.L7HsketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.L7HsketchviewUserControl.GroupName = null;
            this.L7HsketchviewUserControl.HideLongLabel = true;
            this.L7HsketchviewUserControl.HideModifySymbol = false;
            this.L7HsketchviewUserControl.IsAcceptDiscard = false;
            this.L7HsketchviewUserControl.IsDirectMode = false;
            this.L7HsketchviewUserControl.LabelText = "L7H    DI7 High Assignment :";
            this.L7HsketchviewUserControl.LabelWidth = 220F;
            this.L7HsketchviewUserControl.LinkedParameterName = "L7H";
            this.L7HsketchviewUserControl.Location = new System.Drawing.Point(17, 411);
            this.L7HsketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.L7HsketchviewUserControl.MaxValue = "";
            this.L7HsketchviewUserControl.MinValue = "";
            this.L7HsketchviewUserControl.ModifiedCv = false;
            this.L7HsketchviewUserControl.ModifiedFs = false;
            this.L7HsketchviewUserControl.Name = "L7HsketchviewUserControl";
            this.L7HsketchviewUserControl.Padding = new System.Windows.Forms.Padding(2);
            this.L7HsketchviewUserControl.Size = new System.Drawing.Size(427, 29);
            this.L7HsketchviewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueControl;
            this.L7HsketchviewUserControl.TabIndex = 74;
            this.L7HsketchviewUserControl.Value = "";
            this.L7HsketchviewUserControl.ValueControlEnabled = true;
            this.L7HsketchviewUserControl.ValueControlReadOly = false;
            this.L7HsketchviewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBoxControl;
            this.L7HsketchviewUserControl.ValueControlWidth = 150F;
            this.L7HsketchviewUserControl.WTooltipText = "";
            // 
            // L8HsketchviewUserControl
            // 
            this.L8HsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L8HsketchviewUserControl.EnumItems")));
            this.L8HsketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.L8HsketchviewUserControl.GroupName = null;
            this.L8HsketchviewUserControl.HideLongLabel = true;
            this.L8HsketchviewUserControl.HideModifySymbol = false;
            this.L8HsketchviewUserControl.IsAcceptDiscard = false;
            this.L8HsketchviewUserControl.IsDirectMode = false;
            this.L8HsketchviewUserControl.LabelText = "L8H    DI8 High Assignment :";
            this.L8HsketchviewUserControl.LabelWidth = 220F;
            this.L8HsketchviewUserControl.LinkedParameterName = "L8H";
            this.L8HsketchviewUserControl.Location = new System.Drawing.Point(17, 473);
            this.L8HsketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.L8HsketchviewUserControl.MaxValue = "";
            this.L8HsketchviewUserControl.MinValue = "";
            this.L8HsketchviewUserControl.ModifiedCv = false;
            this.L8HsketchviewUserControl.ModifiedFs = false;
            this.L8HsketchviewUserControl.Name = "L8HsketchviewUserControl";
            this.L8HsketchviewUserControl.Padding = new System.Windows.Forms.Padding(2);
            this.L8HsketchviewUserControl.Size = new System.Drawing.Size(427, 29);
            this.L8HsketchviewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueControl;
            this.L8HsketchviewUserControl.TabIndex = 76;
            this.L8HsketchviewUserControl.Value = "";
            this.L8HsketchviewUserControl.ValueControlEnabled = true;
            this.L8HsketchviewUserControl.ValueControlReadOly = false;
            this.L8HsketchviewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBoxControl;
            this.L8HsketchviewUserControl.ValueControlWidth = 150F;
            this.L8HsketchviewUserControl.WTooltipText = "";
            // 
            // L8LsketchviewUserControl
            // 
            this.L8LsketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("L8LsketchviewUserControl.EnumItems")));
            this.L8LsketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.L8LsketchviewUserControl.GroupName = null;
            this.L8LsketchviewUserControl.HideLongLabel = true;
            this.L8LsketchviewUserControl.HideModifySymbol = false;
            this.L8LsketchviewUserControl.IsAcceptDiscard = false;
            this.L8LsketchviewUserControl.IsDirectMode = false;
            this.L8LsketchviewUserControl.LabelText = "L8L    DI8 Low Assignment :";
            this.L8LsketchviewUserControl.LabelWidth = 220F;
            this.L8LsketchviewUserControl.LinkedParameterName = "L8L";
            this.L8LsketchviewUserControl.Location = new System.Drawing.Point(17, 442);
            this.L8LsketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.L8LsketchviewUserControl.MaxValue = "";
            this.L8LsketchviewUserControl.MinValue = "";
            this.L8LsketchviewUserControl.ModifiedCv = false;
            this.L8LsketchviewUserControl.ModifiedFs = false;
            this.L8LsketchviewUserControl.Name = "L8LsketchviewUserControl";
            this.L8LsketchviewUserControl.Padding = new System.Windows.Forms.Padding(2);
            this.L8LsketchviewUserControl.Size = new System.Drawing.Size(427, 29);
            this.L8LsketchviewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueControl;
            this.L8LsketchviewUserControl.TabIndex = 75;
            this.L8LsketchviewUserControl.Value = "";
            this.L8LsketchviewUserControl.ValueControlEnabled = true;
            this.L8LsketchviewUserControl.ValueControlReadOly = false;
            this.L8LsketchviewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBoxControl;
            this.L8LsketchviewUserControl.ValueControlWidth = 150F;
            this.L8LsketchviewUserControl.WTooltipText = "";
            // 
            // sketchviewUserControl6
            // 
            this.sketchviewUserControl6.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl6.EnumItems")));
            this.sketchviewUserControl6.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl6.GroupName = null;
            this.sketchviewUserControl6.HideLongLabel = true;
            this.sketchviewUserControl6.HideModifySymbol = false;
            this.sketchviewUserControl6.IsAcceptDiscard = false;
            this.sketchviewUserControl6.IsDirectMode = false;
            this.sketchviewUserControl6.LabelText = "       L7D   DI7 Delay :";
            this.sketchviewUserControl6.LabelWidth = 171F;
            this.sketchviewUserControl6.LinkedParameterName = "L7D";
            this.sketchviewUserControl6.Location = new System.Drawing.Point(14, 201);
            this.sketchviewUserControl6.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl6.MaxValue = null;
            this.sketchviewUserControl6.MinValue = null;
            this.sketchviewUserControl6.ModifiedCv = false;
            this.sketchviewUserControl6.ModifiedFs = false;
            this.sketchviewUserControl6.Name = "sketchviewUserControl6";
            this.sketchviewUserControl6.Padding = new System.Windows.Forms.Padding(2);
            this.sketchviewUserControl6.Size = new System.Drawing.Size(305, 29);
            this.sketchviewUserControl6.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueControl;
            this.sketchviewUserControl6.TabIndex = 90;
            this.sketchviewUserControl6.Value = "";
            this.sketchviewUserControl6.ValueControlEnabled = true;
            this.sketchviewUserControl6.ValueControlReadOly = false;
            this.sketchviewUserControl6.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.sketchviewUserControl6.ValueControlWidth = 85F;
            this.sketchviewUserControl6.WTooltipText = "";
            // 
            // sketchviewUserControl7
            // 
            this.sketchviewUserControl7.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl7.EnumItems")));
            this.sketchviewUserControl7.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl7.GroupName = null;
            this.sketchviewUserControl7.HideLongLabel = true;
            this.sketchviewUserControl7.HideModifySymbol = false;
            this.sketchviewUserControl7.IsAcceptDiscard = false;
            this.sketchviewUserControl7.IsDirectMode = false;
            this.sketchviewUserControl7.LabelText = "       L8D   DI8 Delay :";
            this.sketchviewUserControl7.LabelWidth = 171F;
            this.sketchviewUserControl7.LinkedParameterName = "L8D";
            this.sketchviewUserControl7.Location = new System.Drawing.Point(14, 232);
            this.sketchviewUserControl7.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl7.MaxValue = null;
            this.sketchviewUserControl7.MinValue = null;
            this.sketchviewUserControl7.ModifiedCv = false;
            this.sketchviewUserControl7.ModifiedFs = false;
            this.sketchviewUserControl7.Name = "sketchviewUserControl7";
            this.sketchviewUserControl7.Padding = new System.Windows.Forms.Padding(2);
            this.sketchviewUserControl7.Size = new System.Drawing.Size(305, 29);
            this.sketchviewUserControl7.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ValueControl;
            this.sketchviewUserControl7.TabIndex = 91;
            this.sketchviewUserControl7.Value = "";
            this.sketchviewUserControl7.ValueControlEnabled = true;
            this.sketchviewUserControl7.ValueControlReadOly = false;
            this.sketchviewUserControl7.ValueControlType = CommonDtmShared.Common.ValueControlType.NumericUpDown;
            this.sketchviewUserControl7.ValueControlWidth = 85F;
            this.sketchviewUserControl7.WTooltipText = "";
            // 
            // InputOutputPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InputOutputPage1";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GreaterThan;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GreaterThan;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GreaterThan;
            this.Size = new System.Drawing.Size(1001, 687);
            this.diGroupBox.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.logicalInputgroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
