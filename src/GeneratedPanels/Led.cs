/*
 * Builds a panel whose single lamp fills it, drawing a green gradient when on and red when off,
 * starting FALSE, with no attribute bindings active.
 */
namespace GeneratedPanels
{
    using GUILibrary.Controls.Monitoring;
    using GUILibraryInterfaces.BaseClassContainer;
    
    
    /// <summary>
    /// Panel holding one docked status lamp; no data attributes are bound until configured.
    /// </summary>
    public class Led : PanelContainer
    {
        
        /// <summary>
        /// Only child control, set in InitializeComponent.
        /// </summary>
        private PSLed psLed1;
        
        #region Constructors
        public Led()
        {
            // Creates and docks the lamp.
            InitializeComponent();
        }
        #endregion
        
        /// <summary>
        /// Dock Fill makes the lamp resize with the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.psLed1 = new GUILibrary.Controls.Monitoring.PSLed();
            this.SuspendLayout();
            // 
            // psLed1
            // 
            this.psLed1.Center = new System.Drawing.Point(130, 80);
            this.psLed1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.psLed1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.psLed1.InnerArcColor = System.Drawing.Color.White;
            this.psLed1.InnerArcRadius = 7F;
            this.psLed1.InnerArcWidth = ((short)(2));
            this.psLed1.LedCaption = "FALSE";
            this.psLed1.LedCaptionColor = System.Drawing.Color.DimGray;
            this.psLed1.LedCaptionGap = ((short)(8));
            this.psLed1.LedCaptionPosition = GUILibrary.Controls.Monitoring.LedCaptionPosition.BELOW;
            this.psLed1.LedOffModeGradientAngle = 45F;
            this.psLed1.LedOffModeGradientColor1 = System.Drawing.Color.White;
            this.psLed1.LedOffModeGradientColor2 = System.Drawing.Color.Red;
            this.psLed1.LedOnModeGradientAngle = 45F;
            this.psLed1.LedOnModeGradientColor1 = System.Drawing.Color.White;
            this.psLed1.LedOnModeGradientColor2 = System.Drawing.Color.Green;
            this.psLed1.Location = new System.Drawing.Point(0, 0);
            this.psLed1.LogicalValue = GUILibrary.Controls.Monitoring.LedLogicalValue.FALSE;
            this.psLed1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.psLed1.Name = "psLed1";
            this.psLed1.Opacity = ((byte)(100));
            this.psLed1.OuterArcColor = System.Drawing.Color.DarkGray;
            this.psLed1.OuterArcRadius = 10F;
            this.psLed1.OuterArcWidth = ((short)(1));
            this.psLed1.PropertyObjectType = null;
            this.psLed1.PSLogicalValue.AttributeName = null;
            this.psLed1.PSLogicalValue.AttributeType = null;
            this.psLed1.PSLogicalValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psLed1.Size = new System.Drawing.Size(303, 151);
            this.psLed1.TabIndex = 0;
            this.psLed1.Text = "psLed1";
            // 
            // Led
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.Controls.Add(this.psLed1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "Led";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = null;
            this.PSWidgetIdentifer.AttributeType = null;
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(303, 151);
            this.ResumeLayout(false);

        }
    }
    
}
