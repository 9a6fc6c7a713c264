// Stand-in for the missing device-architecture library: ScopeAcquisitionAttributes, the acquisition state of the oscilloscope in the scope data model.
using System;
using ParametersManager.Valorizations.Attributes;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>
    /// Acquisition state of the oscilloscope: states (new / current / last), the status text, the
    /// remaining recording time and the configuration-changed flag. Bound to the attributes of
    /// "MDL#ScopeDataPM|CFG#ScopeAcquisition|ATB#&lt;name&gt;" by the resolver given.
    /// </summary>
    public class ScopeAcquisitionAttributes
    {
        public const string AcquisitionPath = "MDL#ScopeDataPM|CFG#ScopeAcquisition|ATB#";

        public ScopeAcquisitionAttributes()
            : this(null)
        {
        }

        public ScopeAcquisitionAttributes(Func<string, IAttribute> resolver)
        {
            ScopeStateNewAttr = Bind<string>(resolver, "ScopeStateNew");
            ScopeStateCurrentAttr = Bind<string>(resolver, "ScopeStateCurrent");
            ScopeStateLastAttr = Bind<string>(resolver, "ScopeStateLast");
            StatusAttr = Bind<string>(resolver, "Status");
            RemainingRecordingTimeAttr = Bind<string>(resolver, "RemainingRecordingTime");
            ScopeConfigChangedAttr = Bind<bool>(resolver, "ScopeConfigChanged");
        }

        public ScopeInterfaceAttribute<string> ScopeStateNewAttr { get; set; }

        public ScopeInterfaceAttribute<string> ScopeStateCurrentAttr { get; set; }

        public ScopeInterfaceAttribute<string> ScopeStateLastAttr { get; set; }

        public ScopeInterfaceAttribute<string> StatusAttr { get; set; }

        public ScopeInterfaceAttribute<string> RemainingRecordingTimeAttr { get; set; }

        public ScopeInterfaceAttribute<bool> ScopeConfigChangedAttr { get; set; }

        private static ScopeInterfaceAttribute<T> Bind<T>(Func<string, IAttribute> resolver, string name)
        {
            IAttribute attribute = resolver != null ? resolver(AcquisitionPath + name) : null;
            return attribute != null ? new ScopeInterfaceAttribute<T>(attribute) : new ScopeInterfaceAttribute<T>();
        }
    }
}
