/*
 * Extends the grid panel presenter with per-row parameter sync helpers, deferred cell refresh
 * during uploads, column headers for compare and multi-configuration modes, and a safety
 * confirmation dialog. InitializePresenter looks up the function manager, the device parameters
 * manager (for its LockUI attribute) and the system device manager (for the upload, compare
 * status, project name and config name attributes), and subscribes where found. Row helpers read
 * PanelId, RowInformation and UploadInProgress, and add messages to cellUpdateEventInfo while an
 * upload runs. When the upload attribute turns false, queued messages are sent in order and the
 * list is cleared. ReleasePresenter detaches the row helpers and both attribute handlers before
 * calling the base.
 */
using System.Collections.Generic;
using CommonDtmPresenter;
using ValdaDor.ExtPSGridGrouping.Model;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using DD.FM.Architecture;
using System;
using RENLAVO.SysDev.Architecture;
using CommonParameterTemplates;
using ParametersManager.Valorizations.Attributes;
using CommonFmkBusinessLib.HierarchicalGrid;
using UIMessagesLibrary.UISpecificMessages;
using CommonFmkBusinessLib.ExtPSGridGrouping.Model;
using FortisParametersManager;
using GUIDeviceLibrary.SafetyPopup;

namespace ValdaDor.HierarchicalGrid
{
    public class FortisGridPanelBusinessPresenter : GridPanelBusinessPresenter
    {
        #region Class Attributes

        #region Constant value constants

        /// <summary>
        /// Function Manager Brick Path
        /// </summary>
        private const string FunctionsManagerBrickPath = "FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Safety warning identifier
        /// </summary>
        private const string SafetyWarningDialogId = "SafetyWarningDialogId";

        /// <summary>
        /// Show Column 
        /// </summary>
        private const string _SHOW_COLUMN = "ShowColumn";

        /// <summary>
        /// Column Name
        /// </summary>
        private const string _COLUMN_NAME = "CompareValue";
 
        /// <summary>
        /// SetColumnHeader
        /// </summary>
        private const string _SET_COLUMN_HEADER = "SetColumnHeader";

        #endregion


        #region Class attributes

        /// <summary>
        ///  Function manager
        /// </summary>
        private FunctionsManagerBrick _functionManager = null;

       
        /// <summary>
        /// Message of Safety object 
        /// </summary>
        private SafetyMessages m_safetyMsgs = new SafetyMessages();

        #endregion
        #endregion

        #region CTOR
        /// <summary>
        /// Constructor
        /// </summary>
        public FortisGridPanelBusinessPresenter()
        { 
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Method for Applying Extended Cell Settings
        /// </summary>
        /// <param name="listOfCellElements"></param>
        /// <param name="param"></param>
        /// <param name="rowId"></param>
        public override void ApplyExtededCellSettingsForTheRow(List<CellElement> listOfCellElements, ParametersManager.Valorizations.Parameters.IParameter param, string rowId)
        {
            // A fresh helper is built on every call, but Contains compares by RowId, so a row
            // already in the list is not initialised again and the new instance is discarded. For
            // example, two calls for row "P1" attach handlers once.
            FortisParameterRowInfo rowInfo = new FortisParameterRowInfo(rowId, this);

            if (!ParameterRowsInfoList.Contains(rowInfo))
            {
                rowInfo.Initialise(param, listOfCellElements);
                ParameterRowsInfoList.Add(rowInfo);
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Method to remove extended cell settings
        /// </summary>
        /// <param name="info">Row information</param>
        public override void RemoveExtendedCellSettingsForTheRow(RowInfo info)
        {
            // Removes the first helper whose RowId equals the row's ParameterPath after detaching
            // its handlers. The break is required because modifying a List during foreach makes
            // the next iteration throw. The base method runs even when no helper matched.
            foreach (FortisParameterRowInfo rowInfo in ParameterRowsInfoList)
            {
                if (rowInfo.RowId == info.ParameterPath)
                {
                    FortisParameterRowInfo parameterRowInfo = rowInfo;
                    parameterRowInfo.ReleaseEventHandlers();
                    this.ParameterRowsInfoList.Remove(parameterRowInfo);
                    break;
                }
            }
            base.RemoveExtendedCellSettingsForTheRow(info);
        }

        /// <summary>
        /// Actions to do when treating a request
        /// </summary>
        /// <param name="request">current request</param>
        /// <returns></returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // The type test is exact, so subclasses of GetInfoRqst skip this block. Only the
            // "GetHierarchyLevelList" info id triggers header setup. Every request still reaches
            // the base method afterwards.
            if (request.GetType() == (typeof(GetInfoRqst)))
            {         
                string infoId = ((GetInfoRqst)request).InfoId;              

                if (infoId == "GetHierarchyLevelList")
                {
                    // Each attribute can be null if the system device manager was not found at
                    // initialisation. In that case the compare column and its header are left
                    // alone.
                    if (compareStatus != null && compareStatus.AsBoolean())
                    {
                        this.SetPropertyValue(this.panelId, _SHOW_COLUMN, _COLUMN_NAME);                 

                        if (projectName != null)
                        {
                            this.SetPropertyValue(this.panelId, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, projectName.AsString() });
                        }
                    }


                    // The placeholder is filled with the kernel's domain id, and the device is
                    // looked up again on every such request.
                    string deviceElementId = "{0}#DEV#Drive#DeviceModule.DD.Device";

                    RENLAVO.SysDev.Architecture.DeviceBrick device = this.kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(string.Format(deviceElementId, this.kernel.DomainId));
                    DeviceConfigStateParameters DeviceConfigStateMgt = device.ParametersManager.GetModel("DeviceParameters").GetConfiguration("DeviceConfigStateManagement").GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;

                    if (DeviceConfigStateMgt != null)
                    {
                        string multiConfigState = DeviceConfigStateMgt.MultiConfState.ToString();

                        // MultiConfState is compared through its string form. Only "2" or "3"
                        // relabels the CurrentValue column with the config name, and any other
                        // state leaves that header unchanged.
                        if (multiConfigState == "2" || multiConfigState == "3")
                        {
                            if (configName != null)
                            {
                                this.SetPropertyValue(this.panelId, _SET_COLUMN_HEADER, new object[] { "CurrentValue", configName.AsString() });
                            }
                        }
                    }
                }
            }

            return base.TreatCurrentRequest(request);
        }


        
        /// <summary>
        /// Release the presenter
        /// </summary>
        /// <returns></returns>
        public override bool ReleasePresenter()
        {
            // Every row helper is detached before the list is cleared, so parameters no longer
            // call back into this presenter.
            if (ParameterRowsInfoList != null)
            {
                // Release the attribute values
                foreach (FortisParameterRowInfo rowInfo in ParameterRowsInfoList)
                {
                    rowInfo.ReleaseEventHandlers();
                }

                ParameterRowsInfoList.Clear();
            }

            if (lockUiAttribute != null)
            {
                lockUiAttribute.ValueChanged -= lockUiAttribute_ValueChanged;
            }

            if (UploadInProgressAttribute != null)
            {
                UploadInProgressAttribute.ValueChanged -= UploadInProgressAttribute_ValueChanged;
            }



            return base.ReleasePresenter();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Read by row helpers to address their cell refresh messages to this panel.
        /// </summary>
        public string PanelId
        {
            get { return this.panelId; }
        }
        /// <summary>
        /// Returns the base class's dictionary itself, so row helpers see rows added or removed
        /// after they were created.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, RowInfo> RowInformation
        {
            get { return this.rowsInformation; }
        }
        #endregion

       /// <summary>
       /// Found in InitializePresenter; its ValueChanged handler sets UploadInProgress and sends
       /// the queued messages.
       /// </summary>
       private IAttribute UploadInProgressAttribute;
       /// <summary>
       /// List of HMIEventMessage
       /// </summary>
       public List<HMIEventMessage> cellUpdateEventInfo = new List<HMIEventMessage>();

       /// <summary>
       /// Holds one helper per row, with uniqueness by RowId enforced in
       /// ApplyExtededCellSettingsForTheRow.
       /// </summary>
       private readonly List<FortisParameterRowInfo> ParameterRowsInfoList = new List<FortisParameterRowInfo>();

       /// <summary>
       /// LockUi attribute
       /// </summary>
       private IAttribute lockUiAttribute;

       /// <summary>
       /// Null when the device parameters manager is not a FortisParametersManagerBrick. Then
       /// LockUI is not watched, and the read-only reapplication that uses this field never runs.
       /// </summary>
       private FortisParametersManagerBrick devicePm;

       /// <summary>
       /// Activation of the LockUi  
       /// </summary>
       private bool lockUI;

       /// <summary>
       /// Activation of the upload progress  
       /// </summary>
       public bool UploadInProgress = false;

       /// <summary>
       /// Compare Status Attribute 
       /// </summary>
       IAttribute compareStatus;

       /// <summary>
       /// Project Name Attribute
       /// </summary>
       IAttribute projectName;

       /// <summary>
       /// Config Name Attribute
       /// </summary>
       IAttribute configName;

       /// <summary>
       /// Environment Compare Status Attribute 
       /// </summary>
       private const string EnviromentCompareStatusAttribute = "MDL#Environment|CFG#ConfigurationCompare|PRM#ConfigurationCompare|ATB#CompareStatus";

       /// <summary>
       /// Environment Project Name Attribute
       /// </summary>
       private const string EnviromentProjectNameAttribute = "MDL#Environment|CFG#ConfigurationCompare|PRM#ConfigurationCompare|ATB#ProjectName";

       /// <summary>
       /// System device module element identifier
       /// </summary>
       private const string SystemDeviceModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

       /// <summary>
       /// Config Name Attribute
       /// </summary>
       private const string ProjectNameMultiConf = "MDL#Environment|CFG#ConfigurationCompare|PRM#MultiConfigDtmGridColumnHeader|ATB#ProjectName";

       /// <summary>
       /// Together with _lastEditiedParamCode, remembers whether the last safety popup was
       /// accepted, so repeated edits of the same parameter do not prompt again.
       /// </summary>
       private bool _safetyValidated = false;

       /// <summary>
       /// last Editied ParamCode
       /// </summary>
       private string _lastEditiedParamCode = string.Empty;

       #region Methods Public



       /// <summary>
        ///  method Initialize the Presenter.
        /// </summary>
        /// <param name="panelId">Borad Id</param>
        public override bool InitializePresenter(string panelId)
        {
           


            // Get all specific safety parameter.
            m_safetyMsgs.FillSafetyDictionaries(dataSourcePM);

            // The element key is the domain id, "#", then the brick path.
            this._functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#" + FunctionsManagerBrickPath);
            string deviceElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";

            // Here the constant already starts with "#", so it is appended directly to the domain
            // id.
            ParametersManagerBrick parametersManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + deviceElementId);

            devicePm = parametersManager as FortisParametersManagerBrick;

            if (devicePm != null)
            {
                // Only this LockUI value attribute is watched; if the lookup returns null, no
                // handler is attached.
                lockUiAttribute = parametersManager.GetModel("DeviceParameters").GetConfiguration("UIManagement").GetParameter("LockUI").GetAttribute("Value");

                if (lockUiAttribute != null)
                {
                    lockUiAttribute.ValueChanged += lockUiAttribute_ValueChanged;
                }
            }

            // When this manager is missing, all four attributes below stay null. Upload deferral
            // then never starts, and the header updates in TreatCurrentRequest are skipped.
            ParametersManagerBrick systemDevicePM = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + SystemDeviceModuleElementId);

            if (systemDevicePM != null)
            {
                UploadInProgressAttribute = systemDevicePM.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#UploadInProgress");
                compareStatus = systemDevicePM.parameterManagerPort.GetAttribute(EnviromentCompareStatusAttribute); 
                projectName = systemDevicePM.parameterManagerPort.GetAttribute(EnviromentProjectNameAttribute);
                configName = systemDevicePM.parameterManagerPort.GetAttribute(ProjectNameMultiConf);
                if (this.UploadInProgressAttribute != null)
                {
                    this.UploadInProgressAttribute.ValueChanged += this.UploadInProgressAttribute_ValueChanged;
                }
            }

            // The base initialisation runs last, after all lookups and subscriptions are in place.
            return base.InitializePresenter(panelId);
        }

        /// <summary>
        /// method for Upload attribute change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        private void UploadInProgressAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // A true value only sets the flag. A false value sends every queued message in the
            // order it was added, then empties the list. For example, three cell changes during an
            // upload are held, and when the upload ends three messages go out and the list is left
            // empty.
            if (attribute != null)
            {
                bool uploadInProgress = attribute.AsBoolean();
                this.UploadInProgress = uploadInProgress;

                if (!uploadInProgress)
                {
                    foreach (HMIEventMessage cellUpdateEventInf in cellUpdateEventInfo)
                    {
                        NotifyCellRefreshEvent(cellUpdateEventInf);
                    }

                    cellUpdateEventInfo.Clear();
                }
            }
        }

        /// <summary>
        /// Method that notifies cell refresh event to present.
        /// </summary>
        /// <param name="cellRefreshEventInfo">Cell Refresh Event Argument</param>
        private void NotifyCellRefreshEvent(HMIEventMessage cellRefreshEventInfo)
        {
            // Null entries in the queue are skipped.
            if (cellRefreshEventInfo != null) 
            { 
                this.NotifyHMIEventOccured(new UiEventMessage[] { cellRefreshEventInfo }, false);
            } 
        }

        /// <summary>
        /// lock of the ui
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        void lockUiAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // lockUI records a true value, and a false value acts only after a true one has been
            // seen. The mutable parameters are then set read-only again, according to the
            // manager's gating-off flag.
            if (attribute.AsBoolean())
            {
                lockUI = attribute.AsBoolean();   
            }
            else
            {
                if (lockUI && !lockUiAttribute.AsBoolean())
                {
                    this.SetParameterReadOnly(devicePm.MutableParameterIdList, devicePm.GatingOffActivated);
                }
            }
        }
        #endregion

        #region Override methods

        /// <summary>
        /// Displays popup information and return if user has validated safety popup or not
        /// </summary>
        /// <returns></returns>
        public override bool GetSafetyDialogResult(string paramCode)
        {
            // Without a function manager no popup can be shown, so the result stays false.
            bool result = false;
            if (this._functionManager != null)
            {
                GUIDeviceLibrary.SafetyPopup.SafetyMessages.SafetyParameter safetyParameter;         

                // A code missing from the safety dictionary, or mapped to null, returns true with
                // no popup. For a safety parameter the popup is skipped only when the same code
                // was last accepted. For example, P1 accepted returns true, and P1 again returns
                // true without a popup. Then P2 prompts, and if P2 is declined, the next P2 edit
                // prompts again.
                if (m_safetyMsgs.SafetyParameters.TryGetValue(paramCode, out safetyParameter))
                {
                    if (safetyParameter != null)
                    {
                        // Check if current Safety parameter is same as the last one.
                        if (_lastEditiedParamCode != paramCode ||
                            (_lastEditiedParamCode == paramCode && !_safetyValidated))
                        {
                            _lastEditiedParamCode = paramCode;
                            // ignore message link to parameters        
                            string safetyParameterReferences = safetyParameter.StatementOfAvoidance;

                            // hazard information
                            string safetyHazard = safetyParameter.StatementOfHazard;

                            // category information
                            string safetyCategoryStatement = safetyParameter.Category.StatementOfConsequence;
                            string safetyCategoryTitle = safetyParameter.Category.Title;

                            // The popup type is parsed from the category type's name. Enum.Parse
                            // throws if eSafetyType has no member of that name.
                            SafetyParams safetyParams = new SafetyParams(
                                    (SafetyParams.eSafetyType)Enum.Parse(typeof(SafetyParams.eSafetyType), safetyParameter.Category.Type.ToString()),
                                        safetyCategoryTitle,
                                        SafetyParams.ePopupButtonType.YES_NO,
                                        safetyHazard,
                                        safetyParameterReferences,
                                        safetyCategoryStatement,
                                        string.Empty);
                        

                            object[] dialogResult = this._functionManager.DisplayComplexDialogBoxNoBorder(SafetyWarningDialogId, new object[] { safetyParams });
                            // Validation requires the first returned element to be a boxed int
                            // equal to 1. A null or empty result, or any other value, counts as
                            // refusal.
                            _safetyValidated = (dialogResult != null && dialogResult.Length != 0 && dialogResult[0] is int && (int)dialogResult[0] == 1) ? true : false; // Positionning _safetyValidated if Yes in Popup.
                            result = _safetyValidated;          
                        }
                        else
                        {                           
                            result= true;
                        }
                    }
                    else
                    {
                        result= true;
                    }
                }
                else
                {
                    result= true;
                    // Records the non-safety code as the last edited one without changing
                    // _safetyValidated.
                    _lastEditiedParamCode = paramCode;
                }
                
            }
            return result;
        }

      
        #endregion
    }
}
