// Stand-in for the missing framework's kernel: Service, the base of every service (an id, an owner, the kernel).
using System;
using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Base of synchronous and asynchronous services. A service is registered on its owner under
    /// its id; the kernel comes from the owner (or the kernel of the process).
    /// </summary>
    public abstract class Service
    {
        /// <summary>The kernel the service runs in.</summary>
        protected internal IKernel kernel;

        private string id;
        private readonly IServiceOwner owner;

        protected Service(string id, IServiceOwner owner)
        {
            this.id = id;
            this.owner = owner;
            IArchitectureElement element = owner as IArchitectureElement;
            if (element != null)
            {
                kernel = element.Kernel;
            }
            if (kernel == null)
            {
                kernel = KernelRegistry.Current;
            }
        }

        /// <summary>Id the service is registered under; a subclass may replace the id its base gave.</summary>
        public string Id
        {
            get { return id; }
            protected set { id = value; }
        }

        public IServiceOwner Owner
        {
            get { return owner; }
        }

        public IKernel Kernel
        {
            get { return kernel; }
        }

        /// <summary>True for a service that runs on its own thread.</summary>
        public abstract bool IsAsynchronous { get; }

        /// <summary>Called by the services manager when the service is registered.</summary>
        internal void AttachKernel(IKernel managerKernel)
        {
            if (kernel == null)
            {
                kernel = managerKernel;
            }
        }

        /// <summary>Sends an "OnProgress" event (title, total, current) to the frame application.</summary>
        protected void NotifyProgress(string title, uint total, uint current)
        {
            if (kernel == null)
            {
                return;
            }
            string xml = string.Format(
                "<OnProgress serviceId=\"{0}\" title=\"{1}\" total=\"{2}\" current=\"{3}\" />",
                System.Security.SecurityElement.Escape(id ?? string.Empty),
                System.Security.SecurityElement.Escape(title ?? string.Empty),
                total,
                current);
            kernel.ServicesManager.NotifyEvent("OnProgress", xml);
        }

        /// <summary>Tells the kernel about an exception thrown by the service.</summary>
        protected void NotifyException(Exception exception)
        {
            if (kernel != null && exception != null)
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.ERROR, "Service " + id + ": " + exception.Message);
            }
        }

        public override string ToString()
        {
            return GetType().Name + "(" + id + ")";
        }
    }
}
