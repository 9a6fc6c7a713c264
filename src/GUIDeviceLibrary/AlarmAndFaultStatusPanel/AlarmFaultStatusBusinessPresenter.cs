/*
 * Exposes six alarm and fault display attributes from an extra-data parameter model, plus one
 * synchronization flag, to a panel. Change events push the new values to the panel, and info
 * requests return their current values. InitializePresenter must run first. It resolves the
 * extra-data brick and subscribes to the six attributes, then stores the panel id. It then
 * searches the parameters-manager bricks for the synchronization attribute and subscribes to the
 * first match. TreatCurrentRequest reads the same fields, and ReleasePresenter detaches the
 * handlers attached during initialization.
 */
using DD.FM.Architecture;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using System;
using System.Collections.Generic;
using UIMessagesLibrary.UISpecificMessages;
namespace GUIDeviceLibrary.AlarmAndFaultStatusPanel
{
    public class AlarmFaultStatusBusinessPresenter : FunctionalBusinessPresenter
    {
        #region constants
        /// <summary>
        /// Appended to kernel.DomainId to form the element id of the brick whose port supplies the
        /// six alarm and fault attributes.
        /// </summary>
        private const string _EXTRA_DATA_PARAMETERS_MANAGER_PROVIDER_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Resolved against the extra-data port; the attribute's Id later becomes the InfoId of the
        /// change event sent to the panel.
        /// </summary>
        private const string LastAlarmValue = "MDL#ExtraDataPM|CFG#AlarmAndFaultStatus|ATB#AlarmLabel";
        private const string LastAlarmToolTip = "MDL#ExtraDataPM|CFG#AlarmAndFaultStatus|ATB#AlarmTooltip";
        private const string AlarmNevigationUri = "MDL#ExtraDataPM|CFG#AlarmAndFaultStatus|ATB#AlarmNavigationUri";
        private const string LastFaultValue = "MDL#ExtraDataPM|CFG#AlarmAndFaultStatus|ATB#FaultLabel";
        private const string LastFaultmToolTip = "MDL#ExtraDataPM|CFG#AlarmAndFaultStatus|ATB#FaultTooltip";
        private const string FaultNevigationUri = "MDL#ExtraDataPM|CFG#AlarmAndFaultStatus|ATB#FaultNavigationUri";
        /// <summary>
        /// Looked up on every parameters-manager brick in turn, not only the extra-data one.
        /// </summary>
        private const string _SYNCHRONIZATION_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        #endregion constants

        #region private Elements
        /// <summary>
        /// Stays empty until InitializePresenter assigns it, which happens after the six attribute
        /// subscriptions are made.
        /// </summary>
        private string _panelID = string.Empty;
        /// <summary>
        /// Each attribute field stays null when its path is not found, and every reader checks for
        /// null before use.
        /// </summary>
        private IAttribute alarmlblValue;
        private IAttribute alarmToolTip;
        private IAttribute alarmUri;
        private IAttribute faultLblValue;
        private IAttribute faultToolTip;
        private IAttribute faultUri;
        private IAttribute synchronizedAttr;
        private IParametersManagerPort _extraDataParameterModel;
        #endregion private Elements
   

        /// <summary>
        /// Only GetInfoRqst is answered; any other request type, or an unrecognised InfoId, yields
        /// null.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage returnValue = null;
            if (request is GetInfoRqst)
            {
                GetInfoRqst getInfoRqst = request as GetInfoRqst;
                if (getInfoRqst.InfoId == "AlarmFaultInfo") 
                {
                     // Fixed six-slot order is fault label, fault tooltip, fault uri, alarm label,
                     // alarm tooltip, alarm uri; a missing attribute becomes an empty string, so
                     // each value keeps its index.
                     returnValue = new GetInfoRsp(panelId)
                     {
                         Value = new object[] { faultLblValue!=null? faultLblValue.AsString():string.Empty, 
                                                faultToolTip!=null? faultToolTip.AsString():string.Empty,
                                                faultUri!=null? faultUri.AsString():string.Empty,
                                                alarmlblValue!=null? alarmlblValue.AsString():string.Empty,
                                                alarmToolTip!=null? alarmToolTip.AsString():string.Empty,
                                                alarmUri!=null? alarmUri.AsString():string.Empty }
                     };
                 }
                 else if (getInfoRqst.InfoId == "SyncStatus")
                 {
                     // Single-slot array holding the synchronization value, or an empty string if
                     // no brick exposed it.
                     returnValue=new GetInfoRsp(panelId)
                     {
                         Value = new object[] { synchronizedAttr!=null? synchronizedAttr.AsString():string.Empty }
                     };
                 }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns false only for a null id; otherwise returns true even if no attribute was found.
        /// </summary>
        public override bool InitializePresenter(string panelId)
        {
            bool ret = false;
            if (panelId != null)
            {
                var extraDataProvider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + _EXTRA_DATA_PARAMETERS_MANAGER_PROVIDER_PATH);
                _extraDataParameterModel = extraDataProvider.parameterManagerPort;
                RagisterFaultAlarmValueChange();
                this._panelID = panelId;

                if (kernel != null)
                {
                    // The loop assigns synchronizedAttr on each brick until one returns a non-null
                    // attribute, then breaks, so only one handler is attached; if none match, the
                    // field ends null.
                    IEnumerable<ParametersManagerBrick> pmProviders = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();

                    foreach (ParametersManagerBrick pmProvider in pmProviders)
                    {
                        synchronizedAttr = pmProvider.parameterManagerPort.GetAttribute(_SYNCHRONIZATION_ATTR_PATH);
                        if (synchronizedAttr != null)
                        {
                            synchronizedAttr.ValueChanged += new IAttributeValueChangedHandler(OnSynchronizationChanged);
                            // Pushes the current value at once so the panel gets the initial state
                            // without waiting for a change.
                            OnSynchronizationChanged(this, synchronizedAttr);
                            break;
                        }
                    }
                }               
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Sends the synchronization value under the fixed InfoId "OnSynchronizationChanged",
        /// whatever the attribute's own Id is.
        /// </summary>
        private void OnSynchronizationChanged(object sender, IAttribute attribute)
        {
            EventInfo faultValueModified = new EventInfo(_panelID)
            {
                InfoId = "OnSynchronizationChanged",
                Value = attribute.AsString()
            };

            NotifyHMIEventOccured(new UiEventMessage[] { faultValueModified });
        }

        /// <summary>
        /// Does nothing when the extra-data port is null; each found attribute gets the same
        /// handler, and any that are not found are skipped.
        /// </summary>
        private void RagisterFaultAlarmValueChange()
        {
            if (_extraDataParameterModel != null)
            {
                alarmlblValue = _extraDataParameterModel.GetAttribute(LastAlarmValue);
                if (alarmlblValue != null)
                {
                    alarmlblValue.ValueChanged += new IAttributeValueChangedHandler(OnAttributeValueChanged);
                }
                alarmToolTip = _extraDataParameterModel.GetAttribute(LastAlarmToolTip);
                if (alarmToolTip != null)
                {
                    alarmToolTip.ValueChanged += new IAttributeValueChangedHandler(OnAttributeValueChanged);
                }
                alarmUri = _extraDataParameterModel.GetAttribute(AlarmNevigationUri);
                if (alarmUri != null)
                {
                    alarmUri.ValueChanged += new IAttributeValueChangedHandler(OnAttributeValueChanged);
                }
                faultLblValue = _extraDataParameterModel.GetAttribute(LastFaultValue);
                if (faultLblValue != null)
                {
                    faultLblValue.ValueChanged += new IAttributeValueChangedHandler(OnAttributeValueChanged);
                }
                faultToolTip = _extraDataParameterModel.GetAttribute(LastFaultmToolTip);
                if (faultToolTip != null)
                {
                    faultToolTip.ValueChanged += new IAttributeValueChangedHandler(OnAttributeValueChanged);
                }
                faultUri = _extraDataParameterModel.GetAttribute(FaultNevigationUri);
                if (faultUri != null)
                {
                    faultUri.ValueChanged += new IAttributeValueChangedHandler(OnAttributeValueChanged);
                }
            }
        }

        /// <summary>
        /// Each alarm or fault change produces two events when the synchronization attribute
        /// exists: the changed attribute under its own Id, then the current synchronization value
        /// re-sent.
        /// </summary>
        private void OnAttributeValueChanged(object sender, IAttribute attribute)
        {           
            //Noftify attribute is modified to HMI
            EventInfo faultValueModified = new EventInfo(_panelID)
            {
                InfoId = attribute.Id,
                Value = attribute.AsString()
            };

            NotifyHMIEventOccured(new UiEventMessage[] { faultValueModified });
            if (synchronizedAttr != null)
            {
                EventInfo syncValueModified = new EventInfo(_panelID)
                {
                    InfoId = "OnSynchronizationChanged",
                    Value = synchronizedAttr.AsString()
                };

                NotifyHMIEventOccured(new UiEventMessage[] { syncValueModified });
            }
        }

        /// <summary>
        /// Removing a freshly built delegate works because delegate equality compares target and
        /// method; always returns true.
        /// </summary>
        public override bool ReleasePresenter()
        {
            if (alarmlblValue != null)
            {
                alarmlblValue.ValueChanged -= new IAttributeValueChangedHandler(OnAttributeValueChanged);
            }
            if (alarmToolTip != null)
            {
                alarmToolTip.ValueChanged -= new IAttributeValueChangedHandler(OnAttributeValueChanged);
            }
            if (alarmUri != null)
            {
                alarmUri.ValueChanged -= new IAttributeValueChangedHandler(OnAttributeValueChanged);
            }
            if (faultLblValue != null)
            {
                faultLblValue.ValueChanged -= new IAttributeValueChangedHandler(OnAttributeValueChanged);
            }
            if (faultToolTip != null)
            {
                faultToolTip.ValueChanged -= new IAttributeValueChangedHandler(OnAttributeValueChanged);
            }
            if (faultUri != null)
            {
                faultUri.ValueChanged -= new IAttributeValueChangedHandler(OnAttributeValueChanged);
            }
            if (synchronizedAttr != null)
            {
                synchronizedAttr.ValueChanged -= new IAttributeValueChangedHandler(OnSynchronizationChanged);
            }
            return true;
        }
    }
}
