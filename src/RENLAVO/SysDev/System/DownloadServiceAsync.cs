/*
 * Runs a system download as an asynchronous service. OnRun freezes user actions and checks that a
 * download is allowed and that the physical device reference and topology match the configured
 * architecture. It may then ask the user for confirmation, lock the protocol and start the
 * asynchronous DownloadSystem device service with this object as launcher.
 * NotifyAsynchronousServiceExecutionFinished is the completion path, reached from that service or
 * directly from OnRun with an empty service id when a check fails. It releases the protocol lock,
 * reports the download time on success, raises an OnDownloadFinished XML event carrying the invoke
 * id saved by BeforeRun, and unfreezes user actions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.src.System;
using DD.FM;

using ArchitectureLayer.Services;

using System.Xml;
using Tools.Xml;

using ParametersManager.Valorizations.Attributes;
using System.Diagnostics;

namespace RENLAVO.SysDev.System
{
    public class DownloadServiceAsync : AsynchronousService, ArchitectureLayer.Services.IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Same text as the id the constructor passes to the base service class.
        /// </summary>
        public const string SERVICE_ID = "DownloadServiceAsync";

        // Parameters for downlaod mode : Normal or expert (offline)
        public const string DTM_MODE_PARAM_PATH = "MDL#Environment|CFG#ApplicativeStates|ATB#DtmMode";
        /// <summary>
        /// Read together with DTM_MODE_PARAM_PATH in CheckUserPreference; both attributes must
        /// exist before the confirmation dialog is considered.
        /// </summary>
        public const string EDITING_MODE_PARAM_PATH = "MDL#Environment|CFG#ApplicativeStates|ATB#IsEditing";

        /// <summary>
        /// When the Synchronized attribute holds this value after a successful DownloadSystem, the
        /// completion handler starts the Connect function automatically.
        /// </summary>
        const string SYNCHRO_OFF = "NO";	// Synchronization param = off


        /// <summary>
        /// Set by BeforeRun from the first run argument and written as the invokeId attribute of
        /// the DownloadFinished event, so that event can be matched to the request that started the
        /// download.
        /// </summary>
        string downloadInvokeId;
        /// <summary>
        /// Owner brick through which every device service, protocol lock, parameter and function
        /// call of this class is made.
        /// </summary>
        readonly SystemDeviceBrick systemDevice;

        // Mesure de temps de lancement du download
        Stopwatch stopwatch = null;
        /// <summary>
        /// Download duration in milliseconds, from the start of OnRun to a successful
        /// DownloadSystem completion, sent to DtmSutService.
        /// </summary>
        long elapsedTime = 0;

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="serviceOwner"></param>
        public DownloadServiceAsync(RENLAVO.SysDev.Architecture.SystemDeviceBrick serviceOwner)
            : base("DownloadServiceAsync", serviceOwner)
        {
            systemDevice = serviceOwner as RENLAVO.SysDev.Architecture.SystemDeviceBrick;
        }

        /// <summary>
        /// on récupère l'invocking id lancé pat l'FdtBroker.
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public override bool BeforeRun(params object[] arguments)
        {
            // The first argument must be a string or null; an empty array or an argument of
            // another type throws here.
            downloadInvokeId = (string)arguments[0];
            return true;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // The result is empty because the outcome is published through the OnDownloadFinished
            // event.
            return new object[0];
        }

        protected override void OnRun(params object[] arguments)
        {
            // Mesure du temps de lancement du download à partir du reset du Stopwatch
            stopwatch = Stopwatch.StartNew();

            // Both flags start false, so any check that fails or returns no answer leaves one of
            // them false and the closing block reports failure.
            bool continueDownload = false;
            // Correspond à la réponse des CommunicationModules
            // Permet d'indiquer si le device physquement connecté à l'interface de communication est compatible avec le device de l'architecture.
            bool physicalTopologyMatch = false;

            IAttribute paramSynchro = systemDevice.extraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");

            // freeze the graphics
            systemDevice.ChangeUserActionsStateDuringTransfer(true);

            // A null or empty answer from CheckOperationAllowed keeps continueDownload false.
            object[] ret = kernel.ServicesManager.ExecuteInternalService("CheckOperationAllowed", new object[] { "Download" });

            if (ret != null && ret.Length > 0)
            {
                continueDownload = (bool)ret[0];
            }

            //on ajoute systemDevice dans le arrayList comme si c'était notre parent
            //pour les messages d'erreurs et pour verifier que ce n'est pas null
            if (continueDownload)
            {
                object[] args = new object[] {systemDevice};
                // The system device itself is the argument for both physical checks. The topology
                // check runs only when the reference check returns true in its first element.
                object[] ret1 = systemDevice.ExecuteSynchronousDeviceService("CheckPhysicalReference", args);

                if (ret1 != null && ret1.Length > 0 && (bool)ret1[0])
                {
                    object[] ret2 = systemDevice.ExecuteSynchronousDeviceService("CheckPhysicalTopology", args);

                    if (ret2 != null)
                    {
                        bool isTopologySupported = false;
                        bool isTopologiesMatched = false;
                        bool isPartialTopologyUpdateRequired = false;

                        // Two result shapes are accepted: two booleans (supported, matched) or one
                        // CheckTopologyResponse. Any other shape leaves both flags false and the
                        // download is refused.
                        if (ret2.Length > 1)
                        {
                            isTopologySupported = (bool)ret2[0];
                            isTopologiesMatched = (bool)ret2[1];
                        }
                        else if (ret2.Length > 0 && ret2[0] is CheckTopologyResponse)
                        {
                            //failsafe variable instantiation
                            CheckTopologyResponse response = (CheckTopologyResponse)ret2[0];
                            isTopologySupported = response.TopologySupported;
                            isTopologiesMatched = response.TopologyMatch;

                            // ModeChangingBetweenStandardAndExpert is set here and cleared right
                            // after UpdateTopologyFromPhysical, so it only spans that update.
                            if (response.DynamicTopologyUpdateRequired)
                            {
                                isPartialTopologyUpdateRequired = true;
                                systemDevice.ModeChangingBetweenStandardAndExpert = true;
                            }
                        }

                        if (isPartialTopologyUpdateRequired)
                        {
                            // The current match flag is wrapped in a nested object array. A
                            // boolean answer replaces the flag; a null or empty answer keeps it.
                            // Example: supported true, matched false, dynamic update required, and
                            // the update answers true, so the download goes on.
                            object[] args1 = new object[] { new object[] { isTopologiesMatched } };
                            object[] ret3 = systemDevice.ExecuteSynchronousDeviceService("UpdateTopologyFromPhysical", args1);
                            if (ret3 != null && ret3.Length > 0)
                            {
                                isTopologiesMatched = (bool)ret3[0];
                            }
                            systemDevice.ModeChangingBetweenStandardAndExpert = false;
                        }

                        if (isTopologySupported && isTopologiesMatched)
                        {
                            physicalTopologyMatch = true;
                            // The user is asked only once the topology is known to match; a
                            // refused dialog ends as a failed download.
                            physicalTopologyMatch = physicalTopologyMatch && CheckUserPreference();
                        }
                    }

                    if (physicalTopologyMatch)
                    {
                        // When the lock or the DownloadSystem launch fails, the completion
                        // notification below is sent with success=false.
                        physicalTopologyMatch = LaunchDownload();
                    }
                }
            }


            // Failure paths call the completion handler directly with an empty service id and
            // result {false}. After a successful launch, the handler is left to the DownloadSystem
            // service, which received this object as launcher.
            if (!continueDownload || !physicalTopologyMatch)
            {
                NotifyAsynchronousServiceExecutionFinished("", null, new object[] { false });
            }
        }

        /// <summary>
        /// Check if user wants to download if dataset modified.
        /// </summary>
        /// <returns></returns>
        bool CheckUserPreference()
        {
            // Defaults to true: a missing brick, function manager or attribute, or an empty mode,
            // lets the download go ahead without a question.
            bool downloadReturn = true;

            // Get dtm mode parameter
            if (systemDevice != null && systemDevice.functionManager != null)
            {
                IAttribute dtmMode = systemDevice.extraDataParametersManager.GetAttribute(DTM_MODE_PARAM_PATH);
                IAttribute editingMode = systemDevice.extraDataParametersManager.GetAttribute(EDITING_MODE_PARAM_PATH);
                if (dtmMode != null && editingMode != null)
                {
                    // The dialog is shown only when the mode is BLOCKED_MODE and the editing flag
                    // is true; any other mode, or editing false, asks nothing.
                    string dtmStrMode = dtmMode.AsString();
                    if (!String.IsNullOrEmpty(dtmStrMode))
                        if (dtmStrMode == "BLOCKED_MODE" && editingMode.AsBoolean())
                        {
                            // Confirmation message
                            MsgConf msgConf = new MsgConf(MsgIco.Msg_Ico_Question, MsgStyle.Modal_System_Msg, MsgBt.Msg_Bt_OkCancel, Properties.Resources.MESSAGE_DOWNLOAD_CONFIRMATION_TITLE);
                            List<String> list = new List<String>() { Properties.Resources.MESSAGE_DOWNLOAD_CONFIRMATION };
                            // The download goes on only when the dialog returns
                            // MsgBt.Msg_Bt_OkCancel; any other returned value sets the result to
                            // false.
                            if (systemDevice.functionManager.DisplayMessageDialogBox(msgConf, list) != MsgBt.Msg_Bt_OkCancel)
                                downloadReturn = false;
                        }
                }
            }
            return downloadReturn;
        }

        private bool LaunchDownload()
        {
            // DownloadSystem starts only if the protocol lock is taken. The lock is released in
            // NotifyAsynchronousServiceExecutionFinished, which OnRun also calls when this method
            // returns false.
            bool bLock = systemDevice.ProtocolManager.LockProtocol();
            if (bLock)
            {
                bLock = systemDevice.ExecuteAsynchronousDeviceService(
                                                                       "DownloadSystem",
                                                                       this);
            }
            return bLock;
        }

        /// <summary>
        /// Purpose	: Called when the process finished executing the service : RAT download optimization
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="owner"></param>
        /// <param name="result"></param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, ArchitectureLayer.Services.IServiceOwner owner, object[] result)
        {
            // DtmSutService, launched below with this object as launcher to report statistics,
            // also reports its completion here. That completion is ignored so it neither releases
            // the lock nor raises a second DownloadFinished event.
            if (serviceId != "DtmSutService")
            {
                IAttribute paramSynchro = systemDevice.extraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");
                if (paramSynchro != null)
                {
                    // Connect starts only when IsPS3FDT() is false, the Synchronized attribute
                    // equals SYNCHRO_OFF, and DownloadSystem reported true in its first result
                    // element.
                    if (!systemDevice.IsPS3FDT() &&
                        paramSynchro.AsString() == SYNCHRO_OFF &&
                        serviceId.Equals("DownloadSystem") && result != null && (bool)result[0])
                    {
                        ArchitectureLayer.Services.ServiceResult res;
                        systemDevice.functionManager.ExecuteFunctionId("Connect", this, out res);
                    }
                }

                // Released for every completion except statistics, including the early failure
                // call from OnRun with an empty service id.
                systemDevice.ProtocolManager.ReleaseProtocolLock();

                // Collecte des statistiques si succès du download
                bool isSuccessful = result != null && result.Length > 0 && result[0] is bool && (bool)result[0];
                if (serviceId == "DownloadSystem" && result != null && result.Length > 0 && result[0] is bool && (bool)result[0])
                {
                    // Arrêt du stopwatch, calcul du temps et remise à 0 du stopwatch
                    stopwatch.Stop();
                    elapsedTime = stopwatch.ElapsedMilliseconds;
                    stopwatch.Reset();

                    // Statistics are sent only when a DtmSutService is registered on the device.
                    if (systemDevice != null && systemDevice.AsynchronousServiceExists("DtmSutService"))
                    {
                        // Execution du service de remontée de statistiques
                        systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, "DownloadTime", elapsedTime);
                    }
                }

                StringBuilder sb = new StringBuilder();
                // Builds a DownloadFinished element with invokeId and success attributes;
                // bool.ToString writes True or False, so a failed check from OnRun gives
                // success="False".
                XmlWriter xmlWriter = Writing.CreateXmlWriter(true, true, sb);
                Writing.StartBuffer(xmlWriter, "DownloadFinished");
                xmlWriter.WriteAttributeString("invokeId", downloadInvokeId);
                xmlWriter.WriteAttributeString("success", isSuccessful.ToString());
                Writing.CloseBuffer(xmlWriter);

                //on passe par le serviceManager pour que les logs soient gérés
                ((ArchitectureLayer.Architecture.ArchitectureElement)systemDevice).Kernel.ServicesManager.NotifyEvent("OnDownloadFinished", sb.ToString());

                // On dégèle l'IHM
                systemDevice.ChangeUserActionsStateDuringTransfer(false);
            }
        }
    }
}
