/*
 * Runs IGBT self-tests on the drive for a UI panel and reports whether the drive is synchronized.
 * Info requests answer the online state from the Synchronized attribute, and action requests reach
 * ExecuteAction, which knows two sequences. LaunchTestAction writes a per-transistor value to the
 * PWMI parameter between entering and leaving the test mode. LaunchAutoTestIGBTWithMotor starts
 * the motor IGBT diagnostic, polls its status for up to 10 s and reads the raw Pwi1 result. Every
 * drive access goes through _deviceBrick and is skipped when it is missing or in timeout;
 * InitializePresenter must run before any request.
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
using ArchitectureLayer.Architecture;

namespace EvlaFen.Services.DriveAutoTest
{
    /// <summary>
    /// Requests are served synchronously, so the automatic motor test blocks its caller for up to
    /// the 10 s polling window.
    /// </summary>
    public class DATIgbtWithMotorPresenter : SketchViewBaseBusinessPresenter
    {
        #region CONSTANTS

        /// <summary>
        /// Diagnostic parameter command address on the drive
        /// </summary>
        const ushort DiacParmAdd = 13702;

        /// <summary>
        /// Diagnostic status parameter address on the drive
        /// </summary>
        const ushort DiasParmAdd = 13728;

        /// <summary>
        /// Igbts and vatteryCharger diagnostic parameter command address on the drive
        /// </summary>
        const ushort Pwi1ParmAdd = 13727;


        /// <summary>
        /// Mode parameter on the drive
        /// </summary>
        const ushort ModeParmAdd = 1500;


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
        /// Used for diagnostic of the IGBTs T1 to T6
        /// </summary>
        const ushort PwmiParmAdd = 1521;

        /// <summary>
        /// Maximum number of msec to wait for diagnostic completion
        /// </summary>
        const int WaitTimeForDiagnosticCompletion = 10000;

        /// <summary>
        /// UIHub path for Synchronized attribute.
        /// </summary>
        const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// UIHub Synchronized attribute string value.
        /// </summary>
        const string SynchronizedAttributeEnumYes = "YES";

        /// <summary>
        /// Element id for environment module.
        /// </summary>
        const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        #endregion

        /// <summary>
        /// Single-entry scratch map for the write service. It is emptied after every write, so Add
        /// never meets a duplicate address.
        /// </summary>
        private readonly Dictionary<ushort, WriteParamArgs> _writeParams = new Dictionary<ushort, WriteParamArgs>();
        /// <summary>
        /// Synchronized attribute that drives the panel's online flag; null before
        /// InitializePresenter.
        /// </summary>
        private IAttribute _synchronizedAttribute;
        private const int WaitTimeBetweenDiagnosticCompletionChecks = 100;
        /// <summary>
        /// Drive access for all reads and writes. While it is null, reads change nothing and writes
        /// report Error.
        /// </summary>
        private IDeviceBrick _deviceBrick;

        public override bool ReleasePresenter()
        {
            // Unsubscribe from value changed events.
            if (_synchronizedAttribute != null)
            {
                // Removes the handler that InitializePresenter added as a method group; delegate
                // equality lets this new instance match it.
                _synchronizedAttribute.ValueChanged -= new IAttributeValueChangedHandler(SynchronizedAttributeValueChanged);
            }


            return base.ReleasePresenter();
        }
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool isOnlineValue = false;

            if (attribute != null)
            {
                // Online means the attribute text is exactly YES. The SetTestStatus event pushes
                // that flag to the panel on every change.
                isOnlineValue = (attribute.AsString() == SynchronizedAttributeEnumYes);
            }

            EventInfo changeEvent = new EventInfo(panelId) { InfoId = "SetTestStatus", Value = isOnlineValue };
            base.NotifyHMIEventOccured(new UiEventMessage[] { changeEvent });
        }

        public override bool InitializePresenter(string id)
        {
            // The element id is the domain id, a '#' separator and DeviceBrickPath. The as cast
            // yields null for any other element type.
            _deviceBrick = kernel.ElementsProvider.GetElement(kernel.DomainId + "#" + DeviceBrickPath) as RENLAVO.SysDev.Architecture.IDeviceBrick;
            _synchronizedAttribute = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId).GetAttribute(SynchronizedPath);
            _synchronizedAttribute.ValueChanged += SynchronizedAttributeValueChanged;
            return base.InitializePresenter(id);
        }

        /// <summary>
        /// Same YES test as the change handler, read on demand. It returns false when the attribute
        /// was never found.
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
                    // IsPS3FDT is answered by the base class and any other non-null id by this
                    // class. A null id leaves the response null.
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
            // Every PerformActionRqst goes to ExecuteAction, which checks the action id itself.
            // Requests of other types get null.
            if (paRqst != null)
            {
                response = ExecuteAction(paRqst.ActionId, paRqst.Arguments);
            }

            return response;
        }

        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            // A null or empty id gets no response.
            if (string.IsNullOrEmpty(infoId))
            {
                return null;
            }

            // Building the message sent by UIComm

            GetInfoRsp responseMessage = new GetInfoRsp(panelId)
            {
                InfoId = infoId
            };


            // Only GetTestStatus gets a value; other ids come back with just their InfoId.
            if (infoId == "GetTestStatus")
            {
                responseMessage.Value = IsOnline();
            }

            return responseMessage;
        }

        /// <summary>
        /// Success is always true. An unknown action id returns a response with no Result, and the
        /// test outcome is carried only in Result.
        /// </summary>
        private PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            IgbtTestsInfo igbtTestArgument;
            PerformActionRspExt response = new PerformActionRspExt(panelId)
            {
                Success = true
            };

            // The argument must be an IgbtTestsInfo; for any other type this branch is skipped
            // without error.
            if (actionId == "LaunchTestAction" && (igbtTestArgument= arguments as IgbtTestsInfo)!=null)
            {
               
                // The PWMI value is computed before the drive is touched. When the mode write
                // fails, the PWMI write is skipped and res keeps that Error.
                ushort valueToWrite = GetPWMIValue(igbtTestArgument.IgbtToTest,igbtTestArgument.SrtStop);
                var res = WriteDiagnosticCommand(eType.PRM_UINT16, ModeParmAdd, TpValue);
                if (res.State == DiagnosticTestInfo.DiagnosticTestState.Ok)
                {
                    res = WriteDiagnosticCommand(eType.PRM_UINT16, PwmiParmAdd, valueToWrite);
                   
                }

                //ends diagnostics exection
                WriteDiagnosticCommand(eType.PRM_UINT16, ModeParmAdd, OkValue);
                // res reports the PWMI write, or the failed mode write. The closing mode write
                // before it always runs, and its state is dropped.
                response.Result = res;
            }

            // The two action ids are checked independently, but they are distinct strings, so at
            // most one sequence runs per request.
            if (actionId == "LaunchAutoTestIGBTWithMotor")
            {

                //first step, write PDOs in TP
                var res = WriteDiagnosticCommand(eType.PRM_UINT16, ModeParmAdd, TpValue);
                if (res.State == DiagnosticTestInfo.DiagnosticTestState.Ok)
                {
                    // The state of the diagnostic command write stays in res. It is replaced by
                    // Error only when polling does not see completion within 10 s.
                    res = WriteDiagnosticCommand(eType.PRM_INT16, DiacParmAdd, (ushort)ENUM_PARMS_DUACDIAC_VALUE.DIAG_ACT_MOTOR_VFD_IGBT);
                 
                    //check diagnostics completion
                    if (!CheckDiagnosticsCompletion())
                        res.State = DiagnosticTestInfo.DiagnosticTestState.Error;
                }

                //Reads diagnostic result
                res = ReadDiagnosticResult(res);

                //ends diagnostics exection
                WriteDiagnosticCommand(eType.PRM_UINT16, ModeParmAdd, OkValue);
                // The result read runs even when the mode write failed, and the closing mode write
                // always follows it.
                response.Result = res;
            }
            return response;
        }

        /// <summary>
        /// Maps a transistor name T1 to T6 to its enable value when srtStop is true; a false
        /// srtStop or any other name gives 0. For example, ("T4", true) returns the AUTOTEST_T4
        /// value, while ("T4", false) and ("T7", true) both return 0, which ExecuteAction still
        /// writes to the PWMI parameter.
        /// </summary>
        private ushort GetPWMIValue(string igbtToTest, bool srtStop)
        {
            ushort valueToWrite = 0;
            if (!srtStop) return valueToWrite;
            switch (igbtToTest)
            {
                case "T1":
                    valueToWrite = (ushort)ENUM_T1_ENABLE_VALUE.AUTOTEST_T1_NOON_NOOFF_NONPWM; break;
                case "T2":
                    valueToWrite = (ushort)ENUM_T2_ENABLE_VALUE.AUTOTEST_T2_NOON_NOOFF_NONPWM; break;
                case "T3":
                    valueToWrite = (ushort)ENUM_T3_ENABLE_VALUE.AUTOTEST_T3_NOON_NOOFF_NONPWM; break;
                case "T4":
                    valueToWrite = (ushort)ENUM_T4_ENABLE_VALUE.AUTOTEST_T4_NOON_NOOFF_NONPWM; break;
                case "T5":
                    valueToWrite = (ushort)ENUM_T5_ENABLE_VALUE.AUTOTEST_T5_NOON_NOOFF_NONPWM; break;
                case "T6":
                    valueToWrite = (ushort)ENUM_T6_ENABLE_VALUE.AUTOTEST_T6_NOON_NOOFF_NONPWM; break;
            }
            return valueToWrite;
        }
        /// <summary>
        /// Reads the Pwi1ParmAdd parameter and stores its raw value in DiagnosticResult without
        /// decoding it into pass or fail fields. State is not changed here. The array has one slot,
        /// matching the single address requested. On timeout or a failed read, diagInfo is returned
        /// unchanged.
        /// </summary>
        private DiagnosticsInfo ReadDiagnosticResult(DiagnosticsInfo diagInfo)
        {
            if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
            {

                object[] result = null;
                result = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", new object[] { Pwi1ParmAdd });

                if (result != null && result.Length == 2
                 && result[0] is bool && (bool)result[0])
                {
                    ReadParamResult[] readResults = (ReadParamResult[])result[1];
                    if (readResults != null)
                    {
                        object[] vals = new object[1];
                        for (int i = 0; i < readResults.Length; i++)
                        {

                            vals[i] = readResults[i].value;

                        }


                        diagInfo.DiagnosticResult = vals;

                    }
                }
            }

            return diagInfo;
        }

        /// <summary>
        /// Writes one parameter and returns a fresh DiagnosticsInfo. State is Ok only when the
        /// service answers with a true flag and an eReadWriteParam array; every other outcome,
        /// exceptions included, leaves it Error.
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
                // Clearing here keeps the map empty for the next call, even after an exception.
                _writeParams.Clear();
                res.State = ok ? DiagnosticTestInfo.DiagnosticTestState.Ok : DiagnosticTestInfo.DiagnosticTestState.Error;

            }
            return res;

        }

        /// <summary>
        /// check that the diagnotics have reached completion
        /// </summary>
        /// <returns>comppletion reached or not</returns>
        private bool CheckDiagnosticsCompletion()
        {
            // Polls the status parameter every 100 ms for up to 10000 ms and returns true once it
            // reads DIAG_REQ_DONE.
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
                        // A false success flag stops polling immediately with false. A missing
                        // brick or a protocol timeout just waits for the next pass.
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

                // The TickCount difference stays correct across counter wrap.
                remainingWaitTime = WaitTimeForDiagnosticCompletion - (Environment.TickCount - startTimeMs);

                // Sleeping only while not done lets a completed status return without delay. For
                // example, if done is seen on the third poll, the method returns after about 200
                // ms of sleep.
                if (!completionStatus)
                {
                    Thread.Sleep(WaitTimeBetweenDiagnosticCompletionChecks);
                }
            }
            while (remainingWaitTime >= 0 && !completionStatus);

            return completionStatus;
        }

    }
}
