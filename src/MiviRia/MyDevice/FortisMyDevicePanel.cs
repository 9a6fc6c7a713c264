/*
 * Adds an "Export Topology" button to the base device panel and shows it only when the presenter
 * reports the device as belonging to the MCE family. CreateHMIPresenter must run before
 * BuildLayout, because BuildLayout reads the presenter field it sets. A click disables the button,
 * shows a wait cursor and sends an asynchronous action through the presenter.
 * ShowPerformActionResponse undoes both once the presenter reports the reply or a failed request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GUILibrary.Controls.Syncfusion;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.MyDevice;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;


namespace MiviRia.MyDevice
{
	public class FortisMyDevicePanel : MyDevicePanel
	{
		#region Attributes

		private System.ComponentModel.IContainer components;
		private PSButton btnExportTopology;
		private FortisMyDevicePanelPresenter fortisMyDeviceHmiPresenter;
		private bool isMCEFamily;

		#endregion

		#region Constructors

		public FortisMyDevicePanel()
			: base()
		{
		    InitializeComponent();
		}

		#endregion

		#region MyDevicePanel Members

		/// <summary>
		/// Method BuildLayout
		/// </summary>
		public override void BuildLayout(string context)
		{
			base.BuildLayout(context);
			// GetInfo returns object, so the cast throws unless the presenter supplies a boxed
			// bool for this key.
			this.isMCEFamily = (bool)this.fortisMyDeviceHmiPresenter.GetInfo("IsMCEFamily");
			this.btnExportTopology.Visible = this.isMCEFamily;
		}

		/// <summary>
		/// Method CreateHMIPresenter
		/// </summary>
		public override HMIPresenter CreateHMIPresenter(string id)
		{
			this.fortisMyDeviceHmiPresenter = new FortisMyDevicePanelPresenter(id, this);
			// Storing the same instance in the inherited presenter field lets base-class code and
			// this class work with one presenter.
			this.presenter = this.fortisMyDeviceHmiPresenter;
			return (fortisMyDeviceHmiPresenter);
		}
		#endregion

		#region Events

		private void OnExportTopology(object sender, EventArgs e)
		{
			// Disabling stops a second export from starting while one is pending. It is turned
			// back on only in ShowPerformActionResponse.
			this.btnExportTopology.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
			this.fortisMyDeviceHmiPresenter.PerformAction("ExportTopology", null);
		}
		#endregion

		#region Methods

		public void ShowPerformActionResponse(PerformActionRspExt result)
		{
            if (this.InvokeRequired)
            {
                // BeginInvoke queues this same method to run on the UI thread and returns without
                // waiting.
                this.BeginInvoke(new MethodInvoker(delegate() { this.ShowPerformActionResponse(result); }));
            }
            else
            {
                this.Cursor = Cursors.Default;
                // The cursor is reset for any action id, but the button is re-enabled only for the
                // export reply.
                if (result.ActionId == "ExportTopology")
                {
                    this.btnExportTopology.Enabled = true;
                }
            }
		}
		#endregion

		#region Auto-generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnExportTopology = new PSButton();
			this.roundedPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// roundedPanel
			// 
			this.roundedPanel.Controls.Add(this.btnExportTopology);
			this.roundedPanel.Size = new System.Drawing.Size(632, 384);
			this.roundedPanel.Controls.SetChildIndex(this.btnExportTopology, 0);
			// 
			// btnExportTopology
			// 
			this.btnExportTopology.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
			this.btnExportTopology.AutoSize = true;
			this.btnExportTopology.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnExportTopology.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.Asynchronous;
			this.btnExportTopology.EVTClick.SynchronousServiceId = "";
			this.btnExportTopology.Location = new System.Drawing.Point(214, 184);
			this.btnExportTopology.Name = "btnExportTopology";
			this.btnExportTopology.PSBitmap.AttributeName = "";
			this.btnExportTopology.PSBitmap.AttributeType = "";
			this.btnExportTopology.PSBitmap.Operation = OperationValue.None;
			this.btnExportTopology.PSEnabled.AttributeName = "";
			this.btnExportTopology.PSEnabled.AttributeType = "";
			this.btnExportTopology.PSEnabled.Operation = OperationValue.None;
			this.btnExportTopology.PSLabel.AttributeName = "";
			this.btnExportTopology.PSLabel.AttributeType = "";
			this.btnExportTopology.PSLabel.Operation = OperationValue.None;
			this.btnExportTopology.PSToolTip.AttributeName = "";
			this.btnExportTopology.PSToolTip.AttributeType = "";
			this.btnExportTopology.PSToolTip.Operation = OperationValue.None;
			this.btnExportTopology.PSVisible.AttributeName = "";
			this.btnExportTopology.PSVisible.AttributeType = "";
			this.btnExportTopology.PSVisible.Operation = OperationValue.None;
			this.btnExportTopology.Size = new System.Drawing.Size(142, 38);
			this.btnExportTopology.TabIndex = 8;
			this.btnExportTopology.Text = "Export Topology ...";
			this.btnExportTopology.UseVisualStyleBackColor = true;
			this.btnExportTopology.Click += new System.EventHandler(this.OnExportTopology);
			// 
			// FortisMyDevicePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FortisMyDevicePanel";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = OperationValue.None;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = OperationValue.None;
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = OperationValue.None;
			this.Size = new System.Drawing.Size(638, 390);
			this.roundedPanel.ResumeLayout(false);
			this.roundedPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
}}
