/*
 * Builds a panel filled by one gauge scaled 0 to 300, reading 100.
 */
using GUILibraryInterfaces.BaseClassContainer;
using GUILibrary.Controls.Monitoring;

namespace GeneratedPanels
{
    public class AngularGauge : PanelContainer
    {
        private PSAngularGauge myAngularGauge;

        public AngularGauge()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Layout stays suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.myAngularGauge = new PSAngularGauge();
            this.SuspendLayout();
            // myAngularGauge
            this.myAngularGauge.BaseArcColor = System.Drawing.Color.White;
            this.myAngularGauge.BaseArcRadius = 62;
            this.myAngularGauge.BaseArcStart = 142;
            this.myAngularGauge.BaseArcSweep = 256;
            this.myAngularGauge.BaseArcWidth = 0;
            this.myAngularGauge.CaptionColor = System.Drawing.Color.Red;
            this.myAngularGauge.CaptionColorsArray = new System.Drawing.Color[] {
        System.Drawing.Color.Red,
        System.Drawing.Color.White};
            this.myAngularGauge.CaptionFont = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold);
            this.myAngularGauge.CaptionFontArray = new System.Drawing.Font[] {
        new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold),
        new System.Drawing.Font("Arial", 9F)};
            this.myAngularGauge.CaptionIndex = 0;
            this.myAngularGauge.CaptionPositionsArray = new System.Drawing.Point[] {
        new System.Drawing.Point(80, 120),
        new System.Drawing.Point(90, 60)};
            this.myAngularGauge.CaptionText = "100";
            this.myAngularGauge.CaptionTextsArray = new string[] {
        "100",
        "Caption2"};
            this.myAngularGauge.Center = new System.Drawing.Point(130, 85);
            this.myAngularGauge.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.myAngularGauge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myAngularGauge.Location = new System.Drawing.Point(0, 0);
            this.myAngularGauge.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.myAngularGauge.MaxValue = 300D;
            this.myAngularGauge.MinValue = 0D;
            this.myAngularGauge.Name = "myAngularGauge";
            this.myAngularGauge.NeedleColor1 = System.Drawing.Color.Red;
            this.myAngularGauge.NeedleColor2 = System.Drawing.Color.Gainsboro;
            this.myAngularGauge.NeedleRadius = 77;
            this.myAngularGauge.NeedleWidth = 2;
            this.myAngularGauge.OuterArcFillColor = System.Drawing.Color.Gainsboro;
            this.myAngularGauge.OuterArcRadius = 82;
            this.myAngularGauge.OuterArcVisible = true;
            this.myAngularGauge.OuterArcWidth = 2;
            this.myAngularGauge.PropertyObjectType = null;
            this.myAngularGauge.PSMaxValue.AttributeName = null;
            this.myAngularGauge.PSMaxValue.AttributeType = null;
            this.myAngularGauge.PSMaxValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.myAngularGauge.PSMinValue.AttributeName = null;
            this.myAngularGauge.PSMinValue.AttributeType = null;
            this.myAngularGauge.PSMinValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.myAngularGauge.PSUnitCaption.AttributeName = null;
            this.myAngularGauge.PSUnitCaption.AttributeType = null;
            this.myAngularGauge.PSUnitCaption.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.myAngularGauge.PSValue.AttributeName = null;
            this.myAngularGauge.PSValue.AttributeType = null;
            this.myAngularGauge.PSValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.myAngularGauge.RangeColor = System.Drawing.Color.ForestGreen;
            this.myAngularGauge.RangeEnabled = true;
            this.myAngularGauge.RangeEndValue = 300D;
            this.myAngularGauge.RangeIndex = 0;
            this.myAngularGauge.RangeInnerRadius = 40;
            this.myAngularGauge.RangeInnerRadiusArray = new int[] {
        40,
        46,
        46};
            this.myAngularGauge.RangeOuterRadius = 46;
            this.myAngularGauge.RangeOuterRadiusArray = new int[] {
        46,
        50,
        50};
            this.myAngularGauge.RangesColorsArray = new System.Drawing.Color[] {
        System.Drawing.Color.ForestGreen,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control};
            this.myAngularGauge.RangesEnabledArray = new bool[] {
        true,
        false,
        false};
            this.myAngularGauge.RangesEndValuesArray = new double[] {
        300D,
        0D,
        0D};
            this.myAngularGauge.RangesStartValuesArray = new double[] {
        0D,
        0D,
        0D};
            this.myAngularGauge.RangeStartValue = 0D;
            this.myAngularGauge.ScaleLinesInterColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.myAngularGauge.ScaleLinesInterInnerRadius = 70;
            this.myAngularGauge.ScaleLinesInterOuterRadius = 77;
            this.myAngularGauge.ScaleLinesInterWidth = 2;
            this.myAngularGauge.ScaleLinesMajorColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.myAngularGauge.ScaleLinesMajorInnerRadius = 68;
            this.myAngularGauge.ScaleLinesMajorOuterRadius = 77;
            this.myAngularGauge.ScaleLinesMajorWidth = 3;
            this.myAngularGauge.ScaleLinesMinorColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.myAngularGauge.ScaleLinesMinorInnerRadius = 73;
            this.myAngularGauge.ScaleLinesMinorNumberOf = 9;
            this.myAngularGauge.ScaleLinesMinorOuterRadius = 77;
            this.myAngularGauge.ScaleLinesMinorWidth = 1;
            this.myAngularGauge.ScaleNumbersColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.myAngularGauge.ScaleNumbersFormat = "F0";
            this.myAngularGauge.ScaleNumbersRadius = 53;
            this.myAngularGauge.ScaleNumbersRotation = 1;
            this.myAngularGauge.ScaleNumbersStartScaleLine = 0;
            this.myAngularGauge.ScaleNumbersStepScaleLines = 1;
            this.myAngularGauge.Size = new System.Drawing.Size(303, 201);
            this.myAngularGauge.TabIndex = 0;
            this.myAngularGauge.Text = "psAngularGauge1";
            this.myAngularGauge.Value = 100D;
            // AngularGauge
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.Controls.Add(this.myAngularGauge);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "AngularGauge";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = null;
            this.PSWidgetIdentifer.AttributeType = null;
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(303, 201);
            this.ResumeLayout(false);

        }
    }
}
