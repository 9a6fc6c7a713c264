/*
 * Decides whether the safety validation status may proceed for a device. BeforeExecute caches the
 * owner's DeviceParameters model and reads the DTM password string from the root device, then
 * delegates to the base. MandatoryConditionSatisfied requires SC29 to be set to something other
 * than "0". It also requires that no subgroup of SectionsParamsList has a visible, editable
 * parameter that is still mandatory or carries a warning.
 */
using CommonSafetyPresenter.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System.Collections.Generic;
using System.Linq;

namespace ZenbeLio.OB.SafetyServices.Services
{
    public class LanratraValidateStatusService : ValidateStatusService
    {
        private const string serviceId = "ValidateStatusService";

        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick _systemDevice;
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick _deviceBrick;
        /// <summary>
        /// This model is set in BeforeExecute. While it is null, MandatoryConditionSatisfied
        /// returns false.
        /// </summary>
        private IModel _safetyParameterModel;

        private const string DtmPassword =
            "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_PWD";

        public LanratraValidateStatusService(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner) : base(serviceOwner)
        {
            _deviceBrick = serviceOwner;
            if (_deviceBrick != null)
            {
                _systemDevice = GetRootDevice(_deviceBrick);
            }
        }

        public override bool BeforeExecute()
        {
            if (_deviceBrick.ParametersManager != null)
            { 
                _safetyParameterModel = _deviceBrick.ParametersManager.GetModel("DeviceParameters");
            }

            if (_systemDevice != null)
            {
                // The password is stored as a string, not as an attribute, and stays unset when
                // the root device or its attribute is missing.
                dtmSafetyPassword = _systemDevice.ParametersManager?.GetAttribute(
                DtmPassword)?.AsString();
            }
            return base.BeforeExecute();
        }

        protected override bool MandatoryConditionSatisfied()
        {
            // The result starts false, so a missing SC29, an SC29 of "0", or a missing or empty
            // subgroup list all yield false.
            bool result = false;
            var sc29Parameter = _safetyParameterModel?.GetConfiguration("SafetyParameters")?.GetParameter("SC29")?.GetAttribute("Value"); 
            if (sc29Parameter != null && !sc29Parameter.AsObject().Equals("0"))
            {
                var subgroups = _safetyParameterModel?.GetGroup("SectionsParamsList")?.GetSubgroups();
                if (subgroups != null)
                {
                    foreach (var group in subgroups)
                    {
                        // The loop stops at the first failing subgroup. For example, with subgroup
                        // A clean and subgroup B holding one mandatory parameter, A gives true, B
                        // gives false, and the method returns false.
                        result = GetMandatoryParamList(group);
                        if (!result) break;
                    }
                }
            }

            return result;
        }

        private bool GetMandatoryParamList(ParametersManager.Valorizations.Groups.IGroup group)
        {
            // Parameters whose Value is read-only are dropped, so only parameters the user can
            // both see and edit are checked.
            List<IParameter> parameterVisibleList = group
               .GetParameters()
               .ToList().FindAll(x => x.GetAttribute("ParameterVisible").AsBoolean()).FindAll(x=>!x.GetAttribute("Value").GetProperty("ReadOnly").AsBoolean());
            var mandatoryParameterList = parameterVisibleList.FindAll(x => x.GetAttribute("ParameterMandatory").AsBoolean());
            // A WarningMessage whose hex string is anything other than "0" counts as an
            // outstanding warning.
            var validateParameterList = parameterVisibleList.FindAll(x => !x.GetAttribute("WarningMessage").AsHexString().Equals("0"));
            return mandatoryParameterList.Count == 0 & validateParameterList.Count == 0;
        }

    }
}
