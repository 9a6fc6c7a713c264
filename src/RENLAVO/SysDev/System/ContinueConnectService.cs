namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Services;

    /// <summary>
    /// Base of the services that let the connected-mode services paused by a PauseConnectService
    /// run again. A subclass sets its own id and continues its services in DoExecute; the base
    /// continues the services named in its arguments (strings, or lists of strings).
    /// </summary>
    public class ContinueConnectService : SynchronousService
    {
        public const string ServiceId = "ContinueConnectService";

        public ContinueConnectService(IServiceOwner serviceOwner)
            : base(ServiceId, serviceOwner)
        {
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            bool continued = false;
            if (kernel != null && arguments != null)
            {
                foreach (object argument in arguments)
                {
                    global::System.Collections.Generic.IEnumerable<string> names = argument as global::System.Collections.Generic.IEnumerable<string>;
                    string name = argument as string;
                    if (name != null)
                    {
                        continued |= kernel.ServicesManager.Continue(name);
                    }
                    else if (names != null)
                    {
                        foreach (string serviceName in names)
                        {
                            continued |= kernel.ServicesManager.Continue(serviceName);
                        }
                    }
                }
            }
            return new object[] { continued };
        }
    }
}
