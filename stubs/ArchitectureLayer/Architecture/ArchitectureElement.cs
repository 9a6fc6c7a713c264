// Stand-in for the missing framework's kernel: ArchitectureElement, the base of every brick (devices, parameter models, functions, GUI, protocols).
using System;
using System.Collections.Generic;
using System.Xml;
using ArchitectureLayer.Services;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Base of the kernel's bricks. It keeps the id and the kernel, registers itself in the
    /// kernel's elements provider, owns services (registered on it by their id) and runs the
    /// life-cycle hooks: LoadConfiguration → DoLoadConfiguration, LoadData → LoadingData,
    /// Initialize → OnInitialize, Release → Releasing.
    /// </summary>
    public class ArchitectureElement : IArchitectureElement
    {
        /// <summary>The kernel; set by the constructor or by Initialize(id, kernel).</summary>
        protected internal IKernel kernel;

        private string id;
        private bool initialized;
        private readonly List<Service> pendingServices = new List<Service>();

        public ArchitectureElement()
        {
        }

        public ArchitectureElement(string id, IKernel kernel)
        {
            this.id = id;
            this.kernel = kernel;
        }

        public virtual string Id
        {
            get { return id; }
            protected set { id = value; }
        }

        public virtual IKernel Kernel
        {
            get { return kernel; }
        }

        public bool IsInitialized
        {
            get { return initialized; }
        }

        /// <summary>Sets id and kernel (when given) and initializes the element.</summary>
        public virtual bool Initialize(string elementId, IKernel elementKernel)
        {
            if (elementId != null)
            {
                id = elementId;
            }
            if (elementKernel != null)
            {
                kernel = elementKernel;
            }
            return Initialize();
        }

        /// <summary>
        /// Registers the element in the kernel's elements provider (when it has an id), registers
        /// the services waiting for the kernel and calls OnInitialize once.
        /// </summary>
        public virtual bool Initialize()
        {
            if (initialized)
            {
                return true;
            }
            if (kernel == null)
            {
                kernel = KernelRegistry.Current;
            }
            if (kernel != null && !string.IsNullOrEmpty(id) && !kernel.ElementsProvider.ContainsElement(id))
            {
                kernel.ElementsProvider.RegisterElement(id, this);
            }
            FlushPendingServices();
            OnInitialize();
            initialized = true;
            return true;
        }

        /// <summary>Calls Releasing, stops and unregisters the services owned by the element.</summary>
        public virtual void Release()
        {
            Releasing();
            if (kernel != null)
            {
                ServicesManager manager = kernel.ServicesManager as ServicesManager;
                if (manager != null)
                {
                    foreach (Service service in manager.GetServices(this))
                    {
                        AsynchronousService asynchronous = service as AsynchronousService;
                        if (asynchronous != null && asynchronous.IsRunning)
                        {
                            asynchronous.Stop();
                        }
                        manager.UnregisterService(service.Id, this);
                    }
                }
            }
            initialized = false;
        }

        /// <summary>Loads the element's configuration document (module data), through DoLoadConfiguration.</summary>
        public void LoadConfiguration(XmlDocument configDocument)
        {
            if (configDocument != null)
            {
                DoLoadConfiguration(configDocument);
            }
        }

        /// <summary>Loads the configuration from an XML file.</summary>
        public void LoadConfiguration(string configFilePath)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(configFilePath);
            LoadConfiguration(document);
        }

        /// <summary>Loads saved data (project data) of the element, through LoadingData.</summary>
        public void LoadData(XmlElement dataElement)
        {
            if (dataElement != null)
            {
                LoadingData(dataElement);
            }
        }

        /// <summary>Registers a service on this element by its id (replacing one with the same id).</summary>
        public void RegisterService(Service service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            if (kernel == null)
            {
                kernel = KernelRegistry.Current;
            }
            if (kernel == null)
            {
                lock (pendingServices)
                {
                    pendingServices.Add(service);
                }
                return;
            }
            kernel.ServicesManager.RegisterService(service);
        }

        /// <summary>The service registered on this element under the id, or null.</summary>
        public Service GetService(string serviceId)
        {
            if (kernel == null)
            {
                lock (pendingServices)
                {
                    return pendingServices.Find(s => s.Id == serviceId);
                }
            }
            return kernel.ServicesManager.GetService(serviceId, this);
        }

        /// <summary>The services registered on this element.</summary>
        public IList<Service> GetServices()
        {
            if (kernel == null)
            {
                lock (pendingServices)
                {
                    return new List<Service>(pendingServices);
                }
            }
            return kernel.ServicesManager.GetServices(this);
        }

        private void FlushPendingServices()
        {
            if (kernel == null)
            {
                return;
            }
            List<Service> waiting;
            lock (pendingServices)
            {
                waiting = new List<Service>(pendingServices);
                pendingServices.Clear();
            }
            foreach (Service service in waiting)
            {
                kernel.ServicesManager.RegisterService(service);
            }
        }

        /// <summary>Hook: reads the configuration document.</summary>
        protected virtual void DoLoadConfiguration(XmlDocument configDocument)
        {
        }

        /// <summary>Hook: reads saved data.</summary>
        protected virtual void LoadingData(XmlElement dataElement)
        {
        }

        /// <summary>Hook: called once by Initialize, after the element is registered.</summary>
        protected virtual void OnInitialize()
        {
        }

        /// <summary>Hook: called by Release before the services are dropped.</summary>
        protected virtual void Releasing()
        {
        }

        public override string ToString()
        {
            return id ?? base.ToString();
        }
    }
}
