/*
 * Builds a protection manager by looking up, in the device's parameter model, the attributes it
 * uses later: the three password words, the upload and download rights, and the Modbus addresses
 * of those two rights. The addresses are copied at once into UlrParameterAddress and
 * DlrParameterAddress as unsigned numbers. It then finds the Synchronized attribute in the extra
 * data model. A parameters-manager brick registered in the kernel under the domain id is
 * preferred, and the device's own extra data manager is the fallback. A null device stops
 * construction right after the brick fields are set.
 */
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using RENLAVO.SysDev.Architecture;

namespace CommonDtmShared.Protection
{
    /// <summary>
    /// Construction of the protection manager for a device (its callers write
    /// new ProtectionManager(deviceBrick)): the device's parameter model gives the password words
    /// (CODA, CODB, CODC) and the upload/download rights (ULR, DLR, with their Modbus addresses);
    /// the system's extra data model gives the Synchronized state. Attributes the model does not
    /// hold stay null.
    /// </summary>
    public partial class ProtectionManager
    {
        /// <summary>
        /// Prefix of the RAM configuration paths. A full path adds the parameter name and the
        /// attribute, as in RamPath + "CODA|ATB#Value".
        /// </summary>
        private const string RamPath = "MDL#DeviceParameters|CFG#RAM|PRM#";

        public ProtectionManager(DeviceBrick deviceBrick)
        {
            _deviceBrick = deviceBrick;
            _systemBrick = deviceBrick;
            if (deviceBrick == null)
            {
                return;
            }
            _parameterManager = deviceBrick.ParametersManager;
            if (_parameterManager != null)
            {
                // The as casts turn a result of another attribute type into null rather than
                // throwing.
                _parameterCODAAttribute = _parameterManager.GetAttribute(RamPath + "CODA|ATB#Value") as UInt16Attribute;
                _parameterCODBAttribute = _parameterManager.GetAttribute(RamPath + "CODB|ATB#Value") as UInt16Attribute;
                _parameterCODCAttribute = _parameterManager.GetAttribute(RamPath + "CODC|ATB#Value") as UInt16Attribute;
                _parameterUlrAttribute = _parameterManager.GetAttribute(RamPath + "ULR|ATB#Value") as Int16EnumAttribute;
                _parameterDlrAttribute = _parameterManager.GetAttribute(RamPath + "DLR|ATB#Value") as Int16EnumAttribute;
                _parameterUlrAddressAttribute = _parameterManager.GetAttribute(RamPath + "ULR|ATB#mbAddress") as UInt16Attribute;
                _parameterDlrAddressAttribute = _parameterManager.GetAttribute(RamPath + "DLR|ATB#mbAddress") as UInt16Attribute;
                if (_parameterUlrAddressAttribute != null)
                {
                    // The invariant culture makes the conversion independent of the user's locale.
                    // An address attribute that is absent leaves the property at its previous
                    // value.
                    UlrParameterAddress = System.Convert.ToUInt32(_parameterUlrAddressAttribute.AsObject(), System.Globalization.CultureInfo.InvariantCulture);
                }
                if (_parameterDlrAddressAttribute != null)
                {
                    DlrParameterAddress = System.Convert.ToUInt32(_parameterDlrAddressAttribute.AsObject(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            IKernel kernel = deviceBrick.Kernel;
            // ContainsElement is checked first, so GetElement is only asked for an id that exists.
            // That id is the domain id followed by ExtraDataPMFullId.
            if (kernel != null && kernel.ElementsProvider.ContainsElement(kernel.DomainId + ExtraDataPMFullId))
            {
                _extraPMBrick = kernel.ElementsProvider.GetElement(kernel.DomainId + ExtraDataPMFullId) as ParametersManagerBrick;
            }
            // A registered extra-data brick takes precedence. Without one, the device's
            // ExtraDataParametersManager is used, and if that is null too, _synchronizedAttribute
            // is not set.
            IParametersManagerPort extraData = _extraPMBrick != null ? _extraPMBrick.parameterManagerPort : deviceBrick.ExtraDataParametersManager;
            if (extraData != null)
            {
                _synchronizedAttribute = extraData.GetAttribute(SynchronizedAttributeParametersManagerPath);
            }
        }
    }
}
