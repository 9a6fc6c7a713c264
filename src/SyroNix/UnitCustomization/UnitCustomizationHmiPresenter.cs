using System.Collections.Generic;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using CommonDtmShared.UnitCustomization;

namespace SyroNix.UnitCustomization {
  /// <summary>
  /// Presenter for the unit customization panel: it sends the changed units as one SetInfo request
  /// and passes the device's answer back to the panel.
  /// </summary>
  public class UnitCustomizationHmiPresenter : HMIPresenter {
    #region Fields

    /// <summary>
    ///   Panel corresponding to the Unit Customization
    /// </summary>
    private readonly UnitCustomizationMainPanel _hmiPanel;

    #endregion Fields

    #region CTOR

    /// <summary>
    ///   Initializes a new <see cref="UnitCustomizationHmiPresenter"/>
    ///   for the given unit customization panel
    /// </summary>
    /// <param name="unitCustomizationMainPanel">UnitCustomization panel where the callback will be called</param>
    public UnitCustomizationHmiPresenter(UnitCustomizationMainPanel unitCustomizationMainPanel)
      : base(unitCustomizationMainPanel.PanelId, unitCustomizationMainPanel) {
      _hmiPanel = unitCustomizationMainPanel;
    }

    #endregion CTOR

    #region Public Methods

    /// <summary>
    ///   Handles the response of the asynchronous request and notifies the panel.
    /// </summary>
    /// <param name="responseMessages">
    ///    <see cref="UiResponseMessage" />
    ///  </param>
    protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages) {
      // Only the first response is read; if it is missing or is not a SetInfoRsp, the panel is not
      // called back.
      if ((responseMessages != null) && (responseMessages.Length > 0) && (responseMessages[0] != null)) {
        SetInfoRsp setInforsp = responseMessages[0] as SetInfoRsp;
        if (setInforsp != null) {
          bool success = setInforsp.Success;
          _hmiPanel.ApplyUnitsCallback(success);
        }
      }
    }

    /// <summary>
    /// Applies the units.
    /// </summary>
    /// <param name="valtoUpdateList">The valto update list.</param>
    public void ApplyUnits(List<UnitCustomizationData> valtoUpdateList) {
      // A null list sends nothing. The changes go under the UpdateValueToModelString id as a
      // single request.
      if (valtoUpdateList != null)
        SendRequestAsync(new UiRequestMessage[] {new SetInfoRqst(_hmiPanel.PanelId) {InfoId = UnitCustomizationMainPanel.UpdateValueToModelString, Value = valtoUpdateList}});
    }

    #endregion Public Methods
  }
}
