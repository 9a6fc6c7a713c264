using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CommonDtmPanels.UnitCustomization;

using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;

using CommonDtmShared.UnitCustomization;

namespace SyroNix.UnitCustomization
{
  /// <summary>
  /// Unit customization panel.
  /// This class provides the methods to build the content of the
  /// SUTP and SUCU unit selection dialog.
  /// </summary>

  public partial class UnitCustomizationMainPanel : PsDialogBoxOkApplyCancel
  {
    #region Constants

    public const string InitializeString = "Initialize";
    public const string UpdateValueToModelString = "UpdateUnitsToModel";

    #endregion Contants

    #region IHMIPanel Member

    #region EventHandler

    /// <summary>
    /// Only these names are compared and written by WirteToModel, though change tracking covers
    /// four names.
    /// </summary>
    readonly List<string> _paramsList = new List<string>() {"SUTP", "SUCU"}; // the combo boxes written to the model
    private Dictionary<string, string> _selectedValList = new Dictionary<string, string>();

    /// <summary>
    /// Initializes a new instance of the <see cref="UnitCustomizationMainPanel"/> class.
    /// </summary>
    public UnitCustomizationMainPanel()
    {
      InitializeComponent();
      //to hide the progress bar until startn the execution of command
      progressBar1.Visible = false;

      //Registre delgate
      ApplyUnitsCallbackDel = ApplyUnitsCallback;

      buttonApply.Enabled = _itemChanged;
    }

    /// <summary>
    /// Builds the content of the page
    /// </summary>
    /// <param name="context">The context.</param>
    public override void BuildLayout(string context)
    {
      base.BuildLayout(context);

      //get intial values as list
      _iniitalValues = _hmiPresenter.GetInfo(InitializeString) as List<UnitCustomizationData>;

      //load list to combo box and set selected value
      if ((_iniitalValues != null) && (_iniitalValues.Count > 0))
      {
        foreach (UnitCustomizationData param in _iniitalValues)
        {
          // The ControlCollection string indexer ignores case, so "Cmbbox" finds the designer's
          // "cmbbox..." controls. Each UiControl needs a matching combo box and "lblDefault"
          // label.
          InitializeComboBoxControl((ComboBox) Controls["Cmbbox" + param.UiControl], (List<string>) param.UiValue, param.SelectedValue);
          Controls["Cmbbox" + param.UiControl].Enabled = !param.ReadOnly;

          //allocating default value to UI
          Controls["lblDefault" + param.UiControl].Text = param.DefaultValue;

          // Dictionary.Add throws on a duplicate UiControl. This baseline is what later selections
          // are compared against.
          _selectedValList.Add(param.UiControl, param.SelectedValue);

          ((ComboBox) Controls["Cmbbox" + param.UiControl]).SelectionChangeCommitted += cmbbox_SelectionChangeCommitted;
        }
      }
    }

    /// <summary>
    /// Creates HMI Presenter for this Panel
    /// Overloaded(as paneltype and instance id will be same of number es available)
    /// Should be called first before adding this panel
    /// </summary>
    /// <param name="id">The id.</param>
    /// <returns></returns>
    public override HMIPresenter CreateHMIPresenter(string id)
    {
      panelId = id;
      _hmiPresenter = new UnitCustomizationHmiPresenter(this);
      return _hmiPresenter;
    }

    /// <summary>
    /// Gets the HMI presenter attached to this panel with the id given
    /// </summary>
    /// <param name="id">Id to identiy the HMIPresenter</param>
    /// <returns></returns>
    public override HMIPresenter GetHMIPresenter(string id)
    {
      return _hmiPresenter;
    }
    #endregion EventHanler

    #endregion IHMIPanel Member

    /// <summary>
    /// Nothing changed means no request, so the dialog closes at once. Otherwise closing is left to
    /// the flag and the callback.
    /// </summary>
    protected override bool ValidateDialog()
    {
      //Popup is to closed after "SetInfo"
      if (!WirteToModel())
        IsCloseDialogBox = true;

      return true;
    }

    protected override void CloseDialogBox()
    {
      if (IsCloseDialogBox)
        base.CloseDialogBox();
    }

    ///<Summary>Method OnButton click</Summary>
    protected override void OnButtonClicked(object sender, EventArgs e)
    {
      Button btn = sender as Button;
      if (btn != null)
        switch (btn.Name)
        {
          // Apply clears the change flags first. WirteToModel compares against _selectedValList,
          // not these flags, so this order does not change what is sent.
          case "buttonApply":
            _itemChanged = false;
            Changed[0] = Changed[1] = Changed[2] = Changed[3] = false;
            buttonApply.Enabled = _itemChanged;
            break;
        }

      base.OnButtonClicked(sender, e);
    }

    #region Private Methods
    /// <summary>
    /// The answer may arrive on a worker thread, so it is re-posted to the UI thread before any
    /// control is touched.
    /// </summary>
    public void ApplyUnitsCallback(bool result)
    {
      //To support the thread not to get fail
      if (InvokeRequired)
      {
        BeginInvoke(ApplyUnitsCallbackDel, new object[] {result});
        return;
      }

      // This undoes WirteToModel's locked state whether the write succeeded or not. The result is
      // not used here.
      EnableChildren(true);
      Cursor = Cursors.Default;
      progressBar1.Hide();

      if (IsCloseDialogBox)
        CloseDialogBox();
    }

    /// <summary>
    /// The return value is ignored. With no changes, Apply sends nothing and locks nothing.
    /// </summary>
    protected override void ApplyDialog()
    {
      WirteToModel();
    }

    /// <summary>
    /// This method is used to enable or disable the controls
    /// </summary>
    /// <param name="bEnable"></param>
    private void EnableChildren(bool bEnable)
    {
      foreach (var child in Controls)
        ((Control) child).Enabled = bEnable;
    }

    /// <summary>
    /// set initial value to a combo box
    /// </summary>
    /// <param name="cbx">Control name</param>
    /// <param name="items">List of data</param>
    /// <param name="selectedValue">selected data (pre-defined)</param>
    private void InitializeComboBoxControl(ComboBox cbx, List<string> items, string selectedValue)
    {
      // A null combo box, or a null or empty item list, leaves the combo box untouched.
      if ((cbx != null) && (items != null) && (items.Count > 0))
      {
        cbx.Items.Clear();
        cbx.Items.AddRange(items.ToArray());
        // An exception from setting the selection is swallowed, so one value does not stop the
        // layout of the others.
        try
        {
          cbx.SelectedItem = selectedValue;
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Each choice is compared with the last value written, not the one first loaded. Choosing a
    /// unit and then choosing the old one again clears its flag.
    /// </summary>
    private void cmbbox_SelectionChangeCommitted(object sender, EventArgs e)
    {
      string initial = null;
      var cbx = sender as ComboBox;

      if ((cbx != null) && (_iniitalValues != null) && _iniitalValues.Count > 0)
        switch (cbx.Name)
        {
          case "cmbboxSUPR":
            _selectedValList.TryGetValue("SUPR", out initial);
            // The casts make != compare the text, not the object references.
            Changed[0] = ((string) cbx.SelectedItem != initial);
            break;
          case "cmbboxSUFR":
            _selectedValList.TryGetValue("SUFR", out initial);
            Changed[1] = ((string) cbx.SelectedItem != initial);
            break;
          case "cmbboxSUTP":
            _selectedValList.TryGetValue("SUTP", out initial);
            Changed[2] = ((string) cbx.SelectedItem != initial);
            break;
          case "cmbboxSUCU":
            _selectedValList.TryGetValue("SUCU", out initial);
            Changed[3] = ((string) cbx.SelectedItem != initial);
            break;
        }
      _itemChanged = Changed[0] || Changed[1] || Changed[2] || Changed[3];
      buttonApply.Enabled = _itemChanged;
    }

    /// <summary>
    /// Fixed slots: 0 SUPR, 1 SUFR, 2 SUTP, 3 SUCU.
    /// </summary>
    private bool[] Changed = new bool[4];

    /// <summary>
    /// Write the unit values to the model through the presenter
    /// Only the changed value is written
    /// </summary>
    private bool WirteToModel()
    {
      _valToUpdate = new List<UnitCustomizationData>();
      foreach (string param in _paramsList)
      {
        // _selectedValList[param] throws if BuildLayout did not supply this name.
        if ((string) ((ComboBox) Controls["cmbbox" + param]).SelectedItem != _selectedValList[param])
        {
          var data = new UnitCustomizationData
                       {
                         UiControl = param,
                         SelectedValue = (string) ((ComboBox) Controls["cmbbox" + param]).SelectedItem,
                       };
          _valToUpdate.Add(data);
          // The baseline moves as soon as the request is built, not when the device confirms it.
          _selectedValList[param] = (string) ((ComboBox) Controls["cmbbox" + param]).SelectedItem;
        }
      }

      if (_valToUpdate.Count > 0)
      {
        //Display the processing bar
        progressBar1.Show();
        progressBar1.Style = ProgressBarStyle.Marquee;
        // The controls stay disabled until ApplyUnitsCallback enables them again.
        EnableChildren(false);
        Cursor = Cursors.WaitCursor;

        //Update the changed values to model
        _hmiPresenter.ApplyUnits(_valToUpdate);

        //return true if there is atleast on valid value to modify
        return true;
      }
      return false;
    }

    private bool _itemChanged;
    private UnitCustomizationHmiPresenter _hmiPresenter;
    private delegate void ApplyUnitsCallbackDelegate(bool result);
    private List<UnitCustomizationData> _valToUpdate;
    private List<UnitCustomizationData> _iniitalValues;
    private ApplyUnitsCallbackDelegate ApplyUnitsCallbackDel;
    #endregion Private Methods

  }
}
