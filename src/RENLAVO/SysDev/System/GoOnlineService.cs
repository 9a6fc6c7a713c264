/*
 * Input service that brings the system online and blocks its caller until the connection attempt
 * ends. ExecuteService first reports a protocol-specific counter to DtmSutService. With a created
 * topology, it checks the allowed operation, reference and topology, updates the topology from the
 * physical device, sets CurrentUC and runs Connect. Without a topology it runs DeepIdentify;
 * otherwise it just reports success. The Connect and DeepIdentify completions arrive in
 * NotifyAsynchronousServiceExecutionFinished, which stores the outcome in serviceExResult and sets
 * connectFinishedEvent to release the waiting thread. EncodeResult returns that outcome.
 */
using System;

using System.Threading;

using ArchitectureLayer.Services;

using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.src.System;



namespace RENLAVO.SysDev.System
{
    [ArchitectureLayer.Architecture.Attributes.DefaultServiceAttribute(true)]
    class GoOnlineService : InputService, IAsynchronousServiceLauncher
    {
        readonly RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice;
        /// <summary>
        /// Set by the completion callback; the thread in ExecuteService waits on it after starting
        /// Connect or DeepIdentify.
        /// </summary>
        private ManualResetEvent connectFinishedEvent;
        /// <summary>
        /// Reset to false at the start of each execution and returned by EncodeResult; written both
        /// by ExecuteService and by the completion callback.
        /// </summary>
        private bool serviceExResult = false;
        
        private const string CHK_TOPO_SERVICE_ID = "CheckPhysicalTopology";
        private const string CHK_REF_SERVICE_ID = "CheckPhysicalReference";
        private const string CHK_OPERATION_ALLOWED = "CheckOperationAllowed";

        private const string UPDATE_TOPOLOGY_FROM_PHYSICAL = "UpdateTopologyFromPhysical";

        /// <summary>
        /// Value written into the CurrentUC attribute before Connect starts.
        /// </summary>
        private const string GOONLINE_ACTION = "GoOnlioneAction";

        public GoOnlineService(RENLAVO.SysDev.Architecture.SystemDeviceBrick serviceOwner)

            : base("GoOnlineService", serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        protected override object[] DecodeParameters(object[] parameters)
        {
            return parameters;
        }

        protected override object[] ExecuteService(object[] arguments)
        {
            object[] result = null;
            serviceExResult = false;

            // A counter is reported only when DtmSutService exists and a working physical protocol
            // is set; an unknown protocol id sends nothing.
            if (systemDevice != null && systemDevice.AsynchronousServiceExists("DtmSutService"))
            {
                string protcolId = systemDevice.ProtocolManager.GetWorkingPhysicalProtocol();
                if (!string.IsNullOrEmpty(protcolId))
                {
                    // Each known protocol id selects the counter name passed to DtmSutService.
                    switch (protcolId)
                    {
                        case "59629a41-285f-11db-a98b-0800200c9a66":
                            systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, "ModbusTCPCounter");
                            break;
                        case "6cd80f51-019d-4e60-aeac-b10144943b4b":
                            systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, "EthernetIPCounter");
                            break;
                        case "59629a40-285f-11db-a98b-0800200c9a66":
                            systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, "ModbusSLCounter");
                            break;
                        case "5acf9421-8950-4d76-845d-0dba019a4944":
                            systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, "CANOpenCounter");
                            break;
                        default:
                            break;
                    }
                }
            }


            // A new unsignaled event is created for each execution, before Connect or DeepIdentify
            // starts. Their completion may call Set before WaitOne is reached, and a
            // ManualResetEvent stays signaled, so that early Set is not lost.
            connectFinishedEvent = new ManualResetEvent(false);

            if (systemDevice != null && systemDevice.TopologyCreated && !systemDevice.IsPS3FDT())
            {
                bool physicalTopologyMatch = true;

                bool continueConnect = false;

                object[] serviceParams = new object[] {systemDevice};
                object[] ret = kernel.ServicesManager.ExecuteInternalService(CHK_OPERATION_ALLOWED, new object[] { "Connect" });

                if (ret != null && ret.Length > 0)
                {
                    continueConnect = (bool)ret[0];
                }

                if (continueConnect)
                {
                    bool isTopologySameAsPhysical = (bool)systemDevice.ExecuteSynchronousDeviceService(CHK_REF_SERVICE_ID, serviceParams)[0];
                    if (isTopologySameAsPhysical)
                    {
                        object[] checkPhysicalTopologyResult = systemDevice.ExecuteSynchronousDeviceService(CHK_TOPO_SERVICE_ID, serviceParams);
                        if (checkPhysicalTopologyResult != null)
                        {
                            bool isTopologySupported = false;
                            bool isTopologiesMatched = false;
                            bool isPartialTopologyUpdateRequired = false;
                            // Same two result shapes as the download path: two booleans, or one
                            // CheckTopologyResponse. Anything else leaves the topology unsupported
                            // and the match false.
                            if (checkPhysicalTopologyResult.Length > 1)
                            {
                                isTopologySupported = (bool)checkPhysicalTopologyResult[0];
                                isTopologiesMatched = (bool)checkPhysicalTopologyResult[1];
                            }
                            else if (checkPhysicalTopologyResult.Length > 0 && checkPhysicalTopologyResult[0] is CheckTopologyResponse)
                            {
                                //failsafe variable instantiation
                                CheckTopologyResponse response = (CheckTopologyResponse)checkPhysicalTopologyResult[0];
                                isTopologySupported = response.TopologySupported;
                                isTopologiesMatched = response.TopologyMatch;

                                if (response.DynamicTopologyUpdateRequired)
                                {
                                    isPartialTopologyUpdateRequired = true;
                                    systemDevice.ModeChangingBetweenStandardAndExpert = true;
                                }
                            }
                            // Example: supported true and matched false give false here. The
                            // update still runs because the topology is supported, and its true
                            // answer allows the connection.
                            physicalTopologyMatch = isTopologySupported && isTopologiesMatched;

                            if (isTopologySupported)
                            {
                                // For a supported topology the update service decides: its boolean
                                // replaces the match flag, and a null or empty answer forces
                                // false.
                                object[] verifyConfigResult = systemDevice.ExecuteSynchronousDeviceService(UPDATE_TOPOLOGY_FROM_PHYSICAL, new object[] { new object[] { physicalTopologyMatch } });
                                if (verifyConfigResult != null && verifyConfigResult.Length > 0)
                                {
                                    physicalTopologyMatch = (bool)verifyConfigResult[0];
                                }
                                else
                                {
                                    physicalTopologyMatch = false;
                                }
                            }

                            // Clears the mode-changing flag set above, so it only spans the update
                            // call.
                            if (isPartialTopologyUpdateRequired)
                            {
                                systemDevice.ModeChangingBetweenStandardAndExpert = false;
                            }
                        }
                        else
                        {
                            physicalTopologyMatch = false;
                        }
                    }
                    else
                    {
                        physicalTopologyMatch = false;
                    }
                }

                if (physicalTopologyMatch)
                {
                    // Key of the system device module's extra-data parameter model in the kernel's
                    // current domain; CurrentUC in that model is set to GOONLINE_ACTION before
                    // Connect.
                    string paramModelKeyDomainNameAndRoot =  kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
                    string moduleTopoDeclPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC";

                    ParametersManager.Valorizations.Attributes.IAttribute moduleTopoDecl = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(paramModelKeyDomainNameAndRoot).GetElement(moduleTopoDeclPath) as ParametersManager.Valorizations.Attributes.IAttribute;
                    moduleTopoDecl.ChangeFrom(this, GOONLINE_ACTION);
                    
                    //lancer la function SystemFunctions/Connect pour démarrer l'architecture 

                    ServiceResult connectResult;
                    // If Connect reports INPROGRESS, the thread waits until the Connect completion
                    // sets the event. Any other immediate result returns at once with
                    // serviceExResult still false.
                    systemDevice.functionManager.ExecuteFunctionId("Connect", this, out connectResult);
                    if (connectResult == ServiceResult.INPROGRESS)
                    {
                        connectFinishedEvent.WaitOne();
                    }
                }
            }
            else if (systemDevice != null && !systemDevice.IsPS3FDT())
            {
                // DeepIdentify runs only when the kernel validates an FDT_ALL change; otherwise
                // nothing runs and the result stays false.
                if (kernel.ValidateModification(KernelInterfaces.Techno.TypeOfDatasetChange.FDT_ALL))
                {
                    //Do NOT lock the dataset when calling GoOnline on the topology tree.
                    systemDevice.functionManager.ExecuteFunctionId("DeepIdentify", this);
                    // Released from the DeepIdentify callback when no topology results or Connect
                    // is not in progress; otherwise released later by the Connect completion.
                    connectFinishedEvent.WaitOne();
                }
            }
            else
            {
                // With no system device, or when IsPS3FDT() is true, the service reports success
                // without connecting.
                serviceExResult = true;
            }
            // result is always null here; the answer the caller sees comes from EncodeResult.
            return result;
        }

        protected override object[] EncodeResult(object[] parameters)
        {
            // Returns the outcome left by ExecuteService or by the completion callback, e.g.
            // {true} after Connect reports true.
            return new object[] { serviceExResult };
        }

        #region IAsynchronousServiceLauncher Membres

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, ArchitectureLayer.Services.IServiceOwner owner, object[] result)
        {
            // DeepIdentify completion. If the topology now exists, Connect starts and the event
            // waits for Connect's own completion, unless Connect is not in progress. If the
            // topology was not created, the event is set now so ExecuteService stops waiting.
            if (!string.IsNullOrEmpty(serviceId) && serviceId.Equals("DeepIdentify"))
            {
                //a faire pour monter les devices dans la fenetre topologie (descente des appels) 
                if (systemDevice.TopologyCreated)
                {
                    ServiceResult res;
                    systemDevice.functionManager.ExecuteFunctionId("Connect", this, out res);

                    // rasine de la topo non crée
                    if (res != ServiceResult.INPROGRESS)
                    {
                        //on lance pas l'event waitOne(), il n'y pas d'enfant, on réactive les boutons gauche
                        connectFinishedEvent.Set();
                    }
                    // OK
                    else
                    {
                        // Set true here; the Connect completion may later overwrite it with its
                        // own boolean.
                        serviceExResult = true;
                    }
                }
                else
                {
                    //Lever le waitOne si la deepidentify est KO, cad la topo n'est pa crée
                    connectFinishedEvent.Set();
                }
            }

            else if (!string.IsNullOrEmpty(serviceId) && serviceId.Equals("Connect") && connectFinishedEvent != null)
            {
                // A Connect result that is not a single boolean leaves serviceExResult unchanged,
                // but the event is still set.
                if (result.Length == 1 && result[0] is bool)
                {
                    serviceExResult = (bool)result[0];
                }
                connectFinishedEvent.Set();
            }
        }

        #endregion
    }
}
