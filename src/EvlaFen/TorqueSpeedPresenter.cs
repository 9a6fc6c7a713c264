/*
 * Feeds a torque-versus-speed panel with curve data read from the drive as JSON files.
 * InitializePresenter resolves the drive and system devices, the protocols manager and the RAM
 * configuration, and subscribes to the IsEditing and Synchronized attributes, whose changes are
 * forwarded to the HMI as events; ReleasePresenter removes these handlers. Info requests go to the
 * base class. The "UploadStaticCurveFile" and "UploadDynamicCurveFile" actions upload a file
 * through the protocols manager's "UploadFile" service into a temporary file, deserialize it with
 * Json.NET, delete it, and return the list as the response Result. The last static curves are
 * cached for offline use, and a flag blocks dynamic uploads while a static upload runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ArchitectureLayer.Services;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using FMP.FileTransfert;
using CalveRen;
using CalveRen.Json;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using Newtonsoft.Json;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using UIMessagesLibrary.UISpecificMessages;

namespace EvlaFen
{
    /// <summary>
    /// IAsynchronousServiceLauncher lets this presenter be passed as the launcher to
    /// ExecuteAsynchronousDeviceService.
    /// </summary>
    public class TorqueSpeedPresenter : SketchViewBaseBusinessPresenter, IAsynchronousServiceLauncher
    {
        #region Fields.
        /// <summary>
        /// Keys are linker ids; UnRegisterLinker removes each key together with its "_ModifiedFS"
        /// and "_ReadOnly" variants.
        /// </summary>
        private readonly Dictionary<string, SettingParamControlInfo> parameters = new Dictionary<string, SettingParamControlInfo>();
        private readonly Dictionary<string, IAttribute> writableParameters = new Dictionary<string, IAttribute>();
        private IConfiguration ramConfiguration;
        private IAttribute isEditingAttr;
        private IAttribute synchronizedAttribute;
        private DeviceBrick deviceBrick;
        private const string PropertyModifiedfs = "ModifiedFS";
        private const string PropertyReadOnly = "ReadOnly";
        private const string EnumTypeNamePrefix = "Enum";
        private IProtocolsManagerPort _protocolsManager;
        /// <summary>
        /// This holds the last static curves from a successful online upload and is returned as-is
        /// while offline.
        /// </summary>
        private List<StaticCurves> curves;
        /// <summary>
        /// This is true only while GetStaticCurves runs, and GetDynamicCurves returns null during
        /// that time.
        /// </summary>
        private bool staticCurveUploading = false;
        private DeviceBrick systemDevice;
        private const string IsEditingAttribuePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing";
        private const string SynchronizedParameterPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SystemDevicePath = "SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        private const string STATIC_FILE_PATH = "Proc:/Drive/Log/TQvsSpDCurve.json";
        private const string DYNAMIC_FILE_PATH = "Proc:/Drive/Log/TQvsSPDCurveDyn.json";
        private bool _isDirectMode;
        #endregion

        #region Override Functions
        public override bool InitializePresenter(string id)
        {
            string domainId = kernel.DomainId;
            // The drive device must exist, because its ProtocolsManager is read on the next line.
            deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(domainId + "#DEV#Drive#DeviceModule.DD.Device");
            _protocolsManager = deviceBrick.ProtocolsManager;

            // The mode is captured once here and later used to gate action-button visibility.
            _isDirectMode = kernel.DtmMode == DtmMode.DirectMode;

            string deviceSystemAdress = kernel.DomainId + "#" + SystemDevicePath;
            systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(deviceSystemAdress);
            // The system device must exist, because both attribute lookups dereference it
            // directly.
            isEditingAttr = systemDevice.extraDataParametersManager.GetAttribute(IsEditingAttribuePath);
            synchronizedAttribute = systemDevice.extraDataParametersManager.GetAttribute(SynchronizedParameterPath);
            // Handlers are attached only to attributes that were found, which matches the null
            // checks used when ReleasePresenter detaches them.
            if (synchronizedAttribute != null)
            {
                synchronizedAttribute.ValueChanged += SynchronizedAttributeValueChanged;
            }
            if (isEditingAttr != null)
            {
                isEditingAttr.ValueChanged += IsEditingAttrValueChanged;
            }
            {
                ParametersManagerBrick deviceProductManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domainId + "#DEV#Drive#DeviceModule.CD.ParameterModel");
                if (deviceProductManager != null)
                {
                    // ramConfiguration stays null if the parameter-model brick is missing.
                    ramConfiguration = deviceProductManager.GetModel("DeviceParameters").GetConfiguration("RAM");
                }
            }

            return base.InitializePresenter(id);
        }

        /// <summary>
        /// Treat the current request message.
        /// </summary>
        /// <param name="request">The request message.</param>
        /// <returns>The response message.</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // The response stays null for a null request, for other request types, and when any
            // exception is swallowed below.
            UiResponseMessage response = null;
            try
            {
                if (request != null)
                {
                    if (request is GetInfoRqst getInfo)
                    {
                        // Info requests return immediately, so they never reach the action branch.
                        response = GetInfoIdValue(getInfo.InfoId);
                        return response;
                    }
                }
                {
                    if (request is PerformActionRqst performAction)
                    {
                        response = PerformAction(performAction.ActionId, performAction.Arguments);
                    }
                }
            }
            catch (Exception)
            { 
            }

            return response;
        }

        private void IsEditingAttrValueChanged(object sender, IAttribute attribute)
        {
            if (attribute != null)
            {
                // The IsEditing boolean is sent unchanged as the "SetApplyActionState" event
                // value.
                var eventInfo = new EventInfo(panelId)
                {
                    InfoId = "SetApplyActionState",
                    Value = attribute.AsBoolean()
                };
                this.NotifyHMIEventOccured(eventInfo);
            }
        }

        /// <summary>
        /// Synchronized attribute changed.
        /// </summary>
        /// <param name="sender">The sendder.</param>
        /// <param name="attribute">The attribute.</param>
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            // The buttons are shown only when the Synchronized value is exactly "YES" and the
            // presenter is in direct mode. For example, "YES" outside direct mode sends false. The
            // event is also sent, with false, when the attribute is null.
            bool isActionButtonVisibilityChanged = false;
            if (attribute != null)
            {
                isActionButtonVisibilityChanged = attribute.AsString() == "YES";
                isActionButtonVisibilityChanged = isActionButtonVisibilityChanged && _isDirectMode;
            }

            var eventInfo = new EventInfo(panelId)
            {
                InfoId = "SetActionButtonsVisibility",
                Value = isActionButtonVisibilityChanged
            };
            this.NotifyHMIEventOccured(eventInfo);
        }

        /// <summary>
        /// Release ressources.
        /// </summary>
        /// <returns></returns>
        public override bool ReleasePresenter()
        {
            // Links are unregistered before parameters is cleared, because UnRegisterLinker
            // enumerates that dictionary.
            staticCurveUploading = false;
            UnRegisterLinker();
            parameters.Clear();
            writableParameters.Clear();
            if (isEditingAttr != null)
            {
                isEditingAttr.ValueChanged -= IsEditingAttrValueChanged;
            }
            if (synchronizedAttribute != null)
            {
                synchronizedAttribute.ValueChanged -= SynchronizedAttributeValueChanged;
            }

            return base.ReleasePresenter();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Get information identified by id.
        /// </summary>
        /// <param name="infoId">Information identifier.</param>
        /// <returns>Response message or null if no value.</returns>
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            // A null or empty id returns null without consulting the base class.
            if (string.IsNullOrEmpty(infoId))
            {
                return null;
            }

            var response = new GetInfoRsp(panelId)
            {
                InfoId = infoId
            };

            // The locally built response is discarded, and if the base result is not a GetInfoRsp,
            // the `as` cast yields null.
            response = base.GetInfoIdValue(infoId) as GetInfoRsp;
            return response;
        }

        /// <summary>
        /// Perform a HMI specific action.
        /// </summary>
        /// <param name="actionId">Action identifier.</param>
        /// <param name="arguments">Action arguments.</param>
        /// <returns>The response message.</returns>
        private UiResponseMessage PerformAction(string actionId, object arguments)
        {
            // Unknown action ids still get Success true, with no Result.
            UiResponseMessage response = new PerformActionRspExt(panelId)
            {
                ActionId = actionId,
                Success = true
            };

            switch (actionId)
            {
                case "UploadStaticCurveFile":
                    ((PerformActionRspExt)response).Result = GetStaticCurves();
                    break;
                case "UploadDynamicCurveFile":
                    ((PerformActionRspExt)response).Result = GetDynamicCurves();
                    break;
                default:
                    break;
            }
            return response;
        }

        private object GetStaticCurves()
        {
            try
            {
                // The finally block resets this flag on every exit path, including exceptions.
                staticCurveUploading = true;
                // The GUID prefix gives each upload its own temporary file name.
                string id = Guid.NewGuid().ToString();
                string tempFolder = Path.GetTempPath();
                string saveFilePath = Path.Combine(tempFolder, id + "_TQvsSpDCurve.json");
                if (this.IsOnline)
                {
                    if (UploadFile(STATIC_FILE_PATH, saveFilePath))
                    {
                        // After a successful upload, "DtmSutService" is started asynchronously
                        // with "PumpCurveCounter"; its completion callback below does nothing with
                        // the result.
                        if (systemDevice != null && systemDevice.AsynchronousServiceExists("DtmSutService"))
                        {
                            systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "PumpCurveCounter" });
                        }
                        // Any read or JSON error lands in the catch, which returns null and leaves
                        // the cached curves unchanged.
                        string configFileContents = File.ReadAllText(saveFilePath, new UTF7Encoding());
                        curves = JsonConvert.DeserializeObject<List<StaticCurves>>(configFileContents);
                        File.Delete(saveFilePath);
                        return this.curves;
                    }
                }
                else
                {
                    // Offline, the cache is returned, which is null until an online upload has
                    // succeeded.
                    return curves;
                }
                // Reached online when the upload fails; null is returned and the cache is left
                // untouched.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                staticCurveUploading = false;
            }
        }

        private object GetDynamicCurves()
        {
            try
            {
                // Dynamic curves are never cached, so they are unavailable offline and during a
                // static upload.
                if (staticCurveUploading)
                {
                    return null;
                }
                string id = Guid.NewGuid().ToString();
                string tempFolder = Path.GetTempPath();
                string saveFilePath = Path.Combine(tempFolder, id + "_TQvsSPDCurveDyn.json");
                if (this.IsOnline)
                {
                    if (UploadFile(DYNAMIC_FILE_PATH, saveFilePath))
                    {
                        string configFileContents = File.ReadAllText(saveFilePath, new UTF7Encoding());
                        List<DynamicCurve> dynamiccurveData = JsonConvert.DeserializeObject<List<DynamicCurve>>(configFileContents);
                        File.Delete(saveFilePath);
                        return dynamiccurveData;
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        private bool UploadFile(string filePath, string saveFilePath)
        {
            bool success = false;
            // Without a protocols manager, or while it reports a timeout, no transfer is attempted
            // and false is returned.
            if (_protocolsManager != null && !_protocolsManager.IsInTimeout())
            {

                FileTransferArgs argument = new FileTransferArgs
                {
                    FilePath = filePath,
                    FileOpenMode = "r",
                    OperationAborted = true
                };
                // The result array carries a success flag at index 0, the file bytes at index 1,
                // and error data at index 2.
                var results = _protocolsManager.ExecuteCommunicationService("UploadFile", new object[] { argument });
                if (results != null && results.Length > 0)
                {
                    // A flag that does not parse as a boolean counts as failure.
                    bool.TryParse(results[0].ToString(), out bool resultQuery);
                    if (resultQuery)
                    {
                        // Success requires a second element holding a byte array; any other
                        // content counts as failure.
                        byte[] fileContents = results[1] as byte[];
                        if (fileContents == null)
                        {
                            resultQuery = false;
                        }
                        else
                        {
                            // An existing file at the path is overwritten.
                            File.WriteAllBytes(saveFilePath, fileContents);
                            success = true;
                        }
                    }
                    if (!resultQuery)
                    {
                        var errorInfo = results[2];
                    }
                }
            }
            return success;
        }
        #endregion

        /// <summary>
        /// Wraps an id and value into an EventInfo for this panel and raises it to the HMI.
        /// </summary>
        private void SendInfoToHMI(string infoId, object newValue)
        {
            EventInfo eventInfo = new EventInfo(panelId)
            {
                InfoId = infoId,
                Value = newValue
            };

            NotifyHMIEventOccured((UiEventMessage)eventInfo);
        }

        private void RegisterLinker(string id, string path)
        {
            Linker.RegisterLink(id, path);
        }

        private void UnRegisterLinker()
        {
            // Each parameter key stands for three links: the key itself, its "_ModifiedFS" variant
            // and its "_ReadOnly" variant.
            foreach (var parameter in parameters)
            {
                string path = parameter.Key;
                UnRegisterLinker(path);
                UnRegisterLinker(path + "_ModifiedFS");
                UnRegisterLinker(path + "_ReadOnly");
            }
        }

        private void UnRegisterLinker(string id)
        {
            Linker.UnRegisterLink(id);
        }

        /// <summary>
        /// Results of asynchronous services started with this launcher, such as "DtmSutService",
        /// are ignored.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {

        }
    }
}
