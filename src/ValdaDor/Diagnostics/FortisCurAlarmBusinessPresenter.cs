namespace ValdaDor.Diagnostics
{
    using System.Collections.Generic;
    using DD.FM.Architecture;
    using GUIDeviceLibrary.SketchView;
    using GUIManager.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;
    using UIMessagesLibrary.UISpecificMessages;
    using KernelInterfaces.Techno;

    /// <summary>
    /// Fortis specific current alarm presenter
    /// </summary>
    public class FortisCurAlarmBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Parameter manager
        /// </summary>
        private ParametersManagerBrick _devicePm;

        #region Constants

        /// <summary>
        /// Model identification
        /// </summary>
        private const string MODEL_ID = "DeviceParameters";

        /// <summary>
        /// Configuration
        /// </summary>
        private const string RAM = "RAM";

        /// <summary>
        /// Device module element ID
        /// </summary>
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        
        /// <summary>
        /// Device volatile memory configuration
        /// </summary>
        private IConfiguration ramConfiguration;

        /// <summary>
        /// Value Property
        /// </summary>
        private const string VALUE = "Value";
        #endregion
        
        /// <summary>
        /// Current alarm group bits
        /// </summary>
        private bool[] currentAgsBits;
        
        /// <summary>
        /// AGS parameter id
        /// </summary>
        private const string AGS = "AGS";

        /// <summary>
        /// Get info value
        /// </summary>
        private const string GetAlarmGroupInformation = "GetAlarmGroupInformation";

        /// <summary>
        /// Get info value
        /// </summary>
        private const string ShowAlarmGroupSettingsDialog = "ShowAlarmGroupSettingsDialog";

        /// <summary>
        /// Alarm grid panel id
        /// </summary>
        private const string ALARM_GRIDPANEL = "AlarmPanel";

        /// <summary>
        /// GUI manager
        /// </summary>
        private GUIManagerBrick guiManager;

        /// <summary>
        /// Business Presentor
        /// </summary>
        private CurrentAlarmGridBusinessPresenter gridBusinessPresenter;

        /// <summary>
        /// AGS attribute
        /// </summary>
        private IAttribute agsAttribute;

        /// <summary>
        /// Initialization
        /// </summary>
        /// <param name="id">Identification of the panel</param>
        /// <returns>True in case of success</returns>
        public override bool InitializePresenter(string id)
        {
            this.panelId = id;
            // Takes the first GUI manager; an empty element list throws here.
            this.guiManager = this.kernel.ElementsProvider.GetElements<GUIManagerBrick>()[0];

            var fOk = true;
            // The parameter manager is looked up under the kernel domain id followed by the device
            // module id; the presenter cannot read alarm groups without it.
            var devicePm = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(this.kernel.DomainId + DeviceModuleElementId);
            if (devicePm != null)
            {
                this._devicePm = devicePm;
                // The RAM configuration is resolved once here; later reads use it and never reload
                // it.
                this.LoadConfiguration();
            }
            else
            {
                fOk = false;
            }

            // The non-short-circuit AND runs base initialization even when the manager is missing,
            // and the result is true only if both succeeded.
            return fOk & base.InitializePresenter(id);
        }

        /// <summary>
        /// Releases the presenter.
        /// </summary>
        /// <returns>True in case of success</returns>
        public override bool ReleasePresenter()
        {
            if (this.agsAttribute != null)
            {
                // Unsubscribes so the released presenter receives no further alarm-group events.
                this.agsAttribute.ValueChanged -= this.AttributeOnValueChanged;
            }

            return base.ReleasePresenter();
        }
      
        /// <summary>
        /// Real Handling of the UI Request.
        /// </summary>
        /// <param name="request">UI message to manage</param>
        /// <returns>UI Message result</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // The request is cast before the type test below; a request of any other type gets a
            // response without InfoId.
            GetInfoRqst getInfoRequest = request as GetInfoRqst;
            GetInfoRsp response = new GetInfoRsp(this.panelId) { InfoId = getInfoRequest != null ? getInfoRequest.InfoId : null };
            if (request is GetInfoRqst)
            {
                if (request is GetInfoRqst)
                {
                    GetInfoRqst msgGetInfoRequest = request as GetInfoRqst;
                    if (msgGetInfoRequest.InfoId != null)
                    {
                        // Unknown info ids leave Value unset, and the response still carries the
                        // requested InfoId.
                        if (msgGetInfoRequest.InfoId == GetAlarmGroupInformation)
                        {
                            response.Value = this.GetAgsBits();
                        }
                        else if (msgGetInfoRequest.InfoId == ShowAlarmGroupSettingsDialog)
                        {
                            response.Value = this.ShowAlarmSettingDialog();
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Read The configurations
        /// </summary>
        private void LoadConfiguration()
        {
            if (this._devicePm != null)
            {
                IModel model = this._devicePm.GetModel(MODEL_ID);
                if (model != null)
                {
                    this.ramConfiguration = model.GetConfiguration(RAM);
                }
            }
        }

        /// <summary>
        /// Read the value of a parameter in volatile memory
        /// </summary>
        /// <param name="paramId">Identification of the parameter</param>
        /// <returns>Attribute holding the value</returns>
        private IAttribute ReadParameterValueAttribute(string paramId)
        {
            if (string.IsNullOrEmpty(paramId))
            {
                return null;
            }

            if (this.ramConfiguration != null)
            {
                IParameter para = this.ramConfiguration.GetParameter(paramId);
                if (para != null)
                {
                    // Each call moves the single ValueChanged handler to the newly read attribute;
                    // ReleasePresenter removes it from the last attribute kept here.
                    if (this.agsAttribute != null)
                    {
                        this.agsAttribute.ValueChanged -= this.AttributeOnValueChanged;
                    }

                    this.agsAttribute = para.GetAttribute(VALUE);
                    if (this.agsAttribute != null)
                    {
                        this.agsAttribute.ValueChanged += this.AttributeOnValueChanged;
                    }
                }
            }

            // Returns the attribute from an earlier call when the configuration or parameter is
            // not found this time, so a failed lookup can still yield a stale attribute.
            return this.agsAttribute;
        }

        /// <summary>
        /// Notifies the alarm group change
        /// </summary>
        /// <param name="sender">Who called me</param>
        /// <param name="attribute">The attribute if changed value</param>
        private void AttributeOnValueChanged(object sender, IAttribute attribute)
        {
            // Runs on every change of the alarm-group status word; the word is parsed from its
            // text form, so a value above 65535 or non-numeric text throws here rather than being
            // clamped.
            ushort tempAgsBits = System.Convert.ToUInt16(attribute.AsString());
            Dictionary<string, bool> bitsInfo = null;
            bitsInfo = new Dictionary<string, bool>();
            bitsInfo.Add("NoAlarm", false);
            bitsInfo.Add("Group1", false);
            bitsInfo.Add("Group2", false);
            bitsInfo.Add("Group3", false);
            bitsInfo.Add("Group4", false);
            bitsInfo.Add("Group5", false);
            bitsInfo.Add("NoGroup", false);
            // A zero word means no group is active: only NoAlarm is set and every group flag stays
            // false. Example: 0x0005 gives Group1 and Group3; 0x8000 gives NoGroup only.
            if (tempAgsBits != 0)
            {
                bitsInfo["Group1"] = ((tempAgsBits & 1) == 1) ? true : false;
                bitsInfo["Group2"] = (((tempAgsBits >> 1) & 1) == 1) ? true : false;
                bitsInfo["Group3"] = (((tempAgsBits >> 2) & 1) == 1) ? true : false;
                bitsInfo["Group4"] = (((tempAgsBits >> 3) & 1) == 1) ? true : false;
                bitsInfo["Group5"] = (((tempAgsBits >> 4) & 1) == 1) ? true : false;
                // Bit 15 is the only bit tested above bit 4; bits 5 to 14 are not reported in any
                // key.
                bitsInfo["NoGroup"] = (((tempAgsBits >> 15) & 1) == 1) ? true : false;
            }
            else
            {
                bitsInfo["NoAlarm"] = true;
            }

            // The same seven keys as GetAgsBits are sent, so screens reading the event and the
            // request see one shape.
            base.NotifyHMIEventOccured(new UiEventMessage[] { new HMIEventMessage(this.panelId, "AlarmGroupInfoChange", bitsInfo) });
        }

        /// <summary>
        /// Get Ags Bits values
        /// </summary>
        /// <returns>State of each alarm group</returns>
        private Dictionary<string, bool> GetAgsBits()
        {
            // Reading the word also subscribes to its changes, once per presenter.
            IAttribute agsValue = this.ReadParameterValueAttribute(AGS);
            Dictionary<string, bool> bitsInfo = null;
            // Null is returned when the word cannot be found; callers then receive a null Value in
            // the response.
            if (agsValue != null)
            {
                bitsInfo = new Dictionary<string, bool>();
                // Example: text "17" gives 0x0011, so Group1 and Group5 are true and all others
                // false.
                ushort tempAgsBits = System.Convert.ToUInt16(agsValue.AsString());

                bitsInfo.Add("NoAlarm", false);
                bitsInfo.Add("Group1", false);
                bitsInfo.Add("Group2", false);
                bitsInfo.Add("Group3", false);
                bitsInfo.Add("Group4", false);
                bitsInfo.Add("Group5", false);
                bitsInfo.Add("NoGroup", false);
                if (tempAgsBits != 0)
                {
                    bitsInfo["Group1"] = ((tempAgsBits & 1) == 1) ? true : false;
                    bitsInfo["Group2"] = (((tempAgsBits >> 1) & 1) == 1) ? true : false;
                    bitsInfo["Group3"] = (((tempAgsBits >> 2) & 1) == 1) ? true : false;
                    bitsInfo["Group4"] = (((tempAgsBits >> 3) & 1) == 1) ? true : false;
                    bitsInfo["Group5"] = (((tempAgsBits >> 4) & 1) == 1) ? true : false;
                    bitsInfo["NoGroup"] = (((tempAgsBits >> 15) & 1) == 1) ? true : false;
                }
                else
                {
                    bitsInfo["NoAlarm"] = true;
                }
            }

            return bitsInfo;
        }

        /// <summary>
        /// Method used to show alarm group configuration popup
        /// </summary>
        /// <returns>True ok</returns>
        private bool ShowAlarmSettingDialog()
        {
            // Uses the first functions manager and always reports true, whether or not the dialog
            // opened.
            this.kernel.ElementsProvider.GetElements<FunctionsManagerBrick>()[0].DisplayComplexDialogBox("AlarmGroupSettingsDialogBox", null);
            return true;
        }
    }
}
