/*
 * Supplies the current drive fault and its context parameters to the diagnostic HMI. Initialize
 * locates the device parameter manager brick and the DeviceParameters model. It then builds
 * knownFaults (code, label, cause) from the fault board group and builds one faultInfo from the
 * fault context groups, subscribing to the ValueChanged event of each context Value attribute.
 * When such an attribute changes, the fault code is replaced, the label is looked up in
 * knownFaults, and the same faultInfo object is sent to the HMI. Probable cause, troubleshoot
 * section and label lookups all match a fault code against knownFaults.
 * GetNotificationParameterList turns the context parameter snapshot into a DataTable with one
 * column per sample.
 */
using System.Collections.Generic;
using System.Data;
using ParametersManager.Architecture;
using FortisParametersManager;
using ParametersManager.Valorizations.Model;
using DiagnosticPresenter;
using DiagnosticCommon;
using CommonParametersManager;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ValdaDor.Properties;

namespace ValdaDor.Diagnostic
{
    public class CurrentFaultBusinessPresesnter : BaseNotificationBusinessPresenter
    {
        #region Private Members

        /// <summary>
        /// Appended to kernel.DomainId to locate the parameter manager brick.
        /// </summary>
        private const string DeviceParametersManagerBrickPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string FaultDataSourcesGroup = "FaultDataSources";
        /// <summary>
        /// Compared with each subgroup Id of FaultDataSources to pick the entries that fill
        /// knownFaults.
        /// </summary>
        private const string FaultBoardGroup = "FaultDataSources.TVFault.Board";
        /// <summary>
        /// Subgroup holding the Context and Parameters subgroups read by
        /// ReadAndRegisterFaultDataSource.
        /// </summary>
        private const string FaultContextGroup = "FaultDataSources.TVFault.Context";
        private const string FaultContextContextGroup = "FaultDataSources.TVFault.Context.Context";
        private const string FaultContextParameterGroup = "FaultDataSources.TVFault.Context.Parameter";
        private const string FaultGroup = "FaultDataSources.TVFault.Fault";
        //Devive Parameters
        private const string DEVICE_PARAMETERS = "DeviceParameters";
        //Attributes
        public const string Code = "Code";
        /// <summary>
        /// Attribute ids read from the fault parameters.
        /// </summary>
        public const string Value = "Value";
        public const string LongLabel = "LongLabel";
        public const string Cause = "Cause";
        public const string Parameter = "Parameter";
        public const string Context = "Context";
        public const string GroupName = "GroupName";
        public const string Value2ms = "DisplayedVaue2ms";
        public const string Value4ms = "DisplayedVaue4ms";
        public const string Value6ms = "DisplayedVaue6ms";
        public const string Value8ms = "DisplayedVaue8ms";
        public const string Value10ms = "DisplayedVaue10ms";
        public const string Value12ms = "DisplayedVaue12ms";
        public const string Value14ms = "DisplayedVaue14ms";
        public const string Value16ms = "DisplayedVaue16ms";
        public const string Value18ms = "DisplayedVaue18ms";
        public const string Value20ms = "DisplayedVaue20ms";
        //NOF - No Fault
        public const string NOF = "NOF";

        /// <summary>
        /// The one fault object the presenter mutates and re-sends. GetNotification returns this
        /// same instance, so the HMI sees later changes to its fields.
        /// </summary>
        private FaultInfo faultInfo;
        /// <summary>
        /// Null until the board group is found; every lookup then returns its default.
        /// </summary>
        private IList<FaultInfo> knownFaults;
        /// <summary>
        /// Context Value attributes whose ValueChanged is handled by attribute_ValueChanged1;
        /// ReleasePresenter detaches the handler from exactly these.
        /// </summary>
        private IList<ParametersManager.Valorizations.Attributes.IAttribute> attributeList;
        /// <summary>
        /// No handler is attached to these attributes, so parameter values in faultInfo stay as
        /// read during Initialize.
        /// </summary>
        private IList<ParametersManager.Valorizations.Attributes.IAttribute> parameterAttributeList;

        private FortisParametersManagerBrick _fortisParametersManagerBrick;
        /// <summary>
        /// Null when the brick's port is not an IDtmParametersManagerPort, because of the as cast.
        /// </summary>
        private IDtmParametersManagerPort _fortisParametersManagerPort;

        #endregion Private Members

        #region Public Properties
        protected IModel DeviceModel { get; set; }
        #endregion Public Properties

        #region Public Methods

        public override bool InitializePresenter(string id)
        {
            return base.InitializePresenter(id);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// The as cast yields null both when the element is missing and when it is a different
        /// ParametersManagerBrick type. Returns true only with a model, but both readers below run
        /// anyway and do nothing while DeviceModel is null.
        /// </summary>
        protected override bool Initialize()
        {
            bool ret = false;
            string domainId;

            if (kernel == null)
                return false;

            domainId = kernel.DomainId;
            _fortisParametersManagerBrick =
                kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domainId + DeviceParametersManagerBrickPath)
                    as FortisParametersManagerBrick;

            if (_fortisParametersManagerBrick != null)
            {
                DeviceModel = _fortisParametersManagerBrick.GetModel(DEVICE_PARAMETERS);
                //Attach to the ports for communication
                _fortisParametersManagerPort =
                    _fortisParametersManagerBrick.parameterManagerPort as IDtmParametersManagerPort;
                if (null != DeviceModel)
                {
                    ret = true;
                }
            }
            // knownFaults must be built first because ReadAndRegisterFaultDataSource ends with
            // GetFaultLongLabel.
            GetListofAvailableFaults();
            ReadAndRegisterFaultDataSource();
            return ret;
        }
        /// <summary>
        /// Linear match of id against each known Code. Returns "No LongLabel" when the list is
        /// null, empty or has no match; id must not be null, since id.Equals is called on it.
        /// </summary>
        private string GetFaultLongLabel(string id)
        {
            if (knownFaults == null || knownFaults.Count == 0)
                return "No LongLabel";
            foreach (var flt in knownFaults)
            {
                if (id.Equals(flt.Code))
                {
                    return flt.LongLabel;
                }
            }
            return "No LongLabel";
        }
        /// <summary>
        /// knownFaults is replaced only when FaultDataSources exists. Each board parameter must
        /// carry Code, LongLabel and Cause, because AsString is called on each GetAttribute result
        /// directly.
        /// </summary>
        private void GetListofAvailableFaults()
        {
            List<IGroup> list = new List<IGroup>();
            if (DeviceModel != null && !string.IsNullOrEmpty(FaultDataSourcesGroup))
            {
                IGroup notificationsGroup = DeviceModel.GetGroup(FaultDataSourcesGroup);
                if (null != notificationsGroup)
                {
                    knownFaults = new List<FaultInfo>();
                    // Only a subgroup whose Id equals FaultBoardGroup contributes entries.
                    foreach (IGroup group in notificationsGroup.GetSubgroups())
                    {
                        if (FaultBoardGroup.Equals(group.Id))
                        {
                            foreach (IParameter param in group.GetParameters())
                            {
                                FaultInfo info = new FaultInfo();
                                info.Code = param.GetAttribute(Code).AsString();
                                info.LongLabel = param.GetAttribute(LongLabel).AsString();
                                info.ProbableCauseForFault = param.GetAttribute(Cause).AsString();
                                knownFaults.Add(info);
                            }
                        }
                    }
                }
            }
        }
       /// <summary>
       /// Null until the fault context group has been read.
       /// </summary>
       protected override object GetNotification()
        {
            return GetCurrentFault();
        }

        /// <summary>
        /// Same Code match as GetFaultLongLabel. Returns null when there is no list or no match; id
        /// must not be null.
        /// </summary>
        protected override string GetTroubleshootLink(string id)
        {
            if (knownFaults == null || knownFaults.Count == 0)
                return null;
            foreach (var flt in knownFaults)
            {
                if (id.Equals(flt.Code))
                {
                    return flt.TroubleshootSection;
                }
            }
            return null;
        }

        /// <summary>
        /// Same Code match, falling back to the resource text when there is no list or no match.
        /// </summary>
        protected override string GetProbableCause(string id)
        {
            if (knownFaults == null || knownFaults.Count == 0)
                return Resources.PROBABLE_CAUSE_NOT_AVAILABLE;
            foreach (var flt in knownFaults)
            {
                if (id.Equals(flt.Code))
                {
                    return flt.ProbableCauseForFault;
                }
            }
            return Resources.PROBABLE_CAUSE_NOT_AVAILABLE;
        }

        /// <summary>
        /// id and controlId are ignored; the table always describes the single current faultInfo.
        /// Thirteen string columns with resource headers, then one row per context parameter in
        /// read order.
        /// </summary>
        protected override DataTable GetNotificationParameterList(string id, int controlId)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(Resources.CODE, typeof(string));
            dt.Columns.Add(Resources.LABEL, typeof(string));
            dt.Columns.Add(Resources.VALUE, typeof(string));
            dt.Columns.Add(Resources.VALUE_2ms, typeof(string));
            dt.Columns.Add(Resources.VALUE_4ms, typeof(string));
            dt.Columns.Add(Resources.VALUE_6ms, typeof(string));
            dt.Columns.Add(Resources.VALUE_8ms, typeof(string));
            dt.Columns.Add(Resources.VALUE_10ms, typeof(string));
            dt.Columns.Add(Resources.VALUE_12ms, typeof(string));
            dt.Columns.Add(Resources.VALUE_14ms, typeof(string));
            dt.Columns.Add(Resources.VALUE_16ms, typeof(string));
            dt.Columns.Add(Resources.VALUE_18ms, typeof(string));
            dt.Columns.Add(Resources.VALUE_20ms, typeof(string));

            if (faultInfo != null && faultInfo.currentFaultParametersList != null)
            {
                foreach (var param in faultInfo.currentFaultParametersList)
                {
                    // The argument order must match the column order above: code, label, value,
                    // then the 2ms to 20ms samples.
                    dt.Rows.Add(param.Code, param.Label, param.Value,
                        GetColumnValue(param.Value2ms), 
                        GetColumnValue(param.Value4ms), 
                        GetColumnValue(param.Value6ms), 
                        GetColumnValue(param.Value8ms), 
                        GetColumnValue(param.Value10ms),
                        GetColumnValue(param.Value12ms),
                        GetColumnValue(param.Value14ms), 
                        GetColumnValue(param.Value16ms), 
                        GetColumnValue(param.Value18ms), 
                        GetColumnValue(param.Value20ms));
                }
            }
            return dt;
        }

        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            base.NotificationLinkedDataHasChanged(objectId, newValue);
        }

        /// <summary>
        /// Detaches the handler from every subscribed context attribute so later value changes no
        /// longer reach this presenter; always returns true.
        /// </summary>
        public override bool ReleasePresenter()
        {
            if (attributeList != null && attributeList.Count>0)
            {
                foreach (IAttribute item in attributeList)
                {
                    item.ValueChanged -= attribute_ValueChanged1;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds faultInfo from the Context subgroup and the Parameters subgroup. Each Context
        /// parameter overwrites LongLabel, Id (from Mnemo) and Code, so with several the last one
        /// wins, but every Value attribute is still subscribed.
        /// </summary>
        private void ReadAndRegisterFaultDataSource()
        {
            if (DeviceModel != null && !string.IsNullOrEmpty(FaultDataSourcesGroup))
            {
                IGroup notificationsGroup = DeviceModel.GetGroup(FaultDataSourcesGroup);
                if (null != notificationsGroup)
                {
                    IGroup faultContextGroup = notificationsGroup.GetSubgroup(FaultContextGroup);
                    if (null != faultContextGroup)
                    {
                        faultInfo = new FaultInfo();
                        attributeList = new List<IAttribute>();
                        parameterAttributeList = new List<IAttribute>();
                        IList<IParameter> Parameters;
                        IGroup subGroup = faultContextGroup.GetSubgroup(FaultContextContextGroup);
                        if (null != subGroup)
                        {
                            Parameters = subGroup.GetParameters();
                            if (null != Parameters)
                            {
                                foreach (IParameter parameter in Parameters)
                                {
                                    faultInfo.LongLabel = parameter.GetAttribute(LongLabel).AsString();
                                    faultInfo.Id = parameter.GetAttribute("Mnemo").AsString();
                                    IAttribute attc = parameter.GetAttribute(Value);
                                    faultInfo.Code = attc.AsString();

                                    attc.ValueChanged += this.attribute_ValueChanged1;
                                    attributeList.Add(attc);
                                }
                            }
                            faultInfo.TimeStamp = "Time";
                        }
                        // Each parameter here becomes one row of GetNotificationParameterList.
                        subGroup = faultContextGroup.GetSubgroup("FaultDataSources.TVFault.Context.Parameters");
                        if (null != subGroup)
                        {
                            Parameters = subGroup.GetParameters();
                            if (null != Parameters)
                            {
                                IList<FaultInfo.CurrentFaultParameters> tmpCurrentFaultParamList = new List<FaultInfo.CurrentFaultParameters>();
                                FaultInfo.CurrentFaultParameters currentFaultParameters = null;
                                foreach (var parameter in Parameters)
                                {
                                    currentFaultParameters = new FaultInfo.CurrentFaultParameters();
                                    currentFaultParameters.Code = parameter.Id;
                                    currentFaultParameters.Label = parameter.GetAttribute(LongLabel).AsString();
                                    IAttribute att = parameter.GetAttribute(Value);
                                    // Converted to display form through the parameters manager
                                    // service; falls back to the raw text.
                                    string val = GetDisplayModeValueFromRawValue(att.AsString(), att);
                                    currentFaultParameters.Value = val;
                                    parameterAttributeList.Add(att);
                                    
                                    // Exact type comparison: a plain DeviceParameter keeps null
                                    // samples, which become empty columns. Any other type,
                                    // including a subclass of DeviceParameter, is cast to
                                    // ElvoDor.FaultContextParameter, and the cast throws
                                    // InvalidCastException if it is not one.
                                    if (typeof(CommonParameterTemplates.DeviceParameter) != parameter.GetType())
                                    {
                                        var info = (ElvoDor.FaultContextParameter)parameter;
                                        currentFaultParameters.Value2ms = info.DisplayedVaue2ms;
                                        currentFaultParameters.Value4ms = info.DisplayedVaue4ms;
                                        currentFaultParameters.Value6ms = info.DisplayedVaue6ms;
                                        currentFaultParameters.Value8ms = info.DisplayedVaue8ms;
                                        currentFaultParameters.Value10ms = info.DisplayedVaue10ms;
                                        currentFaultParameters.Value12ms = info.DisplayedVaue12ms;
                                        currentFaultParameters.Value14ms = info.DisplayedVaue14ms;
                                        currentFaultParameters.Value16ms = info.DisplayedVaue16ms;
                                        currentFaultParameters.Value18ms = info.DisplayedVaue18ms;
                                        currentFaultParameters.Value20ms = info.DisplayedVaue20ms;
                                    }
                                    tmpCurrentFaultParamList.Add(currentFaultParameters);
                                }
                                // The cast holds because tmpCurrentFaultParamList was created as a
                                // List.
                                faultInfo.currentFaultParametersList = (List<FaultInfo.CurrentFaultParameters>) tmpCurrentFaultParamList;
                            }
                        }
                       
                        // The label comes from knownFaults only for a real fault code; an empty or
                        // NOF code keeps the label from the Context parameter.
                        if (!string.IsNullOrEmpty(faultInfo.Code) && !faultInfo.Code.Equals(NOF))
                        {
                            faultInfo.LongLabel = GetFaultLongLabel(faultInfo.Code);
                        }
                    }
                }
            }
        }
        private FaultInfo GetCurrentFault()
        {
            if (faultInfo == null)
                return null;
            return faultInfo;
        }
        /// <summary>
        /// Maps a null sample to an empty cell.
        /// </summary>
        private string GetColumnValue(string value)
        {
            if (value == null)
                return string.Empty;
            return value;
        }
        /// <summary>
        /// Calls the ParametersManagerServices internal service with the attribute and the raw
        /// text. Any exception, or a null or empty result, returns comparedValue unchanged. rslt[0]
        /// is cast to string outside the try, so a non-string first element would throw there.
        /// </summary>
        public string GetDisplayModeValueFromRawValue(string comparedValue, IAttribute editAttribute)
        { 
            string displayModeCorrectedValue = comparedValue;
            object[] rslt;
            try
            {
                rslt = kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", new object[]
				{
					ParametersManager.Services.PMServicesType.GetDisplayModeValueFromRawValue,
					editAttribute,
					comparedValue
				});
            }
            catch
            {
                rslt = null;
            }
            if (rslt != null && rslt.Length != 0)
            {
                displayModeCorrectedValue = (string)rslt[0];
            }
            return displayModeCorrectedValue;
        }
        /// <summary>
        /// Replaces the code with the attribute's new text and re-resolves the label. Unlike the
        /// initial read, NOF or an unknown code here gives "No LongLabel". It then sends
        /// NewNotification with the shared faultInfo.
        /// </summary>
        private void attribute_ValueChanged1(object sender, IAttribute attribute)
        {
            if (faultInfo != null)
            {
                this.faultInfo.Code = attribute.AsString();
                faultInfo.LongLabel = GetFaultLongLabel(faultInfo.Code);
                SendInfoToHMI("NewNotification", faultInfo);
            }
        }
        #endregion
    }
}
