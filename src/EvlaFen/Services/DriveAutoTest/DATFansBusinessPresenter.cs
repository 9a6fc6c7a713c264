/*
 * Runs the drive's fan self-test for a UI panel and reports whether the drive is synchronized. UI
 * requests arrive in TreatCurrentRequest: info requests answer the online state from the
 * Synchronized attribute, and any action request runs ExecuteAction. That sequence writes the mode
 * parameter to enter the test mode and then writes the fans action to the diagnostic command
 * parameter. It waits a fixed time, reads fan speed values, polls the diagnostic status until
 * done, decodes the fan result bits and finally writes the mode parameter again. Every drive read
 * and write goes through _deviceBrick's protocol manager and is skipped when that brick is missing
 * or its protocol is in timeout; InitializePresenter must run first, since it sets both
 * _deviceBrick and _synchronizedAttribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveRen;
using GUIDeviceLibrary.SketchView;
using UIMessagesLibrary.UISpecificMessages;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Model;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using DriveTransportServices.DriveTransportTypes;
using System.Threading;

namespace EvlaFen.Services.DriveAutoTest
{
    /// <summary>
    /// Requests are handled synchronously. When the mode write succeeds, a test blocks the calling
    /// thread for the fixed fan-speed wait of about 10 s plus up to 30 s of status polling.
    /// </summary>
    public class DATFansBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        #region CONSTANTS

        /// <summary>
        /// Fans diagnostic parameter command address on the drive
        /// </summary>
        const ushort DiacParmAdd = 13702;

        /// <summary>
        /// Fans diagnostic status parameter command address on the drive
        /// </summary>
        const ushort DiasParmAdd = 13728;

        /// <summary>
        /// Cooling fan speed indication. (%)
        /// </summary>
        const ushort FspdParmAdd = 3263;

        /// <summary>
        /// Cooling fan speed command. (%)
        /// </summary>
        const ushort FcptParmAdd = 3262;

        /// <summary>
        /// Cooling fan speed stop command. (%)
        /// </summary>
        const ushort FpbtParmAdd = 3264;

        /// <summary>
        /// Mode parameter on the drive
        /// </summary>
        const ushort ModeParmAdd = 1500;

        /// <summary>
        /// Fan diagnostic result
        /// </summary>
        const ushort DfanParmAdd = 13726;

        /// <summary>
        /// Diagnostics have been excuted successfully
        /// </summary>
        const ushort OkValue = 20299;

        /// <summary>
        /// Drive device element path in the hub
        /// </summary>
        const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";

        /// <summary>
        /// Tp value, Test Passed, used for test result
        /// </summary>
        const ushort TpValue = 21584;

        /// <summary>
        /// Maximum number of msec to wait for diagnostic completion
        /// </summary>
        const int WaitTimeForDiagnosticCompletion = 30000;

        /// <summary>
        /// UIHub path for Synchronized attribute.
        /// </summary>
        const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// UIHub Synchronized attribute string value.
        /// </summary>
        const string SynchronizedAttributeEnumYes = "YES";

        /// <summary>
        /// Element id for system module.
        /// </summary>
        const string SystemBrickPath = "FORTIS#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        /// <summary>
        /// Element id for environment module.
        /// </summary>
        const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        #endregion

        /// <summary>
        /// Scratch map from address to write arguments, handed to the write service.
        /// WriteDiagnosticCommand fills it with one entry and clears it in its finally block, so it
        /// is empty between calls and Add never meets a duplicate key.
        /// </summary>
        private readonly Dictionary<ushort, WriteParamArgs> _writeParams = new Dictionary<ushort, WriteParamArgs>();
        /// <summary>
        /// Synchronized attribute of the environment model. IsOnline reads it, and its change event
        /// tells the panel when the online state flips.
        /// </summary>
        private IAttribute _synchronizedAttribute;
        /// <summary>
        /// Sleep between passes, used both by the fixed fan-speed wait and by the status polling.
        /// </summary>
        private const int WaitTimeBetweenDiagnosticCompletionChecks = 100;
        /// <summary>
        /// Fixed time in ms given to the drive before fan speeds are read; nothing is read from the
        /// drive during this wait.
        /// </summary>
        private const int WaitTimeForDiagnosticFanSpeedCheck = 10000;
        /// <summary>
        /// Drive access for every read and write. While it is null, reads leave the result
        /// unchanged and writes report Error.
        /// </summary>
        private IDeviceBrick _deviceBrick;
        private ISystemDevice systemDevice;
        private IParameter driveIdentParamCurrent;
        private int firmwareVgpValue;
        private string currentFirmwareVersion = string.Empty;

        private void driveFirmWareAtb_ValueChanged(object sender, IAttribute attribute)
        {
            if (attribute != null)
            {
                currentFirmwareVersion = attribute.AsString();
            }
        }

        public override bool InitializePresenter(string id)
        {
            // The brick is looked up at SystemBrickPath and cast with as, so an element of another
            // type leaves _deviceBrick null instead of throwing.
            _deviceBrick = kernel.ElementsProvider.GetElement(SystemBrickPath) as IDeviceBrick;
            _synchronizedAttribute = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId).GetAttribute(SynchronizedPath);
            // This subscription pairs with the removal in ReleasePresenter; each change of the
            // attribute then raises an HMI event.
            _synchronizedAttribute.ValueChanged += new IAttributeValueChangedHandler(SynchronizedAttributeValueChanged);
            return base.InitializePresenter(id);
        }

        public override bool ReleasePresenter()
        {
            // Unsubscribe from value changed events.
            if (_synchronizedAttribute != null)
            {
                // A new delegate for the same instance method compares equal to the subscribed
                // one, so this removes the handler added in InitializePresenter.
                _synchronizedAttribute.ValueChanged -= new IAttributeValueChangedHandler(SynchronizedAttributeValueChanged);
            }


            return base.ReleasePresenter();
        }

        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool isOnlineValue = false;

            if (attribute != null)
            {
                // The panel counts as online only when the attribute text is exactly YES; a null
                // attribute reports offline. The SetTestStatus event pushes this flag to the
                // panel, which is the same flag GetTestStatus returns on request.
                isOnlineValue = (attribute.AsString() == SynchronizedAttributeEnumYes);
            }

            EventInfo changeEvent = new EventInfo(panelId) { InfoId = "SetTestStatus", Value = isOnlineValue };
            base.NotifyHMIEventOccured(new UiEventMessage[] { changeEvent });
        }

        /// <summary>
        /// Reads the current state on demand with the same YES test as the change handler. It
        /// returns false before initialization or when the attribute is missing.
        /// </summary>
        private bool IsOnline()
        {
            bool isOnline = false;

            if (_synchronizedAttribute != null)
            {
                isOnline = _synchronizedAttribute.AsString() == SynchronizedAttributeEnumYes;
            }
            return isOnline;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            GetInfoRqst getInfoRequest = request as GetInfoRqst;

            if (request != null)
            {
                if (getInfoRequest != null)
                {
                    // A GetInfoRqst whose id is IsPS3FDT goes to the base class, and any other
                    // non-null id goes to this class's GetInfoIdValue. A null id leaves the
                    // response null.
                    if (getInfoRequest.InfoId != null && getInfoRequest.InfoId != "IsPS3FDT")
                    {
                        response = GetInfoIdValue(getInfoRequest.InfoId);
                    }
                    else if (getInfoRequest.InfoId != null && getInfoRequest.InfoId == "IsPS3FDT")
                    {
                        response = base.GetInfoIdValue(getInfoRequest.InfoId);
                    }

                }
            }

            PerformActionRqst paRqst = request as PerformActionRqst;
            // Any PerformActionRqst starts the fan test, whatever its action id. Requests of any
            // other type get a null response.
            if (paRqst != null)
            {
                response = ExecuteAction(paRqst.ActionId, paRqst.Arguments);
            }


            return response;
        }

        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            if (string.IsNullOrEmpty(infoId))
            {
                // A null or empty id gets no response at all.
                return null;
            }

            // Building the message sent by UIComm

            GetInfoRsp responseMessage = new GetInfoRsp(panelId)
            {
                InfoId = infoId
            };


            // Only GetTestStatus carries a value. Other ids are echoed back with their InfoId and
            // no value set.
            if (infoId == "GetTestStatus")
            {
                responseMessage.Value = IsOnline();
            }

            return responseMessage;
        }

        /// <summary>
        /// Success stays true even when the test fails. The outcome travels only in Result: its
        /// State and the decoded fan fields.
        /// </summary>
        private PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            PerformActionRspExt response = new PerformActionRspExt(panelId)
            {
                Success = true
            };

            DiagnosticsInfo res;
            //first step, write PDOs in TP
            res = WriteDiagnosticCommand(eType.PRM_UINT16, ModeParmAdd,TpValue);
            // The fan action starts only once the drive has accepted the mode write. Otherwise res
            // keeps the Error from that write and control goes straight to reading the result.
            if (res.State == DiagnosticTestInfo.DiagnosticTestState.Ok)
            {
                res = WriteDiagnosticCommand(eType.PRM_INT16, DiacParmAdd,(ushort) ENUM_PARMS_DUACDIAC_VALUE.DIAG_ACT_FANS);
                WaitForFanSpeedResult();
                // res now holds the state of the command write, but the fixed wait and the speed
                // read run whatever that state is. ReadFanSpeed adds its values to the same
                // object, and a failed completion poll then overrides State with Error.
                res = ReadFanSpeed(res);
                //check diagnostics completion
                if (!CheckDiagnosticsCompletion())
                    res.State = DiagnosticTestInfo.DiagnosticTestState.Error;

            }

            //Reads diagnostic result
            res = ReadDiagnosticResult(res);

            //ends diagnostics exection
            WriteDiagnosticCommand(eType.PRM_UINT16, ModeParmAdd, OkValue);
            // The closing mode write runs on every path, even after a failure. Its own state is
            // discarded and never reaches res.
            response.Result = res;

            return response;
        }

        /// <summary>
        /// Reads the FspdParmAdd and FpbtParmAdd parameters in one request. Their raw values are
        /// stored, in the order the addresses were requested, as a two-element array in
        /// DiagnosticResult. The reply is expected as [success flag, ReadParamResult[]]. On
        /// timeout, a false flag or a null array, diagInfo comes back unchanged.
        /// </summary>
        private DiagnosticsInfo ReadFanSpeed(DiagnosticsInfo diagInfo)
        {
            if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
            {

                object[] result = null;
                result = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", new object[]
                   {
                       FspdParmAdd,
                       FpbtParmAdd
                   });

                if (result != null && result.Length == 2
                 && result[0] is bool && (bool)result[0])
                {
                    ReadParamResult[] readResults = (ReadParamResult[])result[1];
                    if (readResults != null)
                    {
                        object[] vals = new object[2];
                        for (int i = 0; i < vals.Length; i++)
                        {

                            vals[0] = readResults[0].value;
                            vals[1] = readResults[1].value;

                        }

                        diagInfo.DiagnosticResult = vals;

                    }
                }
            }

            return diagInfo;
        }
        /// <summary>
        /// Reads the fan diagnostic result word and fills FanrunningTest, FanstoppedTest and
        /// FanTestResult from it. If the read fails or the drive is in timeout, none of these
        /// fields is touched and State stays as the caller set it.
        /// </summary>
        private DiagnosticsInfo ReadDiagnosticResult(DiagnosticsInfo diagInfo)
        {
            if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
            {

                object[] result = null;
                result = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", new object[] { DfanParmAdd });

                if (result != null && result.Length == 2
                 && result[0] is bool && (bool)result[0])
                {
                    ReadParamResult[] readResults = (ReadParamResult[])result[1];
                    if (readResults != null)
                    {
                        // The raw word is tested bit by bit below; all other bits are ignored.
                        uint vals = readResults[0].value;

                        //bit0 = 0x01 Test validé avec ventilateur en fonctionnement
                        diagInfo.FanrunningTest = (vals & 0x01) == 0x01 ? DiagnosticTestInfo.TestStatus.Pass : DiagnosticTestInfo.TestStatus.Fail;


                        // bit2 = 0x04 Test validé avec ventilateur arrêté
                        diagInfo.FanstoppedTest = (vals & 0x04) == 0x04 ? DiagnosticTestInfo.TestStatus.Pass : DiagnosticTestInfo.TestStatus.Fail;
                        // The overall result passes if either sub-test passed. For example, 0x04
                        // gives running Fail, stopped Pass and overall Pass, while 0x02 gives Fail
                        // for all three because only bits 0 and 2 are tested.
                        if (diagInfo.FanrunningTest == DiagnosticTestInfo.TestStatus.Pass)
                            diagInfo.FanTestResult = DiagnosticTestInfo.TestStatus.Pass;
                        else if (diagInfo.FanstoppedTest == DiagnosticTestInfo.TestStatus.Pass)
                            diagInfo.FanTestResult = DiagnosticTestInfo.TestStatus.Pass;
                        else
                            diagInfo.FanTestResult = DiagnosticTestInfo.TestStatus.Fail;
                    }
                }
            }

            return diagInfo;
        }

        /// <summary>
        /// Writes one parameter through WriteParamsNonCons and returns a fresh DiagnosticsInfo. Its
        /// State is Ok only when the service replies with a true flag and an eReadWriteParam array.
        /// A missing brick, a protocol timeout, any other reply shape or any exception all end as
        /// Error, because ok stays false.
        /// </summary>
        private DiagnosticsInfo WriteDiagnosticCommand(eType type, ushort adress, ushort value)
        {
            DiagnosticsInfo res = new DiagnosticsInfo();
            bool ok = false;
            try
            {
                _writeParams.Add(adress, new WriteParamArgs() { type = type, value = value });

                if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    object[] result = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", new object[]
                    {

                        _writeParams,
                    });

                    if (result != null && result.Length == 2
                     && result[0] is bool && result[1] is eReadWriteParam[])
                    {
                        ok = (bool)result[0];
                    }
                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                // Clearing here keeps the shared map empty for the next call, even when the write
                // threw.
                _writeParams.Clear();



                res.State = ok ? DiagnosticTestInfo.DiagnosticTestState.Ok : DiagnosticTestInfo.DiagnosticTestState.Error;

            }
            return res;

        }

       
        /// <summary>
        /// Blocks for a fixed time without reading anything from the drive. remainingWaitTime is
        /// taken before each 100 ms sleep, and the loop stops only after a pass where it was
        /// negative, so that pass still sleeps. If each pass takes exactly 100 ms, the check at
        /// 10000 ms gives 0 and continues, and the check at 10100 ms gives -100, so the method
        /// returns after about 10.2 s.
        /// </summary>
        private void WaitForFanSpeedResult()
        {

        
            int remainingWaitTime;
            int startTimeMs = Environment.TickCount;
            do
            {
                remainingWaitTime = WaitTimeForDiagnosticFanSpeedCheck - (Environment.TickCount - startTimeMs);
                Thread.Sleep(WaitTimeBetweenDiagnosticCompletionChecks);
            }
            while (remainingWaitTime >= 0);
        }
        /// <summary>
        /// check that the diagnotics have reached completion
        /// </summary>
        /// <returns>comppletion reached or not</returns>
        private bool CheckDiagnosticsCompletion()
        {
            // Polls the status parameter every 100 ms for up to WaitTimeForDiagnosticCompletion
            // ms. It returns true as soon as it reads DIAG_REQ_DONE.
            bool completionStatus = false;

            int remainingWaitTime = WaitTimeForDiagnosticCompletion;
            int startTimeMs = Environment.TickCount;
            do
            {
                if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
                {

                    object[] result = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", new object[] { DiasParmAdd });
                    if (result != null && result.Length == 2
                     && result[0] is bool)
                    {
                        // A false success flag from the service ends polling at once with false. A
                        // missing brick or a protocol timeout only skips this pass, and polling
                        // goes on until the deadline.
                        bool status = (bool)result[0];
                        if (!status)
                            break;
                        ReadParamResult[] readResults = (ReadParamResult[])result[1];
                        if (readResults != null)
                        {
                            // Read  diagnostic status value and see if it is OK.
                            if (readResults[0].value ==
                                 (uint)ENUM_INDUS_FAULTS_VALUE.DIAG_REQ_DONE)
                            {
                                completionStatus = true;
                            }
                        }
                    }
                }

                // Elapsed time is the difference of two TickCount values, which in unchecked int
                // arithmetic stays correct when the counter wraps. The loop ends once more than
                // 30000 ms have passed.
                remainingWaitTime = WaitTimeForDiagnosticCompletion - (Environment.TickCount - startTimeMs);

                if (!completionStatus)
                {
                    // There is no sleep after success, so a done status returns without delay.
                    Thread.Sleep(WaitTimeBetweenDiagnosticCompletionChecks);
                }
            }
            while (remainingWaitTime >= 0 && !completionStatus);

            return completionStatus;
        }


    }
}
