/*
 * Holds groups of parameter codes and a base panel whose layout setup runs only once until the
 * panel is torn down. BuildLayout binds linked parameter names and event handlers on the first
 * call only. It refreshes the control list on every call, then runs the base build and turns on
 * tooltips once. The _layoutBuilt flag carries this state across calls, and DestroyLayout and
 * Unload clear it so that the next BuildLayout does the full setup again.
 */
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


namespace CommonSafetyPanel.Common
{
  public class CommonPanelData
  {
    /// <summary>
    /// Each instance builds its own copies of these code lists; being internal, they can be read
    /// and changed from anywhere in this assembly.
    /// </summary>
    internal IList<string> Ss1MandatoryParamList = new List<string> { "SC30", "SC31", "SC32", "SC33" };
    internal IList<string> Ss2MandatoryParamList = new List<string> { "SC40", "SC41", "SC43", "SC37" };
    internal List<string> SlSMandatoryFieldList = new List<string>() { "SC40", "SC41", "SC43", "SC48", "SC49", "SC50", "SC51", "SC46", "SC47" };
    internal IList<string> SmsMandatoryParamList = new List<string> { "SC57", "SC58", "SC59", "SC60" };
    internal List<string> GdlMandatoryParamList = new List<string>() { "SC12", "SC14", "SC15", "SC16", "SC17" };
    internal List<string> SbcMandatoryParamList = new List<string>() { "SC64" };

    public CommonPanelData()
    {

    }
  }



  public class CommonBaseSafetyPanel : SketchViewCommonPanel
  {
    /// <summary>
    /// Set only at the end of the first full BuildLayout and cleared by DestroyLayout or Unload.
    /// </summary>
    private bool _layoutBuilt = false;
    private IContainer components;

    public CommonBaseSafetyPanel()
    {
      InitializeComponent();
    }

    #region Virtual Method Overrides
    /// <summary>
    /// Sets the control value.
    /// </summary>
    /// <param name="controlInfo">Information about the control.</param>
    public override void SetControlValue(SketchviewControlInfo controlInfo)
    {
      base.SetControlValue(controlInfo);
    }

    /// <summary>
    /// Function to Build OpenPanel UI Controls after network load.
    /// </summary>
    public override void BuildLayout(string context)
    {
      // Binding is skipped on rebuilds, so it happens once per build/teardown cycle.
      if (!_layoutBuilt)
      {
        BindLinkedParameterNames(this.Controls);

        BindEventHanders(this.Controls);
      }

      // Runs on every call, after binding on the first call and before the base build.
      PopulateSketchViewControlsList(this.Controls);

      if (!_layoutBuilt)
      {
        // The flag is set only after the base build, so a rebuild never repeats it.
        base.BuildLayout(context);

        isTooltipNeeded = true;
        _layoutBuilt = true;
      }
    }

    public override void DestroyLayout()
    {
      // Clearing the flag before teardown makes the next BuildLayout bind and build again.
      _layoutBuilt = false;
      base.DestroyLayout();
    }
    public override void Unload()
    {
      _layoutBuilt = false;
      base.Unload();
    }

  
    #endregion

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

    /// <summary>
    /// Leaves the panel disabled and scrollable at 1260×815.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();
      // 
      // CommonBaseSafetyPanel
      // 
      AutoScaleMode = AutoScaleMode.Inherit;
      AutoScroll = true;
      Enabled = false;
      Name = "CommonBaseSafetyPanel";
      PSBackColor.AttributeName = "";
      PSBackColor.AttributeType = "";
      PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
      PSVisible.AttributeName = "";
      PSVisible.AttributeType = "";
      PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
      PSWidgetIdentifer.AttributeName = "";
      PSWidgetIdentifer.AttributeType = "";
      PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
      Size = new System.Drawing.Size(1260, 815);
      ResumeLayout(false);

    }
  }
}
