/*
 * Runs a device upload in the background and reports its outcome as an OnUploadFinished event.
 * BeforeRun stores the caller's invoke id, sends the waiting-cursor service a false flag, creates
 * fresh reset events and subscribes to TopologyApplied and to the Synchronized attribute; AfterRun
 * unsubscribes. OnRun branches on that attribute: "NO" runs operation, reference and topology
 * checks, updates the topology from the physical device and may ask the user to confirm; any other
 * value waits out "SYNCHRONIZING" and then only checks that the operation is allowed. A passing
 * run locks the protocol and starts UploadSystem with this object as launcher, and
 * NotifyAsynchronousServiceExecutionFinished then releases the lock, raises the event and may
 * report the upload time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Xml;
using ArchitectureLayer.Services;
using RENLAVO.FM;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.src.System;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using Tools.Xml;

namespace RENLAVO.SysDev.System
{
    public class UploadServiceAsync : AsynchronousService, IAsynchronousServiceLauncher
    {
        #region Constants
        public const string SERVICE_ID = "UploadServiceAsync";
        /// <summary>
        /// Read by CheckUserPreference to find the DTM mode.
        /// </summary>
        public const string DTM_MODE_PARAM_PATH = "MDL#Environment|CFG#ApplicativeStates|ATB#DtmMode";
        /// <summary>
        /// Read by CheckUserPreference to find whether the device is being edited.
        /// </summary>
        public const string EDITING_MODE_PARAM_PATH = "MDL#Environment|CFG#ApplicativeStates|ATB#IsEditing";
        #endregion

        #region Attributs
        readonly Architecture.SystemDeviceBrick systemDevice;
        /// <summary>
        /// Resolved in BeforeRun; OnRun reads it, so BeforeRun must have run with a device first.
        /// </summary>
        IAttribute synchronizedAtt;
        IAttribute dtmModeAttribute;        
        /// <summary>
        /// CheckUserPreference compares the DTM mode value against this text.
        /// </summary>
        const string BLOKED_MODE = "BLOCKED_MODE";
        /// <summary>
        /// Copied into the OnUploadFinished event so the requester can match the answer to its
        /// request.
        /// </summary>
        string uploadInvokeId;

        /// <summary>
        /// Recreated unset in BeforeRun and set by the TopologyApplied handler.
        /// </summary>
        ManualResetEvent topologyAppliedEvent;
        /// <summary>
        /// Recreated unset on each upload; set when Synchronized becomes "YES" and waited on by
        /// OnRun.
        /// </summary>
        ManualResetEvent synchroStateChangedEvent;

        const string SYNCHRONIZED_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        /// <summary>
        /// Started in OnRun and stopped only after a successful UploadSystem; the elapsed
        /// milliseconds go to DtmSutService.
        /// </summary>
        Stopwatch stopwatch;
        long elapsedTime;
        #endregion


        public UploadServiceAsync(Architecture.SystemDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            this.systemDevice = serviceOwner;
        }


        #region AsynchronousService Members
        public override bool BeforeRun(params object[] arguments)
        {
            // The argument must be a string or null; any other type makes this cast throw.
            this.uploadInvokeId = (string)arguments[0];

            if (this.systemDevice != null)
            {
                if (this.systemDevice.SynchronousServiceExists(RENLAVO.DBGL.Services.ParametersManagerServices))
                {
                    object[] serviceArgs = new object[] { PMServicesType.WaitingCursor, false };
                    this.systemDevice.ExecuteSynchronousDeviceService(RENLAVO.DBGL.Services.ParametersManagerServices, serviceArgs);
                }
                // Reset event before protocol add topology
                this.topologyAppliedEvent = new ManualResetEvent(false);

                // Removed again in AfterRun, so repeated uploads never attach the handler twice.
                this.systemDevice.TopologyApplied += systemDevice_TopologyApplied;

                // --- DTM 3.8 Check Upload status ---
                // Needs a reset at each Upload.
                this.synchroStateChangedEvent = new ManualResetEvent(false);

                // Register to attribute Synchronized
                this.synchronizedAtt = this.systemDevice.extraDataParametersManager.GetAttribute(SYNCHRONIZED_PARAM_PATH);
                this.synchronizedAtt.ValueChanged += synchronizedAtt_ValueChanged;
            }

            return true;
        }

        private void synchronizedAtt_ValueChanged(object sender, IAttribute attribute)
        {
            // --- DTM 3.8 Check Upload status ---
            if (attribute.AsString() == "YES" && this.synchroStateChangedEvent != null)
            {
                // Only "YES" sets the event; any other new value is found by the one-second
                // polling in OnRun.
                this.synchroStateChangedEvent.Set();
            }            
        }


        void systemDevice_TopologyApplied()
        {
            if (this.topologyAppliedEvent != null)
            {
                this.topologyAppliedEvent.Set();
            }
        }


        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            if (this.systemDevice != null)
            {
                // Unhooks both handlers that BeforeRun attached.
                this.systemDevice.TopologyApplied -= systemDevice_TopologyApplied;
                this.synchronizedAtt.ValueChanged -= synchronizedAtt_ValueChanged;
            }
            this.topologyAppliedEvent = null;

            return new object[] {};
        }


        protected override void OnRun(params object[] arguments)
        {
            //Timer pour temps d'exécution de l'Upload
            this.stopwatch = Stopwatch.StartNew();

            object[] args = new object[] { this.systemDevice };
            bool operationAllowed = false;
            bool uploadOk = false;

            // "NO" takes the full check path; "YES" or "SYNCHRONIZING" skips the topology work
            // entirely.
            if (this.synchronizedAtt.AsString() == "NO")
            {
                // Switched back off in NotifyAsynchronousServiceExecutionFinished.
                this.systemDevice.ChangeUserActionsStateDuringTransfer(true);
                // A null or empty answer leaves operationAllowed false, which skips the upload.
                object[] checkResult = this.kernel.ServicesManager.ExecuteInternalService("CheckOperationAllowed", new object[] { Services.Upload });
                if (checkResult != null && checkResult.Length > 0)
                {
                    operationAllowed = (bool)checkResult[0];
                }
                if (operationAllowed)
                {
                    object[] resultReference = this.systemDevice.ExecuteSynchronousDeviceService(Services.CheckPhysicalReference, args);
                    // The reference check must return true at index 0 before the topology is
                    // examined.
                    if (resultReference != null && resultReference.Length > 0 && (bool)resultReference[0])
                    {
                        object[] resultTopo = this.systemDevice.ExecuteSynchronousDeviceService(Services.CheckPhysicalTopology, args);
                        if (resultTopo != null)
                        {
                            bool topologySupported = false;
                            bool topologyMatch = false;
                            bool dynamicTopologyUpdateRequired = false;
                            // Two answer shapes are accepted: a pair of bools, such as {true,
                            // false} meaning supported but not matching, or a single
                            // CheckTopologyResponse that may also ask for a dynamic update.
                            if (resultTopo.Length > 1)
                            {
                                topologySupported = (bool)resultTopo[0];
                                topologyMatch = (bool)resultTopo[1];
                            }
                            else if (resultTopo.Length > 0 && resultTopo[0] is CheckTopologyResponse)
                            {
                                CheckTopologyResponse response = (CheckTopologyResponse)resultTopo[0];
                                topologySupported = response.TopologySupported;
                                topologyMatch = response.TopologyMatch;
                                if (response.DynamicTopologyUpdateRequired)
                                {
                                    dynamicTopologyUpdateRequired = true;
                                    this.systemDevice.ModeChangingBetweenStandardAndExpert = true;
                                }
                            }
                            if (topologySupported)
                            {
                                // Nested because UpdateTopologyFromPhysical.DoExecute casts
                                // arguments[0] to an object array and reads the match flag from
                                // its first entry.
                                object[] executeParameters = new object[] { new object[] { topologyMatch } };
                                object[] result = this.systemDevice.ExecuteSynchronousDeviceService(Services.UpdateTopologyFromPhysical, executeParameters);
                                if (result != null && result.Length > 0)
                                {
                                    // The service's answer replaces the check's flag: true if the
                                    // topology already matched or the applied topology has
                                    // sub-devices, false on an identification error or when no
                                    // sub-device remains.
                                    topologyMatch = (bool)result[0];
                                }

                                if (dynamicTopologyUpdateRequired)
                                {
                                    this.systemDevice.ModeChangingBetweenStandardAndExpert = false;
                                }

                                uploadOk = topologyMatch;

                                // User preferences mode check
                                uploadOk = uploadOk && this.CheckUserPreference();
                            }
                        }
                    }
                }
            }
            else
            {
                // --- DTM 3.8 Check Upload status ---
                // If sync status is currently "SYNCHRONIZING", wait until state change.
                while (this.synchronizedAtt.AsString().Equals("SYNCHRONIZING"))
                {
                    // Waits in one-second slices; the loop ends when the event is set or when the
                    // re-read value is no longer "SYNCHRONIZING".
                    if (this.synchroStateChangedEvent != null && this.synchroStateChangedEvent.WaitOne(1000))
                    {
                        break;
                    }
                }

                // Any other final value, such as "NO", leaves uploadOk false.
                if (this.synchronizedAtt.AsString().Equals("YES"))
                {
                    // If in "YES" state (after synchro state change), check if upload is allowed to launch
                    object[] checkResult2 = this.kernel.ServicesManager.ExecuteInternalService("CheckOperationAllowed", new object[] { Services.Upload });
                    if (checkResult2 != null && checkResult2.Length > 0)
                    {
                        uploadOk = (bool)checkResult2[0];
                    }
                }                
            }

            if (uploadOk)
            {
                uploadOk = this.LaunchUpload();
            }
            if (!uploadOk)
            {
                // Reports failure through the normal completion path so the requester still gets
                // OnUploadFinished and the protocol lock is released; the empty service id skips
                // the Connect call and the timing step.
                this.NotifyAsynchronousServiceExecutionFinished("", null, new object[] { false });
            }
        }


        /// <summary>
        /// Check user preference on upload in blocked mode
        /// </summary>
        /// <returns>True is upload is allowed</returns>
        private bool CheckUserPreference()
        {
            bool result = true;
            // Starts as Yes, so without a function manager no dialog appears and the upload
            // proceeds.
            MsgBt msgBtResult = MsgBt.msgBtYes;

            // Blocked mode
            if (this.systemDevice != null && this.systemDevice.extraDataParametersManager != null)
            {
                // The DTM mode attribute is looked up once and cached; the editing attribute is
                // fetched on every call.
                if (this.dtmModeAttribute == null)
                {
                    // get dtm mode attribute
                    this.dtmModeAttribute = this.systemDevice.extraDataParametersManager.GetAttribute(DTM_MODE_PARAM_PATH);
                }
                // If the attribute is missing or not a BooleanAttribute, the cast gives null and
                // no confirmation is asked.
                BooleanAttribute isEditingAttribute = this.systemDevice.extraDataParametersManager.GetAttribute(EDITING_MODE_PARAM_PATH) as BooleanAttribute;
                if (this.dtmModeAttribute != null && isEditingAttribute != null)
                {
                    string dtmMode = this.dtmModeAttribute.AsString();
                    // Confirmation is asked only when the mode equals BLOCKED_MODE and editing is
                    // true.
                    if (!string.IsNullOrEmpty(dtmMode) && dtmMode == BLOKED_MODE && isEditingAttribute.AsBoolean())
                    {
                        // Si mode restreint et que l'on est en mode standard ..
                        if (this.systemDevice.functionManager != null)
                        {
                            MsgConf msgConf = new MsgConf(MsgIco.msgIcoQuestionAdmin, (MsgStyle)(MsgStyle.msgStyleCancelButton | MsgStyle.msgStyleDefaultBt2), MsgBt.msgBtOKCancel, RENLAVO.SysDev.Properties.Resources.MESSAGE_UPLOAD_CONFIRMATION_TITLE);
                            List<string> messages = new List<string>() { RENLAVO.SysDev.Properties.Resources.MESSAGE_UPLOAD_CONFIRMATION };
                            msgBtResult = this.systemDevice.functionManager.DisplayMessageDialogBox(msgConf, messages);
                        }
                        // Only Cancel refuses; any other answer keeps the upload allowed.
                        if (msgBtResult == MsgBt.msgBtCancel)
                        {
                            result = false;
                        }
                    }
                }
            }
            return result;
        }


        private bool LaunchUpload()
        {
            // The lock must be held before UploadSystem starts; if the launch fails, OnRun's
            // failure path reaches the completion method, which releases it.
            bool launched = this.systemDevice.ProtocolManager.LockProtocol();
            if (launched)
            {
                launched = this.systemDevice.ExecuteAsynchronousDeviceService(Services.UploadSystem, this);
            }
            return launched;
        }


        /// <summary>
        /// Called when UploadSystem or DtmSutService completes, and directly by OnRun on failure;
        /// DtmSutService completions are ignored so that sending the upload time does not raise a
        /// second OnUploadFinished.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            if (serviceId != Services.DtmSutService)
            {
                IAttribute synchronizedState = this.systemDevice.extraDataParametersManager.GetAttribute(SYNCHRONIZED_PARAM_PATH);
                 //Connexion devient disponible : Lancement de la DFN Connect
                if (synchronizedState != null && !this.systemDevice.IsPS3FDT() && synchronizedState.AsString() == "NO" && serviceId.Equals(Services.UploadSystem) && result != null && (bool)result[0])
                {
                    ServiceResult ret;
                    this.systemDevice.functionManager.ExecuteFunctionId("Connect", this, out ret);
                }
                //Fin Task uploadTask
                this.systemDevice.ProtocolManager.ReleaseProtocolLock();
                // result must be non-null with a bool at index 0; OnRun's failure call passes
                // {false}.
                bool answerOk = (bool)result[0];

                if (this.systemDevice != null && this.systemDevice.SynchronousServiceExists(RENLAVO.DBGL.Services.ParametersManagerServices))
                {
                    // Sends the waiting-cursor service the true flag, undoing the false sent in
                    // BeforeRun.
                    object[] serviceArgs = new object[] { PMServicesType.WaitingCursor, true };
                    this.systemDevice.ExecuteSynchronousDeviceService(RENLAVO.DBGL.Services.ParametersManagerServices, serviceArgs);
                }

                StringBuilder buffer = new StringBuilder();
                XmlWriter writer = Tools.Xml.Writing.CreateXmlWriter(true, true, buffer);
                Writing.StartBuffer(writer, "UploadFinished", null);
                writer.WriteAttributeString("invokeId", this.uploadInvokeId);
                writer.WriteAttributeString("success", answerOk.ToString());
                Writing.CloseBuffer(writer);

                // The payload is an UploadFinished element carrying the stored invokeId and the
                // success flag, for example success="False" after any failed check.
                this.systemDevice.Kernel.ServicesManager.NotifyEvent("OnUploadFinished", buffer.ToString());

                this.systemDevice.ChangeUserActionsStateDuringTransfer(false);

                // Timing is reported only for a successful UploadSystem completion, not for
                // OnRun's failure call.
                if (serviceId == Services.UploadSystem && result != null && result.Length > 0 && result[0] is bool && answerOk)
                {
                    //Arrêt Timer upload
                    this.stopwatch.Stop();
                    this.elapsedTime = this.stopwatch.ElapsedMilliseconds;
                    this.stopwatch.Reset();

                    //Lancement du service DtmSUTServiceAsync
                    if (this.systemDevice != null && this.systemDevice.AsynchronousServiceExists(Services.DtmSutService))
                    {                        
                        // Sends the upload duration under the "UploadTime" key; this service's own
                        // completion call is ignored by the first check above.
                        this.systemDevice.ExecuteAsynchronousDeviceService(Services.DtmSutService, this, new object[] { "UploadTime", this.elapsedTime });                        
                    }
                }
            }
        }
        #endregion
    }
}
