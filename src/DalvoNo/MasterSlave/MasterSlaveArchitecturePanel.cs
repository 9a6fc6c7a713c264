namespace DalvoNo.MasterSlave
{
    using System.Windows.Forms;
    using CommonDtmPanels.Common;
    using CommonDtmShared.Common;


    /// <summary>
    /// This `Panel` class corresponds to the master/slave architecture settings.
    /// It handles all form controls and events associated with device communication.
    /// </summary>
    public partial class MasterSlaveArchitecturePanel : SketchViewCommonPanel
    {

        /// <summary>
        /// Constant for Monitoring Service Launcher ID.
        /// </summary>
        private const string _monitoringServiceLauncherId = "MasterSlaveArchitectureServiceLauncher";

        /// <summary>
        /// Constant for Monitoring Service ID.
        /// </summary>
        private const string _monitoringServiceId = "MasterSlaveArchitectureService";
        /// <summary>
        /// Keeps track if the layout is already built
        /// </summary>
        private bool _layoutBuilt;
        /// <summary>
        /// Initializes a new instance of the MasterSlaveArchitecturePanel class.
        /// </summary>
        public MasterSlaveArchitecturePanel()
        {
            this.InitializeComponent();
        }

       #region Public Methods
        /// <summary>
        /// This method is used to build the panel control.
        /// </summary>
        /// <param name="context">Context information to build the panel.</param>
        public override void BuildLayout(string context)
        {
            this.PanelHostedTabName = "FunctionsTabPage";
            this.ServiceToMonitorLauncherID = _monitoringServiceLauncherId;
            this.ServiceToMonitorID = _monitoringServiceId;

            // Event handlers are bound only on the first build, so repeated BuildLayout calls
            // don't attach the same handlers twice. DestroyLayout and Unload reset the flag, so
            // the next build binds again.
            if (_layoutBuilt == false)
            {
                this.BindEventHanders(this.Controls);
            }

            // Runs on every build, not only the first, so the control list is refilled each time
            // the panel is shown.
            this.PopulateSketchViewControlsList(this.Controls);

            // if the layout is not built already;build the layout
            if (_layoutBuilt == false)
            {
                // The base layout is built once. The flag is set only after the base call returns,
                // so an exception there leaves the panel marked unbuilt.
                base.BuildLayout(context);
                isTooltipNeeded = true;
                _layoutBuilt = true;
                // Disable Communication Monitoring Controls
                this.DisableCommunicationMonitoringControls();
            }

            
        }

        /// <summary>
        /// This method is used to destroy the control.
        /// </summary>
        public override void DestroyLayout()
        {
            // Clearing the flag makes the next BuildLayout bind handlers and build the base layout
            // again.
            _layoutBuilt = false;
            base.DestroyLayout();
        }

        /// <summary>
        /// This method is used to unload the panel.
        /// </summary>
        public override void Unload()
        {
            _layoutBuilt = false;
            base.Unload();
        }

        /// <summary>
        /// This method is used to set data.
        /// </summary>
        /// <param name="controlInfo">Control Information</param>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            // Values can come from a non-UI thread. The call is re-posted to the UI thread without
            // waiting, and this call returns before the value is applied.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => this.SetControlValue(controlInfo)));
                return;
            }

            // invoke the parent method
            base.SetControlValue(controlInfo);

            // Disable Communication Monitoring Controls
            this.DisableCommunicationMonitoringControls();
        }
       #endregion

        #region Private Methods
       /// <summary>
       /// Disable Communication Monitoring Controls
       /// </summary>
        private void DisableCommunicationMonitoringControls()
        {   
            // Disable Communication Monitoring Controls
            this.txtApplicationStatus.ValueControlEnabled = false;
            // The monitoring fields are read-only status. They are disabled again after each value
            // update, because setting a value may re-enable them.
            this.txtNoOfDrivesPresent.ValueControlEnabled = false;
            this.txtRemoteDevicesPresent.ValueControlEnabled = false;           

        }
        #endregion


    }
}
