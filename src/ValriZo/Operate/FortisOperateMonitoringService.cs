/*
 * Polls a drive device on a fixed cycle and copies its live I/O and safety state into the
 * parameter model's "RAM" configuration. The constructor fixes two lookup tables: I/O parameter
 * ids to the numeric ids the device reports, and relay/output ids to their active-level
 * parameters. BeforeRun then builds per-channel maps from the model groups, resolves the
 * active-level addresses and raises the connection flag. Each DoOneStep uploads the monitored
 * parameters through a shared update group, refreshes the active levels, reads the status objects
 * and decodes their packed bytes into attribute changes, and reads the safety word. AfterRun
 * disconnects the update group under the same lock the upload uses.
 */
using System.Collections;
using System.Collections.Generic;
using RENLAVO.SysDev.Architecture;
using Operate.MonitoringServices;
using DD.ProtMgr.Architecture;

using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;

using ValriZo.Common;
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace ValriZo.Operate
{
    /// <summary>
    /// Status reads go through the parent device's protocols manager, while the update group is
    /// built on this device's protocols manager.
    /// </summary>
    public class FortisOperateMonitoringService:  OperateMonitoringService
    {
        #region Fields

        /// <summary>
        /// Passed to the base class's ChangeWaitTime in the constructor, so it sets the pause
        /// between DoOneStep calls.
        /// </summary>
        private const int MonitoringWaitTime = 1000;
        public const string MonitoringParametersActionId = "MonitoreParameters";
        /// <summary>
        /// Guards updateGroup so that AfterRun's disconnect and an upload step never run at the
        /// same time.
        /// </summary>
        private readonly Object mutex;
        private readonly IProtocolsManagerPort protocolsManager;
        /// <summary>
        /// Slot 0 of a communication-service reply holds the Boolean success flag; the same
        /// constant also picks the single entry out of the result array.
        /// </summary>
        private const UInt16 StatusIndex = 0;
        /// <summary>
        /// Slot 1 of a reply holds the typed result array.
        /// </summary>
        private const UInt16 ResultIndex = 1;
        /// <summary>
        /// A reply is used only when it has exactly these two slots.
        /// </summary>
        private const UInt16 ObjectResLength = 2;
        /// <summary>
        /// Every read here asks for a single object or parameter, so exactly one result entry is
        /// expected.
        /// </summary>
        private const UInt16 ObjectReadObjectResLength = 1;
        private const String ReadObjectsActionID = "ReadObjects";
        private const String ReadParamsNonConsService = "ReadParamsNonCons";
        private const String RAM_CONFIGURATION_NAME = "RAM";
        /// <summary>
        /// These three strings choose which of the three channel maps
        /// GetAssociatedParameterBasedOnLiType searches.
        /// </summary>
        private const String LIStatus_High = "High";
        private const String LIStatus_Low = "Low";
        private const String LIStatus_Default = "Default";
        /// <summary>
        /// Object ids sent to the "ReadObjects" service; each selects one packed status block that
        /// DoOneStep decodes.
        /// </summary>
        private const Int16 OID_AIStatus = 513;
        private const Int16 OID_AOStatus = 529;
        private const Int16 OID_DIHighStatus = 545;
        private const Int16 OID_DILowStatus = 553;
        private const Int16 OID_DOStatus = 561;
        private const Int16 OID_RelayStatus = 577;
        private IDeviceBrick systemDeviceBrick;
        private IParametersManagerPort devicePm;
        private readonly IModel deviceModel;
        private IConfiguration ramConfiguration;
        private UpdateGroup updateGroup;
        /// <summary>
        /// When true, the next upload step calls Connect before updating. BeforeRun sets it, and so
        /// does an update step that returns NeedReConnect.
        /// </summary>
        private Boolean needConnection;
        private IDeviceBrick currentDevice;
        private IGroup currentMonitoringGroup;
        private IGroup currentIOGroup;
        private IConfiguration safetyIoConfig;
        /// <summary>
        /// Maps a model parameter id to the id byte that starts each entry in a status block. High
        /// and low variants of the same input share a number, which is why they are kept in
        /// separate maps.
        /// </summary>
        private IDictionary<String, Int32> IOMappingID = new Dictionary<String, Int32>();
        /// <summary>
        /// Default map, keyed by the numeric id. It serves analog channels, relays, outputs and the
        /// option-board groups.
        /// </summary>
        private IDictionary<Int32, OperateIO> operateIOMapping = new Dictionary<Int32, OperateIO>();
        /// <summary>
        /// Low and high maps hold the same numeric ids as each other, so that an id byte read from
        /// the low or high status object resolves to the matching "…L" or "…H" parameter.
        /// </summary>
        private IDictionary<Int32, OperateIO> operateIOLowMapping = new Dictionary<Int32, OperateIO>();
        private IDictionary<Int32, OperateIO> operateIOHighMapping = new Dictionary<Int32, OperateIO>();
        /// <summary>
        /// Keyed by the output parameter id, for example "R1". Each value names the companion
        /// parameter whose device value gives that output's active level.
        /// </summary>
        private IDictionary<String, IOActiveLevel> IOActiveLevelMap = new Dictionary<String, IOActiveLevel>();

        #endregion

        #region Constructor
        /// <summary>
        /// Takes every collaborator from the owning device brick. Nothing is read from the device
        /// here; reads begin in BeforeRun and DoOneStep.
        /// </summary>
        public FortisOperateMonitoringService(IDeviceBrick serviceOwner): base(serviceOwner)
        {
            currentDevice = serviceOwner;
            systemDeviceBrick = currentDevice.ParentDevice;
            devicePm = currentDevice.ParametersManager;
            protocolsManager = currentDevice.ProtocolsManager;
            needConnection = false;

            ChangeWaitTime(MonitoringWaitTime);
            if (devicePm != null)
            {
                // deviceModel stays null when the device has no parameters manager. Every later
                // method dereferences it without a null check.
                deviceModel = devicePm.GetModel("DeviceParameters");
            }

            // The hex values are the ids the device puts in the first byte of each status entry.
            // Duplicate keys would make Add throw, so each name appears only once.
            IOMappingID.Add("AI1A", 0x00);
            IOMappingID.Add("AI2A", 0x01);
            IOMappingID.Add("AI3A", 0x02);
            IOMappingID.Add("AI4A", 0x03);
            IOMappingID.Add("AI5A", 0x04);
            IOMappingID.Add("AO1", 0x0f);
            IOMappingID.Add("AO2", 0x10);
            IOMappingID.Add("L1H", 0x1e);
            IOMappingID.Add("L2H", 0x1f);
            IOMappingID.Add("L3H", 0x20);
            IOMappingID.Add("L4H", 0x21);
            IOMappingID.Add("L5H", 0x22);
            IOMappingID.Add("L6H", 0x23);
            IOMappingID.Add("L7H", 0x24);
            IOMappingID.Add("L8H", 0x25);
            // "L1L" reuses "L1H"'s number 0x1e. The low and high status objects are told apart by
            // which map they are looked up in, not by the id byte.
            IOMappingID.Add("L1L", 0x1e);
            IOMappingID.Add("L2L", 0x1f);
            IOMappingID.Add("L3L", 0x20);
            IOMappingID.Add("L4L", 0x21);
            IOMappingID.Add("L5L", 0x22);
            IOMappingID.Add("L6L", 0x23);
            IOMappingID.Add("L7L", 0x24);
            IOMappingID.Add("L8L", 0x25);
            IOMappingID.Add("L11H", 0x28);
            IOMappingID.Add("L12H", 0x29);
            IOMappingID.Add("L13H", 0x2a);
            IOMappingID.Add("L14H", 0x2b);
            IOMappingID.Add("L15H", 0x2c);
            IOMappingID.Add("L16H", 0x2d);
            IOMappingID.Add("L11L", 0x28);
            IOMappingID.Add("L12L", 0x29);
            IOMappingID.Add("L13L", 0x2a);
            IOMappingID.Add("L14L", 0x2b);
            IOMappingID.Add("L15L", 0x2c);
            IOMappingID.Add("L16L", 0x2d);
            IOMappingID.Add("DO11", 0x32);
            IOMappingID.Add("DO12", 0x33);
            IOMappingID.Add("R1", 0x46);
            IOMappingID.Add("R2", 0x47);
            IOMappingID.Add("R3", 0x48);
            IOMappingID.Add("R4", 0x49);
            IOMappingID.Add("R5", 0x4a);
            IOMappingID.Add("R6", 0x4b);
            IOMappingID.Add("DO1", 0x14);

            // Fills the active-level table before BeforeRun can resolve addresses for it.
            PopulateIOActiveLevelDict();

            mutex = new object();
        }

        /// <summary>
        /// Every output starts with ActiveLevel true. ReadIOActiveLevelValues overwrites an entry
        /// only when its address resolves and the read succeeds.
        /// </summary>
        private void PopulateIOActiveLevelDict()
        {
            IOActiveLevelMap.Add("R1", new IOActiveLevel("R1S", true));
            IOActiveLevelMap.Add("R2", new IOActiveLevel("R2S", true));
            IOActiveLevelMap.Add("R3", new IOActiveLevel("R3S", true));
            IOActiveLevelMap.Add("R4", new IOActiveLevel("R4S", true));
            IOActiveLevelMap.Add("R5", new IOActiveLevel("R5S", true));
            IOActiveLevelMap.Add("R6", new IOActiveLevel("R6S", true));
            IOActiveLevelMap.Add("DO1", new IOActiveLevel("DO1S", true));
            IOActiveLevelMap.Add("DO11", new IOActiveLevel("D11S", true));
            IOActiveLevelMap.Add("DO12", new IOActiveLevel("D12S", true));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Scans the model groups in a fixed order and adds an OperateIO for each parameter whose
        /// id is in IOMappingID. A missing group is skipped. When two parameters share a numeric
        /// id, the first one added to a map wins, so the group order sets precedence. Always
        /// returns true.
        /// </summary>
        public override Boolean BeforeRun(params object[] arguments)
        {

            IGroup operateIOGroup = deviceModel.GetGroup("OperateIOLIRelayParameters");
            if (operateIOGroup != null)
            {
                foreach(IParameter param in operateIOGroup.GetParameters())
                {
                    // The ContainsKey guard makes a second parameter with the same numeric id a
                    // no-op instead of an exception from Dictionary.Add.
                    if (IOMappingID.ContainsKey(param.Id) && (!operateIOMapping.ContainsKey(IOMappingID[param.Id])))
                    {
                        operateIOMapping.Add(IOMappingID[param.Id], new OperateIO(param.Id, param.Path));
                    }
                }
            }
            
            IGroup operateIODriveDOGroup = deviceModel.GetGroup("OperateIODriveDOParameters");
            if (operateIODriveDOGroup != null)
            {
                foreach (IParameter param in operateIODriveDOGroup.GetParameters())
                {
                    if (IOMappingID.ContainsKey(param.Id) && (!operateIOMapping.ContainsKey(IOMappingID[param.Id])))
                    {
                        operateIOMapping.Add(IOMappingID[param.Id], new OperateIO(param.Id, param.Path));
                    }
                }
            }

            // Low inputs go to their own map so they do not collide with the high variant, which
            // has the same number.
            IGroup operateIOLowGroup = deviceModel.GetGroup("OperateIOLowParameters");
            if (operateIOLowGroup != null)
            {
                foreach(IParameter param in operateIOLowGroup.GetParameters())
                {
                    if (IOMappingID.ContainsKey(param.Id) && (!operateIOLowMapping.ContainsKey(IOMappingID[param.Id])))
                    {
                        operateIOLowMapping.Add(IOMappingID[param.Id], new OperateIO(param.Id, param.Path));
                    }
                }
            }

            IGroup operateIOHighGroup = deviceModel.GetGroup("OperateIOLIHighParameters");
            if (operateIOHighGroup != null)
            {
                foreach (IParameter param in operateIOHighGroup.GetParameters())
                {
                    if (IOMappingID.ContainsKey(param.Id) && (!operateIOHighMapping.ContainsKey(IOMappingID[param.Id])))
                    {
                        operateIOHighMapping.Add(IOMappingID[param.Id], new OperateIO(param.Id, param.Path));
                    }
                }
            }
            //To Read Std parameters for Stnd option board.
            IGroup operateStdLIHighGroup = deviceModel.GetGroup("OperateIOStdOptionLIHighParameters");
            // Standard option-board high inputs share operateIOHighMapping with the group above.
            // Ids already added there take precedence.
            if (operateStdLIHighGroup != null)
            {
                foreach (IParameter param in operateStdLIHighGroup.GetParameters())
                {
                    if (IOMappingID.ContainsKey(param.Id) && (!operateIOHighMapping.ContainsKey(IOMappingID[param.Id])))
                    {
                        operateIOHighMapping.Add(IOMappingID[param.Id], new OperateIO(param.Id, param.Path));
                    }
                }
            }
            IGroup operateStdLILowGroup = deviceModel.GetGroup("OperateIOStdOptionLILowParameters");
            if (operateStdLILowGroup != null)
            {
                foreach (IParameter param in operateStdLILowGroup.GetParameters())
                {
                    if (IOMappingID.ContainsKey(param.Id) && (!operateIOLowMapping.ContainsKey(IOMappingID[param.Id])))
                    {
                        operateIOLowMapping.Add(IOMappingID[param.Id], new OperateIO(param.Id, param.Path));
                    }
                }
            }
            //Analog parameters for standard option board.
            IGroup operateAnalogIOGroup = deviceModel.GetGroup("OperateIOAnalogParameters");    
            if (operateAnalogIOGroup != null)
            {
                foreach (IParameter param in operateAnalogIOGroup.GetParameters())
                {
                    if (IOMappingID.ContainsKey(param.Id) && (!operateIOMapping.ContainsKey(IOMappingID[param.Id])))
                    {
                        operateIOMapping.Add(IOMappingID[param.Id], new OperateIO(param.Id, param.Path));
                    }
                }
            }
            // DI,Analog IO parameters for standard option board.
            IGroup operateStdOptionBoardGroup = deviceModel.GetGroup("OperateIOStdOptionBoardParameters");
            if (operateStdOptionBoardGroup != null)
            {
                foreach (IParameter param in operateStdOptionBoardGroup.GetParameters())
                {
                    if (IOMappingID.ContainsKey(param.Id) && (!operateIOMapping.ContainsKey(IOMappingID[param.Id])))
                    {
                        operateIOMapping.Add(IOMappingID[param.Id], new OperateIO(param.Id, param.Path));
                    }
                }
            }
            //Relay parameters for standard option board.
            IGroup operateRelayOptionBoardGroup = deviceModel.GetGroup("OperateIORelayBoardParameters");
            if (operateRelayOptionBoardGroup != null)
            {
                foreach (IParameter param in operateRelayOptionBoardGroup.GetParameters())
                {
                    if (IOMappingID.ContainsKey(param.Id) && (!operateIOMapping.ContainsKey(IOMappingID[param.Id])))
                    {
                        operateIOMapping.Add(IOMappingID[param.Id], new OperateIO(param.Id, param.Path));
                    }
                }
            }
            //Safety Input configuration.
            safetyIoConfig = deviceModel.GetConfiguration("SafetyIO");

            // Must run before the first DoOneStep. Addresses left at 0 are skipped by
            // ReadIOActiveLevelValues, so the outputs would keep their default active level.
            ReadIOActiveLevelParamAddress();

            // Makes the first upload step connect the update group before its first update.
            needConnection = true;
                   
            return true;
        }

        /// <summary>
        /// Runs under the same lock as the upload steps, so disconnecting cannot interleave with an
        /// in-progress update. It leaves the update group alone when no step has created it.
        /// </summary>
        public override Object[] AfterRun(Boolean interupted, params object[] arguments)
        {
            lock (mutex)
            {
                if (updateGroup != null)
                {
                    updateGroup.ClearAllParams();
                    updateGroup.Disconnect();
                }
            }
            // The maps are rebuilt by the next BeforeRun, and its ContainsKey guards only skip ids
            // that are already present.
            operateIOMapping.Clear();
            operateIOHighMapping.Clear();
            return new Object[]
            {                
            };
        }

        /// <summary>
        /// The order matters. ReadIOActiveLevelValues runs before the relay and output reads
        /// because UpdateDOStatusInModel compares each raw level against the ActiveLevel just
        /// refreshed.
        /// </summary>
        protected override void DoOneStep()
        {
            UploadParameters();
            ReadIOActiveLevelValues();
            // The high and low input objects use different object ids. The low pass inverts each
            // entry's active-level byte.
            ReadDIORelayStatus(OID_DIHighStatus, "CSL", LIStatus_High);
            ReadDIORelayStatus(OID_DILowStatus, "CSL", LIStatus_Low);
            ReadAnalogIOStatus(OID_AIStatus, "CSA");

            // Relay and output objects carry the "PSL" code family and go through
            // UpdateDOStatusInModel because of their object ids.
            ReadDIORelayStatus(OID_RelayStatus, "PSL", LIStatus_Default);
            ReadDIORelayStatus(OID_DOStatus, "PSL", LIStatus_Default);
            ReadAnalogIOStatus(OID_AOStatus, "PSA");

            ReadSafetyIOStatus();
        }

        private IList<IParameter> GetUploadIOParameters()
        {
            currentIOGroup = devicePm.GetElement("MDL#DeviceParameters|GRP#OperateIOMonitoredParameters") as IGroup;
            if(currentIOGroup != null)
            {
                IList<IParameter> allParameters = currentIOGroup.GetParameters();
                List<IParameter> list = new List<IParameter>(allParameters.Count);
                list.AddRange(allParameters);
                return list;
            }
            return null;
        }

        private void UploadIOParamters()
        {
            lock (mutex)
            {
                if (updateGroup == null)
                {
                    updateGroup = new UpdateReadGroup(protocolsManager, currentDevice);
                }
                else
                {
                    updateGroup.ClearAllParams();
                }

                IEnumerator<IParameter> parameter = GetUploadIOParameters().GetEnumerator();
                while (parameter.MoveNext())
                {
                    updateGroup.ClearAllParams();
                    updateGroup.Fill(parameter);
                    if (needConnection)
                    {
                        updateGroup.Connect();
                        needConnection = false;
                    }
                    RefreshResult ret = updateGroup.PerformOnUpdateStep();
                    if ((ret != RefreshResult.Success) && (ret == RefreshResult.NeedReConnect))
                    {
                        needConnection = true;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the mutex for the whole pass. It creates the update group on first use, then
        /// updates each monitored parameter in its own step, clearing and refilling the group each
        /// time.
        /// </summary>
        private void UploadParameters()
        {
            lock (mutex)
            {
                // The update group is created lazily here. AfterRun checks for null, so a run that
                // never reached this point has nothing to disconnect.
                if (updateGroup == null)
                {
                    updateGroup = new UpdateReadGroup(protocolsManager, currentDevice);
                }
                else
                {
                    updateGroup.ClearAllParams();
                }

                IList<IParameter> uploadParameters = GetUploadParameters();
                // A missing monitoring group ends the step with no update. The group created above
                // stays for later steps.
                if (uploadParameters == null)
                {
                    return;
                }
                IEnumerator<IParameter> parameter = uploadParameters.GetEnumerator();
                while (parameter.MoveNext())
                {
                    // The group is emptied before each Fill, so each PerformOnUpdateStep works on
                    // the current parameter only.
                    updateGroup.ClearAllParams();
                    updateGroup.Fill(parameter);
                    // Connect happens at most once per raised flag. The flag is cleared straight
                    // away and set again only by a NeedReConnect result.
                    if (needConnection)
                    {
                        updateGroup.Connect();
                        needConnection = false;
                    }
                    RefreshResult ret = updateGroup.PerformOnUpdateStep();
                    // Only NeedReConnect raises the flag. Any other non-success result leaves the
                    // connection as it is.
                    if ((ret != RefreshResult.Success) && (ret == RefreshResult.NeedReConnect))
                    {
                        needConnection = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads one status object and hands its byte block to a decoder. If the protocols manager
        /// is missing or in timeout, or the reply has the wrong shape, a false status, or not
        /// exactly one result with a non-null value, nothing in the model changes.
        /// </summary>
        private void ReadDIORelayStatus(Int16 objectId, String enumerationCode, String typeOfLI)
        {
            Object[] ret = null;
            // With no protocols manager, or one in timeout, ret stays null and the checks below
            // skip all decoding.
            if ((systemDeviceBrick.ProtocolsManager != null) && (!systemDeviceBrick.ProtocolsManager.IsInTimeout()))
            {
                ret = systemDeviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, new Object[] { objectId });
            }

            if ((ret != null) && (ret.Length == ObjectResLength))
            {
                if ((Boolean)ret[StatusIndex])
                {
                    // The cast depends on the "ReadObjects" service putting a ReadObjectResult
                    // array in slot 1 when it succeeds.
                    DriveTransportServices.DriveTransportTypes.ReadObjectResult[] readRes = (DriveTransportServices.DriveTransportTypes.ReadObjectResult[])ret[ResultIndex];
                    if ((readRes != null) && (readRes.Length == ObjectReadObjectResLength))
                    {
                        Byte[] res = readRes[StatusIndex].value;
                        if (res != null)
                        {
                            // Output and relay objects need the per-output active-level
                            // comparison. All other objects go to the input decoder.
                            if ((objectId == OID_DOStatus) || (objectId == OID_RelayStatus))
                            {
                                UpdateDOStatusInModel(objectId, res, enumerationCode, typeOfLI);
                            }
                            else
                            {                             
                                UpdateDIORelayInModel(res, enumerationCode, typeOfLI);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same request and reply checks as ReadDIORelayStatus, then passes the bytes to
        /// the analog decoder with the family name "CSA" or "PSA".
        /// </summary>
        private void ReadAnalogIOStatus(Int16 objectId, String enumerationCode)
        {
            Object[] ret = null;
            if ((systemDeviceBrick.ProtocolsManager != null) && (!systemDeviceBrick.ProtocolsManager.IsInTimeout()))
            {
                ret = systemDeviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, new Object[] { objectId });
            }

            if ((ret != null) && (ret.Length == ObjectResLength))
            {
                if ((Boolean)ret[StatusIndex])
                {
                    DriveTransportServices.DriveTransportTypes.ReadObjectResult[] readRes = (DriveTransportServices.DriveTransportTypes.ReadObjectResult[])ret[ResultIndex];
                    if ((readRes != null) && (readRes.Length == ObjectReadObjectResLength))
                    {
                        Byte[] res = readRes[StatusIndex].value;
                        if (res != null)
                        {                            
                            UpdateAnalogIOInModel(res, enumerationCode);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Empties the builder and sets its capacity down to its minimum, so the next entry starts
        /// from an empty string.
        /// </summary>
        public static void Clear(StringBuilder value)
        {
            value.Length = 0;
            value.Capacity = 0;
        }
        /// <summary>
        /// Layout: byte 0 holds the entry count. Each entry is an id byte, a code count n, n
        /// two-byte codes with the high byte first, and one active-level byte. Each code is cast to
        /// the enum family named by enumerationCode and looked up for its display text. The text
        /// goes to "AssignedValues" and the level to "Activated". Entries whose id is not mapped,
        /// or whose parameter is missing, are stepped over.
        /// </summary>
        private void UpdateDIORelayInModel(Byte[] dIOBytes, String enumerationCode, String typeOfLi)
        {
            int intialcount = 1;
            int loopCount = 0;
            int noOfBits = 0;
            int paramOffSetValue = 0;
            String enumerationValue = String.Empty;
            String assignedValue = String.Empty;
            StringBuilder strEnumValues = new StringBuilder();
            OperateIO operateIO = null;
            loopCount = loopCount + intialcount;
            // With count 0 the loop body never runs and no attribute changes.
            int noOfMapping = dIOBytes[0];
            int nextEntry = loopCount;
            for (int i = 0; i < noOfMapping; i++)
            { 
                // Each entry spans 3 + 2n bytes, whether or not it is mapped.
                loopCount = nextEntry;
                // Example: an entry at offset 1 with n = 2 has its id at 1, n at 2, codes at 3–6
                // and the level at 7, so the next entry starts at 1 + 3 + 4 = 8.
                nextEntry = loopCount + 3 + 2 * dIOBytes[loopCount + 1];
                // The LI type picks the low, high or default map. An id byte that is not in that
                // map gives null, and the entry is skipped.
                operateIO = GetAssociatedParameterBasedOnLiType(dIOBytes[loopCount], typeOfLi);
                if (operateIO != null && !String.IsNullOrEmpty(operateIO.ID))
	            {
                    // Parameters are always read from the "RAM" configuration, which is where
                    // these live values are written.
                    IParameter param = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME).GetParameter(operateIO.ID);
                    if (param != null)
                    {
                        IEnumerableAttribute modelAttribute = param.GetAttribute("Value") as IEnumerableAttribute;
                        IAttribute assignedValueAttribute = param.GetAttribute("AssignedValues");
                        IAttribute activeLevelAttribute = param.GetAttribute("Activated");
                        // Steps past the id byte to the count, then past the count to the first
                        // code.
                        loopCount++;
                        noOfBits = dIOBytes[loopCount];
                        loopCount++;
                        for (int j = 0; j < noOfBits; j++)
                        {
                            // The pair is passed to BitConverter reversed, so on a little-endian
                            // host the first byte of the pair is the high byte. For example, 0x01
                            // 0x02 becomes 258.
                            int enumCode = BitConverter.ToInt16(new byte[] { dIOBytes[loopCount + paramOffSetValue + 1], dIOBytes[loopCount + paramOffSetValue] }, 0);
                            if (enumerationCode == "CSL")
                            {
                                assignedValue = GetCSLCode(enumCode).ToString();
                            }
                            else if (enumerationCode == "PSL")
                            {
                                assignedValue = GetPSLCode(enumCode).ToString();
                            }
                            if (modelAttribute != null)
                            {
                                enumerationValue = modelAttribute.GetDisplayedValueFromCode(assignedValue);
                            }
                            // With more than one code, each item is followed by " | ". Two codes
                            // give "A(x) | B(y) | ", while a single code gives just "A(x)".
                            if (noOfBits > 1)
                            {
                                strEnumValues.Append(enumerationValue + "(" + assignedValue + ") | ");
                            }
                            else
                            {
                                strEnumValues.Append(enumerationValue + "(" + assignedValue + ")");
                            }
                            paramOffSetValue += 2;
                        }
                        // paramOffSetValue is reset per entry because the code reads add it to
                        // that entry's own loopCount.
                        paramOffSetValue = 0;
                        if (assignedValueAttribute != null)
                        {
                            assignedValueAttribute.ChangeFrom(this, strEnumValues);
                        }
                        Clear(strEnumValues);
                        // Skips the 2n code bytes so that loopCount lands on the active-level
                        // byte.
                        loopCount += 2 * noOfBits;
                        // Any non-zero byte means active.
                        Boolean activeLevel = Convert.ToBoolean(dIOBytes[loopCount]);
                        // The low-side object reports the opposite sense, so its level is inverted
                        // before it is stored.
                        if (typeOfLi == LIStatus_Low)
                        {
                            activeLevel = !activeLevel;
                        }
                        if (activeLevelAttribute != null)
                        {
                            activeLevelAttribute.ChangeFrom(this, activeLevel);
                        }
                        loopCount++;
                    }
	            }
            }
        }

        /// <summary>
        /// Same header as the digital layout: id byte, count n, and n two-byte codes with the high
        /// byte first. It is followed by a five-byte value block (two value bytes with the high
        /// byte first, a signed flag, a decimal-position byte, a text length L) and then L text
        /// bytes. Ids are looked up only in the default map.
        /// </summary>
        private void UpdateAnalogIOInModel(Byte[] analogBytes, String enumerationCode)
        {
            int intialcount = 1;
            int loopCount = 0;
            int noOfBits = 0;
            int paramOffSetValue = 0;
            String enumerationValue = String.Empty;
            String assignedValue = String.Empty;
            String monitoredValue = String.Empty;
            StringBuilder strEnumValues = new StringBuilder();
            StringBuilder monitorValue = new StringBuilder();
            OperateIO operateIO = null;
            loopCount = loopCount + intialcount;
            int noOfMapping = analogBytes[0];
            int nextEntry = loopCount;

            for (int i = 0; i < noOfMapping; i++)
            {
                // Each entry spans its id, count, codes and value block, whether or not it is mapped.
                loopCount = nextEntry;
                // valueBlock points at the first value byte, just past the codes.
                int valueBlock = loopCount + 2 + 2 * analogBytes[loopCount + 1];
                // Example: an entry at offset 1 with n = 1 and L = 2 gives valueBlock = 1 + 2 + 2
                // = 5 and a next entry at 5 + 5 + 2 = 12.
                nextEntry = valueBlock + 5 + analogBytes[valueBlock + 4];
                // The byte is widened to int for the lookup. An id that is not found leaves
                // operateIO null, and the entry is skipped.
                operateIOMapping.TryGetValue(analogBytes[loopCount], out operateIO);
                if (operateIO != null && !String.IsNullOrEmpty(operateIO.ID))
	            {
                    IParameter param = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME).GetParameter(operateIO.ID);
                    // A missing parameter skips only this entry. nextEntry is already set, so the
                    // loop stays aligned.
                    if (param == null)
                    {
                        continue;
                    }
                    IEnumerableAttribute modelAttribute = param.GetAttribute("Value") as IEnumerableAttribute;
                    IAttribute assignedValueAttribute = param.GetAttribute("AssignedValues");
                    IAttribute analogValueAttribute = param.GetAttribute("AnalogValue");
                    loopCount++;
                    noOfBits = analogBytes[loopCount];
                    loopCount++;
                    for (int j = 0; j < noOfBits; j++)
                    {
                        int enumCode = BitConverter.ToInt16(new byte[] { analogBytes[loopCount + paramOffSetValue +1], analogBytes[loopCount + paramOffSetValue] }, 0);
                        if (enumerationCode == "CSA")
                        {
                            assignedValue = GetCSACode(enumCode).ToString();
                        }
                        else if (enumerationCode == "PSA")
                        {
                            assignedValue = GetPSACode(enumCode).ToString();
                        }
                        if (modelAttribute != null)
                        {
                            enumerationValue = modelAttribute.GetDisplayedValueFromCode(assignedValue);
                        }
                        if (noOfBits > 1)
                        {
                            strEnumValues.Append(enumerationValue + "(" + assignedValue + ") | ");
                        }
                        else
                        {
                            strEnumValues.Append(enumerationValue + "(" + assignedValue + ")");
                        }
                        paramOffSetValue += 2;
                    }
                    paramOffSetValue = 0;
                    if (assignedValueAttribute != null)
                    {
                        assignedValueAttribute.ChangeFrom(this, strEnumValues);
                    }
                    Clear(strEnumValues);
                    loopCount += 2 * noOfBits;
                    // The value block is decoded only when the parameter has an "AnalogValue"
                    // attribute.
                    if (analogValueAttribute != null)
                    {
                        // Raw magnitude, high byte first. For example, 0x01 0x2C gives 300.
                        UInt16 monitorVal = BitConverter.ToUInt16(new byte[] { analogBytes[loopCount + 1], analogBytes[loopCount] }, 0);
                        loopCount += 2;
                        // Non-zero means the two bytes are read as a signed 16-bit value.
                        Boolean signedNo = Convert.ToBoolean(analogBytes[loopCount]);
                        loopCount++;
                        double value;
                        byte decNoPos = analogBytes[loopCount];
                        Int16 signedValue;
                        if (signedNo == true)
                        {
                            // The cast reinterprets the bits. For example, 0xFF9C (65436) becomes
                            // -100, and with decimal position 2 that gives -1.
                            signedValue = (Int16)monitorVal;
                            value = ConvertToDouble(signedValue, decNoPos);
                        }
                        else
                        {
                            value = ConvertToDouble(monitorVal, decNoPos);
                        }
                        loopCount++;
                        // L counts the characters appended after the number. Each byte becomes one
                        // char.
                        byte displayedLength = analogBytes[loopCount];
                        loopCount++;
                        for (int k = 0; k < displayedLength; k++)
                        {
                            char strBytes = Convert.ToChar(analogBytes[loopCount + k]);
                            monitorValue.Append(strBytes);
                        }

                        // Invariant culture keeps '.' as the decimal separator. For example, 300
                        // at position 1 gives "30" followed by the L characters.
                        monitoredValue = value.ToString(CultureInfo.InvariantCulture) + monitorValue;
                        Clear(monitorValue);
                        analogValueAttribute.ChangeFrom(this, monitoredValue);
                        loopCount += displayedLength;
                    }
	            }
            }
        }
        /// <summary>
        /// Same entry layout and string building as UpdateDIORelayInModel, but codes are always
        /// read as the "PSL" family and lookups use the default map for the LI type passed in. The
        /// raw level is then matched against the output's configured active level.
        /// </summary>
        private void UpdateDOStatusInModel(Int16 objectId, Byte[] dIOBytes, String enumerationCode, String typeOfLi)
        {
            int intialcount = 1;
            int loopCount = 0;
            int noOfBits = 0;
            int paramOffSetValue = 0;
            String enumerationValue = String.Empty;
            String assignedValue = String.Empty;
            StringBuilder strEnumValues = new StringBuilder();
            OperateIO operateIO = null;
            loopCount = loopCount + intialcount;
            int noOfMapping = dIOBytes[0];
            int nextEntry = loopCount;
            for (int i = 0; i < noOfMapping; i++)
            {
                // Each entry spans 3 + 2n bytes, whether or not it is mapped.
                loopCount = nextEntry;
                nextEntry = loopCount + 3 + 2 * dIOBytes[loopCount + 1];
                operateIO = GetAssociatedParameterBasedOnLiType(dIOBytes[loopCount], typeOfLi);
                if (operateIO != null && !String.IsNullOrEmpty(operateIO.ID))
	            {
                    IParameter param = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME).GetParameter(operateIO.ID);
                    if (param != null)
                    {
                        IEnumerableAttribute modelAttribute = param.GetAttribute("Value") as IEnumerableAttribute;
                        IAttribute assignedValueAttribute = param.GetAttribute("AssignedValues");
                        IAttribute activeLevelAttribute = param.GetAttribute("Activated");
                        loopCount++;
                        noOfBits = dIOBytes[loopCount];
                        loopCount++;
                        for (int j = 0; j < noOfBits; j++)
                        {
                            int enumCode = BitConverter.ToInt16(new byte[] { dIOBytes[loopCount + paramOffSetValue + 1], dIOBytes[loopCount + paramOffSetValue] }, 0);
                            assignedValue = GetPSLCode(enumCode).ToString();

                            if (modelAttribute != null)
                            {
                                enumerationValue = modelAttribute.GetDisplayedValueFromCode(assignedValue);
                            }
                            if (noOfBits > 1)
                            {
                                strEnumValues.Append(enumerationValue + "(" + assignedValue + ") | ");
                            }
                            else
                            {
                                strEnumValues.Append(enumerationValue + "(" + assignedValue + ")");
                            }
                            paramOffSetValue += 2;
                        }
                        paramOffSetValue = 0;
                        if (assignedValueAttribute != null)
                        {
                            assignedValueAttribute.ChangeFrom(this, strEnumValues);
                        }
                        Clear(strEnumValues);
                        loopCount += 2 * noOfBits;
                        // Raw level byte: non-zero means the output is on.
                        Boolean activeLevel = Convert.ToBoolean(dIOBytes[loopCount]);
                        if (IOActiveLevelMap.ContainsKey(operateIO.ID))
                        {
                            // The stored value is true when the raw bit equals the configured
                            // level. With ActiveLevel false, a raw 1 is stored as false and a raw
                            // 0 as true. Outputs without an entry keep the raw level.
                            activeLevel = (IOActiveLevelMap[operateIO.ID].ActiveLevel == activeLevel);
                        }
                        if (activeLevelAttribute != null)
                        {
                            activeLevelAttribute.ChangeFrom(this, activeLevel);
                        }
                        loopCount++;
                    }
	            }
            }
        }

        /// <summary>
        /// Plain casts. A code with no named member still converts, and its ToString is the number.
        /// </summary>
        private FortisParameterEnums.CSL_PARAMETER_VALUES GetCSLCode(int cslCode)
        {
            return (FortisParameterEnums.CSL_PARAMETER_VALUES)cslCode;
        }

        private FortisParameterEnums.PSL_PARAMETER_VALUES GetPSLCode(int pslCode)
        {
            return (FortisParameterEnums.PSL_PARAMETER_VALUES)pslCode;
        }

        private FortisParameterEnums.CSA_PARAMETER_VALUES GetCSACode(int csaCode)
        {
            return (FortisParameterEnums.CSA_PARAMETER_VALUES)csaCode;
        }

        private FortisParameterEnums.PSA_PARAMETER_VALUES GetPSACode(int psaCode)
        {
            return (FortisParameterEnums.PSA_PARAMETER_VALUES)psaCode;
        }

        /// <summary>
        /// Scales by the decimal position: 1, 2 and 3 divide by 10, 100 and 1000. Any other
        /// position, including 0, leaves the value unscaled. For example, 1234 at position 3 gives
        /// 1.234. The Int16 argument used for signed values binds to this int overload.
        /// </summary>
        private double ConvertToDouble(int value, byte position)
        {
            double res;
            switch (position)
            {
                case 1:
                    res = value / 10.0;
                    break;
                case 2:
                    res = value / 100.0;
                    break;
                case 3:
                    res = value / 1000.0;
                    break;
                default:
                    res = value;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Unsigned twin of the overload above, used when the signed flag is 0.
        /// </summary>
        private double ConvertToDouble(ushort value, byte position)
        {
            double res;
            switch (position)
            {
                case 1:
                    res = value / 10.0;
                    break;
                case 2:
                    res = value / 100.0;
                    break;
                case 3:
                    res = value / 1000.0;
                    break;
                default:
                    res = value;
                    break;
            }
            return res;
        }
        /// <summary>
        /// An LI type other than the three constants leaves the result null, so the caller skips
        /// the entry.
        /// </summary>
        private OperateIO GetAssociatedParameterBasedOnLiType(byte byteValue, String typeOfLi)
        {
            OperateIO operateIOInstance = null;
            switch (typeOfLi)
            {
                case LIStatus_Low:
                    operateIOLowMapping.TryGetValue(byteValue, out operateIOInstance);
                    break;
                case LIStatus_High:
                    operateIOHighMapping.TryGetValue(byteValue, out operateIOInstance);
                    break;
                case LIStatus_Default:
                    operateIOMapping.TryGetValue(byteValue, out operateIOInstance);
                    break;
            }
            return operateIOInstance;
        }

        /// <summary>
        /// Returns a fresh copy of the monitoring group's parameters, or null when the group is
        /// absent. UploadParameters treats null as "nothing to upload".
        /// </summary>
        protected override IList<IParameter> GetUploadParameters()
        {
            currentMonitoringGroup = devicePm.GetElement("MDL#DeviceParameters|GRP#OperateMonitoringCurrentParameters") as IGroup;
            if(currentMonitoringGroup != null)
            {
                IList<IParameter> allParameters = currentMonitoringGroup.GetParameters();
                List<IParameter> list = new List<IParameter>(allParameters.Count);
                list.AddRange(allParameters);
                return list;
            }
            return null;
        }

        /// <summary>
        /// Reads the "STOF" parameter in one request, using the address taken from its "mbAddress"
        /// attribute. The STO bits are published only when the read succeeds and the parameter has
        /// a "Value" attribute.
        /// </summary>
        private void ReadSafetyIOStatus()
        {
            IParameter safetyFunctionsParam = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME).GetParameter("STOF");
            if (safetyFunctionsParam != null)
            {
                IAttribute mbAddress = safetyFunctionsParam.GetAttribute("mbAddress");
                if (mbAddress != null)
                {
                    string paramValue = mbAddress.AsString();
                    UInt32 assignedValues = 0;
                    // The address text is converted to Int16 before the read. ReadParameter leaves
                    // assignedValues at 0 on failure, and in that case nothing is updated.
                    if ((ReadParameter(Convert.ToInt16(paramValue), out assignedValues)) && (safetyFunctionsParam.GetAttribute("Value") != null))
                    {
                        UpdateSTOAParameters(assignedValues);
                    }
                }
            }
        }

        /// <summary>
        /// Copies bit 0 of the word to STOA's "Activated" and bit 1 to STOB's. For example, a value
        /// of 2 sets STOA false and STOB true. Nothing is written when the "SafetyIO" configuration
        /// or either parameter is missing.
        /// </summary>
        private void UpdateSTOAParameters(uint stofValue)
        {
            ushort stoAIndex = 0; //bit 0
            ushort stoBIndex = 1;  //bit 1
            // BitConverter.GetBytes puts the least significant byte first on a little-endian host,
            // so BitArray index 0 is bit 0 of the value.
            BitArray dataPart = new BitArray(BitConverter.GetBytes(stofValue));

            if (safetyIoConfig != null)
            {
                IParameter stoA = safetyIoConfig.GetParameter("STOA");
                if (stoA != null)
                {
                    IAttribute activatedAttribute = stoA.GetAttribute("Activated");
                    if (activatedAttribute != null)
                    {
                        activatedAttribute.ChangeFrom(this, dataPart[stoAIndex], true);
                    }
                }

                IParameter stoB = safetyIoConfig.GetParameter("STOB");
                if (stoB != null)
                {
                    IAttribute activatedAttribute = stoB.GetAttribute("Activated");
                    if (activatedAttribute != null)
                    {
                        activatedAttribute.ChangeFrom(this, dataPart[stoBIndex], true);
                    }
                }
            }
        }

        /// <summary>
        /// Reads one parameter through "ReadParamsNonCons" and returns true only when the reply has
        /// a true status and exactly one result. On any other outcome value stays 0 and the method
        /// returns false.
        /// </summary>
        private Boolean ReadParameter(Int16 paramAddress, out UInt32 value)
        {
            value = 0;
            Object[] ret = null;
            if ((systemDeviceBrick.ProtocolsManager != null) && (!systemDeviceBrick.ProtocolsManager.IsInTimeout()))
            {
                ret = systemDeviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, new Object[] { paramAddress });
            }

            if ((ret != null) && (ret.Length == ObjectResLength))
            {
                if ((Boolean)ret[StatusIndex])
                {
                    DriveTransportServices.DriveTransportTypes.ReadParamResult[] readRes = (DriveTransportServices.DriveTransportTypes.ReadParamResult[])ret[ResultIndex];
                    if ((readRes != null) && (readRes.Length == ObjectReadObjectResLength))
                    {
                        // Only the value is taken. The result code inside ReadParamResult is not
                        // checked here.
                        value = readRes[StatusIndex].value;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves each active-level entry's device address from the "mbAddress" attribute of its
        /// companion parameter, for example "R1S". Missing parameters, a missing attribute or text
        /// that fails to parse leave Address at 0.
        /// </summary>
        private void ReadIOActiveLevelParamAddress()
        {
            IConfiguration config = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME);
            if (config != null)
            {
                foreach (KeyValuePair<String, IOActiveLevel> kvp in IOActiveLevelMap)
                {
                    IParameter param = config.GetParameter(kvp.Value.ID);
                    if (param != null)
                    {
                        IAttribute mbAddress = param.GetAttribute("mbAddress");
                        if (mbAddress != null)
                        {
                            short value = 0;
                            // TryParse accepts only text in the Int16 range. Anything else leaves
                            // the previous Address unchanged.
                            if (Int16.TryParse(mbAddress.AsDisplayedValue(), out value))
                            {
                                kvp.Value.Address = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the resolved addresses, reads them in blocks, and writes each result back to its
        /// entry. Both loops walk the same dictionary with the same non-zero filter, so the i-th
        /// result lines up with the i-th address.
        /// </summary>
        private Boolean ReadIOActiveLevelValues()
        {
            Boolean res = false;
            List<Int16> addresses = new List<Int16>();
            foreach (KeyValuePair<String, IOActiveLevel> kvp in IOActiveLevelMap)
            {
                // Address 0 marks an unresolved entry. It is left out of the request and keeps its
                // last ActiveLevel.
                if (kvp.Value.Address != 0)
                {
                    addresses.Add(kvp.Value.Address);
                }
            }

            DriveTransportServices.DriveTransportTypes.ReadParamResult[] result = ReadNonConsParameters(addresses);
            if ((result != null) && (result.Length != 0))
            {
                int i = 0;
                foreach (KeyValuePair<String, IOActiveLevel> kvp in IOActiveLevelMap)
                {
                    if (kvp.Value.Address != 0)
                    {
                        // A failed read for one entry keeps its previous level, but i still
                        // advances so the later entries stay aligned.
                        if (result[i].result == DriveTransportServices.DriveTransportTypes.eReadWriteParam.ReadWrite_OK)
                        {
                            // A device value of 0 means active-high (true). Any other value means
                            // active-low.
                            kvp.Value.ActiveLevel = result[i].value == 0;
                        }
                        i++;
                    }
                }
                // True only when at least one address was sent and a result array came back.
                res = true;
            }

            addresses.Clear();            
            return res;
        }


        /// <summary>
        /// Sends the addresses in blocks of up to MIN_BLOC_NB_PARAMS and assembles one result array
        /// in request order. An empty list returns null without any request.
        /// </summary>
        private DriveTransportServices.DriveTransportTypes.ReadParamResult[] ReadNonConsParameters(List<short> addresses)
        {
            if (addresses.Count == 0)
            {
                return null;
            }

            /* 7 is 1 byte max number of params */
            const Byte MIN_BLOC_NB_PARAMS = 7;  

            Object[] ret = null;
            DriveTransportServices.DriveTransportTypes.ReadParamResult[] paramResults = new DriveTransportServices.DriveTransportTypes.ReadParamResult[addresses.Count];
            int offsetGlobal = 0;
            int offsetCurrentBlock = 0;

            // Example with 9 addresses: the first block sends 7 and copies them to slots 0–6, the
            // second sends 2 and copies them to slots 7–8.
            do
            {
                int offsetInsideBlock = 0;
                List<short> blockAddress = new List<short>();
                do
                {
                    blockAddress.Add(addresses[offsetGlobal]);
                    offsetGlobal++;
                    offsetInsideBlock++;
                } while ((offsetInsideBlock < MIN_BLOC_NB_PARAMS) && (offsetGlobal < addresses.Count));

                // Each Int16 is boxed, because the service takes its arguments as an object array.
                Object[] paramAddress = Array.ConvertAll<Int16, Object>(blockAddress.ToArray(), obj => obj);

                if ((systemDeviceBrick.ProtocolsManager != null) && (!systemDeviceBrick.ProtocolsManager.IsInTimeout()))
                {
                    ret = systemDeviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, paramAddress);
                }

                if ((ret != null) && (ret.Length == ObjectResLength))
                {
                    if ((Boolean)ret[StatusIndex])
                    {
                        DriveTransportServices.DriveTransportTypes.ReadParamResult[] readRes = (DriveTransportServices.DriveTransportTypes.ReadParamResult[])ret[ResultIndex];
                        // A block is copied only when the reply holds one result per address sent.
                        // Otherwise its slots keep their default contents.
                        if ((readRes != null) && (readRes.Length == blockAddress.Count))
                        {
                            Array.Copy(readRes, 0, paramResults, offsetCurrentBlock, readRes.Length);
                        }
                    }
                }
                // The next block's copy starts where this block's addresses ended.
                offsetCurrentBlock = offsetGlobal;

            } while (offsetGlobal < addresses.Count);

            return paramResults;
        }
        #endregion

        #region Tools
        /// <summary>
        /// Holds per-output active-level data. ID names the parameter that supplies the address,
        /// Address is the device address (0 until resolved), and ActiveLevel is the last level
        /// read, true meaning active-high.
        /// </summary>
        public class IOActiveLevel
        {
            private String _id;
            private short mbAddress;
            private Boolean _activeLevel;

            public String ID
            {
                get { return _id; }
                set { _id = value; }
            }

            public short Address
            {
                get { return mbAddress; }
                set { mbAddress = value; }
            }

            public Boolean ActiveLevel
            {
                get { return _activeLevel; }
                set { _activeLevel = value; }
            }

            /// <summary>
            /// Address is not set here. It stays 0 until ReadIOActiveLevelParamAddress resolves it.
            /// </summary>
            public IOActiveLevel(String newid, Boolean newActiveLevel)
            {
                _id = newid;
                _activeLevel = newActiveLevel;
            }
        }
        #endregion
    }
}
