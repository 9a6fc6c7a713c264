/*
 * Shows a device view: two device pictures, a range label, two tables that host externally
 * supplied topology panels, an edit-topology button, a data-visualization toggle and a help icon.
 * CreateHMIPresenter creates a MyDevicePresenter, which pushes pictures, label text and toggle
 * state in through the public setters; these marshal onto the UI thread. BuildLayout fetches the
 * two referenced topology panels once and stacks the second table below the taller of the first
 * table and the first picture, and Unload hands the panels back. The toggle's look depends on the
 * service type queried from the presenter when the handle is created.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;

using GUILibrary.Controls.Syncfusion;
using GUILibrary.Controls.WindowsForms;

using UIMessagesLibrary.CommonObjects;
using UIMessagesLibrary.UISpecificMessages;

using GUILibraryInterfaces;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;

using HMIDeviceLibrary.Controls;
using HMIDeviceLibrary.Properties;

namespace HMIDeviceLibrary.MyDevice
{
	public class MyDevicePanel : FunctionalPanel
	{
		private const string _EDITING_MODE = "EDITING_MODE";

		/// <summary>
		/// Identifiers put on the two referenced containers so that GetReferencedPanel can find the
		/// panels to embed.
		/// </summary>
		private const string _TopologyInformationPanelGuiId = "DeviceView.TabsPanel.TopologyPanel.TopologyInformationPanel";
		private const string _TopologyInformationPanelGuiId2 = "DeviceView.TabsPanel.TopologyPanel.TopologyInformationPanel2";

		private ReferencedPanelContainer topologyInformationPanel = null;
		private ReferencedPanelContainer topologyInformationPanel2 = null;

		private ToolTip locateDeviceToolTip = new ToolTip();
		
		protected MyDevicePresenter presenter;

		/// <summary>
		/// Editing-mode state received before the handle existed; null means none is pending.
		/// OnHandleCreated applies it.
		/// </summary>
		private bool? _Enabled = null;

		private bool layoutBuilt = false;

		/// <summary>
		/// Last known on/off state of the data-visualization service. A click flips it, or the
		/// presenter sets it, and it picks the toggle's image and tooltip.
		/// </summary>
		private bool LocateDeviceBtnState = false;

		private HelpControl helpControl;
		
		#region Constructors

		public MyDevicePanel()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Keeps the presenter in a field because the click handlers and OnHandleCreated call it
		/// directly; the click handlers assume this has run.
		/// </summary>
		public override HMIPresenter CreateHMIPresenter(string id)
		{
			presenter = new MyDevicePresenter(id, this);
			return presenter;
		}

		private void AddHelpControl()
		{
			helpControl = new HelpControl
			              	{
			              		Text = Resources.HELP_CONTEXT_TOOLTIP_TEXT,
			              	};
			roundedPanel.Controls.Add(helpControl);
			UpdateHelpControlLocation();
		}

		private void UpdateHelpControlLocation()
		{
			if (helpControl != null)
			{
				// Pins the help icon 20 pixels in from the bottom-right corner: for a 400x300
				// panel and a 24x24 icon it lands at (356, 256). Before AddHelpControl runs, the
				// field is null and nothing moves.
				helpControl.Location = new Point(roundedPanel.Width - helpControl.Width - 20, roundedPanel.Height - helpControl.Height - 20);
			}
		}

		public override void BuildLayout(String context)
		{
			// Add the controls to the panel
			base.BuildLayout(context);

			try
			{
				// Only the first successful call builds the topology containers and positions the
				// controls; later calls just run the base layout.
				if (!layoutBuilt)
				{
					topologyInformationPanel = new ReferencedPanelContainer();
					topologyInformationPanel2 = new ReferencedPanelContainer();

					if (!topologyInformationPanel.HasChild())
					{
						GetExternalComponents();
					}

					topologyInformationPanel.BuildLayout("");
					topologyInformationPanel2.BuildLayout("");

					// Do the placement here
					if (tableLayoutPanel.Height > deviceBitmap.Height)
					{
						// The second table goes 20 pixels below the taller of the first table and
						// the first picture. With the table at Y=10 and 120 high and a picture 80
						// high, it lands at Y=150; with a picture 200 high, at Y=230.
						tableLayoutPanel1.Location = new Point(tableLayoutPanel1.Location.X, tableLayoutPanel.Location.Y + tableLayoutPanel.Height + 20);
					}
					else
					{
						tableLayoutPanel1.Location = new Point(tableLayoutPanel1.Location.X, tableLayoutPanel.Location.Y + deviceBitmap.Height + 20);
					}

					//Add help control
					AddHelpControl();
				}

				// Set only when no exception escaped, so after a failed build the next call runs
				// the build again with new containers.
				layoutBuilt = true;
			}
			catch (Exception ex)
			{
				// Failures are only traced, and the panel stays as far as it got.
				Trace.WriteLine("Build layout issue-->" + ex.Message);
			}
		}

		private void ChangeVisualizationButtonType()
		{
			if (presenter != null)
			{
				// Asks the presenter synchronously. Disabled hides the button, OneShot makes it a
				// plain button and Cyclic a push button, and SetLocateDeviceToggleButtonStates
				// needs that mode before it changes the image.
				switch (presenter.GetServiceType("DataVisualizationService"))
				{
					case ServiceType.Disabled:
						dataVisualizationButton.Visible = false;
						break;
					case ServiceType.OneShot:
						dataVisualizationButton.PushButton = false;
						break;
					case ServiceType.Cyclic:
						dataVisualizationButton.PushButton = true;
						break;
					default:
						//Do nothing
						break;
				}
			}
		}

		#endregion
		#region Protected Methods

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// Update deferred enabled state if any
			if (_Enabled.HasValue)
			{
				// Applies an editing-mode value that arrived before the handle existed.
				Enabled = _Enabled.Value;
			}

			// Order matters: the push-button mode must be set before the toggle's look is
			// refreshed, since the refresh only acts on push buttons.
			ChangeVisualizationButtonType();
			SetLocateDeviceToggleButtonStates();
			Trace.WriteLineIf(System.Threading.Thread.CurrentThread.ManagedThreadId != 1, "UI::PanelContainer:OnHandleCreated()::Handle created on another thread, Name=" + Name);
		}
		
		public override void SetPropertyValue(string propertyName, object propertyValue)
		{
			Trace.WriteLineIf(InvokeRequired, "UI::MyDevicePanel:SetPropertyValue(): InvokeRequired for propertyName=" + propertyName);
			Trace.WriteLineIf(System.Threading.Thread.CurrentThread.ManagedThreadId != 1 || !IsHandleCreated, "UI::MyDevicePanel:SetPropertyValue()::No handle created, propertyName=" + propertyName);

			base.SetPropertyValue(propertyName, propertyValue);
			
			// Off the UI thread, the whole call, base part included, is posted again to the UI
			// thread and this call returns.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => SetPropertyValue(propertyName, propertyValue)));
				return;
			}

			switch (propertyName)
			{
				// The value must be a boxed bool or the cast throws. Other property names are left
				// to the base.
				case _EDITING_MODE:
					// Defer the state until the handle is created
					if (!IsHandleCreated)
					{
						// Use nullable class to store boolean state and knowing whether it was assigned
						_Enabled = (bool) propertyValue;
					}
					else
					{
						Enabled = (bool) propertyValue;
					}
					break;
			}
		}

		
		public override void DestroyLayout()
		{
			if(topologyInformationPanel != null)
			{
				topologyInformationPanel.DestroyLayout();
			}
			if (topologyInformationPanel2 != null)
			{
				topologyInformationPanel2.DestroyLayout();
			}
			base.DestroyLayout();
		}

		/// <summary>
		/// Unloads the embedded panels, then releases them to their owner, and only then unloads
		/// the base.
		/// </summary>
		public override void Unload()
		{
			if(topologyInformationPanel != null)
			{
				topologyInformationPanel.Unload();
			}
			if (topologyInformationPanel2 != null)
			{
				topologyInformationPanel2.Unload();
			}
			ReleaseExternalComponents();
			base.Unload();
		}
		#endregion
		#region Private Method

		private void GetExternalComponents()
		{
			// The owner id falls back to "System" when the property is missing, not a string, or
			// empty. ReleaseExternalComponents repeats this rule so the panels go back to the same
			// owner.
			string ownerId = GetPropertyValue("UI_OWNER_ID_NAME_PROPERTY") as string;
			if (string.IsNullOrEmpty(ownerId))
			{
				ownerId = "System";
			}
			topologyInformationPanel.PSReferencedPanelId.identifierPanel = _TopologyInformationPanelGuiId;
			topologyInformationPanel.Dock = DockStyle.Fill;
			GetReferencedPanel(ownerId, topologyInformationPanel);
			if (topologyInformationPanel != null)
			{
				topologyInformationPanel.AutoSize = true;
				// Each topology panel sits in cell (0,0) of its table, spanning two columns.
				tableLayoutPanel.Controls.Add(topologyInformationPanel, 0, 0);
				tableLayoutPanel.SetColumnSpan(topologyInformationPanel, 2);
			}

			topologyInformationPanel2.PSReferencedPanelId.identifierPanel = _TopologyInformationPanelGuiId2;
			topologyInformationPanel2.Dock = DockStyle.Fill;
			GetReferencedPanel(ownerId, topologyInformationPanel2);
			if (topologyInformationPanel2 != null)
			{
				topologyInformationPanel2.AutoSize = true;

				tableLayoutPanel1.Controls.Add(topologyInformationPanel2, 0, 0);
				tableLayoutPanel1.SetColumnSpan(topologyInformationPanel2, 2);
			}
		}

		private void ReleaseExternalComponents()
		{
			string ownerId = GetPropertyValue("UI_OWNER_ID_NAME_PROPERTY") as string;
			if (string.IsNullOrEmpty(ownerId))
			{
				ownerId = "System";
			}
			
			if (topologyInformationPanel != null)
				ReleaseReferencedPanel(ownerId, topologyInformationPanel);

			if (topologyInformationPanel2 != null)
				ReleaseReferencedPanel(ownerId, topologyInformationPanel2);
		}

		private void editTopologyButton_Click(object sender, EventArgs eventArgs)
		{
			presenter.ExecuteFunctionId("EditTopologyDialog");
		}

		private void dataVisualizationButton_Click(object sender, EventArgs eventArgs)
		{
			// Sends the opposite of the current state as the start flag, then flips the state to
			// match: from off, it asks to start the service and the LED turns on. The request is
			// asynchronous, so the state changes without waiting for a reply.
			presenter.ExecuteService("DataVisualizationService", !LocateDeviceBtnState);
			LocateDeviceBtnState = !LocateDeviceBtnState;
			SetLocateDeviceToggleButtonStates();
		}

		public void SetDeviceBitmap(string filename)
		{
			// The image is loaded on the calling thread, and only the assignment is posted to the
			// UI thread. A missing file gives null, which clears the picture.
			Image bitmap = ImageFromFile(filename);
			if(deviceBitmap.InvokeRequired)
			{
				deviceBitmap.BeginInvoke(new MethodInvoker(() => deviceBitmap.Image = bitmap));
				return;
			}
			deviceBitmap.Image = bitmap;
		}
		
		public void SetDeviceBitmap2(string filename)
		{
			Image bitmap = ImageFromFile(filename);
			if(deviceBitmap2.InvokeRequired)
			{
				deviceBitmap2.BeginInvoke(new MethodInvoker(() => deviceBitmap2.Image = bitmap));
				return;
			}
			deviceBitmap2.Image = bitmap;
		}

		public void SetLabelText(string text)
		{
			if (lblDTMRange.InvokeRequired)
			{
				lblDTMRange.BeginInvoke(new MethodInvoker(() => lblDTMRange.Text = text));
				return;
			}
			lblDTMRange.Text = text;
		}

		private void SetLocateDeviceToggleButtonStates()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(SetLocateDeviceToggleButtonStates));
				return;
			}

			// Only push-button (cyclic) mode shows the state; otherwise the image, colour and
			// tooltip stay as they are.
			if (dataVisualizationButton.PushButton)
			{
				if (LocateDeviceBtnState)
				{
					dataVisualizationButton.Image = Resources.LED_ON;
					dataVisualizationButton.ForeColor = SystemColors.ButtonHighlight;
					locateDeviceToolTip.SetToolTip(dataVisualizationButton, Resources.LOCATING_DEVICE_TEXT);
				}
				else
				{
					dataVisualizationButton.Image = Resources.LED_OFF;
					dataVisualizationButton.ForeColor = SystemColors.ControlText;
					locateDeviceToolTip.SetToolTip(dataVisualizationButton, String.Empty);
				}
			}
		}

		/// <summary>
		/// Called by the presenter on DataVisualizationService info events. The refresh marshals
		/// itself onto the UI thread.
		/// </summary>
		public void SetLocateDeviceButtonState(bool locateDeviceButtonState)
		{
			LocateDeviceBtnState = locateDeviceButtonState;
			SetLocateDeviceToggleButtonStates();
		}

		private Image ImageFromFile(string filename)
		{
			Image img = null;
			// Image.FromFile keeps the file open for as long as the image lives.
			if (File.Exists(filename))
				img = Image.FromFile(filename);
			return img;
		}

		private void roundedPanel_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the help icon in the corner when the panel is resized.
			UpdateHelpControlLocation();
		}
		#endregion

		#region Dispose/InitializeComponent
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyDevicePanel));
      this.deviceBitmap = new System.Windows.Forms.PictureBox();
      this.dataVisualizationButton = new GUILibrary.Controls.Syncfusion.PSButton();
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.editTopologyButton = new GUILibrary.Controls.Syncfusion.PSButton();
      this.roundedPanel = new GUILibrary.Controls.WindowsForms.PanelEx();
      this.lblDTMRange = new System.Windows.Forms.Label();
      this.deviceBitmap2 = new System.Windows.Forms.PictureBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.deviceBitmap)).BeginInit();
      this.roundedPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.deviceBitmap2)).BeginInit();
      this.SuspendLayout();
      // 
      // deviceBitmap
      // 
      this.deviceBitmap.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.deviceBitmap, "deviceBitmap");
      this.deviceBitmap.Name = "deviceBitmap";
      this.deviceBitmap.TabStop = false;
      // 
      // dataVisualizationButton
      // 
      this.dataVisualizationButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
      resources.ApplyResources(this.dataVisualizationButton, "dataVisualizationButton");
      this.dataVisualizationButton.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.dataVisualizationButton.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.ASYNCHRONOUSSERVICE;
      this.dataVisualizationButton.EVTClick.SynchronousServiceId = "";
      this.dataVisualizationButton.Image = global::HMIDeviceLibrary.Properties.Resources.LED_OFF;
      this.dataVisualizationButton.Name = "dataVisualizationButton";
      this.dataVisualizationButton.PSBitmap.AttributeName = "";
      this.dataVisualizationButton.PSBitmap.AttributeType = "";
      this.dataVisualizationButton.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.dataVisualizationButton.PSEnabled.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#E" +
    "nvironment|CFG#States|CFG#ApplicativeStates|PRM#DataVisualization|ATB#enabled";
      this.dataVisualizationButton.PSEnabled.AttributeType = "";
      this.dataVisualizationButton.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.dataVisualizationButton.PSLabel.AttributeName = "";
      this.dataVisualizationButton.PSLabel.AttributeType = "";
      this.dataVisualizationButton.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.dataVisualizationButton.PSToolTip.AttributeName = "";
      this.dataVisualizationButton.PSToolTip.AttributeType = "";
      this.dataVisualizationButton.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.dataVisualizationButton.PSVisible.AttributeName = "{domainId}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#" +
    "Environment|CFG#States|CFG#ApplicativeStates|PRM#DataVisualization|ATB#hidden";
      this.dataVisualizationButton.PSVisible.AttributeType = "";
      this.dataVisualizationButton.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DISPLAY;
      this.dataVisualizationButton.UseVisualStyleBackColor = true;
      this.dataVisualizationButton.Click += new System.EventHandler(this.dataVisualizationButton_Click);
      // 
      // tableLayoutPanel
      // 
      resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      // 
      // editTopologyButton
      // 
      this.editTopologyButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
      resources.ApplyResources(this.editTopologyButton, "editTopologyButton");
      this.editTopologyButton.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.editTopologyButton.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.ASYNCHRONOUSSERVICE;
      this.editTopologyButton.EVTClick.SynchronousServiceId = "";
      this.editTopologyButton.Image = global::HMIDeviceLibrary.Properties.Resources.Modify_topology;
      this.editTopologyButton.Name = "editTopologyButton";
      this.editTopologyButton.PSBitmap.AttributeName = "";
      this.editTopologyButton.PSBitmap.AttributeType = "";
      this.editTopologyButton.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.editTopologyButton.PSEnabled.AttributeName = "{domainId}#FunctionModule#FunctionModule.CD.ParameterModel|MDL#SystemFunctions|" +
    "CFG#EditTopologyDialog|PRM#Status|ATB#enabled";
      this.editTopologyButton.PSEnabled.AttributeType = "";
      this.editTopologyButton.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.editTopologyButton.PSLabel.AttributeName = "";
      this.editTopologyButton.PSLabel.AttributeType = "";
      this.editTopologyButton.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.editTopologyButton.PSToolTip.AttributeName = "";
      this.editTopologyButton.PSToolTip.AttributeType = "";
      this.editTopologyButton.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.editTopologyButton.PSVisible.AttributeName = "{domainId}#FunctionModule#FunctionModule.CD.ParameterModel|MDL#SystemFunctions|" +
    "CFG#EditTopologyDialog|PRM#Status|ATB#hidden";
      this.editTopologyButton.PSVisible.AttributeType = "";
      this.editTopologyButton.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DISPLAY;
      this.editTopologyButton.UseVisualStyleBackColor = true;
      this.editTopologyButton.Click += new System.EventHandler(this.editTopologyButton_Click);
      // 
      // roundedPanel
      // 
      resources.ApplyResources(this.roundedPanel, "roundedPanel");
      this.roundedPanel.BackColor = System.Drawing.Color.White;
      this.roundedPanel.BorderColor = System.Drawing.Color.White;
      this.roundedPanel.BorderWidth = 3;
      this.roundedPanel.Controls.Add(this.lblDTMRange);
      this.roundedPanel.Controls.Add(this.editTopologyButton);
      this.roundedPanel.Controls.Add(this.deviceBitmap2);
      this.roundedPanel.Controls.Add(this.deviceBitmap);
      this.roundedPanel.Controls.Add(this.dataVisualizationButton);
      this.roundedPanel.Controls.Add(this.tableLayoutPanel1);
      this.roundedPanel.Controls.Add(this.tableLayoutPanel);
      this.roundedPanel.GradientEndColor = System.Drawing.Color.White;
      this.roundedPanel.GradientStartColor = System.Drawing.Color.White;
      this.roundedPanel.Image = null;
      this.roundedPanel.ImageLocation = new System.Drawing.Point(4, 4);
      this.roundedPanel.Name = "roundedPanel";
      this.roundedPanel.SizeChanged += new System.EventHandler(this.roundedPanel_SizeChanged);
      // 
      // lblDTMRange
      // 
      resources.ApplyResources(this.lblDTMRange, "lblDTMRange");
      this.lblDTMRange.ForeColor = System.Drawing.Color.DimGray;
      this.lblDTMRange.Name = "lblDTMRange";
      // 
      // deviceBitmap2
      // 
      this.deviceBitmap2.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.deviceBitmap2, "deviceBitmap2");
      this.deviceBitmap2.Name = "deviceBitmap2";
      this.deviceBitmap2.TabStop = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // MyDevicePanel
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.roundedPanel);
      resources.ApplyResources(this, "$this");
      this.MinimumSize = new System.Drawing.Size(105, 40);
      this.Name = "MyDevicePanel";
      this.PSBackColor.AttributeName = "";
      this.PSBackColor.AttributeType = "";
      this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.PSVisible.AttributeName = "";
      this.PSVisible.AttributeType = "";
      this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      this.PSWidgetIdentifer.AttributeName = "";
      this.PSWidgetIdentifer.AttributeType = "";
      this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET;
      ((System.ComponentModel.ISupportInitialize)(this.deviceBitmap)).EndInit();
      this.roundedPanel.ResumeLayout(false);
      this.roundedPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.deviceBitmap2)).EndInit();
      this.ResumeLayout(false);
			  
		}
		
		private System.ComponentModel.IContainer components;
		private GUILibrary.Controls.Syncfusion.PSButton editTopologyButton;
		private System.Windows.Forms.PictureBox deviceBitmap;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private GUILibrary.Controls.Syncfusion.PSButton dataVisualizationButton;
		protected PanelEx roundedPanel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblDTMRange;
		private System.Windows.Forms.PictureBox deviceBitmap2;
		#endregion
	}
}
