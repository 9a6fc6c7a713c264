/*
 * Shows a compare result listing only the device parameters that differ from their compare value.
 * BuildLayout binds the drive parameter model of this domain as the data source, selects all
 * parameters, and filters on IsDifferentFromValue.
 */
using ParametersManager.Architecture;
using System.Collections.Generic;
using GUIDeviceLibrary.Compare;
using KernelInterfaces;
using System;

namespace BriraTix.Compare
{
    public partial class LanratraCompareResult : CompareResult
    {
        const string PMId = "LANRATRA#DEV#Drive#DeviceModule.CD.ParameterModel";

        public LanratraCompareResult()
        {
            this.InitializeComponent();
        }

        #region Overridden Methods
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            IParametersManagerPort pmPort = null;
            foreach (var pm in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
            {
                // LANRATRA is replaced by the domain id. If several managers match, the last one
                // wins; if none match, a null port is passed on.
                if (pm.parameterManagerPort.PMId.Equals(PMId.Replace("LANRATRA", kernel.DomainId)))
                {
                    pmPort = pm.parameterManagerPort;
                }
            }
            this.SetDataSourcePM(pmPort, "DeviceParameters");
            this.SelectDisplayedData("AllParameters");
            Dictionary<string, string> data = new Dictionary<string, string>() { { "IsDifferentFromValue", "True" } };
            this.SetFilterData(data);
        }
        #endregion
    }
}
