// Stand-in for the missing framework's parameter model: ModelXmlLoader, builds models from a plain XML data file and restores saved values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Model
{
    /// <summary>
    /// Reads models from XML:
    /// <code>
    /// &lt;Model id="Environment"&gt;
    ///   &lt;Type id="YesNo" kind="Enum|Mixed|Register" base="UInt32" range="0..10"&gt;&lt;Item code="No" value="0" label="No"/&gt;&lt;/Type&gt;
    ///   &lt;Configuration id="States"&gt;
    ///     &lt;Attribute id="x" type="Boolean" value="false"/&gt;
    ///     &lt;Configuration id="ApplicativeStates"&gt;
    ///       &lt;Parameter id="ConnexionStatus" class="Optional.Parameter.Class"&gt;
    ///         &lt;Attribute id="value" type="YesNo" value="No" range=""&gt;&lt;Property id="ReadOnly" type="Boolean" value="true"/&gt;&lt;/Attribute&gt;
    ///         &lt;Custom name="Mnemo" value="..."/&gt;
    ///       &lt;/Parameter&gt;
    ///     &lt;/Configuration&gt;
    ///   &lt;/Configuration&gt;
    ///   &lt;Group id="G"&gt;&lt;Attribute .../&gt;&lt;ParameterRef path="CFG#RAM|PRM#HMIS" key="HMIS"/&gt;&lt;Group id="Sub"/&gt;&lt;/Group&gt;
    ///   &lt;File name="CfgX" version="V1" encoder="Full.Encoder.Class"&gt;&lt;Element path="CFG#RAM|PRM#X|ATB#Value"/&gt;&lt;/File&gt;
    /// &lt;/Model&gt;
    /// </code>
    /// Built-in attribute types: UInt8, UInt16, Int16, UInt32, Int32, String, Boolean, Double, Binary,
    /// ListOfStrings, RegisterUInt16, RegisterUInt32; any other type names a &lt;Type&gt; of the model.
    /// Several models may sit under one root element (&lt;Models&gt;).
    /// </summary>
    public static class ModelXmlLoader
    {
        public static IList<ParameterModel> LoadFile(string filePath, string ownerId, IServicesManager servicesManager)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(filePath);
            return Load(document, ownerId, servicesManager);
        }

        public static IList<ParameterModel> LoadText(string xml, string ownerId, IServicesManager servicesManager)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            using (StringReader reader = new StringReader(xml))
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                document.Load(xmlReader);
            }
            return Load(document, ownerId, servicesManager);
        }

        public static IList<ParameterModel> Load(XmlDocument document, string ownerId, IServicesManager servicesManager)
        {
            List<ParameterModel> models = new List<ParameterModel>();
            XmlElement root = document.DocumentElement;
            if (root == null)
            {
                return models;
            }
            if (root.LocalName == "Model")
            {
                models.Add(LoadModel(root, ownerId, servicesManager));
            }
            else
            {
                foreach (XmlElement modelElement in ChildElements(root, "Model"))
                {
                    models.Add(LoadModel(modelElement, ownerId, servicesManager));
                }
            }
            return models;
        }

        public static ParameterModel LoadModel(XmlElement modelElement, string ownerId, IServicesManager servicesManager)
        {
            ParameterModel model = new ParameterModel(Required(modelElement, "id"), ownerId);
            foreach (XmlElement typeElement in ChildElements(modelElement, "Type"))
            {
                model.AddType(ReadType(typeElement));
            }
            foreach (XmlElement configurationElement in ChildElements(modelElement, "Configuration"))
            {
                model.AddConfiguration(ReadConfiguration(configurationElement, model, model, servicesManager));
            }
            foreach (XmlElement groupElement in ChildElements(modelElement, "Group"))
            {
                model.AddGroup(ReadGroup(groupElement, model, model));
            }
            foreach (XmlElement fileElement in ChildElements(modelElement, "File"))
            {
                FileContent file = new FileContent(Required(fileElement, "name"), fileElement.GetAttribute("version"), fileElement.GetAttribute("encoder"));
                foreach (XmlElement entry in ChildElements(fileElement, "Element"))
                {
                    file.Add(new FileContentElement(model, Required(entry, "path")));
                }
                model.AddFile(file);
            }
            return model;
        }

        private static DataType ReadType(XmlElement typeElement)
        {
            string id = Required(typeElement, "id");
            string kind = typeElement.GetAttribute("kind");
            Type baseType = IntegerType(typeElement.HasAttribute("base") ? typeElement.GetAttribute("base") : "UInt32");
            DataType dataType;
            AbstractEnumType codes;
            if (kind == "Mixed")
            {
                AbstractMixedType mixed = (AbstractMixedType)Activator.CreateInstance(typeof(MixedType<>).MakeGenericType(baseType), id);
                mixed.NumericalRange = typeElement.GetAttribute("range");
                dataType = mixed;
                codes = mixed.EnumDataType;
            }
            else if (kind == "Register")
            {
                dataType = (DataType)Activator.CreateInstance(typeof(RegisterDataTypeTemplate<>).MakeGenericType(baseType), id);
                codes = null;
                foreach (XmlElement bit in ChildElements(typeElement, "Bit"))
                {
                    ((IDictionary<int, string>)dataType.GetType().GetProperty("BitNames").GetValue(dataType, null))[int.Parse(Required(bit, "index"), CultureInfo.InvariantCulture)] = bit.GetAttribute("name");
                }
            }
            else
            {
                codes = (AbstractEnumType)Activator.CreateInstance(typeof(EnumType<>).MakeGenericType(baseType), id);
                dataType = codes;
            }
            if (codes != null)
            {
                foreach (XmlElement item in ChildElements(typeElement, "Item"))
                {
                    string code = Required(item, "code");
                    string valueText = item.GetAttribute("value");
                    long value = valueText.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                        ? long.Parse(valueText.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                        : long.Parse(valueText, NumberStyles.Integer, CultureInfo.InvariantCulture);
                    codes.AddItem(code, value, item.HasAttribute("label") ? item.GetAttribute("label") : code);
                }
            }
            return dataType;
        }

        private static Type IntegerType(string name)
        {
            switch (name)
            {
                case "UInt16": return typeof(ushort);
                case "Int16": return typeof(short);
                case "Int32": return typeof(int);
                case "UInt8":
                case "Byte": return typeof(byte);
                default: return typeof(uint);
            }
        }

        private static Configuration ReadConfiguration(XmlElement element, ParameterModel model, IElement parent, IServicesManager servicesManager)
        {
            Configuration configuration = new Configuration(Required(element, "id"), parent);
            foreach (XmlElement child in ChildElements(element, null))
            {
                switch (child.LocalName)
                {
                    case "Attribute":
                        configuration.AddAttribute(ReadAttributeDescriptor(child, model).Instantiate(configuration));
                        break;
                    case "Parameter":
                        configuration.AddParameter(ReadParameter(child, model, servicesManager));
                        break;
                    case "Configuration":
                        configuration.AddSubConfiguration(ReadConfiguration(child, model, configuration, servicesManager));
                        break;
                }
            }
            return configuration;
        }

        private static IParameter ReadParameter(XmlElement element, ParameterModel model, IServicesManager servicesManager)
        {
            ParameterDescriptor descriptor = new ParameterDescriptor(Required(element, "id"), element.GetAttribute("class"));
            foreach (XmlElement attributeElement in ChildElements(element, "Attribute"))
            {
                descriptor.Attributes.Add(ReadAttributeDescriptor(attributeElement, model));
            }
            foreach (XmlElement custom in ChildElements(element, "Custom"))
            {
                descriptor.CustomValues[Required(custom, "name")] = custom.GetAttribute("value");
            }
            if (string.IsNullOrEmpty(descriptor.ParameterClass))
            {
                return new Parameter(descriptor);
            }
            Type parameterType = FindType(descriptor.ParameterClass);
            if (parameterType == null || !typeof(IParameter).IsAssignableFrom(parameterType))
            {
                throw new InvalidOperationException("Unknown parameter class: " + descriptor.ParameterClass);
            }
            ConstructorInfo withServices = parameterType.GetConstructor(new[] { typeof(IParameterDescriptor), typeof(IServicesManager) });
            if (withServices != null)
            {
                return (IParameter)withServices.Invoke(new object[] { descriptor, servicesManager });
            }
            return (IParameter)Activator.CreateInstance(parameterType, descriptor);
        }

        private static AttributeDescriptor ReadAttributeDescriptor(XmlElement element, ParameterModel model)
        {
            AttributeDescriptor descriptor = new AttributeDescriptor(Required(element, "id"), ResolveType(element.GetAttribute("type"), model), element.HasAttribute("value") ? element.GetAttribute("value") : null);
            if (element.HasAttribute("range"))
            {
                descriptor.Range = element.GetAttribute("range");
            }
            descriptor.Link = element.GetAttribute("link");
            foreach (XmlElement property in ChildElements(element, "Property"))
            {
                descriptor.Properties.Add(ReadAttributeDescriptor(property, model));
            }
            return descriptor;
        }

        /// <summary>Built-in type by name, else the model's TYP# of that id.</summary>
        public static DataType ResolveType(string typeName, ParameterModel model)
        {
            switch (typeName)
            {
                case "":
                case null:
                case "String": return new StringType();
                case "UInt8":
                case "Byte": return new ByteType();
                case "UInt16": return new UInt16Type();
                case "Int16": return new Int16Type();
                case "UInt32": return new UInt32Type();
                case "Int32": return new Int32Type();
                case "Boolean": return new BooleanType();
                case "Double": return new DoubleType();
                case "Binary": return new BinaryType();
                case "ListOfStrings": return new ListOfStringsType();
                case "RegisterUInt16": return new RegisterDataTypeTemplate<ushort>("RegisterUInt16");
                case "RegisterUInt32": return new RegisterDataTypeTemplate<uint>("RegisterUInt32");
            }
            DataType modelType = model != null ? model.GetDataType(typeName) : null;
            if (modelType == null)
            {
                throw new InvalidOperationException("Unknown attribute type '" + typeName + "' in model " + (model != null ? model.Id : string.Empty));
            }
            return modelType;
        }

        private static Group ReadGroup(XmlElement element, ParameterModel model, IElement parent)
        {
            Group group = new Group(Required(element, "id"), parent);
            group.IsPersistent = group.Persisted = element.GetAttribute("persistent") == "true";
            foreach (XmlElement child in ChildElements(element, null))
            {
                switch (child.LocalName)
                {
                    case "Attribute":
                        group.AddAttribute(ReadAttributeDescriptor(child, model).Instantiate(group));
                        break;
                    case "ParameterRef":
                        IParameter parameter = model.GetElement(Required(child, "path")) as IParameter;
                        if (parameter != null)
                        {
                            group.AddParameter(parameter, child.HasAttribute("key") ? child.GetAttribute("key") : parameter.Id);
                        }
                        break;
                    case "Group":
                        group.AddSubGroup(ReadGroup(child, model, group));
                        break;
                }
            }
            return group;
        }

        #region Saved values

        /// <summary>Restores saved values (a &lt;Model&gt; element or any element holding some).</summary>
        public static int RestoreValues(IDictionary<string, ParameterModel> models, XmlElement dataElement, object source)
        {
            int restored = 0;
            List<XmlElement> modelElements = dataElement.LocalName == "Model" ? new List<XmlElement> { dataElement } : new List<XmlElement>();
            if (modelElements.Count == 0)
            {
                foreach (XmlNode node in dataElement.GetElementsByTagName("Model"))
                {
                    modelElements.Add((XmlElement)node);
                }
            }
            foreach (XmlElement modelElement in modelElements)
            {
                ParameterModel model;
                if (!models.TryGetValue(modelElement.GetAttribute("id"), out model))
                {
                    continue;
                }
                foreach (XmlElement value in ChildElements(modelElement, "Value"))
                {
                    IAttribute attribute = model.GetElement(value.GetAttribute("path")) as IAttribute;
                    if (attribute != null && attribute.ChangeFromString(source, value.GetAttribute("value"), true))
                    {
                        attribute.ApplyChanges();
                        restored++;
                    }
                }
            }
            return restored;
        }

        #endregion

        /// <summary>Finds a type by full name in the loaded assemblies.</summary>
        public static Type FindType(string fullName)
        {
            Type type = Type.GetType(fullName, false);
            if (type != null)
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName, false);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        private static string Required(XmlElement element, string name)
        {
            if (!element.HasAttribute(name))
            {
                throw new InvalidDataException("<" + element.LocalName + "> without '" + name + "'");
            }
            return element.GetAttribute(name);
        }

        private static IEnumerable<XmlElement> ChildElements(XmlElement parent, string name)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child != null && (name == null || child.LocalName == name))
                {
                    yield return child;
                }
            }
        }
    }
}
