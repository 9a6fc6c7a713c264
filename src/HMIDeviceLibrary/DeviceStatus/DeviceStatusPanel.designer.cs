namespace HMIDeviceLibrary.DeviceStatus
{
    partial class DeviceStatusPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.motorBitmap = new GUILibrary.Controls.Syncfusion.PSGradientLabel();
            this.dataSynchBitmap = new GUILibrary.Controls.Syncfusion.PSGradientLabel();
            this.motorStateText = new GUILibrary.Controls.Syncfusion.PSGradientLabel();
            this.SuspendLayout();
            // 
            // motorBitmap
            // 
            this.motorBitmap.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.motorBitmap.BorderSides = System.Windows.Forms.Border3DSide.Middle;
            this.motorBitmap.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.motorBitmap.Dock = System.Windows.Forms.DockStyle.Left;
            this.motorBitmap.Image = global::HMIDeviceLibrary.Properties.Resources.MotorIcon;
            this.motorBitmap.Location = new System.Drawing.Point(0, 0);
            this.motorBitmap.Name = "motorBitmap";
            this.motorBitmap.Size = new System.Drawing.Size(44, 32);
            this.motorBitmap.TabIndex = 0;
            this.motorBitmap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataSynchBitmap
            // 
            this.dataSynchBitmap.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.dataSynchBitmap.BorderSides = System.Windows.Forms.Border3DSide.Middle;
            this.dataSynchBitmap.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.dataSynchBitmap.Dock = System.Windows.Forms.DockStyle.Left;
            this.dataSynchBitmap.Image = global::HMIDeviceLibrary.Properties.Resources.MotorStop;
            this.dataSynchBitmap.Location = new System.Drawing.Point(44, 0);
            this.dataSynchBitmap.Margin = new System.Windows.Forms.Padding(0);
            this.dataSynchBitmap.Name = "dataSynchBitmap";
            this.dataSynchBitmap.Size = new System.Drawing.Size(44, 32);
            this.dataSynchBitmap.TabIndex = 0;
            this.dataSynchBitmap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // motorStateText
            // 
            this.motorStateText.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.motorStateText.BorderSides = System.Windows.Forms.Border3DSide.Middle;
            this.motorStateText.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.motorStateText.Dock = System.Windows.Forms.DockStyle.Left;
            this.motorStateText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.motorStateText.Location = new System.Drawing.Point(88, 0);
            this.motorStateText.Name = "motorStateText";
            this.motorStateText.Size = new System.Drawing.Size(48, 32);
            this.motorStateText.TabIndex = 0;
            this.motorStateText.Text = "STOP";
            this.motorStateText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DeviceStatusPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.Controls.Add(this.motorStateText);
            this.Controls.Add(this.dataSynchBitmap);
            this.Controls.Add(this.motorBitmap);
            this.Name = "DeviceStatusPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Show;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Show;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Show;
            this.Size = new System.Drawing.Size(140, 32);
            this.ResumeLayout(false);

        }

        #endregion

        private GUILibrary.Controls.Syncfusion.PSGradientLabel motorBitmap;
        private GUILibrary.Controls.Syncfusion.PSGradientLabel dataSynchBitmap;
        private GUILibrary.Controls.Syncfusion.PSGradientLabel motorStateText;
    }
}
