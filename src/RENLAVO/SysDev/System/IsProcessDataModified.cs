/*
 * Synchronous service that reads and consumes the ProcessParameterModified flag. It returns the
 * attribute's string value, or "false" when the attribute is missing, then resets the attribute to
 * "false" so each change is reported once.
 */
using System;

using ArchitectureLayer.Services;

using ParametersManager.Valorizations.Attributes;

namespace RENLAVO.SysDev.System
{
    [ArchitectureLayer.Architecture.Attributes.DefaultService(false)]
    class IsProcessDataModified : SynchronousService
    {
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick;
        private const string serviceId = "IsProcessDataModified";

        public IsProcessDataModified(IServiceOwner serviceOwner)
            : base(serviceId, serviceOwner)
        {
            deviceBrick = (RENLAVO.SysDev.Architecture.IDeviceBrick)serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            object[] results;
            string aModuleProcessParameterAttribute = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ProcessParameterModified";
            IAttribute processAttribute = deviceBrick.ExtraDataParametersManager.GetAttribute(aModuleProcessParameterAttribute);
            if (processAttribute != null)
            {
                results = new object[] { processAttribute.AsString() };
            }
            else
            {
                results = new object[] { "false" };
            }

            // The reset comes after the value is captured, so this call still sees the old value;
            // later calls see "false" until the flag is set again.
            if (processAttribute != null)
                processAttribute.ChangeFrom(this, "false");

            return results;
        }
    }



}
