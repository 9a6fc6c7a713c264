// Stand-in for the missing framework's parameter model: CustomEthernetParameter, base of parameters derived from other parameters.
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.Parameters;

namespace ParametersManager.Valorizations.Parameters
{
    public class CustomEthernetParameter : CustomParameter
    {
        public CustomEthernetParameter(IParameterDescriptor parameterDescriptor, IServicesManager servicesManager)
            : base(parameterDescriptor, servicesManager)
        {
        }

        /// <summary>Detaches the parameter from the attributes it follows; the base follows none.</summary>
        public virtual void Release()
        {
        }
    }
}
