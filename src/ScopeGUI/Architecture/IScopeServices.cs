using System;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Runs the scope on the device: configuration, start, stop and forced trigger of an
    /// acquisition, and tells the screen which commands are possible.
    /// </summary>
    public interface IScopeServices
    {
        event EventHandler<ScopeStateEnableEventArgs> ScopeConfigureEnable;

        event EventHandler<ScopeStateEnableEventArgs> ScopeForceTriggerStartEnable;

        event EventHandler<ScopeStateEnableEventArgs> ScopeStartEnable;

        event EventHandler<ScopeStateEnableEventArgs> ScopeStopEnable;

        event EventHandler<PrepareToExecuteEventArgs> PrepareToExecute;

        event EventHandler<ScopeStateEnableEventArgs> ProcessKeepTrace;

        void ConfigureScope();

        void PrepareStartAcquisition();

        void StartAcquisition();

        void StopAcquisition();

        void ForceTriggerStart();
    }
}
