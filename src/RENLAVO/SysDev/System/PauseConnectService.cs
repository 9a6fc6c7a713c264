namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Services;

    /// <summary>
    /// Base of the services that pause the connected-mode services of a device before an operation
    /// that needs the link to itself. A subclass sets its own id and pauses its services in
    /// DoExecute; the base pauses nothing and returns an empty list.
    /// </summary>
    public class PauseConnectService : SynchronousService
    {
        public const string ServiceId = "PauseConnectService";

        public PauseConnectService(IServiceOwner serviceOwner)
            : base(ServiceId, serviceOwner)
        {
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            return new object[] { new global::System.Collections.Generic.List<string>() };
        }
    }
}
