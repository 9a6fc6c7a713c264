// Stand-in for the missing framework's parameter model: ParametersManagerBrick, the brick that holds parameter models.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;
using ParametersManager.Valorizations.Model;

namespace ParametersManager.Architecture
{
    /// <summary>
    /// Brick holding parameter models. Its configuration document names the model files
    /// (&lt;Model file="..."/&gt;, relative to the module data folder) or holds models inline
    /// (&lt;Model id="..."&gt;...&lt;/Model&gt;); they are loaded when the brick is initialized
    /// (or at once when it already is). Saved data (&lt;Model id&gt;&lt;Value path value/&gt;...) is
    /// restored by LoadData.
    /// </summary>
    public class ParametersManagerBrick : ArchitectureElement
    {
        /// <summary>The port other bricks use; subclasses may put their own.</summary>
        public IParametersManagerPort parameterManagerPort;

        /// <summary>Names of the schemas the configuration document is checked against (data\Schemas\...).</summary>
        protected List<string> configSchemas = new List<string>();

        /// <summary>True for the brick holding the device parameter model.</summary>
        protected bool deviceParameterModel;

        private readonly Dictionary<string, ParameterModel> models = new Dictionary<string, ParameterModel>(StringComparer.Ordinal);
        private readonly List<string> modelOrder = new List<string>();
        private readonly List<KeyValuePair<string, string>> pendingModelFiles = new List<KeyValuePair<string, string>>();
        private readonly List<XmlElement> pendingInlineModels = new List<XmlElement>();
        private bool consistencyEnabled = true;

        public ParametersManagerBrick()
        {
        }

        public ParametersManagerBrick(string id, IKernel kernel)
            : base(id, kernel)
        {
        }

        /// <summary>Raised after any attribute of any model of the brick changed.</summary>
        public event IAttributeValueChangedHandler AttributeValueChanged;

        public string BrickId
        {
            get { return this.Id; }
        }

        /// <summary>Used by the plain port; returns true when the state was set.</summary>
        public virtual bool SetConsistency(bool enabled)
        {
            this.consistencyEnabled = enabled;
            return true;
        }

        #region Life cycle

        protected override void DoLoadConfiguration(XmlDocument configDocument)
        {
            if (this.parameterManagerPort == null)
            {
                this.parameterManagerPort = new ParametersManagerPort(this, this);
            }
            XmlElement root = configDocument.DocumentElement;
            if (root == null)
            {
                return;
            }
            this.ValidateConfiguration(configDocument);
            List<XmlElement> modelElements = new List<XmlElement>();
            if (root.LocalName == "Model")
            {
                modelElements.Add(root);
            }
            else
            {
                foreach (XmlNode node in root.GetElementsByTagName("Model"))
                {
                    modelElements.Add((XmlElement)node);
                }
            }
            foreach (XmlElement modelElement in modelElements)
            {
                if (modelElement.HasAttribute("file"))
                {
                    this.pendingModelFiles.Add(new KeyValuePair<string, string>(modelElement.GetAttribute("module"), modelElement.GetAttribute("file")));
                }
                else if (modelElement.HasAttribute("id"))
                {
                    this.pendingInlineModels.Add(modelElement);
                }
            }
            if (this.IsInitialized)
            {
                this.LoadPendingModels();
            }
        }

        /// <summary>Checks the configuration against the schemas of configSchemas that are found under data\Schemas.</summary>
        private void ValidateConfiguration(XmlDocument configDocument)
        {
            foreach (string schemaName in this.configSchemas)
            {
                string schemaPath = this.ResolvePath(Path.Combine("Schemas", schemaName));
                if (schemaPath == null || !File.Exists(schemaPath))
                {
                    continue;
                }
                XmlDocument copy = (XmlDocument)configDocument.Clone();
                using (XmlReader schemaReader = XmlReader.Create(schemaPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    copy.Schemas.Add(null, schemaReader);
                }
                copy.Validate(null);
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (this.parameterManagerPort == null)
            {
                this.parameterManagerPort = new ParametersManagerPort(this, this);
            }
            this.LoadPendingModels();
        }

        private void LoadPendingModels()
        {
            List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>(this.pendingModelFiles);
            List<XmlElement> inline = new List<XmlElement>(this.pendingInlineModels);
            this.pendingModelFiles.Clear();
            this.pendingInlineModels.Clear();
            foreach (KeyValuePair<string, string> file in files)
            {
                this.LoadModelFromResource(file.Key, file.Value, null);
            }
            foreach (XmlElement modelElement in inline)
            {
                this.AddModel(ModelXmlLoader.LoadModel(modelElement, this.Id, this.ServicesManagerOrNull()));
            }
        }

        /// <summary>
        /// Loads the models of an XML model file (path absolute or relative to the data folder) and,
        /// when modelDataBuffer is given, restores the saved values it holds.
        /// </summary>
        public virtual void LoadModelFromResource(string moduleId, string modelBufferFilePath, string modelDataBuffer)
        {
            string path = this.ResolvePath(modelBufferFilePath);
            if (path == null || !File.Exists(path))
            {
                throw new FileNotFoundException("Parameter model file not found", modelBufferFilePath);
            }
            foreach (ParameterModel model in ModelXmlLoader.LoadFile(path, this.Id, this.ServicesManagerOrNull()))
            {
                this.AddModel(model);
            }
            if (!string.IsNullOrEmpty(modelDataBuffer))
            {
                XmlDocument data = new XmlDocument();
                data.XmlResolver = null;
                data.LoadXml(modelDataBuffer);
                if (data.DocumentElement != null)
                {
                    this.LoadingData(data.DocumentElement);
                }
            }
        }

        /// <summary>
        /// Loads the models of XML model text (a &lt;Model&gt; element or a document holding
        /// several) and, when modelDataBuffer is given, restores the saved values it holds.
        /// </summary>
        public void LoadModelFromResource(string modelXml, string modelDataBuffer)
        {
            this.LoadModelFromText(modelXml);
            if (!string.IsNullOrEmpty(modelDataBuffer))
            {
                XmlDocument data = new XmlDocument();
                data.XmlResolver = null;
                data.LoadXml(modelDataBuffer);
                if (data.DocumentElement != null)
                {
                    this.LoadingData(data.DocumentElement);
                }
            }
        }

        /// <summary>Loads the models of XML model text.</summary>
        public void LoadModelFromResource(string modelXml)
        {
            this.LoadModelFromResource(modelXml, null);
        }

        /// <summary>Loads models from XML text.</summary>
        public void LoadModelFromText(string modelXml)
        {
            foreach (ParameterModel model in ModelXmlLoader.LoadText(modelXml, this.Id, this.ServicesManagerOrNull()))
            {
                this.AddModel(model);
            }
        }

        /// <summary>Adds (or replaces) a model of the brick.</summary>
        public void AddModel(ParameterModel model)
        {
            model.OwnerId = this.Id;
            model.Kernel = this.kernel;
            model.AttributeValueChanged += this.OnModelAttributeValueChanged;
            lock (this.models)
            {
                ParameterModel old;
                if (this.models.TryGetValue(model.Id, out old))
                {
                    old.AttributeValueChanged -= this.OnModelAttributeValueChanged;
                }
                else
                {
                    this.modelOrder.Add(model.Id);
                }
                this.models[model.Id] = model;
            }
        }

        private void OnModelAttributeValueChanged(object source, IAttribute attribute)
        {
            IAttributeValueChangedHandler handler = this.AttributeValueChanged;
            if (handler != null)
            {
                handler(source, attribute);
            }
        }

        /// <summary>Restores saved values (&lt;Model id&gt;&lt;Value path value/&gt;...&lt;/Model&gt;).</summary>
        protected override void LoadingData(XmlElement dataElement)
        {
            if (dataElement == null)
            {
                return;
            }
            Dictionary<string, ParameterModel> snapshot;
            lock (this.models)
            {
                snapshot = new Dictionary<string, ParameterModel>(this.models);
            }
            ModelXmlLoader.RestoreValues(snapshot, dataElement, this);
        }

        protected override void Releasing()
        {
            lock (this.models)
            {
                foreach (ParameterModel model in this.models.Values)
                {
                    model.AttributeValueChanged -= this.OnModelAttributeValueChanged;
                }
            }
            base.Releasing();
        }

        #endregion

        #region Access

        public IModel GetModel(string modelId)
        {
            if (modelId == null)
            {
                return null;
            }
            lock (this.models)
            {
                ParameterModel model;
                return this.models.TryGetValue(modelId, out model) ? model : null;
            }
        }

        public IList<IModel> GetModels()
        {
            lock (this.models)
            {
                List<IModel> list = new List<IModel>();
                foreach (string id in this.modelOrder)
                {
                    list.Add(this.models[id]);
                }
                return list;
            }
        }

        /// <summary>
        /// Element at a path "MDL#m|...", also with the brick id in front ("&lt;brick id&gt;|MDL#m|...").
        /// </summary>
        public IElement GetElement(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            int modelStart = path.IndexOf("MDL#", StringComparison.Ordinal);
            if (modelStart < 0)
            {
                return null;
            }
            string modelPath = path.Substring(modelStart);
            int bar = modelPath.IndexOf('|');
            string modelId = bar < 0 ? modelPath.Substring(4) : modelPath.Substring(4, bar - 4);
            ParameterModel model = this.GetModel(modelId) as ParameterModel;
            return model != null ? model.GetElement(modelPath) : null;
        }

        public IAttribute GetAttribute(string path)
        {
            return this.GetElement(path) as IAttribute;
        }

        #endregion

        private IServicesManager ServicesManagerOrNull()
        {
            return this.kernel != null ? this.kernel.ServicesManager : null;
        }

        /// <summary>Absolute path of a file given absolute or relative to the module data folder.</summary>
        protected string ResolvePath(string relativeOrAbsolute)
        {
            if (string.IsNullOrEmpty(relativeOrAbsolute))
            {
                return null;
            }
            if (Path.IsPathRooted(relativeOrAbsolute))
            {
                return relativeOrAbsolute;
            }
            if (this.kernel != null)
            {
                string viaKernel = this.kernel.GetFullAbsoluteDataPath(this, relativeOrAbsolute);
                if (!string.IsNullOrEmpty(viaKernel) && File.Exists(viaKernel))
                {
                    return viaKernel;
                }
            }
            string besideProgram = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativeOrAbsolute);
            if (File.Exists(besideProgram))
            {
                return besideProgram;
            }
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), relativeOrAbsolute);
        }
    }
}
