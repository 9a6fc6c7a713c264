// Stand-in for the missing framework's kernel: DtmKernel, the kernel a start class creates (domain id, elements, services, data files, modes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.ElementsProvider;
using ArchitectureLayer.Services;
using FilesManager.Architecture;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;

namespace Kernel.Architecture
{
    /// <summary>
    /// The kernel. It holds the element registry, the services manager and the data files, knows
    /// the folders (bin, data, bitmaps, one data folder per module instance) and the modes the
    /// frame application sets. Creating it makes it the process's kernel (KernelRegistry.Current).
    /// </summary>
    public class DtmKernel : IKernel
    {
        private readonly object sync = new object();
        private readonly string domainId;
        private readonly string binFolder;
        private readonly ElementsContainer elementsProvider;
        private readonly ServicesManager servicesManager;
        private readonly DataFilesManager filesManager;
        private readonly Dictionary<string, string> moduleDataFolders = new Dictionary<string, string>(StringComparer.Ordinal);
        private string bitmapsFolder;
        private bool running;

        /// <summary>A kernel whose bin folder is the folder the program runs from and data folder "&lt;bin&gt;/data".</summary>
        public DtmKernel(string domainId)
            : this(domainId, AppDomain.CurrentDomain.BaseDirectory)
        {
        }

        public DtmKernel(string domainId, string binFolder)
            : this(domainId, binFolder, Path.Combine(binFolder ?? AppDomain.CurrentDomain.BaseDirectory, "data"))
        {
        }

        public DtmKernel(string domainId, string binFolder, string dataFolder)
        {
            if (string.IsNullOrEmpty(domainId))
            {
                throw new ArgumentNullException("domainId");
            }
            this.domainId = domainId;
            this.binFolder = Path.GetFullPath(DataFilesManager.Normalize(binFolder ?? AppDomain.CurrentDomain.BaseDirectory));
            bitmapsFolder = Path.Combine(this.binFolder, "Bitmaps");
            elementsProvider = new ElementsContainer();
            servicesManager = new ServicesManager(this);
            filesManager = new DataFilesManager(dataFolder);
            DtmMode = DtmMode.Exe;
            UserLevel = UserLevel.Operator;
            UICulture = CultureInfo.CurrentUICulture;
            KernelRegistry.Current = this;
        }

        public string DomainId
        {
            get { return domainId; }
        }

        public IElementsProvider ElementsProvider
        {
            get { return elementsProvider; }
        }

        public IServicesManager ServicesManager
        {
            get { return servicesManager; }
        }

        public IFilesManager FilesManager
        {
            get { return filesManager; }
        }

        public DtmMode DtmMode { get; set; }

        public UserLevel UserLevel { get; set; }

        public bool IsControlInterface { get; set; }

        public bool IsControlInterfacePlus { get; set; }

        public CultureInfo UICulture { get; set; }

        /// <summary>Folder of the bitmaps ("&lt;bin&gt;/Bitmaps" unless set).</summary>
        public string BitmapsFolder
        {
            get { return bitmapsFolder; }
            set { bitmapsFolder = Path.GetFullPath(DataFilesManager.Normalize(value)); }
        }

        /// <summary>Decides ValidateModification; when unset every modification is allowed.</summary>
        public Func<TypeOfDatasetChange, bool> ModificationValidator { get; set; }

        public bool IsRunning
        {
            get { return running; }
        }

        /// <summary>
        /// Sets the data folder of a module instance (e.g. "DEV#Drive" → "Drive.V1"), relative to
        /// the data folder or absolute. Data paths asked for an element of that instance start there.
        /// </summary>
        public void SetModuleDataFolder(string moduleInstanceId, string folder)
        {
            if (moduleInstanceId == null)
            {
                throw new ArgumentNullException("moduleInstanceId");
            }
            lock (sync)
            {
                if (folder == null)
                {
                    moduleDataFolders.Remove(moduleInstanceId);
                }
                else
                {
                    moduleDataFolders[moduleInstanceId] = folder;
                }
            }
        }

        /// <summary>The data folder set for the module instance, or null.</summary>
        public string GetModuleDataFolder(string moduleInstanceId)
        {
            lock (sync)
            {
                string folder;
                return moduleInstanceId != null && moduleDataFolders.TryGetValue(moduleInstanceId, out folder) ? folder : null;
            }
        }

        /// <summary>
        /// Module instance of an element id "&lt;DomainId&gt;#&lt;ModuleInst&gt;#&lt;Module&gt;.&lt;CD|DD&gt;.&lt;Name&gt;"
        /// (the instance may itself contain '#', e.g. "DEV#Drive"); null when the id has another form.
        /// </summary>
        public static string GetModuleInstanceId(string elementId)
        {
            if (string.IsNullOrEmpty(elementId))
            {
                return null;
            }
            int first = elementId.IndexOf('#');
            int last = elementId.LastIndexOf('#');
            if (first < 0 || last <= first)
            {
                return null;
            }
            return elementId.Substring(first + 1, last - first - 1);
        }

        public string GetFullAbsoluteDataPath(IArchitectureElement element, string relativePath)
        {
            string root = filesManager.DataFolderAbsolutePath;
            // A path given from the install folder ("data\TopologyFiles\...", ".\data\...") starts above the data folder.
            string fromInstall = (DataFilesManager.Normalize(relativePath) ?? string.Empty).TrimStart('.', Path.DirectorySeparatorChar);
            if (element == null && fromInstall.StartsWith("data" + Path.DirectorySeparatorChar) && Path.GetFileName(root.TrimEnd(Path.DirectorySeparatorChar)) == "data")
            {
                return Combine(Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar)), fromInstall);
            }
            if (element != null)
            {
                string moduleFolder = GetModuleDataFolder(GetModuleInstanceId(element.Id));
                if (moduleFolder != null)
                {
                    root = Path.Combine(root, DataFilesManager.Normalize(moduleFolder));
                }
            }
            return Combine(root, relativePath);
        }

        public string GetFullAbsoluteBinPath(string relativePath)
        {
            return Combine(binFolder, relativePath);
        }

        public string GetFullAbsoluteBitmapsPath(string relativePath)
        {
            return Combine(bitmapsFolder, relativePath);
        }

        public bool ValidateModification(TypeOfDatasetChange typeOfDatasetChange)
        {
            Func<TypeOfDatasetChange, bool> validator = ModificationValidator;
            return validator == null || validator(typeOfDatasetChange);
        }

        /// <summary>Registers an element under its id (it is also what ArchitectureElement.Initialize does).</summary>
        public void RegisterElement(IArchitectureElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            elementsProvider.RegisterElement(element.Id, element);
        }

        /// <summary>Initializes every registered element that is not yet initialized, in registration order.</summary>
        public void Start()
        {
            foreach (ArchitectureElement element in elementsProvider.GetElements<ArchitectureElement>())
            {
                if (!element.IsInitialized)
                {
                    element.Initialize();
                }
            }
            running = true;
        }

        /// <summary>Stops every running service and releases the elements, last registered first.</summary>
        public void Stop()
        {
            servicesManager.StopAll();
            IList<ArchitectureElement> elements = elementsProvider.GetElements<ArchitectureElement>();
            for (int i = elements.Count - 1; i >= 0; i--)
            {
                try
                {
                    elements[i].Release();
                }
                catch (Exception exception)
                {
                    servicesManager.NotifyError(ErrorLevel.ERROR, "Release of " + elements[i].Id + ": " + exception.Message);
                }
            }
            filesManager.ClearIsolatedStorage();
            running = false;
            if (ReferenceEquals(KernelRegistry.Current, this))
            {
                KernelRegistry.Current = null;
            }
        }

        private static string Combine(string root, string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
            {
                return root;
            }
            string normalized = DataFilesManager.Normalize(relativePath);
            string combined = Path.IsPathRooted(normalized) ? normalized : Path.Combine(root, normalized);
            return Path.GetFullPath(combined);
        }
    }
}
