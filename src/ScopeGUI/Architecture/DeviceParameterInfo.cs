using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ScopeGUI.Architecture.ScopeModel;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A parameter of a device model, with the attributes used to show and edit its value.
    /// </summary>
    public class DeviceParameterInfo : ParameterInfo
    {
        public DeviceParameterInfo(string id, IParameter parameter, DeviceScopeAttributeMapping scopeMapping)
            : base(id, parameter, scopeMapping)
        {
        }

        /// <summary>
        /// Attribute holding the value in display form.
        /// </summary>
        public IExtendedAttribute DisplayValueAttribute
        {
            get { return this.Parameter != null ? this.Parameter.GetAttribute(this.ScopeMapping.DisplayParamAttribName) : null; }
        }

        /// <summary>
        /// Attribute edited by the user (the value attribute).
        /// </summary>
        public IExtendedAttribute EditValueAttribute
        {
            get { return this.Parameter != null ? this.Parameter.GetAttribute(this.ScopeMapping.EditParamAttribName) : null; }
        }
    }
}
