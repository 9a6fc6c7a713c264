/*
 * Reads the capture capabilities of one scope, fast or slow, from the device parameter model.
 * LoadFromModel finds the scope group through Utility.GetScopeGroup, reads two attributes with
 * fallback values, and turns each parameter of the supported-capture subgroup into a
 * CaptureDataParameterInfo. A false result means the scope group is absent and nothing was read.
 */
using System.Collections.Generic;
using System.Globalization;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ScopeCommon;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Capture capabilities of one scope of a device (group "Scope" / "Slow|Fast" of the device
    /// parameter model): attribute "CaptureDataSupported", attribute "MaxSupportedCapturedData" and
    /// the parameters that can be captured (subgroup "&lt;Slow|Fast&gt;SupportedCaptureDataParameters").
    /// </summary>
    public class CaptureSettings : IParameterModelAware
    {
        private readonly ScopeType scopeType;
        private readonly string deviceName;
        private readonly DeviceScopeAttributeMapping scopeMapping;

        public CaptureSettings(ScopeType scopeType, string deviceName, DeviceScopeAttributeMapping scopeMapping)
        {
            this.scopeType = scopeType;
            this.deviceName = deviceName;
            this.scopeMapping = scopeMapping;
            // Created once and only appended to, so each further LoadFromModel call adds the
            // parameters again instead of replacing them.
            this.CaptureDataParameters = new List<CaptureDataParameterInfo>();
        }

        public bool CaptureDataSupported { get; set; }

        public int MaxSupportedCapturedData { get; set; }

        public List<CaptureDataParameterInfo> CaptureDataParameters { get; private set; }

        public bool LoadFromModel(IParametersManagerPort parametersManagerPort, ServiceManager servicesManager)
        {
            IGroup scope = Utility.GetScopeGroup(parametersManagerPort, this.scopeType);
            if (scope == null)
            {
                // The properties keep their previous values when the scope group is missing.
                return false;
            }

            IAttribute supported = scope.GetAttribute("CaptureDataSupported");
            // A missing attribute counts as not supported.
            this.CaptureDataSupported = supported != null && supported.AsBoolean();
            IAttribute max = scope.GetAttribute("MaxSupportedCapturedData");
            int maxCaptured;
            // Parsing uses the invariant culture with NumberStyles.Integer, so "16" gives 16,
            // while "1,000", "abc" or a missing attribute gives 0.
            this.MaxSupportedCapturedData = max != null && int.TryParse(max.AsString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out maxCaptured) ? maxCaptured : 0;

            // A Fast scope reads "FastSupportedCaptureDataParameters"; any other scope type reads
            // the "Slow" subgroup.
            IGroup parameters = scope.GetSubgroup((this.scopeType == ScopeType.Fast ? "Fast" : "Slow") + "SupportedCaptureDataParameters");
            if (parameters != null)
            {
                foreach (IParameter parameter in parameters.GetParameters())
                {
                    // The new info is passed, together with the device name and mapping, to
                    // Utility._GetParameterInfoFromModel, and that call's return value is what
                    // gets stored.
                    this.CaptureDataParameters.Add(Utility._GetParameterInfoFromModel(new CaptureDataParameterInfo(parameter.Id, parameter, this.scopeMapping), this.deviceName, parameter, this.scopeMapping));
                }
            }

            // Still true when the subgroup is absent; the parameter list then gains nothing.
            return true;
        }
    }
}
