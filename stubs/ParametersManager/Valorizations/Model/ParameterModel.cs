// Stand-in for the missing framework's parameter model: ParameterModel, the model (MDL#) tree and its path lookup and files.
using System;
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Model
{
    /// <summary>
    /// A parameter model: configurations, groups, data types (TYP#) and file definitions.
    /// Resolves paths "CFG#a|CFG#b|PRM#p|ATB#x|PPT#y", "GRP#g|GRP#h|PRM#p|ATB#x", "TYP#t|ATB#code_Label".
    /// </summary>
    public class ParameterModel : Element, IModel
    {
        private readonly List<IConfiguration> configurations = new List<IConfiguration>();
        private readonly List<IGroup> groups = new List<IGroup>();
        private readonly Dictionary<string, TypeElement> types = new Dictionary<string, TypeElement>(StringComparer.Ordinal);
        private readonly List<FileContent> files = new List<FileContent>();
        private readonly Dictionary<string, FileEncoder> encoders = new Dictionary<string, FileEncoder>();

        /// <summary>Raised after any attribute of the model changed (sender is the change source).</summary>
        public event IAttributeValueChangedHandler AttributeValueChanged;

        public ParameterModel(string id, string ownerId)
            : base(id, null)
        {
            this.OwnerId = ownerId;
        }

        public override string PathPrefix
        {
            get { return "MDL#"; }
        }

        /// <summary>Element id of the parameters manager brick holding the model.</summary>
        public string OwnerId { get; set; }

        /// <summary>Kernel given to the file encoders.</summary>
        public ArchitectureLayer.Architecture.IKernel Kernel { get; set; }

        public override string PMId
        {
            get { return this.OwnerId; }
        }

        #region Building

        public IConfiguration AddConfiguration(IConfiguration configuration)
        {
            Element element = configuration as Element;
            if (element != null)
            {
                element.SetParent(this);
            }
            lock (this.configurations)
            {
                this.configurations.RemoveAll(c => c.Id == configuration.Id);
                this.configurations.Add(configuration);
            }
            return configuration;
        }

        public IGroup AddGroup(IGroup group)
        {
            Element element = group as Element;
            if (element != null)
            {
                element.SetParent(this);
            }
            lock (this.groups)
            {
                this.groups.RemoveAll(g => g.Id == group.Id);
                this.groups.Add(group);
            }
            return group;
        }

        public void AddType(DataType dataType)
        {
            this.types[dataType.Id] = new TypeElement(dataType, this);
        }

        public DataType GetDataType(string typeId)
        {
            TypeElement element;
            return typeId != null && this.types.TryGetValue(typeId, out element) ? element.DataType : null;
        }

        public void AddFile(FileContent file)
        {
            this.files.RemoveAll(f => f.Name == file.Name && f.Version == file.Version);
            this.files.Add(file);
        }

        #endregion

        public IConfiguration GetConfiguration(string configurationId)
        {
            lock (this.configurations)
            {
                return this.configurations.Find(c => c.Id == configurationId);
            }
        }

        public IList<IConfiguration> GetConfigurations()
        {
            lock (this.configurations)
            {
                return new List<IConfiguration>(this.configurations);
            }
        }

        public IList<IGroup> GetRootGroups()
        {
            return this.GetGroups();
        }

        public IList<IConfiguration> GetRootConfigurations()
        {
            return this.GetConfigurations();
        }

        public IGroup GetGroup(string groupId)
        {
            lock (this.groups)
            {
                return this.groups.Find(g => g.Id == groupId) ?? FindSubGroup(this.groups, groupId);
            }
        }

        /// <summary>Group ids are unique in a model: a sub-group is found by its id too.</summary>
        private static IGroup FindSubGroup(IList<IGroup> groups, string groupId)
        {
            foreach (IGroup group in groups)
            {
                IGroup found = group.GetSubgroup(groupId) ?? FindSubGroup(group.GetSubgroups(), groupId);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public IList<IGroup> GetGroups()
        {
            lock (this.groups)
            {
                return new List<IGroup>(this.groups);
            }
        }

        #region Path lookup

        public IElement GetElement(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            string[] parts = path.Split('|');
            int start = 0;
            int modelIndex = Array.FindIndex(parts, p => p.StartsWith("MDL#", StringComparison.Ordinal));
            if (modelIndex >= 0)
            {
                if (parts[modelIndex].Substring(4) != this.Id)
                {
                    return null;
                }
                start = modelIndex + 1;
            }
            IElement current = this;
            for (int i = start; i < parts.Length && current != null; i++)
            {
                if (parts[i].Length > 0)
                {
                    current = Step(current, parts[i]);
                }
            }
            return current;
        }

        /// <summary>
        /// Walks a relative path (CFG#a|PRM#b|ATB#c ...) from any element. A component written "#id"
        /// (no kind) takes the first child with that id: attribute, parameter, configuration, group.
        /// </summary>
        public static IElement GetChild(IElement from, string relativePath)
        {
            if (from == null || string.IsNullOrEmpty(relativePath))
            {
                return null;
            }
            IElement current = from;
            foreach (string component in relativePath.Split('|'))
            {
                if (current == null)
                {
                    break;
                }
                if (component.Length == 0)
                {
                    continue;
                }
                if (component.StartsWith("#", StringComparison.Ordinal))
                {
                    string id = component.Substring(1);
                    current = Step(current, "ATB#" + id) ?? Step(current, "PRM#" + id) ?? Step(current, "CFG#" + id) ?? Step(current, "GRP#" + id);
                }
                else
                {
                    current = Step(current, component);
                }
            }
            return current;
        }

        /// <summary>One step of a path from an element: PREFIX#id.</summary>
        private static IElement Step(IElement current, string component)
        {
            int hash = component.IndexOf('#');
            if (hash < 0)
            {
                return null;
            }
            string prefix = component.Substring(0, hash + 1);
            string id = component.Substring(hash + 1);
            ParameterModel model = current as ParameterModel;
            switch (prefix)
            {
                case "CFG#":
                    if (model != null)
                    {
                        return model.GetConfiguration(id);
                    }
                    IConfiguration configuration = current as IConfiguration;
                    return configuration != null ? configuration.GetSubConfiguration(id) : null;
                case "PRM#":
                    if (current is IConfiguration)
                    {
                        return ((IConfiguration)current).GetParameter(id);
                    }
                    if (current is IGroup)
                    {
                        return ((IGroup)current).GetParameter(id);
                    }
                    return null;
                case "ATB#":
                    if (current is IParameter)
                    {
                        return ((IParameter)current).GetAttribute(id);
                    }
                    if (current is IConfiguration)
                    {
                        return ((IConfiguration)current).GetAttribute(id);
                    }
                    if (current is IGroup)
                    {
                        return ((IGroup)current).GetAttribute(id);
                    }
                    if (current is TypeElement)
                    {
                        return ((TypeElement)current).GetAttribute(id);
                    }
                    return null;
                case "PPT#":
                    IAttribute attribute = current as IAttribute;
                    return attribute != null ? attribute.GetProperty(id) as IElement : null;
                case "GRP#":
                    if (model != null)
                    {
                        return model.GetGroup(id);
                    }
                    IGroup group = current as IGroup;
                    return group != null ? group.GetSubgroup(id) : null;
                case "TYP#":
                    TypeElement type;
                    return model != null && model.types.TryGetValue(id, out type) ? type : null;
                default:
                    return null;
            }
        }

        #endregion

        internal void OnAttributeValueChanged(object source, IAttribute attribute)
        {
            IAttributeValueChangedHandler handler = this.AttributeValueChanged;
            if (handler != null)
            {
                handler(source, attribute);
            }
        }

        #region Files

        public Dictionary<string, string> GetSupportedFileDetails()
        {
            Dictionary<string, string> details = new Dictionary<string, string>();
            foreach (FileContent file in this.files)
            {
                if (!details.ContainsKey(file.Name))
                {
                    details.Add(file.Name, file.Version);
                }
            }
            return details;
        }

        private FileContent FindFile(string fileName, string fileVersion)
        {
            return this.files.Find(f => f.Name == fileName && (string.IsNullOrEmpty(fileVersion) || f.Version == fileVersion))
                ?? this.files.Find(f => f.Name == fileName);
        }

        public IFileContent GetIFileContent(string fileName, string fileVersion)
        {
            return this.FindFile(fileName, fileVersion);
        }

        /// <summary>The encoder of a file (created once from its class name).</summary>
        public FileEncoder GetEncoder(IFileContent file)
        {
            FileContent content = file as FileContent;
            string encoderClass = content != null ? content.EncoderClass : null;
            string key = string.IsNullOrEmpty(encoderClass) ? string.Empty : encoderClass;
            lock (this.encoders)
            {
                FileEncoder encoder;
                if (!this.encoders.TryGetValue(key, out encoder))
                {
                    encoder = CreateEncoder(encoderClass);
                    encoder.Kernel = this.Kernel;
                    encoder.OwnerId = this.OwnerId;
                    this.encoders[key] = encoder;
                }
                return encoder;
            }
        }

        private static FileEncoder CreateEncoder(string encoderClass)
        {
            if (!string.IsNullOrEmpty(encoderClass))
            {
                Type type = ModelXmlLoader.FindType(encoderClass);
                if (type == null || !typeof(FileEncoder).IsAssignableFrom(type))
                {
                    throw new InvalidOperationException("Unknown file encoder class: " + encoderClass);
                }
                return (FileEncoder)Activator.CreateInstance(type, true);
            }
            return new FileEncoder();
        }

        public byte[] GetFileContent(string fileName, string fileVersion)
        {
            return this.GetFileContent(fileName, fileVersion, string.Empty);
        }

        public byte[] GetFileContent(string fileName, string fileVersion, string confName, params object[] arguments)
        {
            FileContent file = this.FindFile(fileName, fileVersion);
            if (file == null)
            {
                return null;
            }
            FileEncoder encoder = this.GetEncoder(file);
            return arguments != null && arguments.Length > 0
                ? encoder.EncodeContent(file, confName, arguments)
                : encoder.EncodeContent(file, confName);
        }

        public bool SetFileContent(string fileName, string fileVersion, byte[] fileData, string confName, string currentUsecase)
        {
            FileContent file = this.FindFile(fileName, fileVersion);
            if (file == null || fileData == null)
            {
                return false;
            }
            FileEncoder encoder = this.GetEncoder(file);
            if (!encoder.CanWriteData(file, fileData))
            {
                return false;
            }
            encoder.WriteInFile(file, fileData, confName, currentUsecase);
            return true;
        }

        public KernelInterfaces.Techno.TypeOfDatasetChange ValidateFileContent(string fileName, string fileVersion, byte[] fileData, string confName)
        {
            FileContent file = this.FindFile(fileName, fileVersion);
            return file == null ? KernelInterfaces.Techno.TypeOfDatasetChange.ECD_Null_NoDataModel : this.GetEncoder(file).ValidateFileContent(file, fileData, confName);
        }

        #endregion
    }
}
