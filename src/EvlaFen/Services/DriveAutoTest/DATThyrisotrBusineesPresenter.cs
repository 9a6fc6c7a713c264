/*
 * Runs the drive's thyristor self-test for a sketch-view panel and reports an overall status plus
 * one status per thyristor. The panel's test control is enabled only when the system is online and
 * the drive size attributes pass IsValidSize. That combined flag is pushed on every
 * synchronized-attribute change and returned for GetTestStatus. A perform-action request switches
 * ModeParmAdd to TpValue, writes 7 to DiacParmAdd, polls DiasParmAdd for up to 20 s, reads the
 * result flags from PWR1ParmAdd, and finally restores ModeParmAdd to OkValue. All writes go
 * through WriteDiagnosticCommand and its shared _writeParams map.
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
using PSM = ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;

namespace EvlaFen.Services.DriveAutoTest
{
    public class DATThyrisotrBusineesPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Scratch map handed to WriteParamsNonCons. It carries one entry per write and is emptied
        /// in WriteDiagnosticCommand's finally block.
        /// </summary>
        Dictionary<ushort, DriveTransportTypes.WriteParamArgs> _writeParams = new Dictionary<ushort, DriveTransportTypes.WriteParamArgs>();

        /// <summary>
        /// DiacParmAdd receives the test command, DiasParmAdd is polled for completion, and
        /// PWR1ParmAdd holds the result flags decoded in ReadDiagnosticResult.
        /// </summary>
        private const ushort DiacParmAdd = 13702;
        private const ushort DiasParmAdd = 13728;
        private const ushort PWR1ParmAdd = 13729;
        private const ushort ModeParmAdd = 1500;
        private const ushort OkValue = 20299;
        private const ushort TpValue = 21584;
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        /// <summary>
        /// Polling budget in milliseconds. With 100 ms between checks, this is about 200 reads.
        /// </summary>
        private const int WaitTimeForDiagnosticCompletion = 20000;

        //OnLine-Offline
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SystemBrickPath = "FORTIS#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        /// <summary>
        /// Exact, case-sensitive match. Any other value of the synchronized attribute means
        /// offline.
        /// </summary>
        private const string SynchronizedAttributeEnumYes = "YES";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        IAttribute _synchronizedAttribute;

        private const int WaitTimeBetweenDiagnosticCompletionChecks = 100;

        /// <summary>
        /// Null when the element found is not an IDeviceBrick. Writes then report Nok, and reads
        /// leave their input unchanged.
        /// </summary>
        RENLAVO.SysDev.Architecture.IDeviceBrick _deviceBrick;
        ISystemDevice systemDevice;
        /// <summary>
        /// Read by IsValidSize. While it is null, IsValidSize returns false and the test control
        /// stays disabled even when online.
        /// </summary>
        PSM.IParameter driveIdentParam;
        #region Event Handler

        /// <summary>
        /// Handles an online/offline notification
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="attribute"></param>
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {

            // Ignores the attribute passed in and recomputes the combined flag, so a size check
            // failure keeps the control disabled even when the system comes online.
            EventInfo eventInfo = new EventInfo(this.panelId);
            eventInfo.InfoId = "SetTestStatus";
            eventInfo.Value = TestNowButtonStatus();
            NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });

        }



        #endregion

        #region Helper Methods

        /// <summary>
        /// The online check runs first, and IsValidSize is evaluated only when online because
        /// &amp;&amp; short-circuits.
        /// </summary>
        private bool TestNowButtonStatus()
        {
            return ( IsOnline() && IsValidSize() );
        }

        public override bool InitializePresenter(string id)
        {
            _deviceBrick = kernel.ElementsProvider.GetElement(kernel.DomainId + "#" + DeviceBrickPath) as RENLAVO.SysDev.Architecture.IDeviceBrick;
            _synchronizedAttribute = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId).GetAttribute(SynchronizedPath);
            // Subscribing here lets online/offline changes reach the panel. The base
            // initialization runs after both lookups.
            _synchronizedAttribute.ValueChanged += SynchronizedAttributeValueChanged;
            return base.InitializePresenter(id);
        }

        private bool IsOnline()
        {
            bool isOnline = false;

            if (_synchronizedAttribute != null)
            {
                // Reads the attribute at call time. A null attribute counts as offline.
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
                    // Only "IsPS3FDT" goes to the base presenter. Every other id is answered by
                    // the override below.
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
                    // Runs synchronously and can block for the full 20 s polling budget. Other
                    // request types, and a null request, get null.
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
                    // Returns the same combined online-and-size flag that the change handler
                    // pushes, so query and event stay consistent.
                    response.Value = this.TestNowButtonStatus();
                    break;
            }

            return response;
        }

        /// <summary>
        /// Compares Drive_NCV, parsed as UInt16, with a threshold chosen by Drive_VCAL. When
        /// Drive_VCAL is exactly "4" the value must exceed 18; otherwise it must exceed 21. For
        /// example, NCV "20" passes with VCAL "4" but fails with VCAL "3". A missing attribute
        /// returns false.
        /// </summary>
        private bool IsValidSize()
        {
            bool ret = false;
            if (this.driveIdentParam != null)
            {
                var attrRc = this.driveIdentParam.GetAttribute("Drive_NCV");
                var attrVc = this.driveIdentParam.GetAttribute("Drive_VCAL");
                if(attrRc!=null && attrVc!=null)
                { 
                    UInt16 crurat = 0;
                    // A failed parse, such as a non-numeric or negative text, leaves crurat at 0,
                    // which fails both thresholds.
                    UInt16.TryParse(attrRc.AsString(), out crurat);
                    if(attrVc.AsString().Equals("4"))
                    {
                        if (crurat > 18) ret = true;
                    }
                    else
                    {
                        if (crurat > 21) ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Action execution
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        private PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            // Success is true even when the test fails. The outcome is carried in Result.State.
            PerformActionRspExt response = new PerformActionRspExt(this.panelId) { Success = true };


            // The test command is sent only if the mode switch succeeded. Otherwise State stays
            // Nok, but the result read and the mode restore still run.
            DiagnosticsInfo diagInfo = WriteDiagnosticCommand(DriveTransportTypes.eType.TYPE_WRITE, ModeParmAdd, TpValue);

            if (diagInfo.State == DiagnosticTestInfo.DiagnosticTestState.Ok)
            {
                diagInfo = WriteDiagnosticCommand(DriveTransportTypes.eType.TYPE_NON_CONS_WRITE, DiacParmAdd, 7);
                bool isprocessCompleted = CheckDiagnosticsCompletion();
                // Keeps the command write's State only when polling reached completion, and forces
                // Nok on timeout or a failed read.
                diagInfo.State = isprocessCompleted ? diagInfo.State : DiagnosticTestInfo.DiagnosticTestState.Nok;

            }

            // Runs whether or not the test completed. The thyristor statuses are filled in
            // whenever the flag read succeeds, independently of State.
            diagInfo = ReadDiagnosticResult(diagInfo);

            // Returns the drive to OkValue. The status of this write is discarded.
            WriteDiagnosticCommand(DriveTransportTypes.eType.TYPE_WRITE, ModeParmAdd, OkValue);

            response.Result = diagInfo;

            return response;
        }

        /// <summary>
        /// Decodes the first value read from PWR1ParmAdd. A clear bit means Ok. A set bit 0 makes
        /// TestResult Nok, and set bits 1 to 3 mark the matching thyristor Failed. For example,
        /// flags 0x05 give TestResult Nok, Thyristor1 Ok, Thyristor2 Failed and Thyristor3 Ok.
        /// </summary>
        private DiagnosticsInfo ReadDiagnosticResult(DiagnosticsInfo diagInfo)
        {
            if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
            {
                object[] results = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                    "ReadParamsNonCons", new object[] { PWR1ParmAdd });

                if (results != null && results.Length == 2 && results[0] is bool && ((bool)results[0]) == true)
                {
                    DriveTransportTypes.ReadParamResult[] result = results[1] as DriveTransportTypes.ReadParamResult[];
                    // An empty result array leaves diagInfo unchanged instead of indexing into it.
                    if (result != null && (result.Length != 0))
                    {
                        var statusflags = result[0].value;
                        diagInfo.TestResult = ((statusflags & 0x01) != 0x01) ? DiagnosticTestInfo.TestStatus.Ok : DiagnosticTestInfo.TestStatus.Nok;
                        diagInfo.Thyristor1 = ((statusflags & 0x02) != 0x02) ? DiagnosticTestInfo.TestStatus.Ok : DiagnosticTestInfo.TestStatus.Failed;
                        diagInfo.Thyristor2 = ((statusflags & 0x04) != 0x04) ? DiagnosticTestInfo.TestStatus.Ok : DiagnosticTestInfo.TestStatus.Failed;
                        diagInfo.Thyristor3 = ((statusflags & 0x08) != 0x08) ? DiagnosticTestInfo.TestStatus.Ok : DiagnosticTestInfo.TestStatus.Failed;
                    }
                }
            }

            return diagInfo;
        }


        /// <summary>
        /// Sends one parameter write and returns a fresh DiagnosticsInfo. State is Ok only for a
        /// [bool, eReadWriteParam[]] reply with the bool true; a missing brick, a timeout, another
        /// reply shape or a swallowed exception gives Nok.
        /// </summary>
        private DiagnosticsInfo WriteDiagnosticCommand(DriveTransportTypes.eType type, ushort adress, ushort value)
        {
            var diagInfo = new DiagnosticsInfo();
            bool processStatus = false;

            try
            {

                // Add throws on a duplicate address. The Clear in finally keeps the map empty
                // between sequential calls, and any exception ends as Nok.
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
                // Runs on every path, so no entry leaks into the next write and State is always
                // set.
                _writeParams.Clear();
                diagInfo.State = processStatus
                    ? DiagnosticsInfo.DiagnosticTestState.Ok
                    : DiagnosticsInfo.DiagnosticTestState.Nok;
            }
            return diagInfo;
        }

        /// <summary>
        /// Polls DiasParmAdd every 100 ms until it reads 2 and returns true. It returns false if a
        /// read reports failure or the 20000 ms budget runs out.
        /// </summary>
        private bool CheckDiagnosticsCompletion()
        {
            bool completed = false;
            int elaspedTime = WaitTimeForDiagnosticCompletion; // 20 sec wait time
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
                            // A failed read ends polling immediately with false, without waiting
                            // for the budget.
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

                // Remaining budget, not elapsed time. For example, 20000 - 20080 = -80 ends the
                // loop at the condition check.
                elaspedTime = WaitTimeForDiagnosticCompletion - (Environment.TickCount - waitTime);
                // The pause also runs on the final pass, so the total wait can exceed the budget
                // by about one interval plus the last read.
                if (!completed) Thread.Sleep(WaitTimeBetweenDiagnosticCompletionChecks);
            } while (elaspedTime >= 0 && !completed);

            return completed;
        }
        #endregion
    }
}
