/*
 * Backs a page whose editable values come from the device model's JockeyPump group. An InitData
 * info request stores each parameter's Value attribute in writableParameters. A later global Apply
 * gathers the ones marked modified, writes them through the drive's WriteSynchronizedParameters
 * service and then switches the system device's IsEditing flag off. InitData must come first,
 * because with an empty map Apply writes nothing and reports failure. All other requests and
 * actions go to SketchViewCommonBusinessPresenter.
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
    /// Jockey Pump Control tab in the Pumping tabpage
    /// </summary>
    public class JockeyPumpControlBusinessPresenter : SketchViewCommonBusinessPresenter
    {
        /// <summary>
        /// Filled only by GetInitialData and emptied on release; keyed by parameter id.
        /// </summary>
        private readonly Dictionary<string, IAttribute> writableParameters = new Dictionary<string, IAttribute>();

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            if (request is UIMessagesLibrary.UISpecificMessages.GetInfoRqst)
            {
                var getInfoRqst = (UIMessagesLibrary.UISpecificMessages.GetInfoRqst) request;
                // Only InitData is answered here; other info ids, like every other request type,
                // go to the base presenter.
                if (getInfoRqst.InfoId == "InitData")
                {
                    response = GetInfoIdValue(getInfoRqst.InfoId);
                }
                else
                {
                    response = base.TreatCurrentRequest(request);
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
            // After this, Apply finds nothing to write until InitData is requested again.
            writableParameters.Clear();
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
            // true result needs three things: the service's first result element is true,
            // IsEditing is currently true, and ChangeFrom(this, false) succeeds. Example: a
            // successful write while IsEditing is already false ends in the else branch and
            // returns false.
            if (modifiedParameters.Count > 0)
            {
                string drivePath = kernel.DomainId + "#DEV#Drive#DeviceModule.DD.Device";
                IDeviceBrick drive = kernel.ElementsProvider.GetElement<DeviceBrick>(drivePath);
                // The modified list travels as the single element of the argument array, with the
                // drive brick as service owner.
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

            if (infoId == "InitData")
            {
                response.Value = GetInitialData();
            }
            return response;
        }

        object GetInitialData()
        {
            // Returns a boxed bool: false for an empty group, otherwise true even if no parameter
            // had a Value attribute.
            IList<IParameter> parameters = DeviceModel.GetGroup("JockeyPump").GetParameters();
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
