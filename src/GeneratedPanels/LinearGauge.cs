/*
 * Builds a 303×180 panel with a horizontal gauge between two empty strips. The gauge runs from 0
 * to 100, starts at 60, and has 6 major and 9 minor scale lines; its PS bindings are left without
 * attribute names.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibrary.Controls;
using GUILibrary.Controls.Monitoring;
using GUILibraryInterfaces.BaseClassContainer;

namespace GeneratedPanels
{
	/// <summary>
	/// PSLinearGauge
	/// </summary>
	public class LinearGauge: PanelContainer
	{
		/// <summary>
		/// Fills the space left between the two 35-pixel strips: 180 - 35 - 35 = 110 pixels high,
		/// which matches its designer size.
		/// </summary>
		private PSLinearGauge psLinearGauge1;
		/// <summary>
		/// Bottom strip, placed at y = 180 - 35 = 145.
		/// </summary>
		private Panel panel2;
		/// <summary>
		/// Top strip, placed at y = 0.
		/// </summary>
		private Panel panel1;
		
		public LinearGauge()
		{

			// The gauge is added to Controls before both strips so that it docks last and only
			// fills what they leave.
			InitializeComponent();
		}

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.psLinearGauge1 = new GUILibrary.Controls.Monitoring.PSLinearGauge();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // psLinearGauge1
            // 
            this.psLinearGauge1.BackColor = System.Drawing.Color.White;
            this.psLinearGauge1.BorderColor = System.Drawing.Color.DimGray;
            this.psLinearGauge1.BorderVisible = false;
            this.psLinearGauge1.Caption = null;
            this.psLinearGauge1.CaptionColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.psLinearGauge1.CaptionFont = new System.Drawing.Font("Arial", 10F);
            this.psLinearGauge1.CaptionGap = 10;
            this.psLinearGauge1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.psLinearGauge1.InnerRectFillColor = System.Drawing.Color.Gainsboro;
            this.psLinearGauge1.InnerRectMargin = 15;
            this.psLinearGauge1.InnerRectThickness = 10;
            this.psLinearGauge1.InteriorColor = System.Drawing.Color.LawnGreen;
            this.psLinearGauge1.IsBackColorGradient = false;
            this.psLinearGauge1.Location = new System.Drawing.Point(0, 35);
            this.psLinearGauge1.MajorScaleLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.psLinearGauge1.MajorScaleLinesLength = 5;
            this.psLinearGauge1.MajorScaleLinesNumber = 6;
            this.psLinearGauge1.MajorScaleLinesWidth = 2;
            this.psLinearGauge1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.psLinearGauge1.MaxValue = 100;
            this.psLinearGauge1.MinorScaleLinesColor = System.Drawing.Color.DarkGray;
            this.psLinearGauge1.MinorScaleLinesLength = 2;
            this.psLinearGauge1.MinorScaleLinesNumber = 9;
            this.psLinearGauge1.MinorScaleLinesWidth = 1;
            this.psLinearGauge1.MinValue = 0;
            this.psLinearGauge1.Name = "psLinearGauge1";
            this.psLinearGauge1.NumbersColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.psLinearGauge1.NumbersFont = new System.Drawing.Font("Arial", 8F);
            this.psLinearGauge1.NumbersGap = 10;
            this.psLinearGauge1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.psLinearGauge1.PropertyObjectType = null;
            this.psLinearGauge1.PSMaxValue.AttributeName = null;
            this.psLinearGauge1.PSMaxValue.AttributeType = null;
            this.psLinearGauge1.PSMaxValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psLinearGauge1.PSMinValue.AttributeName = null;
            this.psLinearGauge1.PSMinValue.AttributeType = null;
            this.psLinearGauge1.PSMinValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psLinearGauge1.PSUnitCaption.AttributeName = null;
            this.psLinearGauge1.PSUnitCaption.AttributeType = null;
            this.psLinearGauge1.PSUnitCaption.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psLinearGauge1.PSValue.AttributeName = null;
            this.psLinearGauge1.PSValue.AttributeType = null;
            this.psLinearGauge1.PSValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psLinearGauge1.ScaleLinesGap = 3;
            this.psLinearGauge1.ScaleLinesVisible = true;
            this.psLinearGauge1.Size = new System.Drawing.Size(303, 110);
            this.psLinearGauge1.TabIndex = 3;
            this.psLinearGauge1.Text = "psLinearGauge1";
            this.psLinearGauge1.Value = ((double)(60));
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 145);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(303, 35);
            this.panel2.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(303, 35);
            this.panel1.TabIndex = 1;
            // 
            // LinearGauge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.Controls.Add(this.psLinearGauge1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "LinearGauge";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = null;
            this.PSWidgetIdentifer.AttributeType = null;
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(303, 180);
            this.ResumeLayout(false);
        }

        #endregion
		
	}
}
