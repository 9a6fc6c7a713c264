/*
 * Ends a project compare. It hides the CompareValue column through the GUI manager and, if the
 * compare status attribute in the extra-data model is true, sets it back to false. It always
 * returns true.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using System;

namespace BriraTix.Compare
{
    public class RemoveProjectCompare : SynchronousService
    {
        private const string SERVICE_ID = "RemoveProjectCompare_DTM";

        private const string _HIDE_COLUMN = "HideColumn";
        private const string _COLUMN_NAME = "CompareValue";
        private readonly SystemDeviceBrick systemDevice;
        private const string EXTRADATAPM = "LANRATRA#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string CompareStatus = "MDL#Environment|CFG#ConfigurationCompare|PRM#ConfigurationCompare|ATB#CompareStatus";

        public RemoveProjectCompare(IServiceOwner serviceOwner) : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner as SystemDeviceBrick;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            bool returnValue = true;
            //HideColumn
            systemDevice.guiManager.SetFunctionalProperty(_HIDE_COLUMN, _COLUMN_NAME);

            var extraDataParametersManager = systemDevice.Kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(EXTRADATAPM);
            if (extraDataParametersManager != null)
            {
                var compareStatus = extraDataParametersManager.GetElement(CompareStatus) as ParametersManager.Valorizations.Attributes.IAttribute;
                // The status is changed only when it is currently true, so an already false status
                // is left untouched.
                if (compareStatus != null && compareStatus.AsBoolean())
                {
                    compareStatus.ChangeFrom(this, false, true);
                }
            }

            return new object[] { returnValue };
        }
    }
}
