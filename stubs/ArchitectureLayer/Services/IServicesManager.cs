// Stand-in for the missing framework's kernel: IServicesManager, runs the services registered on their owners by id.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ArchitectureLayer.Services
{
    /// <summary>
    /// The kernel's services: registry (by id and owner), synchronous execution, asynchronous
    /// start/stop/pause/continue, and the notifications sent to the frame application.
    /// A call by id alone reaches the first service registered under that id.
    /// </summary>
    public interface IServicesManager
    {
        event EventHandler<ErrorNotifiedEventArgs> ErrorNotified;

        event EventHandler<EventNotifiedEventArgs> EventNotified;

        void RegisterService(Service service);

        bool UnregisterService(string serviceId, IServiceOwner owner);

        Service GetService(string serviceId);

        Service GetService(string serviceId, IServiceOwner owner);

        IList<Service> GetServices(IServiceOwner owner);

        bool SynchronousServiceRegistered(string serviceId);

        bool SynchronousServiceRegistered(string serviceId, IServiceOwner owner);

        bool AsynchronousServiceRegistered(string serviceId);

        bool AsynchronousServiceRegistered(string serviceId, IServiceOwner owner);

        /// <summary>Runs the service by id: a synchronous one returns its result, an asynchronous one is started ({true} when started).</summary>
        object[] ExecuteInternalService(string serviceId, params object[] arguments);

        /// <summary>Runs the service registered on the owner under the id.</summary>
        object[] ExecuteInternalService(string serviceId, IServiceOwner owner, params object[] arguments);

        /// <summary>Runs a service of the frame application (registered with RegisterExternalService); null when there is none.</summary>
        object[] ExecuteExternalService(string serviceId, params object[] arguments);

        void RegisterExternalService(string serviceId, Func<object[], object[]> handler);

        bool Start(string serviceId, IAsynchronousServiceLauncher launcher, params object[] arguments);

        bool Start(string serviceId, IServiceOwner owner, IAsynchronousServiceLauncher launcher, params object[] arguments);

        bool Stop(string serviceId);

        bool Pause(string serviceId);

        bool Continue(string serviceId);

        bool IsRunning(string serviceId);

        void NotifyError(ErrorLevel level, string message);

        void NotifyEvent(string eventName, string eventXml);

        CultureInfo GetUICulture();
    }
}
