/*
 * Runs the drive's supply-power self-test for a sketch-view panel and reports the supply statuses
 * and two scaled voltages. InitializePresenter resolves the device brick and the synchronized
 * attribute and subscribes to its changes, which are forwarded to the panel as SetTestStatus
 * events. A perform-action request switches ModeParmAdd to TpValue and, if that succeeds, writes 4
 * to DiacParmAdd. It then polls DiasParmAdd until it reads 2, reads the supply results, and
 * finally restores ModeParmAdd to OkValue. All writes share the _writeParams map, which
 * WriteDiagnosticCommand empties after each call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using KernelInterfaces.Architecture;
using UIMessagesLibrary.UISpecificMessages;
using CalveRen;
using KernelInterfaces.Techno;
using GUIDeviceLibrary.SketchView;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations;
using UMessages = UIMessagesLibrary.UISpecificMessages;
using UIMessages = UIMessagesLibrary.UISpecificMessages;
using KTechnoIf = KernelInterfaces.Techno;
using DriveTransportTypes = DriveTransportServices.DriveTransportTypes;

namespace EvlaFen.Services.DriveAutoTest
{
    public class DATSupplyPowerBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Scratch map passed to WriteParamsNonCons. It holds at most one entry during a write and
        /// is cleared in WriteDiagnosticCommand's finally block.
        /// </summary>
        Dictionary<ushort, DriveTransportTypes.WriteParamArgs> _writeParams = new Dictionary<ushort, DriveTransportTypes.WriteParamArgs>();

        /// <summary>
        /// DiacParmAdd receives the test command. DiasParmAdd is polled for completion.
        /// SupdParmAdd, Sup1ParamAdd and Sup5ParamAdd are read together after the test, in that
        /// order.
        /// </summary>
        private const ushort DiacParmAdd = 13702;
        private const ushort DiasParmAdd = 13728;
        private const ushort SupdParmAdd = 13725;
        private const ushort ModeParmAdd = 1500;
        private const ushort Sup1ParamAdd = 13742;
        private const ushort Sup5ParamAdd = 13746;
        private const ushort OkValue = 20299;
        private const ushort TpValue = 21584;
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        /// <summary>
        /// Completion polling budget in milliseconds. With 100 ms between checks, this is about 100
        /// reads.
        /// </summary>
        private const int WaitTimeForDiagnosticCompletion = 10000;

        //OnLine-Offline
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        /// <summary>
        /// Exact, case-sensitive match. Any other value of the synchronized attribute means
        /// offline.
        /// </summary>
        private const string SynchronizedAttributeEnumYes = "YES";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        IAttribute _synchronizedAttribute;

        private const int WaitTimeBetweenDiagnosticCompletionChecks = 100;

        /// <summary>
        /// Null when the element found is not an IDeviceBrick. Every drive access then skips
        /// communication, so writes report Nok and the result read leaves diagInfo as it was.
        /// </summary>
        RENLAVO.SysDev.Architecture.IDeviceBrick _deviceBrick;
        #region Event Handler

        /// <summary>
        /// Handles an online/offline notification
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool isOnlineAttributeEnabled = false;

            if (attribute != null)
            {
                // A null attribute leaves the flag false, so the panel is told the test is
                // unavailable.
                isOnlineAttributeEnabled = ((attribute.AsString() == SynchronizedAttributeEnumYes) ? (true) : (false));
            }

            // Pushes the state to the panel. GetInfoIdValue answers the matching GetTestStatus
            // query on demand.
            EventInfo eventInfo = new EventInfo(this.panelId);
            eventInfo.InfoId = "SetTestStatus";
            eventInfo.Value = isOnlineAttributeEnabled;
            NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });

        }



        #endregion

        #region Helper Methods
        /// <summary>
        /// The ValueChanged subscription made here is not undone anywhere in this class, so the
        /// handler stays attached for the attribute's lifetime.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            _deviceBrick = kernel.ElementsProvider.GetElement(kernel.DomainId + "#" + DeviceBrickPath) as RENLAVO.SysDev.Architecture.IDeviceBrick;
            _synchronizedAttribute = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId).GetAttribute(SynchronizedPath);
            _synchronizedAttribute.ValueChanged += SynchronizedAttributeValueChanged;
            return base.InitializePresenter(id);
        }

        /// <summary>
        /// Evaluated at query time from the attribute. A null attribute counts as offline.
        /// </summary>
        private bool IsOnline()
        {
            bool isOnline = false;

            if (_synchronizedAttribute != null)
            {
                isOnline = ((_synchronizedAttribute.AsString() == SynchronizedAttributeEnumYes) ? (true) : (false));

            }

            return isOnline;
        }

        #endregion

        #region Implement SketchViewBaseBusinessPresenter abstract members

        /// <summary>
        /// Treats messages with requests
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            if (request != null)
            {
                // Case of a get info request
                if (request is GetInfoRqst)
                {
                    // Only "IsPS3FDT" is delegated to the base. All other ids, known or not, are
                    // answered by the override below.
                    if (((GetInfoRqst)request).InfoId != "IsPS3FDT")
                    {
                        response = GetInfoIdValue(((GetInfoRqst)request).InfoId);

                    }
                    else
                    {
                        response = base.GetInfoIdValue(((GetInfoRqst)request).InfoId);
                    }
                }
                // Case of a perform action request
                else if (request is PerformActionRqst)
                {
                    // The test runs synchronously on the calling thread and can block for the full
                    // polling budget. Other request types, and a null request, get null.
                    response = ExecuteAction(((PerformActionRqst)request).ActionId, ((PerformActionRqst)request).Arguments);
                }
            }
            return response;
        }

        /// <summary>
        /// Gets infoId values and returns a GetInfoRsp response
        /// </summary>
        /// <param name="infoId">InfoId</param>
        /// <returns>GetInfoRsp</returns>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            // Null or empty ids yield no response. Unknown ids get a response with only InfoId
            // set.
            if (String.IsNullOrEmpty(infoId))
                return null;

            GetInfoRsp response = new GetInfoRsp(this.panelId) { InfoId = infoId };

            switch (infoId)
            {
                case "GetTestStatus":
                    response.Value = this.IsOnline();
                    break;
            }

            return response;
        }


        /// <summary>
        /// Action execution
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        private PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            // Success is set to true even when the test fails. The real outcome is Result.State,
            // which is Ok or Nok.
            PerformActionRspExt response = new PerformActionRspExt(this.panelId) { Success = true };


            // The mode switch must succeed before the test command is written. If it fails, State
            // stays Nok, but the result read and the mode restore still run.
            DiagnosticsInfo diagInfo = WriteDiagnosticCommand(DriveTransportTypes.eType.TYPE_WRITE, ModeParmAdd, TpValue);

            if (diagInfo.State == DiagnosticTestInfo.DiagnosticTestState.Ok)
            {
                diagInfo = WriteDiagnosticCommand(DriveTransportTypes.eType.TYPE_NON_CONS_WRITE, DiacParmAdd, 4);
                bool isprocessCompleted = CheckDiagnosticsCompletion();
                // Keeps the command write's State if polling reached completion, and forces Nok
                // otherwise. A failed command write therefore stays Nok even if polling succeeds.
                diagInfo.State = isprocessCompleted ? diagInfo.State : DiagnosticTestInfo.DiagnosticTestState.Nok;

            }

            // Runs after both success and failure. The statuses and voltages are filled in
            // whenever the read succeeds, independently of State.
            diagInfo = ReadDiagnosticResult(diagInfo);

            // Returns the drive to OkValue. The status of this write is discarded and does not
            // affect Result.
            WriteDiagnosticCommand(DriveTransportTypes.eType.TYPE_WRITE, ModeParmAdd, OkValue);

            response.Result = diagInfo;

            return response;
        }

        /// <summary>
        /// Reads the three supply parameters in a single call and needs at least three values back.
        /// If the brick is missing, in timeout, the read fails or fewer values come back, diagInfo
        /// is returned unchanged.
        /// </summary>
        private DiagnosticsInfo ReadDiagnosticResult(DiagnosticsInfo diagInfo)
        {
            if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
            {
                object[] results = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                    "ReadParamsNonCons", new object[] { SupdParmAdd, Sup1ParamAdd, Sup5ParamAdd});

                if (results != null && results.Length == 2 && results[0] is bool && ((bool)results[0]) == true)
                {
                    DriveTransportTypes.ReadParamResult[] result = results[1] as DriveTransportTypes.ReadParamResult[];
                    if (result != null && result.Length > 2)
                    {
                        var statusflags = result[0].value;
                        // Bit 0 clear means Ok and bit 0 set means Nok, so a raw value of 0x02
                        // gives Ok and 0x03 gives Nok.
                        diagInfo.Status24VPower = ((statusflags & 0x01) != 0x01) ? DiagnosticTestInfo.TestStatus.Ok : DiagnosticTestInfo.TestStatus.Nok;
                        var statusflagsc = result[1].value;
                        // Applies the same bit-0 rule to the second returned value, which is also
                        // the raw value scaled into ssup1.
                        diagInfo.Status24VCustPower = ((statusflagsc & 0x01) != 0x01) ? DiagnosticTestInfo.TestStatus.Ok : DiagnosticTestInfo.TestStatus.Nok;
                        // Values are in tenths, so a raw 245 becomes 24.5.
                        var ssup1 = Convert.ToDouble(result[1].value) / 10.0;
                        var ssup5 = Convert.ToDouble(result[2].value) / 10.0;
                        // Stored in the reverse of the read order: the scaled third value first,
                        // then the scaled second value.
                        diagInfo.DiagnosticResult = new object[] { ssup5, ssup1 };
                    }
                }
            }

            return diagInfo;
        }


        /// <summary>
        /// Performs one parameter write and returns a new DiagnosticsInfo. State is Ok only when
        /// the reply is [bool, eReadWriteParam[]] with the bool true; a missing brick, a timeout or
        /// any swallowed exception gives Nok.
        /// </summary>
        private DiagnosticsInfo WriteDiagnosticCommand(DriveTransportTypes.eType type, ushort adress, ushort value)
        {
            var diagInfo = new DiagnosticsInfo();
            bool processStatus = false;

            try
            {

                // Add would throw for a duplicate address. The Clear in finally keeps the map
                // empty between sequential calls, and any exception becomes Nok.
                _writeParams.Add(adress, new DriveTransportTypes.WriteParamArgs { type = type, value = value });

                if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    object[] results = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                        "WriteParamsNonCons", new object[] { _writeParams });

                    if (results != null && results.Length == 2 && results[0] is bool && results[1] is DriveTransportTypes.eReadWriteParam[])
                    {
                        processStatus = (bool)results[0];
                    }

                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs on every path, so the next write starts from an empty map and State is
                // always set.
                _writeParams.Clear();
                diagInfo.State = processStatus
                    ? DiagnosticsInfo.DiagnosticTestState.Ok
                    : DiagnosticsInfo.DiagnosticTestState.Nok;
            }
            return diagInfo;
        }

        /// <summary>
        /// Polls DiasParmAdd every 100 ms until it reads 2 and returns true. It returns false when
        /// a read reports failure or when the 10000 ms budget runs out.
        /// </summary>
        private bool CheckDiagnosticsCompletion()
        {
            bool completed = false;
            int elaspedTime = WaitTimeForDiagnosticCompletion; // 10 sec wait time
            int waitTime = Environment.TickCount;
            do
            {
                if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
                {
                   object[] results = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                        "ReadParamsNonCons", new object[] { DiasParmAdd});

                    if (results != null && results.Length == 2 && results[0] is bool)
                    {
                        if (((bool)results[0]) == false)
                        {
                            // A failed read stops polling immediately with false.
                            break;
                        }

                        DriveTransportTypes.ReadParamResult[] result = results[1] as DriveTransportTypes.ReadParamResult[];
                        if (result != null)
                        {
                            if (result[0].value == 2)
                            {
                                completed = true;
                            }
                        }
                    }
                }

                // Remaining budget, not elapsed time. For example, 10000 - 10120 = -120 ends the
                // loop.
                elaspedTime = WaitTimeForDiagnosticCompletion - (Environment.TickCount - waitTime);
                // The pause also runs on the final pass, so the wait can overrun the budget by
                // about one interval.
                if (!completed) Thread.Sleep(WaitTimeBetweenDiagnosticCompletionChecks);
            } while (elaspedTime >= 0 && !completed);

            return completed;
        }

        #endregion
    }

}
