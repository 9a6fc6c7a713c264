/*
 * Runs a fan diagnostic on a background thread and shows the results, paired with a presenter that
 * sends the requests. Clicking the test button puts the UI into an in-progress state and starts
 * the worker. The worker calls ExecuteAction, which sends a synchronous "LaunchTestAction"
 * request, and stores the returned DiagnosticsInfo in a shared field. The completion handler runs
 * on the UI thread, fills the labels from that field and restores the button. The button's enabled
 * state comes from a "GetTestStatus" query in BuildLayout and later from "SetTestStatus" events.
 */
using System;
using System.Windows.Forms;
using CalveRen;
using DalvoNo.Properties;
using HMIDeviceLibrary.SketchView;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Services.AutotestControls
{
    public partial class FanTestControl : SketchViewBase
    {
        /// <summary>
        /// Set only by CreateHMIPresenter; while it is null, the worker does nothing and completion
        /// leaves the labels unchanged.
        /// </summary>
        private FantestUCPresenter fantestUcPresenter;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// Written on the worker thread and read in the completion handler. It is overwritten on
        /// every run that has a presenter, becoming null when no PerformActionRspExt comes back.
        /// </summary>
        private DiagnosticsInfo FantestResult;
        
        public FanTestControl()
        {
            InitializeComponent();
            // Hidden until a test starts.
            pbProgressIcon.Visible = false;
            // The button is disabled during a run because RunWorkerAsync throws
            // InvalidOperationException if the worker is still busy.
            backgroundWorker = new System.ComponentModel.BackgroundWorker
            {
                WorkerReportsProgress = false,
                WorkerSupportsCancellation = false
            };
            backgroundWorker.DoWork += BackgroundWorkerDoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorkerRunWorkerCompleted;
        }

        private void BackgroundWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork, for example by the synchronous request, arrives here.
            // Its message replaces the three result labels, while the speed and time labels keep
            // their earlier text.
            if (e.Error != null)
            {
                lblFanRunningTestResult.Text = e.Error.Message;
                lblFanStoppedTestResult.Text = e.Error.Message;
                lblFanTestResultVal.Text = e.Error.Message;
            }
            else if (FantestResult != null && FantestResult.DiagnosticResult != null)
            {
                // DiagnosticResult must be an object array with at least two items: index 0 is
                // shown as the fan speed and index 1 as the operation time. For example, [1200,
                // 35] shows "1200 (" plus the speed unit resource plus ")".
                lblFanSpeedVal.Text = ((object[])FantestResult.DiagnosticResult)[0].ToString() + " (" + Resources.FAN_SPEED_UNIT + ")";
                lblFanOperationTimeVal.Text = ((object[])FantestResult.DiagnosticResult)[1].ToString() + " (" + Resources.FAN_OPERATION_TIME_UNIT + ")";
                lblFanRunningTestResult.Text = FantestResult.FanrunningTest.ToString();
                lblFanStoppedTestResult.Text = FantestResult.FanstoppedTest.ToString();
                lblFanTestResultVal.Text = FantestResult.FanTestResult.ToString();
            }
            // Runs on every outcome, returning the button to its idle state.
            pbProgressIcon.Visible = false;
            btnTest.Text = Resources.TEST_NOW;
            btnTest.Image = null;
            btnTest.Enabled = true;
        }

        private void BackgroundWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (fantestUcPresenter != null)
            {
                var returnValue = (fantestUcPresenter.ExecuteAction());
                // ExecuteAction always returns two slots, and slot 1 holds the DiagnosticsInfo.
                if (returnValue != null && returnValue.Length == 2)
                {
                    FantestResult = returnValue[1] as DiagnosticsInfo;
                }
            }
        }

        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            // Created only once; later calls with another id still return the first presenter.
            if (SketchViewPresenter == null)
            {
                SketchViewPresenter = new FantestUCPresenter(id,this);
                fantestUcPresenter = SketchViewPresenter as FantestUCPresenter;
            }
            return SketchViewPresenter;
        }

        public override GUILibraryInterfaces.UIPresenter.HMIPresenter GetHMIPresenter(string id)
        {
            return SketchViewPresenter;
        }

        public override void BuildLayout(string context)
        {
            // Uses the presenter from CreateHMIPresenter, so that method must have run before
            // layout.
            object boolGetInfo = fantestUcPresenter.SendGetInfoRequest("GetTestStatus");
            // The GetTestStatus value is unboxed as bool. SendGetInfoRequest returns null when no
            // GetInfoRsp is received, and the button is then disabled.
            btnTest.Enabled = boolGetInfo is bool && (bool) boolGetInfo;
            base.BuildLayout(context);
            // Disables the whole control, whatever the button state, when modification is not
            // allowed.
            Enabled = AllowModification;
        }

        public override void SetAllowModificationValue(bool allowModification)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the call has run again on the UI thread.
                Invoke(new MethodInvoker(() => SetAllowModificationValue(allowModification)));

                return;
            }
            base.SetAllowModificationValue(allowModification);
            Enabled = AllowModification;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // The speed, time and overall result labels keep their previous values until the run
            // completes.
            pbProgressIcon.Visible = true;
            btnTest.Text = Resources.TEST_IN_PROGRESS;
            lblFanRunningTestResult.Text = Resources.TEST_IN_PROGRESS;
            lblFanStoppedTestResult.Text = Resources.TEST_IN_PROGRESS;
            btnTest.Image = Resources.ButtonSelected;
            btnTest.Enabled = false;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Set Test Button Status
        /// </summary>
        /// <param name="infoId">Value ID</param>
        /// <param name="newValue">New Information Value</param>
        public void SetTestButtonStatus(string infoId, object newValue)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call without blocking the caller, unlike the Invoke in
                // SetAllowModificationValue.
                BeginInvoke(new MethodInvoker(() =>
                {
                    SetTestButtonStatus(infoId, newValue);
                }));

                return;
            }
            // newValue must be a boxed bool; null or any other type makes the unboxing throw on
            // the UI thread.
            var value = (bool) newValue;
            btnTest.Enabled = value;
        }
    }

    public class FantestUCPresenter : SketchViewBasePresenter
    {
        private readonly FanTestControl _fanTestControl;
        public FantestUCPresenter(string panelId, FanTestControl panelContainer) : base(panelId, panelContainer)
        {
            _fanTestControl = panelContainer;
        }

        public virtual object SendGetInfoRequest(string infoId)
        {
            if (!string.IsNullOrEmpty(infoId))
            {
                // A null or empty id skips the request and returns null.
                var request = new GetInfoRqst(panelId) { InfoId = infoId };

                var responses = SendRequestsSync(new[] { request });

                if ((responses != null) && (responses.Length != 0))
                {
                    // Only the first response is read, and a response of another type gives null.
                    var rsp = responses[0] as GetInfoRsp;
                    if (rsp != null)
                        return rsp.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Set External Messages
        /// </summary>
        /// <param name="eventMessages">KernelInterfaces.Techno.UiEventMessage[] Event Messages</param>
        public override void SetMessagesFromExternal(KernelInterfaces.Techno.UiEventMessage[] eventMessages)
        {
            if (eventMessages != null && eventMessages.Length != 0)
            {
                // Base handling runs first. Then each EventInfo with id "SetTestStatus" forwards
                // its value to the button, and other ids are ignored here.
                base.SetMessagesFromExternal(eventMessages);
                // retrieve the InfoChanged messages
                for (var i = 0; i < eventMessages.Length; i++)
                {
                    var eventInfo = eventMessages[i] as EventInfo;
                    if (eventInfo != null )
                    {
                        var infoId = eventInfo.InfoId;
                        if (infoId == "SetTestStatus" && _fanTestControl != null)
                        {
                            _fanTestControl.SetTestButtonStatus(eventInfo.InfoId, eventInfo.Value);
                        }
                    }
                }
            }
        }

        public Object[] ExecuteAction()
        {
            var returnValue = new object[2];
            // Sent synchronously, so this call blocks its caller; that is why the control runs it
            // on the background worker.
            var request = new PerformActionRqst(panelId) { ActionId = "LaunchTestAction"};
            
            var responses = SendRequestsSync(new[] { request });
            
            if ((responses != null) && (responses.Length != 0))
            {
                var rsp = responses[0] as PerformActionRspExt;
                if (rsp != null)
                {
                    returnValue[0] = rsp.Success;
                    // Slot 0 holds the success flag, but the control reads only slot 1.
                    returnValue[1] = rsp.Result as DiagnosticsInfo;                    
                }
            }
            return returnValue;
        }
    }
}
