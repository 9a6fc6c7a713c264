// Stand-in for the missing framework's kernel: ServicesManager, the registry and runner behind IKernel.ServicesManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Keeps the services registered on their owners by id and runs them. Synchronous services run
    /// on the caller's thread, asynchronous ones on their own thread. Errors and events go to the
    /// ErrorNotified / EventNotified events (the frame application's side) and are kept in
    /// NotifiedErrors.
    /// </summary>
    public class ServicesManager : IServicesManager
    {
        private readonly object sync = new object();
        private readonly List<Service> services = new List<Service>();
        private readonly Dictionary<string, Func<object[], object[]>> externalServices =
            new Dictionary<string, Func<object[], object[]>>(StringComparer.Ordinal);
        private readonly List<ErrorNotifiedEventArgs> notifiedErrors = new List<ErrorNotifiedEventArgs>();
        private readonly IKernel kernel;

        public ServicesManager(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public event EventHandler<ErrorNotifiedEventArgs> ErrorNotified;

        public event EventHandler<EventNotifiedEventArgs> EventNotified;

        /// <summary>Messages given to NotifyError, oldest first.</summary>
        public IList<ErrorNotifiedEventArgs> NotifiedErrors
        {
            get
            {
                lock (notifiedErrors)
                {
                    return new List<ErrorNotifiedEventArgs>(notifiedErrors);
                }
            }
        }

        /// <summary>Every registered service, in registration order.</summary>
        public IList<Service> Services
        {
            get
            {
                lock (sync)
                {
                    return new List<Service>(services);
                }
            }
        }

        public void RegisterService(Service service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            if (string.IsNullOrEmpty(service.Id))
            {
                throw new ArgumentException("A service needs an id.", "service");
            }
            service.AttachKernel(kernel);
            lock (sync)
            {
                int index = services.FindIndex(s => s.Id == service.Id && ReferenceEquals(s.Owner, service.Owner));
                if (index >= 0)
                {
                    services[index] = service;
                }
                else
                {
                    services.Add(service);
                }
            }
        }

        public bool UnregisterService(string serviceId, IServiceOwner owner)
        {
            lock (sync)
            {
                return services.RemoveAll(s => s.Id == serviceId && ReferenceEquals(s.Owner, owner)) > 0;
            }
        }

        public Service GetService(string serviceId)
        {
            if (serviceId == null)
            {
                return null;
            }
            lock (sync)
            {
                return services.Find(s => s.Id == serviceId);
            }
        }

        public Service GetService(string serviceId, IServiceOwner owner)
        {
            if (serviceId == null)
            {
                return null;
            }
            lock (sync)
            {
                return services.Find(s => s.Id == serviceId && ReferenceEquals(s.Owner, owner));
            }
        }

        public IList<Service> GetServices(IServiceOwner owner)
        {
            lock (sync)
            {
                return services.FindAll(s => ReferenceEquals(s.Owner, owner));
            }
        }

        public bool SynchronousServiceRegistered(string serviceId)
        {
            lock (sync)
            {
                return services.Exists(s => s.Id == serviceId && s is SynchronousService);
            }
        }

        public bool SynchronousServiceRegistered(string serviceId, IServiceOwner owner)
        {
            return GetService(serviceId, owner) is SynchronousService;
        }

        public bool AsynchronousServiceRegistered(string serviceId)
        {
            lock (sync)
            {
                return services.Exists(s => s.Id == serviceId && s is AsynchronousService);
            }
        }

        public bool AsynchronousServiceRegistered(string serviceId, IServiceOwner owner)
        {
            return GetService(serviceId, owner) is AsynchronousService;
        }

        public object[] ExecuteInternalService(string serviceId, params object[] arguments)
        {
            Service service;
            lock (sync)
            {
                service = services.Find(s => s.Id == serviceId && s is SynchronousService)
                    ?? services.Find(s => s.Id == serviceId);
            }
            return Run(service, serviceId, arguments);
        }

        public object[] ExecuteInternalService(string serviceId, IServiceOwner owner, params object[] arguments)
        {
            Service service = GetService(serviceId, owner) ?? GetService(serviceId);
            return Run(service, serviceId, arguments);
        }

        public object[] ExecuteExternalService(string serviceId, params object[] arguments)
        {
            Func<object[], object[]> handler;
            lock (sync)
            {
                if (serviceId == null || !externalServices.TryGetValue(serviceId.Trim(), out handler))
                {
                    return null;
                }
            }
            return handler(arguments);
        }

        public void RegisterExternalService(string serviceId, Func<object[], object[]> handler)
        {
            if (serviceId == null)
            {
                throw new ArgumentNullException("serviceId");
            }
            lock (sync)
            {
                if (handler == null)
                {
                    externalServices.Remove(serviceId.Trim());
                }
                else
                {
                    externalServices[serviceId.Trim()] = handler;
                }
            }
        }

        public bool Start(string serviceId, IAsynchronousServiceLauncher launcher, params object[] arguments)
        {
            AsynchronousService service = FindAsynchronous(serviceId, null);
            return service != null && service.Start(launcher, arguments);
        }

        public bool Start(string serviceId, IServiceOwner owner, IAsynchronousServiceLauncher launcher, params object[] arguments)
        {
            AsynchronousService service = FindAsynchronous(serviceId, owner);
            return service != null && service.Start(launcher, arguments);
        }

        /// <summary>Stops every running asynchronous service registered under the id.</summary>
        public bool Stop(string serviceId)
        {
            bool stopped = false;
            foreach (AsynchronousService service in AllAsynchronous(serviceId))
            {
                if (service.IsRunning)
                {
                    service.Stop();
                    stopped = true;
                }
            }
            return stopped;
        }

        /// <summary>Stops every running asynchronous service (kernel shutdown).</summary>
        public void StopAll()
        {
            foreach (Service service in Services)
            {
                AsynchronousService asynchronous = service as AsynchronousService;
                if (asynchronous != null && asynchronous.IsRunning)
                {
                    asynchronous.Stop();
                }
            }
        }

        public bool Pause(string serviceId)
        {
            bool paused = false;
            foreach (AsynchronousService service in AllAsynchronous(serviceId))
            {
                paused |= service.Pause();
            }
            return paused;
        }

        public bool Continue(string serviceId)
        {
            bool continued = false;
            foreach (AsynchronousService service in AllAsynchronous(serviceId))
            {
                continued |= service.Continue();
            }
            return continued;
        }

        public bool IsRunning(string serviceId)
        {
            return AllAsynchronous(serviceId).Any(s => s.IsRunning);
        }

        public void NotifyError(ErrorLevel level, string message)
        {
            ErrorNotifiedEventArgs args = new ErrorNotifiedEventArgs(level, message);
            lock (notifiedErrors)
            {
                notifiedErrors.Add(args);
            }
            EventHandler<ErrorNotifiedEventArgs> handler = ErrorNotified;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        public void NotifyEvent(string eventName, string eventXml)
        {
            EventHandler<EventNotifiedEventArgs> handler = EventNotified;
            if (handler != null)
            {
                handler(this, new EventNotifiedEventArgs(eventName, eventXml));
            }
        }

        public CultureInfo GetUICulture()
        {
            if (kernel != null && kernel.UICulture != null)
            {
                return kernel.UICulture;
            }
            return CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// The concrete service classes of the assembly whose namespace starts with the prefix (every
        /// namespace when null), in name order: what a start class creates and registers per module.
        /// </summary>
        public static IList<Type> FindServiceTypes(Assembly assembly, string namespacePrefix)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                types = exception.Types.Where(t => t != null).ToArray();
            }
            return types
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && typeof(Service).IsAssignableFrom(t))
                .Where(t => namespacePrefix == null || (t.Namespace != null && t.Namespace.StartsWith(namespacePrefix, StringComparison.Ordinal)))
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .ToList();
        }

        private object[] Run(Service service, string serviceId, object[] arguments)
        {
            SynchronousService synchronous = service as SynchronousService;
            if (synchronous != null)
            {
                return synchronous.Execute(arguments);
            }
            AsynchronousService asynchronous = service as AsynchronousService;
            if (asynchronous != null)
            {
                return new object[] { asynchronous.Start(null, arguments) };
            }
            NotifyError(ErrorLevel.WARNING, "No service registered under id " + serviceId + ".");
            return null;
        }

        private AsynchronousService FindAsynchronous(string serviceId, IServiceOwner owner)
        {
            lock (sync)
            {
                return (AsynchronousService)services.Find(
                    s => s.Id == serviceId && s is AsynchronousService && (owner == null || ReferenceEquals(s.Owner, owner)));
            }
        }

        private List<AsynchronousService> AllAsynchronous(string serviceId)
        {
            lock (sync)
            {
                return services.Where(s => s.Id == serviceId).OfType<AsynchronousService>().ToList();
            }
        }
    }
}
