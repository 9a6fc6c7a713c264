/*
 * A synchronous service that ignores any arguments it receives and always answers with a
 * one-element array holding true.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace BelroRa.Identification
{
    [DefaultService(true)]
    internal class CheckPhysicalReference : SynchronousService
    {
        const string SERVICE_ID = "CheckPhysicalReference";

        /// <summary>
        /// The owner is cast to IServiceOwner, so an owner that does not implement it throws
        /// InvalidCastException here.
        /// </summary>
        public CheckPhysicalReference(IDeviceBrick serviceOwner)
            : base("CheckPhysicalReference", (IServiceOwner)serviceOwner)
        {
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            return new object[] { true };
        }
    }
}
