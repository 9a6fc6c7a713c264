/*
 * Synchronous service that writes the boolean in its first argument into the LockDataSet project
 * attribute. It returns {true} when that attribute exists and {false} when it does not.
 */
using System;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;

namespace RENLAVO.SysDev.System
{
    [DefaultService(true)]
    class OnLockDataSet : SynchronousService
    {
        private readonly SystemDeviceBrick systemDevice;
        private const string LOCK_DATASET = "MDL#Environment|CFG#ProjectInformation|ATB#LockDataSet";

        public OnLockDataSet(IServiceOwner serviceOwner)
            : base("OnLockDataSet", serviceOwner)
        {
            systemDevice = serviceOwner as SystemDeviceBrick;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            bool bResult = false;
          
            // The first argument must be a boolean; a missing or non-boolean argument throws
            // before any attribute is touched.
            bool bLock = (bool)arguments[0];

            ParametersManager.Valorizations.Attributes.IAttribute lockDataSetAttribute = systemDevice.extraDataParametersManager.GetAttribute(LOCK_DATASET);
            if (lockDataSetAttribute != null)
            {
                lockDataSetAttribute.ChangeFrom(this, bLock);
                bResult = true;
            }
            return new object[] { bResult };
        }
    }
}
