/*
 * Decides whether a save request may proceed on a drive and, when it may, reports counts of
 * modified parameters to the DtmSutService asynchronous service on the system device. DoExecute
 * first refuses the save while a scope acquisition is triggering or the motor reports running, and
 * raises a warning through the kernel's services manager. If the save is still allowed and
 * DtmSutService is registered, it counts parameters flagged ModifiedFS and non-zero embedded
 * scanning I/O parameters in the DeviceParameters model. It then launches the service twice, once
 * for each count. The answer is a one-element array holding the permission flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Architecture;
using FMP;
using ParametersManager.Valorizations.Parameters;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Valorizations.Groups;
using System.Threading;
using System.Collections;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;

namespace ValriZo.Common
{
    [DefaultService(true)]
    public class CheckOperationAllowedDriveV1 : SynchronousService, IAsynchronousServiceLauncher
    {
        #region Public Constants
        private const string ServiceId = "CheckOperationAllowedDriveV1";
        private const string CheckMoorRunningServiceId = "CheckMotorRunningStatusService";
        
        #endregion Public Constants

        #region Private Constants

        /// <summary>
        /// Owner cast to DeviceBrick in the constructor; it supplies the motor-running service and
        /// the DeviceParameters model.
        /// </summary>
        private readonly IDeviceBrick _deviceBrick;
        /// <summary>
        /// Parent of the owner device; it is used for the topology state, the ExtraData parameters
        /// and DtmSutService.
        /// </summary>
        private readonly SystemDeviceBrick _systemDeviceBrick;
        private const string SaveRequest = "SaveRequest";
        private const string MOTOR_RUNNING_STATE = "MDL#Environment|CFG#DeviceStates|PRM#MotorRunning|ATB#value";
        private const string SCOPE_STATE_RUNNING = "MDL#ScopeDataPM|CFG#ScopeAcquisition|ATB#ScopeStateCurrent";
        private const string _DTM_VIEW_VISIBILITY_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DtmGuiVisible";
        private const string ISPS3FDT_ATTRIBUTE_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsPS3Fdt";
        #endregion Private Constants

        #region Attributes

        private IAttribute _dtmviewVisibilityAttr;

        #endregion Attributes
        IConfiguration _ramConfiguration;

        #region Constructors

        /// <summary>
        /// Both casts are direct, so construction throws InvalidCastException if the owner is not a
        /// DeviceBrick or its parent is not a SystemDeviceBrick.
        /// </summary>
        public CheckOperationAllowedDriveV1(IServiceOwner serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            _deviceBrick = (DeviceBrick)serviceOwner;
            _systemDeviceBrick = (SystemDeviceBrick)_deviceBrick.ParentDevice;
        }

        #endregion Constructors

        #region Overloaded Functions
        /// <summary>
        /// arguments[0] must be a string naming the action. Only SaveRequest is examined, and every
        /// other action yields false. A save is permitted by default and only the scope or motor
        /// checks refuse it, so a missing kernel or an uninitialized topology leaves it permitted.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            var result = new object[] { false };
            var actionStr = (string)arguments[0];
            bool isPermitted = false;

            if (actionStr == SaveRequest)
            {
                isPermitted = true;
                // Without a kernel no checks can run, and the save stays permitted.
                if (kernel != null)
                {
                    ParametersManagerBrick envirParametersManager = null;
                    if (_systemDeviceBrick.IsTopologyInitialized)
                    {
                        // The drive's parameter model is looked up only once the topology is
                        // initialized; otherwise it stays null and the else branch keeps the save
                        // permitted.
                        envirParametersManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("LANRATRA#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel");
                    }

                    if (envirParametersManager != null)
                    {
                        IAttribute scopeStateRunning = (envirParametersManager.GetElement(SCOPE_STATE_RUNNING) as IAttribute);

                        bool isRunning = false;

                        // The motor counts as running only when the service exists and returns
                        // exactly two entries, both true bools. Any other reply, including null,
                        // reads as not running.
                        if (_deviceBrick != null && _deviceBrick.SynchronousServiceExists(CheckMoorRunningServiceId))
                        {
                            object[] checkMoorRunningResult = _deviceBrick.ExecuteSynchronousDeviceService(CheckMoorRunningServiceId);
                            if (checkMoorRunningResult != null && checkMoorRunningResult.Length == 2 && checkMoorRunningResult[0] is bool && (bool)checkMoorRunningResult[0])
                            {
                                isRunning = checkMoorRunningResult[1] is bool && (bool)checkMoorRunningResult[1];
                            }
                        }

                        // Scope triggering is checked before the motor, so only one warning is
                        // raised; for example, scope "TRIGGERING" with the motor running gives the
                        // scope warning and false.
                        if (scopeStateRunning != null && scopeStateRunning.AsString() == "TRIGGERING")
                        {
                            kernel.ServicesManager.NotifyError(ErrorLevel.WARNING, "Scope Acquistion taking place.Can not save at this point. Please try later");
                            isPermitted = false;
                        }
                        else if (isRunning)
                        {
                            kernel.ServicesManager.NotifyError(ErrorLevel.WARNING, "Motor is running.Can not save at this point. Please try later");
                            isPermitted = false;
                        }

                        // With special treatment for modification of IO parameters. DTM telegram usage increases

                        if (isPermitted && _systemDeviceBrick != null && _systemDeviceBrick.AsynchronousServiceExists("DtmSutService") //Check if it was enabled,So launch can be done
                            && _deviceBrick != null)
                        {
                            // The DTM counts are sent only when the save is still permitted and
                            // DtmSutService is registered on the system device.
                            IAttribute isDtmPS3 =  (IAttribute)_systemDeviceBrick.ExtraDataParametersManager.GetAttribute(ISPS3FDT_ATTRIBUTE_PATH);
                            _dtmviewVisibilityAttr = (IAttribute)_systemDeviceBrick.ExtraDataParametersManager.GetAttribute(_DTM_VIEW_VISIBILITY_ATTR_PATH);
                            // Counting goes ahead when both attributes exist and either the DTM
                            // view is visible or IsPS3Fdt is false; a PS3 FDT with a hidden view
                            // skips all counting.
                            if (_dtmviewVisibilityAttr != null && isDtmPS3!=null 
                                && (_dtmviewVisibilityAttr.AsBoolean() || ! isDtmPS3.AsBoolean()))
                            {
                                IParametersManagerPort dtmParaManager = _deviceBrick.ParametersManager as IParametersManagerPort;
                                if (dtmParaManager != null)
                                {
                                    IModel model = dtmParaManager.GetModel("DeviceParameters") as IModel;
                                    if (model != null)
                                    {
                                        IGroup paramgroup = model.GetGroup("AllParameters");
                                        if (paramgroup != null)
                                        {
                                            // for cases we have data change on then non I/O parameters
                                            // modifiedfs true for the non io parameters consist in the current model
                                            // Arguements will have count as value
                                            IList<IParameter> paramList = paramgroup.GetParameters();
                                            if (paramList != null)
                                            {
                                                // Counts each parameter whose Value attribute
                                                // carries a true ModifiedFS property; for example, 3
                                                // such parameters among 200 sends 3 under the
                                                // NoOfModifiedParameters key.
                                                int noOfModifiedfsParam = paramList.Count(b =>
                                                 {
                                                     return b.GetAttribute("Value").GetProperty("ModifiedFS").AsBoolean();
                                                 });
                                                _systemDeviceBrick.ExecuteAsynchronousDeviceService("DtmSutService", this, "NoOfModifiedParameters", noOfModifiedfsParam);
                                                //Make a Thread wait here, as executeAsynchronousDeviceService is non blocking ,it is launched and control returns with out performing its operation.
                                                Thread.Sleep(50);
                                            }
                                        }
                                        //For cases we have data change only on I/O parameters
                                        //Arguements will be List of IOParmasList count as values
                                        System.Collections.Generic.List<int> ParamList = new System.Collections.Generic.List<int>() { 0, 0, 0, 0 };
                                        // The I/O list is sent whenever the model exists, even
                                        // when AllParameters is missing. Slot 0 holds the input
                                        // count, slot 1 the output count, and slots 2 and 3 stay
                                        // 0.
                                        IGroup outputEmbeddedScanningParametersGroup = model.GetGroup("OutPutEmbbededScanningParameters");
                                        IGroup inputEmbeddedScanningParametersGroup = model.GetGroup("InPutEmbbededScanningParameters");
                                        //If group is null ,then the drive does not support group
                                        if (inputEmbeddedScanningParametersGroup != null)
                                        {
                                            IList<IParameter> inputEmbeddedScanningParamList = inputEmbeddedScanningParametersGroup.GetParameters();
                                            if (inputEmbeddedScanningParamList != null)
                                            {
                                                // A scanning parameter counts when its Value string
                                                // is anything other than "0"; for example, values
                                                // "0", "12", "0", "7" give 2.
                                                int noOfModifiedInputScanningParam = inputEmbeddedScanningParamList.Count(p => ((IAttribute)p.GetAttribute("Value")).AsString() != "0");
                                                ParamList[0] = noOfModifiedInputScanningParam;
                                            }
                                        }
                                        //If group is null ,then the drive does not support group
                                        if (outputEmbeddedScanningParametersGroup != null)
                                        {
                                            IList<IParameter> outputEmbeddedScanningParamList = outputEmbeddedScanningParametersGroup.GetParameters();
                                            if (outputEmbeddedScanningParamList != null)
                                            {
                                                int noOfModifiedOutputScanningParam = outputEmbeddedScanningParamList.Count(p => ((IAttribute)p.GetAttribute("Value")).AsString() != "0");
                                                ParamList[1] = noOfModifiedOutputScanningParam;

                                            }
                                        }
                                        // Sent after the first launch and its 50 ms pause, with
                                        // the four-slot list as the argument.
                                        _systemDeviceBrick.ExecuteAsynchronousDeviceService("DtmSutService", this, "NoOfIOParametersList", ParamList);
                                    }
                                }
                            }                             
                        }
                    }
                    else
                    {
                        // With no parameter model found, the scope and motor checks are skipped
                        // and the save is allowed.
                        isPermitted = true;
                    }
                }
            }

            // The permission flag is the only entry of the returned array.
            result[0] = isPermitted;
            return result;
        }

        /// <summary>
        /// This instance is passed as the launcher to ExecuteAsynchronousDeviceService; the empty
        /// body means DtmSutService results are ignored here.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }
        #endregion Overloaded Functions
    }
}
