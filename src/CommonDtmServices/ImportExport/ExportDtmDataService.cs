using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonDtmShared.FactorySettings;
using Ionic.Zip;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using RENLAVO.SysDev.Architecture;

namespace CommonDtmServices.ImportExport
{
    /// <summary>
    /// Base of the services that export the drive's configuration files as one configuration
    /// package. A device-specific subclass loads the list of files (dictionaryOfFileNamesAndTheirVersion)
    /// in BeforeExecute, fills dictionaryOfFileNameAndData (package path → file bytes) in
    /// EncodeTheDataToDownload / BuildConfigDependantFiles, and PrePareConfPackageFile packs it
    /// into a zip archive whose entries are the package paths.
    /// </summary>
    public abstract class ExportDtmDataService : SynchronousService
    {
        private const string DefaultServiceId = "ExportDtmDataService";
        private const string DowngradedComPath = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        private const string DowngradedModePath = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";

        /// <summary>DeviceParameters model the files are read from.</summary>
        protected IModel deviceParameterModel;

        /// <summary>Files of the package: file name (no extension) → file version.</summary>
        protected Dictionary<string, string> dictionaryOfFileNamesAndTheirVersion;

        /// <summary>Package content: package path → file bytes.</summary>
        protected Dictionary<string, byte[]> dictionaryOfFileNameAndData;

        /// <summary>File names (with extension) shared by every configuration.</summary>
        protected List<string> confCommonFiles = new List<string>();

        /// <summary>Factory settings mode of the drive when the package was built.</summary>
        protected FactorySettingsOptions.FactorySettingsMode mode;

        protected bool IsCustomConf1Exists;
        protected bool IsCustomConf2Exists;
        protected bool IsCustomConf3Exists;
        protected bool IsOemMode;

        /// <summary>The system device the service belongs to (null when the owner is another element).</summary>
        protected SystemDeviceBrick systemDeviceBrick;

        protected ExportDtmDataService(IArchitectureElement serviceOwner)
            : base(ServiceIdOf(null), serviceOwner as IServiceOwner)
        {
            systemDeviceBrick = serviceOwner as SystemDeviceBrick;
            Id = ServiceIdOf(GetType());
            if (kernel == null && serviceOwner != null)
            {
                kernel = serviceOwner.Kernel;
            }
        }

        /// <summary>
        /// Builds the package and answers { byte[] package } (null when nothing could be packed).
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            EncodeTheDataToDownload();
            return new object[] { PrePareConfPackageFile() };
        }

        /// <summary>Fills dictionaryOfFileNameAndData with the files of the package.</summary>
        protected abstract void EncodeTheDataToDownload();

        /// <summary>Adds the files of one configuration folder (e.g. "/Custom/Conf1/").</summary>
        protected abstract void BuildConfigDependantFiles(string confName);

        /// <summary>
        /// Packs dictionaryOfFileNameAndData into a zip archive (entry names without the leading
        /// '/'); null when there is nothing to pack.
        /// </summary>
        protected byte[] PrePareConfPackageFile()
        {
            if (dictionaryOfFileNameAndData == null || dictionaryOfFileNameAndData.Count == 0)
            {
                return null;
            }
            using (ZipFile zip = new ZipFile())
            {
                foreach (KeyValuePair<string, byte[]> entry in dictionaryOfFileNameAndData)
                {
                    if (entry.Value == null || string.IsNullOrEmpty(entry.Key))
                    {
                        continue;
                    }
                    string entryName = entry.Key.Replace('\\', '/').TrimStart('/');
                    if (zip.ContainsEntry(entryName))
                    {
                        zip.RemoveEntry(entryName);
                    }
                    zip.AddEntry(entryName, entry.Value);
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    zip.Save(stream);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>True while the drive is reached in a downgraded communication mode.</summary>
        protected bool DowngradedCom()
        {
            IAttribute attribute = ReadEnvironmentAttribute(DowngradedComPath);
            return attribute != null && attribute.AsBoolean();
        }

        /// <summary>The downgraded communication mode ("DRIVE_LESS", "DRIVE_SUP"), or empty.</summary>
        protected string DowngradedMode()
        {
            IAttribute attribute = ReadEnvironmentAttribute(DowngradedModePath);
            return attribute != null ? attribute.AsString() ?? string.Empty : string.Empty;
        }

        private IAttribute ReadEnvironmentAttribute(string path)
        {
            if (systemDeviceBrick == null || systemDeviceBrick.ExtraDataParametersManager == null)
            {
                return null;
            }
            return systemDeviceBrick.ExtraDataParametersManager.GetElement(path) as IAttribute;
        }

        /// <summary>The public constant "serviceId" of the concrete service, or the default id.</summary>
        private static string ServiceIdOf(Type serviceType)
        {
            if (serviceType != null)
            {
                FieldInfo field = serviceType.GetField("serviceId", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                if (field != null && field.FieldType == typeof(string))
                {
                    string id = field.GetValue(null) as string;
                    if (!string.IsNullOrEmpty(id))
                    {
                        return id;
                    }
                }
            }
            return DefaultServiceId;
        }
    }
}
