/*
 * Builds and maintains a fault history for the diagnostic notification view, reading it from the
 * device parameter model. Initialize finds the device parameters manager brick and its model. It
 * then reads the catalogue of known faults from the board group. Next it walks every other fault
 * data source to build faultList, which holds all records by number, and faultOccuredList, which
 * holds the records shown as notifications, subscribing to each value attribute along the way.
 * Value-change handlers later update codes, labels, parameter values and timestamps in place and
 * push faultOccuredList to the HMI through SendInfoToHMI. ReleasePresenter removes the handlers
 * from the attributes held in the three attribute lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using DiagnosticCommon;
using DiagnosticPresenter;
using FortisParametersManager;
using KernelInterfaces;
using Newtonsoft.Json;
using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

using RENLAVO.SysDev.Architecture;

namespace EvlaFen.Diagnostic
{
    /// <summary>
    /// The protected overrides answer the base notification presenter from faultOccuredList,
    /// faultList and the known-fault catalogue, looked up by fault code and record key.
    /// </summary>
    public class FaultHistoryBusinessPresenter : BaseNotificationBusinessPresenter
    {
        #region FIELDS & PROPERTIES

        /// <summary>
        /// Relative path. Initialize prefixes it with kernel.DomainId to locate the device
        /// parameters manager brick.
        /// </summary>
        const string DeviceParametersManagerBrickPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// The "DeviceParameters" model of that brick. While it is null, neither the catalogue nor
        /// the fault lists are filled.
        /// </summary>
        protected IModel DeviceModel { get; set; }

        /// <summary>
        /// Root group whose subgroups are the fault data sources. Its board subgroup is the
        /// catalogue, and every other subgroup is a recorded fault source.
        /// </summary>
        const string FaultDataSourcesGroup = "FaultDataSources";
        /// <summary>
        /// Holds the known-fault catalogue. ReadAndRegisterFaultDataSource skips it when reading
        /// recorded faults.
        /// </summary>
        const string FaultBoardGroup = "FaultDataSources.TVFault.Board";
        const string FaultContextGroup = "FaultDataSources.TVFault.Context";
        /// <summary>
        /// Only a group with exactly this id gets key 0, whatever digits end its id.
        /// </summary>
        const string FaultContextContextGroup = "FaultDataSources.TVFault.Context.Context";

        const string FaultGroup = "FaultDataSources.TVFault.Fault";

        /// <summary>
        /// Attribute names read from parameters. Code, LongLabel and Cause come from board
        /// parameters and Value from fault parameters. Code, LongLabel and Value also name the
        /// columns of GetNotificationParameterList.
        /// </summary>
        public const string Code = "Code";
        public const string Value = "Value";
        public const string LongLabel = "LongLabel";
        public const string Cause = "Cause";
        public const string Parameter = "Parameter";

        public const string Fault = "Fault";
        public const string Context = "Context";

        public const string GroupName = "GroupName";

        /// <summary>
        /// Fault code compared against each record's Code when deciding what enters
        /// faultOccuredList.
        /// </summary>
        public const string NOF = "NOF";

        /// <summary>
        /// Absolute element path with no domain prefix, unlike the device brick path. It holds the
        /// upload-progress and synchronization attributes.
        /// </summary>
        const string EXTRADATA_PARAMETERMODEL_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Path inside the extra-data model to the attribute whose change to "YES" re-sends the
        /// current notifications.
        /// </summary>
        protected const string SynchronizedAttributeParametersManagerPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// Set in Initialize to the first sub-device in the order SubDevices.Values enumerates.
        /// </summary>
        private IDeviceBrick iDeviceBrick;

        #endregion

        #region CONSTRUCTOR

        #endregion

        #region UI METHODS

        #endregion

        #region KERNELDELEGATE EVENT TREATMENT METHODS

        /// <summary>
        /// Initialize this presenter for handling future service requests.
        /// </summary>
        /// <param name="id">Id of this component.</param>
        public override bool InitializePresenter(string id)
        {
            return base.InitializePresenter(id);
        }

        #endregion

        /// <summary>
        /// Fault records keyed by the number taken from the group id, with the context group stored
        /// as 0. The keys need not run without gaps.
        /// </summary>
        Dictionary<int, FaultInfo> faultList;
        /// <summary>
        /// Records shown as notifications, keyed like faultList. Being sorted, it enumerates in key
        /// order, so the context record at key 0 comes first.
        /// </summary>
        SortedDictionary<int, FaultInfo> faultOccuredList;

        /// <summary>
        /// Catalogue read from the board group. Lookups by code return the first entry whose Code
        /// matches.
        /// </summary>
        IList<FaultInfo> knownFaults;
        /// <summary>
        /// Fault code attributes subscribed to attribute_ValueChanged1. ReleasePresenter walks this
        /// list to remove that handler.
        /// </summary>
        IList<IAttribute> attributeList;
        /// <summary>
        /// Parameter value attributes subscribed to attribute_ValueChanged, walked by
        /// ReleasePresenter to remove that handler.
        /// </summary>
        IList<IAttribute> parameterAttributeList;
        /// <summary>
        /// Subcode value attributes subscribed to FaultSubCodeChanged. The Contains check in
        /// LongLabelOfError keeps one subscription per attribute.
        /// </summary>
        IList<IAttribute> faultSubcodeParameterValueAttributes;

        FortisParametersManagerBrick _fortisParametersManagerBrick;
        /// <summary>
        /// Null when the brick's port does not implement this interface.
        /// </summary>
        CommonParametersManager.IDtmParametersManagerPort _fortisParametersManagerPort;

        /// <summary>
        /// ShowFaultDataUploadProgress attribute. Its boolean value is forwarded to the HMI on each
        /// change.
        /// </summary>
        IExtendedAttribute faultOccureAttribute;
        ParametersManagerBrick _environmentPm;
        /// <summary>
        /// Synchronized state attribute. Its handler re-sends faultOccuredList to the HMI.
        /// </summary>
        IAttribute _synchronizedAttribute;

        /// <summary>
        /// Returns true only when the device brick and its DeviceParameters model were both found.
        /// Unless kernel is null, the fault lists and the other subscriptions are set up even when
        /// it returns false.
        /// </summary>
        protected override bool Initialize()
        {
            bool bResult = false;

            if (kernel == null)
            {
                return false;
            }

            string domainId = kernel.DomainId;

            ElementsManager.IElementLocator elementLocator = kernel.ElementsProvider;
            
            // The 'as' cast yields null when the element found is a ParametersManagerBrick but not
            // the FortisParametersManagerBrick subclass.
            _fortisParametersManagerBrick = elementLocator.GetElement<ParametersManagerBrick>(domainId + DeviceParametersManagerBrickPath) as FortisParametersManagerBrick;

	
            if (_fortisParametersManagerBrick != null)
            {
                DeviceModel = _fortisParametersManagerBrick.GetModel("DeviceParameters");
                _fortisParametersManagerPort = _fortisParametersManagerBrick.parameterManagerPort as CommonParametersManager.IDtmParametersManagerPort;
    

                if (DeviceModel != null)
                    bResult = true;

            }

            // faultOccuredList must exist before ReadAndRegisterFaultDataSource, which adds to it.
            // faultList is replaced again inside that method.
            faultOccuredList = new SortedDictionary<int, FaultInfo>();
            faultList = new System.Collections.Generic.Dictionary<int, FaultInfo>();
            GetListofAvailableFaults();
            ReadAndRegisterFaultDataSource();
            

            #region Diagnostic notification refresh

            // Get DeviceBrick. 
            if (base.SystemDevice != null && base.SystemDevice.SubDevices != null && base.SystemDevice.SubDevices.Count > 0)
            {
                // Takes the first entry only. Which one that is depends on the enumeration order
                // of SubDevices.Values.
                foreach (IDeviceBrick drive in base.SystemDevice.SubDevices.Values)
                {
                    iDeviceBrick = drive;
                    break;
                }
            }

            _environmentPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATA_PARAMETERMODEL_PATH);

            if (null != _environmentPm)
            {
                
                // Looked up by full element path within the extra-data model. A missing element or
                // a non-configuration element leaves faultOccureAttribute null.
                IConfiguration config = _environmentPm.GetElement("MDL#ExtraDataPM|CFG#AlarmAndFaultStatus") as IConfiguration;
               
                if (config != null)
                {
                    faultOccureAttribute = config.GetAttribute("ShowFaultDataUploadProgress");
                    
                    if (faultOccureAttribute != null)
                    {
                        faultOccureAttribute.ValueChanged += ShowProgressImage;
                    }
                }
            }

            if (null != _environmentPm)
            {
                _synchronizedAttribute = _environmentPm.GetElement(SynchronizedAttributeParametersManagerPath) as IAttribute;
            }

            if (_synchronizedAttribute != null)
            {
                _synchronizedAttribute.ValueChanged += SynchronizedAttributeOnValueChanged;
            }

            #endregion

            return bResult;
        }

        /// <summary>
        /// Re-sends faultOccuredList only when Synchronized reads exactly "YES" and at least one
        /// fault is listed. Other values and an empty list are ignored.
        /// </summary>
        void SynchronizedAttributeOnValueChanged(object sender, IAttribute attribute)
        {
            if(_synchronizedAttribute != null && _synchronizedAttribute.AsString() == "YES" && faultOccuredList != null && faultOccuredList.Count > 0)
                SendInfoToHMI("NewNotification", faultOccuredList);
        }

        /// <summary>
        /// Forwards the progress flag as a boolean. The same "NewNotification" message otherwise
        /// carries faultOccuredList.
        /// </summary>
        private void ShowProgressImage(object sender, IAttribute attribute)
        {
            SendInfoToHMI("NewNotification", attribute.AsBoolean());
        }

        /// <summary>
        /// Returns the live SortedDictionary that the value-change handlers keep modifying, not a
        /// snapshot.
        /// </summary>
        protected override object GetNotification()
        {
            return faultOccuredList;
        }
        
        /// <summary>
        /// Removes the three handlers from the attributes in the lists and returns true whatever
        /// those lists contain.
        /// </summary>
        public override bool ReleasePresenter()
        {
            if (attributeList != null && attributeList.Count > 0)
            {
                foreach (IAttribute item in attributeList)
                {
                    item.ValueChanged -= new IAttributeValueChangedHandler(this.attribute_ValueChanged1);
                }          
            }

            if (parameterAttributeList != null && parameterAttributeList.Count > 0)
            {
                foreach (IAttribute item in parameterAttributeList)
                {
                    item.ValueChanged -= new IAttributeValueChangedHandler(this.attribute_ValueChanged);
                }
            }

            if (faultSubcodeParameterValueAttributes != null && faultSubcodeParameterValueAttributes.Count > 0)
            {
                foreach (IAttribute item in faultSubcodeParameterValueAttributes)
                {
                    item.ValueChanged -= new IAttributeValueChangedHandler(this.FaultSubCodeChanged);
                }
            }

         return true;
        }

        /// <summary>
        /// Linear search of the catalogue by code, returning the first match's troubleshoot
        /// section. Returns null for no match or an empty catalogue. id must not be null, since
        /// Equals is called on it.
        /// </summary>
        protected override string GetTroubleshootLink(string id)
        {
            if (null == knownFaults || knownFaults.Count == 0)
                return null;

            foreach (FaultInfo knownFaultInfo in knownFaults)
            {
                if (id.Equals(knownFaultInfo.Code))
                    return knownFaultInfo.TroubleshootSection;
            }
            return null;
        }

        /// <summary>
        /// Same search as GetTroubleshootLink, but the fallback is the text "No Cause" instead of
        /// null.
        /// </summary>
        protected override string GetProbableCause(string id)
        {
            if (null == knownFaults || knownFaults.Count == 0)
                return "No Cause";

            foreach (FaultInfo knownFaultInfo in knownFaults)
            {
                if (id.Equals(knownFaultInfo.Code))
                    return knownFaultInfo.ProbableCauseForFault;
            }
            return "No Cause";
        }

        /// <summary>
        /// Returns null, not an empty table, when faultList is empty. Otherwise it adds rows only
        /// from the record whose key equals controlId and whose Code equals id. For example, id "X"
        /// with controlId 2 lists faultList[2]'s parameters if that record's Code is "X"; any other
        /// pair gives a table with columns but no rows.
        /// </summary>
        protected override DataTable GetNotificationParameterList(string id ,int controlId)
        {
            DataTable parameterDataList = new DataTable();
            parameterDataList.Columns.Add(FaultHistoryBusinessPresenter.Code, typeof(string));
            parameterDataList.Columns.Add(FaultHistoryBusinessPresenter.LongLabel, typeof(string));
            parameterDataList.Columns.Add(FaultHistoryBusinessPresenter.Value, typeof(string));

            if (faultList == null || faultList.Count == 0)
                return null;

            FaultInfo faultInfo;
            // Every key in faultList is visited, whether or not the keys run without gaps.
            foreach (int faultIndex in faultList.Keys)
            {
                faultInfo = faultList[faultIndex];
                if (id.Equals(faultInfo.Code) && controlId.Equals(faultIndex))
                {
                    foreach (FaultInfo.FaultParameters parameters in faultInfo.ParameterList)
                    {
                        parameterDataList.Rows.Add(new object[] { parameters.Code, parameters.Label, parameters.Value });
                    }
                }
            }

            return parameterDataList;
        }

        #region private methods

        /// <summary>
        /// Fills knownFaults from the parameters of the board group, one entry per parameter. It
        /// stays null when the model or root group is missing. Each board parameter must carry
        /// Code, LongLabel and Cause attributes, because each cast result is dereferenced directly.
        /// </summary>
        void GetListofAvailableFaults()
        {           

            // Get all group 
            IList<IGroup> parentModelGroups = new List<IGroup>();

            if (DeviceModel != null && !String.IsNullOrEmpty(EvlaFen.Diagnostic.FaultHistoryBusinessPresenter.FaultDataSourcesGroup))
            {
                IGroup faultDataSource = DeviceModel.GetGroup(EvlaFen.Diagnostic.FaultHistoryBusinessPresenter.FaultDataSourcesGroup);

                if (faultDataSource != null)
                {
                    knownFaults = new List<FaultInfo>();

                    //Id = "FaultDataSources.TVFault.Board"
                    foreach (IGroup group in faultDataSource.GetSubgroups())
                    {
                        //Id ="FaultDataSources.TVFault.Board.Fault000"
                        if (FaultHistoryBusinessPresenter.FaultBoardGroup.Equals(group.Id))
                        {
                            foreach (IParameter parameter in group.GetParameters())
                            {
                                FaultInfo faultInfo = new FaultInfo();
                                faultInfo.Code = ((IAttribute)parameter.GetAttribute(FaultHistoryBusinessPresenter.Code)).AsString() ;
                                faultInfo.LongLabel = ((IAttribute)parameter.GetAttribute(FaultHistoryBusinessPresenter.LongLabel)).AsString();
                                faultInfo.ProbableCauseForFault = ((IAttribute)parameter.GetAttribute(FaultHistoryBusinessPresenter.Cause)).AsString();
                                knownFaults.Add(faultInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when the id ends in "Context" or in "Fault-" followed by two digits. For example
        /// "…Context.Fault-07" and "…TVFault.Context" match, while "…Fault-7" and "…Fault000" do
        /// not.
        /// </summary>
        bool IsGroupFaultParameter(IGroup group)
        {
            bool isGroupFaultParameter = false;

            string groupId = group.Id;

            Regex contextExpression = new Regex(@"Context$");
            Match contextMatchExpression = contextExpression.Match(groupId);

            Regex faultExpression = new Regex(@"Fault-[0-9][0-9]$");
            Match faultMatchExpression = faultExpression.Match(groupId);

            if (contextMatchExpression.Success || faultMatchExpression.Success)
            {
                isGroupFaultParameter = true;
            }

            return isGroupFaultParameter;
        }

        /// <summary>
        /// True only when the group id ends in "Parameters", the name of groups holding context
        /// values.
        /// </summary>
        bool IsGroupContextParameters(IGroup group)
        {
            bool isGroupContextParameters = false;

            string groupId = group.Id;

            Regex contextExpression = new Regex(@"Parameters$");
            Match contextMatchExpression = contextExpression.Match(groupId);

            if (contextMatchExpression.Success)
            {
                isGroupContextParameters = true;
            }

            return isGroupContextParameters;
        }

        /// <summary>
        /// Builds one FaultInfo per source group under the root, skipping the board group.
        /// Fault-code subgroups set Id, TimeStamp, Code and LongLabel, and Parameters subgroups
        /// fill ParameterList. When several subgroups or parameters match, later ones overwrite the
        /// same record and its key, so the last one read wins.
        /// </summary>
        void ReadAndRegisterFaultDataSource()
        {

            // Replaces the dictionary created in Initialize, so a second call starts from an empty
            // faultList. faultOccuredList is not cleared.
            faultList = new Dictionary<int, FaultInfo>();

            // Get all group 
            IList<IGroup> parentModelGroups = new List<IGroup>();

            if (DeviceModel != null && !String.IsNullOrEmpty(EvlaFen.Diagnostic.FaultHistoryBusinessPresenter.FaultDataSourcesGroup))
            {
                IGroup faultDataSource = DeviceModel.GetGroup(EvlaFen.Diagnostic.FaultHistoryBusinessPresenter.FaultDataSourcesGroup);

                if (faultDataSource != null)
                {
                    foreach (IGroup fault in faultDataSource.GetSubgroups())
                    {
                        if (!EvlaFen.Diagnostic.FaultHistoryBusinessPresenter.FaultBoardGroup.Equals(fault.Id))
                        {
                            // Key used when no fault-code subgroup is found. int.TryParse sets the
                            // key to 0 on failure. For example "…TVFault.Context" ends in "xt",
                            // fails to parse and yields 0, while "…Fault-03" yields 3.
                            int number = 1;
                            FaultInfo faultInfo = new FaultInfo();
                            attributeList = new List<IAttribute>();
                            parameterAttributeList = new List<IAttribute>();
                            faultSubcodeParameterValueAttributes = new List<IAttribute>();
                            IList<IParameter> parameterList;

                            //Id = "FaultDataSources.TVFault.Context"
                            //Id = "FaultDataSources.TVFault.Fault.Fault000"
                            foreach (IGroup group in fault.GetSubgroups())
                            {
                                IList<FaultInfo.FaultParameters> faultParameterList = new List<FaultInfo.FaultParameters>();

                                //Id = "FaultDataSources.TVFault.Fault.Fault000. ||or||
                                //Id = "FaultDataSources.TVFault.Context.Context  || or ||
                                //Id = "FaultDataSources.TVFault.Context.Fault-01. 
                                if (IsGroupFaultParameter(group))
                                {
                                    // Only the last two characters are parsed, so "Fault-12" gives
                                    // 12 and longer numbers are cut to their final two digits.
                                    int.TryParse(group.Id.Substring(group.Id.Length - 2), out number);

                                    // The context group's id ends in "xt" and would already parse
                                    // to 0. This sets the key to 0 explicitly.
                                    if (FaultHistoryBusinessPresenter.FaultContextContextGroup.Equals(group.Id))
                                    {
                                        number = 0;
                                    }

                                    parameterList = group.GetParameters();

                                    if (parameterList != null)
                                    {
                                        foreach (IParameter parameter in parameterList)
                                        {
                                            //Id is having value of  NRF, CF01 -- > NOF
                                            faultInfo.Id = ((IAttribute)parameter.GetAttribute("Mnemo")).AsString();
                                            IExtendedAttribute timeStampAttribute = parameter.GetAttribute("TimeStamp");

                                            if (timeStampAttribute != null)
                                            {
                                                faultInfo.TimeStamp = timeStampAttribute.AsString();
                                            }

                                            // LongLabelOfError may subscribe subcode attributes,
                                            // which is why faultSubcodeParameterValueAttributes is
                                            // created before this loop.
                                            IAttribute attribute = parameter.GetAttribute(FaultHistoryBusinessPresenter.Value);
                                            faultInfo.Code = attribute.AsString();
                                            faultInfo.LongLabel = LongLabelOfError(faultInfo.Code, attribute);
                                          
                                           
                                            attribute.ValueChanged += attribute_ValueChanged1;

                                            attributeList.Add(attribute);
                                        }
                                    }
                                }

                                //Id = “FaultDataSources.TVFault.Context.Parameters  || or ||
                                //Id = "FaultDataSources.TVFault.Fault.Fault000.Parameters.
                                if (IsGroupContextParameters(group))
                                {
                                    parameterList = group.GetParameters();
                                    if (parameterList != null)
                                    {
                                        FaultInfo.FaultParameters faultParameter = null;

                                        foreach (IParameter parameter in parameterList)
                                        {
                                            //Id=" FaultDataSources.TVFault.Context.Parameters.ContextUL01" 
                                            faultParameter = new FaultInfo.FaultParameters();
                                            faultParameter.Code = parameter.Id;

                                            // check if LongLabel exist
                                            IAttribute attributeLabel = parameter.GetAttribute(LongLabel);
                                            if (attributeLabel != null)
                                            {
                                                faultParameter.Label = attributeLabel.AsString();          
                                            }

                                            // Dont add fault time in fault parameter
                                            if (!parameter.Id.Contains("FaultTime"))
                                            {
                                                faultParameterList.Add(faultParameter);
                                            }

                                            //Id="FaultDataSources.TVFault.Context.Parameters.ContextUL01.Value"
                                            IAttribute attributeValue = parameter.GetAttribute(Value);

                                            if (attributeValue != null) 
                                            {
                                                // Code Snippet for brackets and SigFix
                                                string displayedValue = GetDisplayModeValueFromRawValue(attributeValue.AsString(), attributeValue);

                                                faultParameter.Value = displayedValue;

                                                attributeValue.ValueChanged += attribute_ValueChanged;

                                                parameterAttributeList.Add(attributeValue);

                                                // Add time stamp
                                                if (parameter.Id.Contains("FaultTime"))
                                                {
                                                    // Overrides a TimeStamp attribute read from a
                                                    // fault-code subgroup whenever the Parameters
                                                    // subgroup is processed after it.
                                                    faultInfo.TimeStamp = attributeValue.AsString();
                                                }
                                            }

                                        }
                                        // The list was created as a List, so this cast keeps the
                                        // same object rather than producing null.
                                        faultInfo.ParameterList = faultParameterList as List<FaultInfo.FaultParameters>;
                                    }
                                }
                            }

                            // "NOF" is kept as a notification only for the context fault (key 0).
                            // Other "NOF" entries are left out. A number already in faultList is
                            // skipped, so the first record read for it is kept, as in faultList.
                            if (!String.IsNullOrEmpty(faultInfo.Code) && !faultList.ContainsKey(number))
                            {
                                // When drive communication cable is off then drive error fetching fails.
                                if (faultInfo.Code.Equals(NOF) && number == 0)
                                {
                                    faultOccuredList.Add(number, faultInfo);
                                }
                                else if (!faultInfo.Code.Equals(NOF))
                                {
                                    faultOccuredList.Add(number, faultInfo);
                                }
                            }

                            // Records with an empty code and excluded NOF records still enter
                            // faultList, so GetNotificationParameterList and the handlers can
                            // reach them.
                            if (!faultList.ContainsKey(number))
                            {
                                faultList.Add(number, faultInfo);
                            }

                        }

                    }
                }
            }
        }

        string GetFaultLongLabel(string id)
        {
            //Match for expected fault.
            if (knownFaults == null || knownFaults.Count == 0)
                return "No LongLabel";

            foreach (FaultInfo knownFaultInfo in knownFaults)
            {
                if (id.Equals(knownFaultInfo.Code))
                    return knownFaultInfo.LongLabel;
            }
            //Match for unexpected fault.

            return "No LongLabel";
        }

        /// <summary>
        /// Updating values of Parameters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        /// 
        private void attribute_ValueChanged(object sender, IAttribute attribute)
	{
            // Matches a changed value to the parameter with the same element id. A "FaultTime"
            // element updates a timestamp instead. The suffix after "FaultTime" must equal the
            // key of the fault, so "FaultTime1" updates key 1.
            if(faultList != null || faultList.Count > 0)
            {
                 FaultInfo faultInfo;

                    // The keys are copied first because faultList is written inside the loop.
                    foreach (int i in new List<int>(faultList.Keys))
                    {
                        if(faultList.ContainsKey(i))
                        {
                            faultInfo = faultList[i];

                            if(attribute.Parent.Id.Contains("FaultTime"))
                            {
                                // Splitting on "FaultTime" must give exactly two parts.
                                // "X.FaultTime" splits into "X." and "", which fails to parse, so
                                // no record is updated. An id containing "FaultTime" twice gives
                                // three parts and is ignored.
                                string[] id = attribute.Parent.Id.Split(new string[] { "FaultTime" }, StringSplitOptions.None);
                                if(id != null && id.Length == 2)
                                {
                                    int k = -1;
                                    if (id[1] != null && Int32.TryParse(id[1], out k) && k == i)
                                        faultInfo.TimeStamp = attribute.AsString();
                                }

                            }
                            else
                            {
                                // Every record holding a parameter with this id gets the converted
                                // value. Records that share a context parameter id all update
                                // together.
                                foreach (FaultInfo.FaultParameters parameters in faultInfo.ParameterList)
                                {
                                    if (parameters.Code.Equals(attribute.Parent.Id))
                                    {
                                       //Code Snippet for brackets and SigFix
                                       string displayedValue = GetDisplayModeValueFromRawValue(attribute.AsString(), attribute);
                                       parameters.Value = displayedValue;
                                    }
                                }

                            }
                        
                            faultList[i] = faultInfo;
                        }
                    }
            }
	}

        /// <summary>
        /// Updating values of fault list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        /// 
        private void attribute_ValueChanged1(object sender, IAttribute attribute)
        {
            if(faultList != null || faultList.Count > 0)
            {
                FaultInfo faultInfo;

                // The keys are copied first because faultList is written inside the loop.
                foreach (int i in new List<int>(faultList.Keys))
                {
                    faultInfo = faultList[i];
                    if (String.Equals(faultInfo.Id, attribute.Parent.Id))
                    {
                        //Step 1- After code mnemonic matched it has to do code fetch
                        faultInfo.Code = attribute.AsString();
                        
                        //Step 2- need to check subcode also
                        faultInfo.LongLabel = LongLabelOfError(faultInfo.Code,attribute) ;
                        if (faultOccuredList.ContainsKey(i))
                        {
                            // The record is removed before Add because SortedDictionary.Add throws
                            // on an existing key.
                            faultOccuredList.Remove(i);
                        }    
                        faultOccuredList.Add(i, faultInfo);
                    }

                    faultList[i] = faultInfo;
                }

                // The HMI is told only for changes on parameter "DP0". Other changes reach it the
                // next time faultOccuredList is sent.
                if(attribute.Parent.Id == "DP0")
                    SendInfoToHMI("NewNotification", faultOccuredList);  // ParametersManage refresh notification manually

            }
        }

        #endregion
        #region
        /// <summary>
        /// Obtain the displayed value of an FST parameter from its raw value.
        /// </summary>
        /// <param name="comparedValue">the raw value to convert.</param>
        /// <param name="editAttribute">the attribute holding the value</param>
        public string GetDisplayModeValueFromRawValue(string comparedValue, IAttribute editAttribute)
        {
            // CODE SNIPPET FOR 'BRACKETS'
      
            string displayedValue = comparedValue;
            object[] objReturned;

            try
            {
                objReturned = this.kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", ParametersManager.Services.PMServicesType.PMGetFSTFromValue, editAttribute, comparedValue);
            }
            catch
            {
                objReturned = null;
            }

            if (objReturned != null && objReturned.Length > 0)
            {
                // The first returned element must be a string or null. This cast sits outside the
                // try block, so an InvalidCastException would reach the caller.
                displayedValue = (String)objReturned[0];
            }

            return displayedValue;
        }

        #endregion

        #region string file reading

        /// <summary>
        /// True when the "FaultWithSubCodes" group holds a parameter whose id equals the error
        /// code. DeviceModel must be non-null here.
        /// </summary>
        private bool DoesFaultHasSubcode(string errorCode)
        {
            bool retVal = false;
            IGroup errorHastSubCode =  DeviceModel.GetGroup("FaultWithSubCodes");

            if (errorHastSubCode != null && errorHastSubCode.GetParameter(errorCode) != null)
                retVal = true;

            return retVal;
        }

        /// <summary>
        /// For parameters "DP0" and "DP1" whose code is listed with subcodes, the label is the
        /// displayed value of the RAM configuration parameter named by the code, and that attribute
        /// is subscribed once. Otherwise the label is the code attribute's own displayed value.
        /// When the code has subcodes but RAM lacks that parameter, the result stays an empty
        /// string.
        /// </summary>
        private string LongLabelOfError(string errorCode, IAttribute dpxValueAttr)
        {
            string errorCodeString = string.Empty ;
            if (dpxValueAttr.Parent.Id == "DP0" || dpxValueAttr.Parent.Id == "DP1")
            {
                if (DoesFaultHasSubcode(errorCode))
                {
                    string subErrorCode = errorCode;

                    // The error code itself is the id of the RAM parameter holding the subcode
                    // value. GetConfiguration("RAM") must return a configuration here.
                    IParameter subCodeErrorValue = DeviceModel.GetConfiguration("RAM").GetParameter(subErrorCode);
                        if (subCodeErrorValue != null)
                        {
                            IAttribute subVal = subCodeErrorValue.GetAttribute("Value");
                            if (subVal != null)
                            {
                                if (!faultSubcodeParameterValueAttributes.Contains(subVal))
                                {
                                    subVal.ValueChanged += FaultSubCodeChanged;

                                    faultSubcodeParameterValueAttributes.Add(subVal);
                                }
                                errorCodeString = subVal.AsDisplayedValue();
                            }
                            else
                                errorCodeString = dpxValueAttr.AsDisplayedValue();
                        }
                   
                }
                else
                    errorCodeString = dpxValueAttr.AsDisplayedValue();    
            }
            else
                errorCodeString = dpxValueAttr.AsDisplayedValue();        
            
            return errorCodeString;
        }

        /// <summary>
        /// Checks only keys 0 and 1, matching records whose Code equals the changed parameter's id,
        /// and sets their label to its displayed value. The HMI is notified on every call, even
        /// when neither key matched.
        /// </summary>
        private void FaultSubCodeChanged(object sender, IAttribute attribute)
        {
            //update fault1 long label
            FaultInfo faultSub;
            if (faultOccuredList.TryGetValue(0, out faultSub) && faultSub.Code == attribute.Parent.Id)
            {
                faultSub.LongLabel = attribute.AsDisplayedValue();
                faultOccuredList[0] = faultSub;
            }

            //update fault2 long label 
            FaultInfo fault2Sub;
            if (faultOccuredList.TryGetValue(1, out fault2Sub) && fault2Sub.Code == attribute.Parent.Id)
            {
                fault2Sub.LongLabel = attribute.AsDisplayedValue();
                faultOccuredList[1] = fault2Sub;
            }

            SendInfoToHMI("NewNotification", faultOccuredList);  // ParametersManage refresh notification manually
        }



        #endregion
    }
}
