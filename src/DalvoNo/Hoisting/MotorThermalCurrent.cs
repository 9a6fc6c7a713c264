/*
 * A hoisting settings panel that shows one editable value, linked to parameter "ITH", inside a
 * group box beside a picture and an info label. The _layoutBuilt flag makes parameter and event
 * binding and the base layout step run once, while the control list is refreshed on every
 * BuildLayout call. DestroyLayout and Unload clear the flag, so the next BuildLayout binds again.
 * SetControlValue moves calls onto the UI thread before applying a value.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using DalvoNo.Properties;

namespace DalvoNo.Hoisting
{
    public class MotorThermalCurrent : SketchViewCommonPanel
    {
        /// <summary>
        /// This flag is set at the end of the first BuildLayout and cleared by DestroyLayout and
        /// Unload.
        /// </summary>
        private bool _layoutBuilt;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpMotorThermalCurrent;
        private System.Windows.Forms.Label lblMotorThermalCurrentInfo;
        private SketchviewUserControl ithSketchViewUserControl;
        private System.Windows.Forms.PictureBox picMotorThermalCurrent;

        public MotorThermalCurrent()
        {
            InitializeComponent();
        }

        public override void BuildLayout(string context)
        {
            if (!_layoutBuilt)
            {
                BindLinkedParameterNames(Controls);
                BindEventHanders(Controls);
            }
            // This step runs on every call, even when the layout is already built.
            PopulateSketchViewControlsList(Controls);
            if (!_layoutBuilt)
            {
                // This runs only on the first build, after names and handlers are bound and the
                // control list is filled.
                base.BuildLayout(context);
                isTooltipNeeded = true;
                _layoutBuilt = true;
            }
        }

        public override void DestroyLayout()
        {
            _layoutBuilt = false;
            base.DestroyLayout();
        }
        public override void Unload()
        {
            _layoutBuilt = false;
            base.Unload();
        }

        /// <summary>
        /// Calls from a non-UI thread are re-posted with BeginInvoke and run again on the UI
        /// thread. On the UI thread, info or a value that is null is not passed on.
        /// </summary>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (InvokeRequired)
            {
                // BeginInvoke returns without waiting, so the value is applied later on the UI
                // thread.
                BeginInvoke(new MethodInvoker(delegate
                {
                    SetControlValue(controlInfo);
                }));
            }
            else
            {
                if (controlInfo != null && controlInfo.Value != null)
                {
                    base.SetControlValue(controlInfo);
                }
            }
        }
        public override void OnSetContext(string context)
        {
            // The base call comes first, so the resource title, description and image set below
            // are the ones left in place.
            base.OnSetContext(context);
            Title = Resources.HoistingSettings_Header;
            Description = Resources.Hoisting_MotorThermalDesc;
            Image = Resources.Hoisting_Enabled;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorThermalCurrent));
            this.grpMotorThermalCurrent = new System.Windows.Forms.GroupBox();
            this.ithSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.lblMotorThermalCurrentInfo = new System.Windows.Forms.Label();
            this.picMotorThermalCurrent = new System.Windows.Forms.PictureBox();
            this.grpMotorThermalCurrent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMotorThermalCurrent)).BeginInit();
            this.SuspendLayout();
            // 
            // grpMotorThermalCurrent
            // 
            this.grpMotorThermalCurrent.Controls.Add(this.ithSketchViewUserControl);
            this.grpMotorThermalCurrent.Controls.Add(this.lblMotorThermalCurrentInfo);
            resources.ApplyResources(this.grpMotorThermalCurrent, "grpMotorThermalCurrent");
            this.grpMotorThermalCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.grpMotorThermalCurrent.Name = "grpMotorThermalCurrent";
            this.grpMotorThermalCurrent.TabStop = false;
            // 
            // ithSketchViewUserControl
            // 
            this.ithSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ithSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.ithSketchViewUserControl, "ithSketchViewUserControl");
            this.ithSketchViewUserControl.GroupName = null;
            this.ithSketchViewUserControl.HideLongLabel = true;
            this.ithSketchViewUserControl.HideModifySymbol = false;
            this.ithSketchViewUserControl.IsAcceptDiscard = false;
            this.ithSketchViewUserControl.LabelText = "ITH";
            this.ithSketchViewUserControl.LabelWidth = 220F;
            this.ithSketchViewUserControl.LinkedParameterName = "ITH";
            this.ithSketchViewUserControl.MaxValue = null;
            this.ithSketchViewUserControl.MinValue = null;
            this.ithSketchViewUserControl.Name = "ithSketchViewUserControl";
            this.ithSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.TextBoxControlWithFormating;
            this.ithSketchViewUserControl.Value = "";
            this.ithSketchViewUserControl.ValueControlEnabled = true;
            this.ithSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.EditBoxwithFractionaldigit;
            this.ithSketchViewUserControl.ValueControlWidth = 90F;
            this.ithSketchViewUserControl.WTooltipText = "";
            // 
            // lblMotorThermalCurrentInfo
            // 
            resources.ApplyResources(this.lblMotorThermalCurrentInfo, "lblMotorThermalCurrentInfo");
            this.lblMotorThermalCurrentInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMotorThermalCurrentInfo.Name = "lblMotorThermalCurrentInfo";
            // 
            // picMotorThermalCurrent
            // 
            resources.ApplyResources(this.picMotorThermalCurrent, "picMotorThermalCurrent");
            this.picMotorThermalCurrent.Name = "picMotorThermalCurrent";
            this.picMotorThermalCurrent.TabStop = false;
            // 
            // MotorThermalCurrent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picMotorThermalCurrent);
            this.Controls.Add(this.grpMotorThermalCurrent);
            this.Name = "MotorThermalCurrent";
            ((ISketchViewCommonPanel)(this)).PSBackColor.AttributeName = "";
            ((ISketchViewCommonPanel)(this)).PSBackColor.AttributeType = "";
            ((ISketchViewCommonPanel)(this)).PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Custom;
            ((ISketchViewCommonPanel)(this)).PSVisible.AttributeName = "";
            ((ISketchViewCommonPanel)(this)).PSVisible.AttributeType = "";
            ((ISketchViewCommonPanel)(this)).PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Custom;
            ((ISketchViewCommonPanel)(this)).PSWidgetIdentifer.AttributeName = "";
            ((ISketchViewCommonPanel)(this)).PSWidgetIdentifer.AttributeType = "";
            ((ISketchViewCommonPanel)(this)).PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Custom;
            this.grpMotorThermalCurrent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picMotorThermalCurrent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
