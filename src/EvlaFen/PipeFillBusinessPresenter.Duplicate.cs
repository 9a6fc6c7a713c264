/*
 * Backs the pipe-fill page. An InitData info request stores the Value attributes of the device
 * model's PipeFill group in writableParameters. A later global Apply writes the modified ones
 * through the drive's WriteSynchronizedParameters service and then switches the system device's
 * IsEditing flag off. A PipeFillAccessible request evaluates the RAM parameters TOCT and PIF and
 * subscribes to both; after that, every change to either pushes a fresh PipeFillAccessible event.
 * Other requests and actions go to SketchViewCommonBusinessPresenter, and release empties the map
 * and detaches the handlers.
 */
using System.Collections.Generic;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using RENLAVO.SysDev.Architecture;
using CommonDtmPresenter.Common;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ArchitectureLayer.Services;

namespace EvlaFen
{
    /// <summary>
    /// Pipe Fill Control tab in the Pumping tabpage
    /// </summary>
    public class PipeFillBusinessPresenter : SketchViewCommonBusinessPresenter
    {
        /// <summary>
        /// Filled only by GetInitialData and emptied on release; keyed by parameter id.
        /// </summary>
        private readonly Dictionary<string, IAttribute> writableParameters = new Dictionary<string, IAttribute>();
        /// <summary>
        /// These two hold the attributes subscribed by the latest PipeFillAccessible request;
        /// OnAttributeValueChanged reads them together.
        /// </summary>
        private IAttribute toctAttribute;
        private IAttribute pifAttribute;

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;
            UIMessagesLibrary.UISpecificMessages.GetInfoRqst requestInfo;

            if ((requestInfo = request as UIMessagesLibrary.UISpecificMessages.GetInfoRqst) != null)
            {
                // Both listed ids are answered locally through GetInfoIdValue; every other info id
                // and request type goes to the base presenter.
                switch (requestInfo.InfoId)
                {
                    case "InitData":
                        response = GetInfoIdValue(requestInfo.InfoId);
                        break;
                    case "PipeFillAccessible":
                        response = GetInfoIdValue(requestInfo.InfoId);
                        break;
                    default:
                        response = base.TreatCurrentRequest(request);
                        break;
                }
            }
            else
            {
                response = base.TreatCurrentRequest(request);
            }

            return response;
        }

        public override bool InitializePresenter(string panelId)
        {
            return base.InitializePresenter(panelId);
        }

        public override bool ReleasePresenter()
        {
            // After this, Apply finds nothing to write until InitData is requested again; the
            // attribute fields keep their references after the handlers are detached.
            writableParameters.Clear();
            if (toctAttribute != null)
            {
                toctAttribute.ValueChanged -= OnAttributeValueChanged;
            }
            if (pifAttribute != null)
            {
                pifAttribute.ValueChanged -= OnAttributeValueChanged;
            }

            return base.ReleasePresenter();
        }

        IList<IParameter> GetModifiedParameters()
        {
            // An entry counts only if its attribute is non-null, flagged Modified and has an
            // IParameter parent; that parent parameter is what the write service receives.
            IList<IParameter> modifiedParameters = new List<IParameter>();
            foreach (var item in writableParameters)
            {
                if (item.Value != null && item.Value.Modified)
                {
                    var parameter = item.Value.Parent as IParameter;
                    if (parameter != null)
                    {
                        modifiedParameters.Add(parameter);
                    }
                }
            }
            return modifiedParameters;
        }
        
        #region Response to actions
        /// <summary>
        /// Executes the action received 
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public override PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            // The page's global Apply is answered here; every other action goes to the base presenter.
            PerformActionRspExt response = new PerformActionRspExt(panelId) { Success = true };
            // object.Equals is used, so a null argument simply fails the match; the Success value
            // set above matters only in this branch.
            if (actionId == "ExecuteGlobalAction" && Equals(arguments, CalveRen.MessageIds.Actions.GlobalActions.Apply))
            {
                response.Success = ExecuteApplyAction(GetModifiedParameters());
                return response;
            }
            return base.ExecuteAction(actionId, arguments);
        }
        
        bool ExecuteApplyAction(IList<IParameter> modifiedParameters)
        {
            bool modificationValidated = false;

            // With nothing modified no service is called and the result stays false. Otherwise a
            // true result needs the service's first result element to be true, IsEditing to be
            // currently true, and ChangeFrom(this, false) to succeed; a successful write while
            // IsEditing is false still returns false.
            if (modifiedParameters.Count > 0)
            {
                string drivePath = kernel.DomainId + "#DEV#Drive#DeviceModule.DD.Device";
                IDeviceBrick drive = kernel.ElementsProvider.GetElement<DeviceBrick>(drivePath);
                object[] result = kernel.ServicesManager.ExecuteInternalService("WriteSynchronizedParameters", (IServiceOwner)drive, new object[] { modifiedParameters });

                if (result != null && (bool)result[0])
                {
                    modificationValidated = true;
                    string pathSystemDevice = kernel.DomainId + "#" + "SystemDeviceModule" + "#" + "SystemDeviceModule" + ".DD." + "SystemDevice";
                    IAttribute isEditing = kernel.ElementsProvider.GetElement<DeviceBrick>(pathSystemDevice).extraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing");
                    if (isEditing != null && isEditing.AsBoolean())
                    {
                        modificationValidated = isEditing.ChangeFrom(this, false);
                    }
                    else
                    {
                        modificationValidated = false;
                    }
                }
            }
            return modificationValidated;
        }
        
        #endregion

        #region Response to get info

        KernelInterfaces.Techno.UiResponseMessage GetInfoIdValue(string infoId)
        {
            UIMessagesLibrary.UISpecificMessages.GetInfoRsp response = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId) { InfoId = infoId };
            // An id other than these two gets a response with no Value set.
            switch (infoId)
            {
                case "InitData":
                    response.Value = GetInitialData();
                    break;
                case "PipeFillAccessible":
                    response.Value = IsPipeFillAccessible();
                    break;
            }
            return response;
        }

        /// <summary>
        /// Returns a boxed bool. Accessible means the TOCT value text contains "PRESS" and the PIF
        /// value text does not contain "NO", both as case-sensitive matches. Example: TOCT
        /// "PRESSURE" with PIF "YES" gives true, while PIF "NONE" gives false because it contains
        /// "NO".
        /// </summary>
        object IsPipeFillAccessible()
        {
            var toct = DeviceModel.GetConfiguration("RAM").GetParameter("TOCT");
            var pif = DeviceModel.GetConfiguration("RAM").GetParameter("PIF");
            if (toct != null && pif != null)
            {
                // Handlers from an earlier request are removed before the attributes are fetched
                // again, so repeated requests do not stack subscriptions. When TOCT or PIF is
                // missing, this block is skipped and earlier subscriptions stay attached.
                if (toctAttribute != null)
                {
                    toctAttribute.ValueChanged -= OnAttributeValueChanged;
                }
                if (pifAttribute != null)
                {
                    pifAttribute.ValueChanged -= OnAttributeValueChanged;
                }
                toctAttribute = toct.GetAttribute("Value");
                pifAttribute = pif.GetAttribute("Value");
                // If either Value attribute is missing, nothing is subscribed and change events
                // stop.
                if (toctAttribute != null && pifAttribute != null)
                {
                    toctAttribute.ValueChanged += OnAttributeValueChanged;
                    pifAttribute.ValueChanged += OnAttributeValueChanged;
                    if (toctAttribute.AsString().Contains("PRESS") && !pifAttribute.AsString().Contains("NO"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Recomputes from both stored attributes, whichever one changed, and sends the result on
        /// every change even when it is the same as before.
        /// </summary>
        private void OnAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool pifAccessible = false;
            if (toctAttribute != null && pifAttribute != null && toctAttribute.AsString().Contains("PRESS") && !pifAttribute.AsString().Contains("NO"))
            {
                pifAccessible = true;
            }

            UIMessagesLibrary.UISpecificMessages.EventInfo eventInfo = new UIMessagesLibrary.UISpecificMessages.EventInfo(panelId)
            {
                InfoId = "PipeFillAccessible",
                Value = pifAccessible
            };
            NotifyHMIEventOccured(eventInfo);
        }
        object GetInitialData()
        {
            // Returns a boxed bool: false for an empty group, otherwise true even if no parameter
            // had a Value attribute.
            IList<IParameter> parameters = DeviceModel.GetGroup("PipeFill").GetParameters();
            if (parameters.Count == 0)
            {
                return false;
            }
            foreach (IParameter parameter in parameters)
            {
                IExtendedAttribute parameterValue = parameter.GetAttribute("Value");
                if (parameterValue != null)
                {
                    // The check lets InitData be requested again without Add throwing on an
                    // existing id; the first attribute stored per id is kept.
                    if (!writableParameters.ContainsKey(parameter.Id))
                    {
                        writableParameters.Add(parameter.Id, parameterValue);
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
