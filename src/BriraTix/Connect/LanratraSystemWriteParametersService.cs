using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace BriraTix.Connect
{

    /// <summary>
    /// Service to write all parameters after the connection. This service is synchronized with the write done at the drive connection.
    /// </summary>
    [DefaultService(true)]
    public class LanratraSystemWriteParametersService : SynchronousService
    {

        #region attributes

        private const string SERVICE_ID = "WriteSynchronizedParameters";

        #endregion attributes

        #region Constructors

        public LanratraSystemWriteParametersService(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
        }

        #endregion Constructors

        protected override object[] DoExecute(params object[] arguments)
        {
            // Always reports success; no write is performed here.
            return new object[] { true };
        }
    }
}
