// Stand-in for the missing common presenters library: FDRAdvancedBusinessPresenter, the business side of the FDR (device replacement) settings page.
using System;
using System.Globalization;
using System.Threading;
using CommonDtmPresenter.Common;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonDtmPresenter.Ethernet.Settings
{
    /// <summary>
    /// FDR settings page: the common parameter controls plus the push (save the drive's
    /// configuration on the FDR server) and restore (get it back) actions.
    /// PerformActionRqst "FdrPush" / "FdrRestore" writes the FDR command parameter and then polls
    /// CheckFdrActionCompletion on a worker thread; the end is pushed as EventInfo
    /// "FdrActionCompleted" with Value = object[] { bool success, string status }. GetInfoRqst
    /// "PushRestoreAlwaysEnabled" answers GetPushRestoreButtonState, "DhcpParameterId" answers
    /// GetDhcpParameterId, "FdrActionInProgress" whether an action runs.
    /// </summary>
    public class FDRAdvancedBusinessPresenter : SketchViewCommonBusinessPresenter
    {
        public const string ACTION_PUSH = "FdrPush";
        public const string ACTION_RESTORE = "FdrRestore";
        public const string EVENT_ACTION_COMPLETED = "FdrActionCompleted";
        public const string INFO_PUSH_RESTORE_ALWAYS_ENABLED = "PushRestoreAlwaysEnabled";
        public const string INFO_DHCP_PARAMETER_ID = "DhcpParameterId";
        public const string INFO_ACTION_IN_PROGRESS = "FdrActionInProgress";

        protected const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>FDR command parameter (1 = save on the server, 2 = restore from it) and the status/error parameters.</summary>
        protected const string FdrCommandParameterId = "FDRC";
        protected const string FdrStatusParameterId = "FDS0";
        protected const string FdrErrorParameterId = "FDR0";
        protected const string PushCommandValue = "1";
        protected const string RestoreCommandValue = "2";

        /// <summary>Number of completion checks before an action is reported as failed.</summary>
        protected int MaxCompletionChecks = 15;

        /// <summary>The drive's parameters manager brick (null when not found).</summary>
        protected ParametersManagerBrick _devicePm;

        /// <summary>The system device (topology and environment data).</summary>
        protected DeviceBrick systemDevice;

        /// <summary>Result of the last completed action.</summary>
        protected bool _fdrActionResult;

        /// <summary>Status or error text of the last action.</summary>
        protected string _fdrStatusOrError = string.Empty;

        private volatile bool actionInProgress;

        public override bool InitializePresenter(string panelId)
        {
            bool result = base.InitializePresenter(panelId);
            if (kernel.ElementsProvider != null)
            {
                _devicePm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
                systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + SystemDeviceElementId);
            }
            return result;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            GetInfoRqst info = request as GetInfoRqst;
            if (info != null)
            {
                switch (info.InfoId)
                {
                    case INFO_PUSH_RESTORE_ALWAYS_ENABLED:
                        return new GetInfoRsp(panelId) { InfoId = info.InfoId, Value = GetPushRestoreButtonState() };
                    case INFO_DHCP_PARAMETER_ID:
                        return new GetInfoRsp(panelId) { InfoId = info.InfoId, Value = GetDhcpParameterId() };
                    case INFO_ACTION_IN_PROGRESS:
                        return new GetInfoRsp(panelId) { InfoId = info.InfoId, Value = actionInProgress };
                }
            }
            return base.TreatCurrentRequest(request);
        }

        public override PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            if (actionId == ACTION_PUSH || actionId == ACTION_RESTORE)
            {
                PerformActionRspExt response = new PerformActionRspExt(panelId) { ActionId = actionId };
                response.Success = StartFdrAction(actionId == ACTION_PUSH ? PushCommandValue : RestoreCommandValue);
                response.Result = response.Success;
                return response;
            }
            return base.ExecuteAction(actionId, arguments);
        }

        /// <summary>True when the push and restore buttons stay enabled whatever the IP mode.</summary>
        public virtual bool GetPushRestoreButtonState()
        {
            return true;
        }

        /// <summary>Parameter holding the IP assignment mode (DHCP) of the FDR link.</summary>
        protected virtual string GetDhcpParameterId()
        {
            return "IM00";
        }

        /// <summary>
        /// One completion check: true when the drive reports the action finished (status 2 = done,
        /// 7 = failed, with the error in _fdrStatusOrError); false while it runs.
        /// </summary>
        protected virtual bool CheckFdrActionCompletion()
        {
            IConfiguration ram = GetRamConfiguration();
            IParameter status = ram != null ? ram.GetParameter(FdrStatusParameterId) : null;
            IAttribute statusValue = status != null ? status.GetAttribute("Value") : null;
            if (statusValue == null)
            {
                _fdrActionResult = false;
                _fdrStatusOrError = string.Empty;
                return true;
            }
            string code = statusValue.AsString();
            if ("2".Equals(code))
            {
                _fdrActionResult = true;
                _fdrStatusOrError = statusValue.AsDisplayedValue();
                return true;
            }
            if ("7".Equals(code))
            {
                _fdrActionResult = false;
                IParameter error = ram.GetParameter(FdrErrorParameterId);
                IAttribute errorValue = error != null ? error.GetAttribute("Value") : null;
                _fdrStatusOrError = errorValue != null ? errorValue.AsDisplayedValue() : statusValue.AsDisplayedValue();
                return true;
            }
            return false;
        }

        protected IConfiguration GetRamConfiguration()
        {
            IModel model = _devicePm != null ? _devicePm.GetModel("DeviceParameters") : DeviceModel;
            return model != null ? model.GetConfiguration("RAM") : null;
        }

        private bool StartFdrAction(string command)
        {
            if (actionInProgress)
            {
                return false;
            }
            IConfiguration ram = GetRamConfiguration();
            IParameter commandParameter = ram != null ? ram.GetParameter(FdrCommandParameterId) : null;
            IAttribute commandValue = commandParameter != null ? commandParameter.GetAttribute("Value") : null;
            if (commandValue == null || !commandValue.ChangeFromString(this, command, true))
            {
                return false;
            }
            actionInProgress = true;
            _fdrActionResult = false;
            _fdrStatusOrError = string.Empty;
            Thread worker = new Thread(WaitForCompletion) { IsBackground = true, Name = "FDR action " + command };
            worker.Start();
            return true;
        }

        private void WaitForCompletion()
        {
            bool completed = false;
            try
            {
                for (int i = 0; i < MaxCompletionChecks && !completed && !IsReleasePresenterCalled; i++)
                {
                    completed = CheckFdrActionCompletion();
                    if (!completed)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
            catch (Exception e)
            {
                _fdrActionResult = false;
                _fdrStatusOrError = e.Message;
                completed = true;
            }
            finally
            {
                actionInProgress = false;
            }
            if (!completed)
            {
                _fdrActionResult = false;
            }
            NotifyHMIEventOccured(new UiEventMessage[]
            {
                new EventInfo(panelId) { InfoId = EVENT_ACTION_COMPLETED, Value = new object[] { _fdrActionResult, _fdrStatusOrError ?? string.Empty } }
            });
        }
    }
}
