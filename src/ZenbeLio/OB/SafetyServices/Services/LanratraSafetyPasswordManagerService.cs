/*
 * Keeps the drive's safety password in step with the DTM password. BeforeExecute resolves the DTM
 * password attribute and the drive-copy attribute from the root device, then runs the base
 * BeforeExecute. UpdatePasswordinModel parses the password into three numeric words and writes
 * them to the SFMPWDA, SFMPWDB and SFMPWDC Value attributes of the parent device. It then stores
 * the full string in the drive-copy attribute. The three word attributes are looked up on the
 * first update and cached in fields.
 */
using CommonSafetyPresenter.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;


namespace ZenbeLio.OB.SafetyServices.Services
{
    public class LanratraSafetyPasswordManagerService : SafetyPasswordManagerService
    {
        private const string serviceId = "SafetyPasswordManagerService";

        /// <summary>
        /// This is the root device found from the owner. It stays null when the owner is null, and
        /// the null-conditional lookups in BeforeExecute then leave both password attributes null.
        /// </summary>
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick _systemDevice;
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick _deviceBrick;
        /// <summary>
        /// These three fields cache the SFMPWDA, SFMPWDB and SFMPWDC Value attributes, which
        /// GetSafetyPasswordCompatAttributes fills together.
        /// </summary>
        private IAttribute _valueAttSfmpwda;
        private IAttribute _valueAttSfmpwdb;
        private IAttribute _valueAttSfmpwdc;

        private const string DeviceParametersModel = "DeviceParameters";
        private const string DtmPassword =
            "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_PWD";
        private const string DrivePasswordCopy =
            "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_DRV_PWD";
        public LanratraSafetyPasswordManagerService(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner) : base(serviceOwner)
        {
            _deviceBrick = serviceOwner;
            if (_deviceBrick != null)
            {
                _systemDevice = GetRootDevice(_deviceBrick);
            }
        }

        public override bool BeforeExecute()
        {
            // The attributes are assigned before base.BeforeExecute so the base run sees them.
            // They come from the root device's parameter manager rather than the owner's.
            DtmSafetyPasswordAttr = _systemDevice?.ParametersManager?.GetAttribute(DtmPassword);
            DriveSafetyPasswordAttr = _systemDevice?.ParametersManager?.GetAttribute(DrivePasswordCopy);
            return base.BeforeExecute();
        }

        protected override void UpdatePasswordinModel(string dtmPassword)
        {
            // Only the first cache field is tested. If the DeviceParameters model is missing, all
            // three fields stay null and the lookup is retried on every update.
            if (_valueAttSfmpwda == null)
                GetSafetyPasswordCompatAttributes();

            // Elements 0, 1 and 2 of the parsed array go to SFMPWDA, SFMPWDB and SFMPWDC. A null
            // result skips these three writes but not the drive-copy write below.
            ushort[] resultPassword = parsePasswordData(GetPasswordAsBytes(dtmPassword));
            if (_valueAttSfmpwda != null && resultPassword != null)
                _valueAttSfmpwda.ChangeFrom(this, resultPassword[0],true);
            if (_valueAttSfmpwdb != null && resultPassword != null)
                _valueAttSfmpwdb.ChangeFrom(this, resultPassword[1], true);
            if (_valueAttSfmpwdc != null && resultPassword != null)
                _valueAttSfmpwdc.ChangeFrom(this, resultPassword[2], true);

            // The drive copy gets the unparsed password string, so it is written even when parsing
            // gave null.
            if (DriveSafetyPasswordAttr != null)
                DriveSafetyPasswordAttr.ChangeFromString(this, dtmPassword, true);
        }

        private void GetSafetyPasswordCompatAttributes()
        {
            // The lookup uses the owner's parent device, whereas BeforeExecute uses the root
            // device.
            IModel deviceParameterModel = _deviceBrick?.ParentDevice?.ParametersManager.GetModel(DeviceParametersModel);
            if (deviceParameterModel != null)
            {
                var parameterSC15A = deviceParameterModel.GetConfiguration("SafetyPwdConf").GetParameter("SFMPWDA");
                _valueAttSfmpwda = parameterSC15A.GetAttribute("Value");

                var parameterSC15B = deviceParameterModel.GetConfiguration("SafetyPwdConf").GetParameter("SFMPWDB");
                _valueAttSfmpwdb = parameterSC15B.GetAttribute("Value");

                var parameterSC15C = deviceParameterModel.GetConfiguration("SafetyPwdConf").GetParameter("SFMPWDC");
                _valueAttSfmpwdc = parameterSC15C.GetAttribute("Value");
            }
        }
    }
}
