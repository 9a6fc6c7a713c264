using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;

namespace BriraTix.Common
{
    /// <summary>
    /// The product's usage counters ("DtmSutService"): the counters of this device type are kept under
    /// the type's Guid, the domain and the program's version.
    /// </summary>
    public class FortisDtmSutService : DtmSutService
    {
        public FortisDtmSutService(SystemDeviceBrick serviceOwner)
            : base(serviceOwner)
        {
        }

        protected override object[] DtmDetails()
        {
            return new object[] { GetType().GUID, kernel.DomainId, GetType().Assembly.GetName().Version.ToString() };
        }
    }
}
