/*
 * Refreshes device diagnostics every two seconds for whichever tree node is active in the
 * environment state. On each DoOneStep, two kinds of node are handled. Diagnostic nodes make it
 * upload a binary file from the device and decode it against an XML layout chosen for that node,
 * writing each value into a device-parameter configuration. Panel nodes make it collect a
 * parameter group into MonitoringParamDict and refresh it batch by batch through an
 * UpdateReadGroup. That group connects on the first batch after BeforeRun or after a reconnect
 * request. AfterRun clears and disconnects the group.
 */
using System.Collections.Generic;
using System.IO;
using ArchitectureLayer.Services;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using DiagnosticsFileDecoder;
using FMP.FileTransfert;
using ValriZo.Common;
using System;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;

namespace ValriZo.EtherDiagnostic
{
    public class EthernetDiagnosticsService : AsynchronousServiceLoop
    {
        /// <summary>
        /// To change if the class is renamed. The string is the class name and id to register the service dll
        /// </summary>
        private const string ServiceId = "EthernetDiagnosticsService";

        /// <summary>
        /// These two paths are read from the root device's extra-data parameters manager. They hold
        /// the active tab and the active node that drive DoOneStep.
        /// </summary>
        private const string ActiveTabPath = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";
        private const string ActiveNodePath = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveNode";
        private const int TimeOut = 30000;
        private const string DiagnosticsTabPage = "DiagnosticTabPage";
        private IDeviceBrick _deviceBrick;
        private IDeviceBrick systemDevice;
        private bool _needConnection;
        private bool _needDisconnection;
        private string _connectionId;
        private readonly object mutex;
        private readonly IProtocolsManagerPort _protocolsManager;
        /// <summary>
        /// This comes from the root device found by GetRootDevice, not from the owner itself.
        /// </summary>
        private ParametersManager.Architecture.IParametersManagerPort _extraDataParametersManagerBrick;
        private IAttribute activeTab;
        private IAttribute activeNode;
        /// <summary>
        /// This and fileDecoderName are set from the active node in DoOneStep. Decode then reads
        /// them on the same step.
        /// </summary>
        private string fileNameToDecode;
        private string fileDecoderName;
        /// <summary>
        /// Keys are parameter ids. Nothing in this class removes entries, so parameters from every
        /// group monitored during the service's life stay in the dictionary.
        /// </summary>
        private Dictionary<string, IParameter> MonitoringParamDict = new Dictionary<string, IParameter>();
        private string _grpNameToMonitor;
        /// <summary>
        /// This is created on the first monitoring step and reused afterwards. Its parameter list
        /// is cleared before each batch.
        /// </summary>
        private UpdateGroup updateGroup;
        private object syncObj = new object();

        public EthernetDiagnosticsService(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            _deviceBrick = serviceOwner;
            mutex = new object();
            _protocolsManager = _deviceBrick.ProtocolsManager;
            IDeviceBrick rootDevice = GetRootDevice(serviceOwner);
            if (rootDevice != null)
            {
                _extraDataParametersManagerBrick = rootDevice.ExtraDataParametersManager;
            }
            systemDevice = serviceOwner.ParentDevice;

            //Change the cycle time to 2 seconds because this service concerns only the Ethernet Diagnostic Tool so we don't mind normal time to read data from device
            ChangeWaitTime(2000);
        }

        public override bool BeforeRun(params object[] arguments)
        {
            // The first monitoring batch of each run calls updateGroup.Connect.
            _needConnection = true;
            return true;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // This is null if no panel node was ever monitored, in which case there is nothing to
            // clear or disconnect.
            if (updateGroup != null)
            {
                updateGroup.ClearAllParams();
                updateGroup.Disconnect();                
            }

            if (_needDisconnection)
            {
                _needDisconnection = false;
            }

            return new object[0];
        }

        protected override void DoOneStep()
        {
            lock (mutex)
            {
                // Both attributes are looked up again on every step, so a change of selection is
                // picked up within one cycle.
                activeTab = _extraDataParametersManagerBrick.GetElement(ActiveTabPath) as IAttribute;
                activeNode = _extraDataParametersManagerBrick.GetElement(ActiveNodePath) as IAttribute;

                bool hasFiletoRead = false;
                bool isGenericFile = false;
                
                if(activeNode != null)
                {
                    // Each node string is tested in a separate if. A node matching none of them
                    // leaves both flags false, and the step does nothing.
                    if (activeNode.AsString().Equals("DiagnosticDataSources.TVDiagnostic.GenericSettings") || activeNode.AsString().Equals("DiagnosticDataSources.TVDiagnostic.ProtocolsAndProfiles"))
                    {
                        fileNameToDecode = "Proc:/Mod/Diag/1/ADV/IPCL/DiagBasic0.bin";
                        fileDecoderName = "FileDecoder";
                        hasFiletoRead = true;
                        isGenericFile = true;
                    }

                    if (activeNode.AsString().Equals("DiagnosticDataSources.TVDiagnostic.FDRDiagnostics"))
                    {
                        fileNameToDecode = "Proc:/Mod/Diag/1/ADV/IPCL/DiagFdrClient0.bin";
                        fileDecoderName = "FdrFileDecoder";
                        hasFiletoRead = true;
                        isGenericFile = true;
                    }

                    if (activeNode.AsString().Equals("ParametersListDataSources.TVMenu.DigitalEncoderPanel") || activeNode.AsString().Equals("FunctionsDataSources.TVFunctions.DigitalEncoderPanel"))
                    {
                        _grpNameToMonitor = "EncoderMonitoringParameters";
                        hasFiletoRead = true;
                        isGenericFile = false;
                    }

                    if (activeNode.AsString().Equals("ParametersListDataSources.TVMenu.ProfinetPanel"))
                    {
                        _grpNameToMonitor = "ProfinetMonitoringParameterList";
                        hasFiletoRead = true;
                        isGenericFile = false;
                    }
                }

                if (hasFiletoRead && isGenericFile)
                {
                    // A null upload result is passed on unchanged. Decode ignores it.
                    byte[] fileData = UploadFile(fileNameToDecode);
                    Decode(fileData);
                    hasFiletoRead = false;
                }

                if (hasFiletoRead && !isGenericFile)
                {
                    // Monitoring parameters
                    IGroup monitoringParamGrp = _deviceBrick.ParametersManager.GetModel("DeviceParameters").GetGroup(_grpNameToMonitor);
                    LoadMoniterdParamters(monitoringParamGrp);

                    if (updateGroup == null)
                    {
                        updateGroup = new UpdateReadGroup(_protocolsManager, _deviceBrick);
                    }
                    else
                    {
                        updateGroup.ClearAllParams();
                    }

                    if (MonitoringParamDict != null)
                    {
                        // A single enumerator is walked across all batches. Each batch starts at
                        // the value the enumerator currently points to.
                        Dictionary<string, IParameter>.ValueCollection.Enumerator etor = MonitoringParamDict.Values.GetEnumerator();

                        while (etor.MoveNext())
                        {
                            updateGroup.ClearAllParams();
                            {
                                // Fill reports how many parameters it took. The for loop then
                                // advances nbParam-1 more times, and the while condition adds one
                                // more. For example, a batch of 10 skips 9 here and 1 at the loop
                                // head, so the next batch starts at the eleventh value.
                                var nbParam = updateGroup.Fill(etor);

                                for (int i = 1; i < nbParam; i++)
                                {
                                    etor.MoveNext();
                                }
                            }

                            if (_needConnection)
                            {
                                // The connection is opened at most once per request: after
                                // BeforeRun, or after a batch reported NeedReConnect.
                                updateGroup.Connect();
                                _needConnection = false;
                            }

                            RefreshResult refreshResult = updateGroup.PerformOnUpdateStep();

                            if (refreshResult != RefreshResult.Ok)
                            {
                                // Only NeedReConnect changes state. Any other failure leaves the
                                // connection as it is, and the next batch or step carries on.
                                if (refreshResult == RefreshResult.NeedReConnect)
                                {
                                    _needConnection = true;
                                }
                            }
                        }
                    }
                    hasFiletoRead = false;
                }
            }
        }


        /// <summary>
        /// Adds the group's own parameters, then walks every subgroup depth first. A parameter id
        /// already present is skipped, so shared parameters are registered once.
        /// </summary>
        void LoadMoniterdParamters(IGroup group)
        {
            if (group.GetSubgroups().Count > 0)
            {
                foreach (IParameter param in group.GetParameters())
                {
                    if (!MonitoringParamDict.ContainsKey(param.Id))
                    {
                        MonitoringParamDict.Add(param.Id, param);
                    }
                }

                foreach (IGroup item in group.GetSubgroups())
                {
                    LoadMoniterdParamters(item);
                }
            }
            else
            {
                foreach (IParameter param in group.GetParameters())
                {
                    if (!MonitoringParamDict.ContainsKey(param.Id))
                    {
                        MonitoringParamDict.Add(param.Id, param);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the root device.
        /// </summary>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
        {
            //Get the root device
            IDeviceBrick device = deviceBrick;
            // The walk stops at a device with no parent, or one whose parent is itself, so a
            // self-referencing root does not loop forever.
            while (device.ParentDevice != null && device.ParentDevice != device)
            {
                device = device.ParentDevice;
            }
            return device;
        }

        /// <summary>
        /// Uploads the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>File</returns>
        private byte[] UploadFile(string filePath)
        {
            lock (syncObj)
            {
                byte[] fileData = null;
                // Any failed precondition returns null: a missing protocol manager, a protocol
                // timeout, an empty path or a pending stop.
                if (_protocolsManager != null && !_protocolsManager.IsInTimeout() && !string.IsNullOrEmpty(filePath) && !StopRequired())
                {
                    FileTransferArgs ExternalFileTransferArgs = new FileTransferArgs
                    {
                        FileOpenMode = "r",
                        FilePath = filePath,
                        OperationAborted = true
                    };

                    // The result is expected to hold a success flag at index 0 and the file bytes
                    // at index 1.
                    object[] fileUploadResult = _protocolsManager.ExecuteCommunicationService("UploadFile", ExternalFileTransferArgs);

                    if (fileUploadResult != null && fileUploadResult.Length >= 1)
                    {
                        bool uploadResult;
                        // The flag is parsed from its string form, so either a boolean or the text
                        // "True"/"False" is accepted.
                        if (bool.TryParse(fileUploadResult[0].ToString(), out uploadResult))
                        {
                            if (uploadResult)
                            {
                                fileData = fileUploadResult[1] as byte[];
                                if (fileData == null)
                                {
                                    object totalReadFrame = fileUploadResult[2];
                                }
                            }
                        }
                    }
                }
                return fileData;
            }
        }

        private void UpdateModel(string paramName, string paramValue)
        {
            // The configuration is chosen from the active node: generic and protocol nodes use
            // DiagAdvancedNetworkData, and FDR uses DiagAdvancedFDR.
            string groupId = "";

            if (activeNode != null)
            {
                if (activeNode.AsString().Equals("DiagnosticDataSources.TVDiagnostic.GenericSettings") || activeNode.AsString().Equals("DiagnosticDataSources.TVDiagnostic.ProtocolsAndProfiles"))
                {
                    groupId = "DiagAdvancedNetworkData";
                }
            }

            // This check has no null test. It relies on Decode being reached only when DoOneStep
            // found activeNode non-null.
            if (activeNode.AsString().Equals("DiagnosticDataSources.TVDiagnostic.FDRDiagnostics"))
            {
                groupId = "DiagAdvancedFDR";
            }

            IConfiguration fileIdentificationConf = _deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration(groupId);

            if (fileIdentificationConf != null)
            {
                IParameter param;
                if ((param = fileIdentificationConf.GetParameter(paramName)) != null)
                {
                    // If the configuration or the parameter is missing, the write is skipped
                    // without error.
                    param.GetAttribute("Value").ChangeFromString(this, paramValue, true);
                }
            }
        }

        private string GetXmlFileStructurePath()
        {
            string path;
            string xmlFileName = "";
            // The XML layout follows the same node choice as UpdateModel. Basic structure is used
            // for generic and protocol nodes, and FDR structure for the FDR node. Any other node
            // gives an empty path, and Decode then does nothing.
            if (activeNode != null)
            {
                if (activeNode.AsString().Equals("DiagnosticDataSources.TVDiagnostic.GenericSettings") || activeNode.AsString().Equals("DiagnosticDataSources.TVDiagnostic.ProtocolsAndProfiles"))
                {
                    xmlFileName = "DiagnosticBasicFileStructure.xml";
                }
            }

            if (activeNode.AsString().Equals("DiagnosticDataSources.TVDiagnostic.FDRDiagnostics"))
            {
                xmlFileName = "DiagnosticFdrFileStructure.xml";
            }

            if (!string.IsNullOrEmpty(xmlFileName))
            {
                path = kernel.GetFullAbsoluteDataPath(_deviceBrick, xmlFileName);
                if (kernel != null && kernel.FilesManager.DataFolderZipped)
                {
                    // When data files are stored zipped, the file is extracted and the first
                    // returned path is used.
                    path = kernel.FilesManager.ExtractFileToIsoLatedStorage(path)[0];
                }
            }
            else
            {
                path = string.Empty;
            }

            return path;
        }

        /// <summary>
        /// Skipped when there is no file data or a stop has been requested, so no model values
        /// change on that step.
        /// </summary>
        private void Decode(byte[] fileData)
        {
            if (fileData != null && !StopRequired())
            {
                IFileTemplate fileStructure = new EthernetDiagFileTemplate();
                string path = GetXmlFileStructurePath();

                if (!string.IsNullOrEmpty(path))
                {
                    ((EthernetDiagFileTemplate)fileStructure).CreateFileStructureTemplate(path);
                    IFileTemplate structureTemplate = fileStructure.GetFileTemplate();
                    FileDecoder dataDecoder;

                    // FDR files use FdrFileDecoder. Every other file uses the base FileDecoder.
                    if (fileDecoderName == "FdrFileDecoder")
                    {
                        dataDecoder = new FdrFileDecoder(structureTemplate, fileData);
                    }
                    else
                    {
                        dataDecoder = new FileDecoder(structureTemplate, fileData);
                    }

                    var elems = dataDecoder.DecodeFileData();
                    if (elems != null && elems.Count > 0)
                    {
                        foreach (var v in elems)
                        {
                            // Only strings, UInt16 and UInt32 values are written. For example, a
                            // UInt32 of 258 becomes "258". Values of any other type are passed
                            // over.
                            string str = v.Value as string;

                            if (str != null)
                            {
                                UpdateModel(v.Key, str);
                            }
                            else if (v.Value is UInt16)
                            {
                                str = Convert.ToString((UInt16)v.Value);
                                UpdateModel(v.Key, str);
                            }
                            else if (v.Value is UInt32)
                            {
                                str = Convert.ToString((UInt32)v.Value);
                                UpdateModel(v.Key, str);
                            }
                        }
                    }
                }
            }
        }
    }
}
