/*
 * Runs a supply diagnostic on the drive through its protocol manager and reports the outcome to
 * the HMI. A PerformAction request drives the sequence in ExecuteAction. First a mode parameter is
 * written and the test is started. A status parameter is then polled until it reports completion
 * or the wait expires, after which result parameters are read, decoded bit by bit and divided by
 * ten, and finally the mode parameter is written back. Separately, "GetTestStatus" and the
 * synchronized-attribute handler tell the HMI whether the drive is online, judged by that
 * attribute reading "YES". All writes pass through one shared dictionary that
 * WriteDiagnosticCommand fills and clears on each call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CommonDtmShared;
using RENLAVO.SysDev.Architecture;
using DiagnosticCommon;
using CalveRen;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;
using DriveTransportServices.DriveTransportTypes;

namespace EvlaFen.Services.DriveAutoTest
{
    /// <summary>
    /// The control business presenter.
    /// </summary>
    // ReSharper disable once RedundantExtendsListEntry
    public partial class DriveAutoTestBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Detaches the synchronized-attribute handler so a released presenter no longer raises
        /// "SetTestStatus" events.
        /// </summary>
        public override bool ReleasePresenter()
        {
            if (_synchronizedAttribute != null)
            {
                _synchronizedAttribute.ValueChanged -= SynchronizedAttributeValueChanged;
            }

            return base.ReleasePresenter();
        }

        /// <summary>
        /// Handles the SynchAttribute ValueChanged event
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="attribute">the enum attribute</param>
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            // A null attribute reports the drive as disconnected; otherwise connected means its
            // string is exactly "YES".
            bool isDriveConnected = false;
            if (attribute != null)
            {
                isDriveConnected = (attribute.AsString() == SynchronizedAttributeEnumYes);
            }

            var eventInfo = new EventInfo(panelId) { InfoId = "SetTestStatus", Value = isDriveConnected };
            NotifyHMIEventOccured(eventInfo);
        }

        /// <summary>
        /// Informs if business is online with the drive
        /// </summary>
        /// <returns></returns>
        private bool IsOnline()
        {
            // Same test as the event handler, applied to the stored attribute; the result is false
            // when that attribute was never resolved.
            bool isOnline = false;
            if (_synchronizedAttribute != null)
            {
                isOnline = (_synchronizedAttribute.AsString() == SynchronizedAttributeEnumYes);
            }

            return isOnline;
        }

        /// <summary>
        /// Treat HMI Request
        /// </summary>
        /// <param name="request">The request message</param>
        /// <returns>A response message</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // GetInfo ids other than "IsPS3FDT" are answered here, and "IsPS3FDT" by the base
            // class. PerformAction requests run ExecuteAction, and any other request type returns
            // null.
            UiResponseMessage response = null;

            var getInfoRequest = request as GetInfoRqst;
            if (getInfoRequest != null)
            {
                if (getInfoRequest.InfoId != "IsPS3FDT")
                {
                    response = GetInfoIdValue(getInfoRequest.InfoId);
                }
                else if (getInfoRequest.InfoId == "IsPS3FDT")
                {
                    response = base.GetInfoIdValue(getInfoRequest.InfoId);
                }
            }

            PerformActionRqst performActionRqst = request as PerformActionRqst;
            if (performActionRqst != null)
            {
                response = ExecuteAction(performActionRqst.ActionId, performActionRqst.Arguments);
            }

            return response;
        }

        /// <summary>
        /// Get values from parameters manager models and gives them to hmi
        /// </summary>
        /// <param name="infoId"> Id of specific case to set new value to HMI</param>
        /// <returns></returns>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            // Only "GetTestStatus" gets a value, the online flag. Other non-empty ids get a
            // response with Value unset, and empty ids get null.
            if (string.IsNullOrEmpty(infoId))
            {
                return null;
            }

            var getInfoResponse = new GetInfoRsp(panelId) { InfoId = infoId };

            if (infoId == "GetTestStatus")
            {
                getInfoResponse.Value = IsOnline();
            }

            return getInfoResponse;
        }

        /// <summary>
        /// Execute action
        /// </summary>
        /// <param name="actionId">HMI action ID</param>
        /// <param name="arguments">arguments to execute the action</param>
        /// <returns>A response for the HMI</returns>
        private PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            // Success is always true; the real outcome travels in Result, through its State and
            // status fields.
            PerformActionRspExt response = new PerformActionRspExt(panelId) { Success = true };

            UInt16 valueSUPD = 1;
            // "SupplyControl" selects command value 1 and the ReadDiagnosticResult decoding. Any
            // other action id selects 4 and ReadDiagnosticResultSupplyPower.
            bool isSwitchOff = actionId.Equals("SupplyControl");

            if (!isSwitchOff)
            {
                valueSUPD = 4;
            }

            // The mode parameter is set to TpValue first; the test is started only when that write
            // comes back Launched.
            DiagnosticsInfo diagInfo = WriteDiagnosticCommand(eType.WRITE_PARAM,
                                                              ModeParmAdd,
                                                              TpValue);

            if (diagInfo.State == DiagnosticTestInfo.DiagnosticTestState.Launched)
            {
                // diagInfo is replaced by the result of the start command, so its State reflects
                // that write. A poll that does not complete then downgrades it to Aborted.
                diagInfo = WriteDiagnosticCommand(eType.EXEC_ACTION, DiacParmAdd, valueSUPD);

                if (!CheckDiagnosticsCompletion())
                {
                    diagInfo.State = DiagnosticTestInfo.DiagnosticTestState.Aborted;
                }
            }

            // Results are read whatever the State is; each read method fills fields only when the
            // protocol answers as expected.
            diagInfo = isSwitchOff? ReadDiagnosticResult(diagInfo):ReadDiagnosticResultSupplyPower(diagInfo);

            // The mode parameter is set back to OkValue on every path, aborted runs included, and
            // the state returned by this write is ignored.
            WriteDiagnosticCommand(eType.WRITE_PARAM, ModeParmAdd, OkValue);

            response.Result = diagInfo;

            return response;
        }

        private DiagnosticsInfo ReadDiagnosticResultSupplyPower(DiagnosticsInfo diagInfo)
        {
            // Reads three parameters in one call. Results are used only when the service answers
            // with true plus a result array of at least three entries; otherwise diagInfo is
            // returned unchanged.
            var protocol = _deviceBrick?.ProtocolsManager;
            if (protocol != null && !protocol.IsInTimeout())
            {
                // Read values
                var resultCommand = protocol.ExecuteCommunicationService("ReadParamsNonCons",
                    new object[] { SupdParmAdd, Sup1ParamAdd, Sup5ParamAdd });

                if (resultCommand != null && resultCommand.Length == 2 && resultCommand[0] is bool && (bool)resultCommand[0])
                {
                    ReadParamResult[] results = (ReadParamResult[])resultCommand[1];

                    if (results != null && results.Length > 2)
                    {
                        var value = results[0].value; //SUPD

                        // Bit 0 clear means Success and set means Failed; for example, a raw 4
                        // gives Success and a raw 5 gives Failed. The SUP1 check below uses the
                        // same rule.
                        if ((value & 1) != 1)
                        {
                            diagInfo.Status24VPower = DiagnosticTestInfo.TestStatus.Success;
                        }
                        else
                        {
                            diagInfo.Status24VPower = DiagnosticTestInfo.TestStatus.Failed;
                        }

                        var sup1 = results[1].value; //SUP1
                        
                        if ((sup1 & 1) != 1)
                        {
                            diagInfo.Status24VCustPower = DiagnosticTestInfo.TestStatus.Success;
                        }
                        else
                        {
                            diagInfo.Status24VCustPower = DiagnosticTestInfo.TestStatus.Failed;
                        }

                        // Raw values are in tenths, so a raw 245 becomes 24.5. The array puts the
                        // third read value before the second.
                        var val1 = Convert.ToDouble(results[1].value) / 10;
                        var val2 = Convert.ToDouble(results[2].value) / 10;

                        diagInfo.DiagnosticResult = new object[] { val2, val1 };
                    }
                }
            }

            return diagInfo;
        }

        /// <summary>
        /// Read diagnostic result
        /// </summary>
        private DiagnosticsInfo ReadDiagnosticResult(DiagnosticsInfo diagInfo)
        {
            // Same read pattern with four parameters; at least four results are needed before
            // anything is decoded.
            var protocol = _deviceBrick?.ProtocolsManager;
            if (protocol != null && !protocol.IsInTimeout())
            {
                // Read values
                var resultCommand = protocol.ExecuteCommunicationService("ReadParamsNonCons",
                    new object[] {SucdParmAdd, SUP2ParamAdd, SUP3ParamAdd, SUP4ParamAdd});

                if (resultCommand != null && resultCommand.Length == 2 && resultCommand[0] is bool && (bool) resultCommand[0])
                {
                    ReadParamResult[] results = (ReadParamResult[]) resultCommand[1];

                    if (results != null && results.Length > 3)
                    {
                        var value = results[0].value; //SUCD

                        // Tenths again, turned to text with the current culture, so a raw 245 may
                        // read "24.5" or "24,5".
                        diagInfo.Value24V = (Convert.ToDouble(results[1].value) / 10).ToString();
                        diagInfo.Value13V = (Convert.ToDouble(results[2].value) / 10).ToString();
                        diagInfo.Value5V = (Convert.ToDouble(results[3].value) / 10).ToString();
                        // Bits 1, 2 and 3 of the first result set Status24V, Status13V and
                        // Status5V to Failed when set. For example, a raw 6 (binary 110) fails the
                        // first two and gives Status5V Success.
                        if ((value & (1 << 1)) != (1 << 1))
                        {
                            diagInfo.Status24V = DiagnosticTestInfo.TestStatus.Success;
                        }
                        else
                        {
                            diagInfo.Status24V = DiagnosticTestInfo.TestStatus.Failed;
                        }
                        if ((value & (1 << 2)) != (1 << 2))
                        {
                            diagInfo.Status13V = DiagnosticTestInfo.TestStatus.Success;
                        }
                        else
                        {
                            diagInfo.Status13V = DiagnosticTestInfo.TestStatus.Failed;
                        }
                        if ((value & (1 << 3)) != (1 << 3))
                        {
                            diagInfo.Status5V = DiagnosticTestInfo.TestStatus.Success;
                        }
                        else
                        {
                            diagInfo.Status5V = DiagnosticTestInfo.TestStatus.Failed;
                        }
                    }
                }
            }

            return diagInfo;
        }

        /// <summary>
        /// Write diagnostic command
        /// </summary>
        /// <param name="type">action type</param>
        /// <param name="adress">Adress to write</param>
        /// <param name="value">Value to write</param>
        private DiagnosticsInfo WriteDiagnosticCommand(eType type, UInt16 adress, UInt16 value)
        {
            // Sends a single address/value pair through the shared _writeParams dictionary. State
            // is Launched only when the service answers with a bool true and an eReadWriteParam[]
            // array. A missing protocol, a timeout, any other answer or any exception gives
            // Aborted.
            DiagnosticsInfo diagInfo = new DiagnosticsInfo();
            bool success = false;
            try
            {
                _writeParams.Add(adress, new WriteParamArgs { type = type, value = value });
                var protocol = _deviceBrick?.ProtocolsManager;
                if (protocol != null && !protocol.IsInTimeout())
                {
                    var resultCommand =
                        protocol.ExecuteCommunicationService("WriteParamsNonCons",
                            new object[] { _writeParams });

                    if (resultCommand != null && resultCommand.Length == 2 && resultCommand[0] is bool && resultCommand[1] is eReadWriteParam[])
                    {
                        success = (bool)resultCommand[0];
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Clearing in finally stops the next call from resending this entry and from
                // failing Add on the same address.
                _writeParams.Clear();
                diagInfo.State = success ? DiagnosticTestInfo.DiagnosticTestState.Launched : DiagnosticTestInfo.DiagnosticTestState.Aborted;
            }

            return diagInfo;
        }

        /// <summary>
        /// Check if diagnostics has completed
        /// </summary>
        private bool CheckDiagnosticsCompletion()
        {
            // Returns true once the status parameter reads 2. It returns false when the read
            // service reports failure, which ends the loop at once, or when the time budget runs
            // out.
            bool isComplete = false;

            int remainingTime = WaitTimeForDiagnosticCompletion;
            // TickCount wraps, but the unchecked int subtraction still gives the elapsed
            // milliseconds for intervals shorter than about 24.8 days.
            int elapsedTimeMs = Environment.TickCount;

            // The do-while makes at least one read. With a 10000 ms budget and 100 ms pauses, this
            // allows roughly 100 checks, fewer when reads take time, and polling stops once more
            // than 10000 ms have elapsed.
            do
            {
                var protocol = _deviceBrick?.ProtocolsManager;
                if (protocol != null && !protocol.IsInTimeout())
                {
                    // Read values
                    var resultCommand = protocol.ExecuteCommunicationService("ReadParamsNonCons",
                        new object[] { DiasParmAdd });

                    if (resultCommand != null && resultCommand.Length == 2 && resultCommand[0] is bool)
                    {
                        if (!(bool)resultCommand[0])
                        {
                            break;
                        }

                        ReadParamResult[] results = (ReadParamResult[])resultCommand[1];

                        if (results != null)
                        {
                            if (results[0].value == 2)
                            {
                                isComplete = true;
                            }

                            if (!isComplete)
                            {
                                // Wait before the next check
                                Thread.Sleep(WaitTimeBetweenDiagnosticCompletionChecks);
                            }
                        }
                    }
                }

                // Substract elapsed time
                remainingTime = WaitTimeForDiagnosticCompletion - (Environment.TickCount - elapsedTimeMs);
            }
            while (remainingTime >= 0 && !isComplete);

            return isComplete;
        }

        #region Private members

        /// <summary>
        /// Scratch map from address to write arguments, filled and emptied inside each
        /// WriteDiagnosticCommand call.
        /// </summary>
        private readonly Dictionary<UInt16, WriteParamArgs> _writeParams = new Dictionary<UInt16, WriteParamArgs>();
        /// <summary>
        /// Every protocol access goes through its ProtocolsManager; while this is null, reads are
        /// skipped and writes report Aborted.
        /// </summary>
        private IDeviceBrick _deviceBrick;

        /// <summary>
        /// Parameter addresses and command values for the diagnostic sequence; they are sent to the
        /// drive unchanged.
        /// </summary>
        private const UInt16 DiacParmAdd = 13702;
        private const UInt16 DiasParmAdd = 13728;
        private const UInt16 SucdParmAdd = 13724;
        private const UInt16 ModeParmAdd = 1500;
        private const UInt16 OkValue = 20299;
        private const UInt16 TpValue = 21584;
        private const UInt16 Sup1ParamAdd = 13742;
        private const UInt16 Sup5ParamAdd = 13746;
        private const UInt16 SUP2ParamAdd = 13743;
        private const UInt16 SUP3ParamAdd = 13744;
        private const UInt16 SUP4ParamAdd = 13745;
        private const UInt16 SupdParmAdd = 13725;
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        /// <summary>
        /// Total polling budget of CheckDiagnosticsCompletion, in milliseconds.
        /// </summary>
        private const int WaitTimeForDiagnosticCompletion = 10000;
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SynchronizedAttributeEnumYes = "YES";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private IAttribute _synchronizedAttribute;
        /// <summary>
        /// Pause between two status reads while polling, in milliseconds.
        /// </summary>
        private const int WaitTimeBetweenDiagnosticCompletionChecks = 100;

        #endregion
    }
}
