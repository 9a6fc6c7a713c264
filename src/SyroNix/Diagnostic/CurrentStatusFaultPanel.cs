/*
 * Shows the drive's current fault in a notification panel, or a grey no-fault notice when there is
 * none. When the panel initializes it pulls the state through its presenter: an "Initialize" query
 * must answer true before a "Notification" query fetches the fault. After that the presenter
 * pushes new faults into AddFaultControl, which may be called off the UI thread and is sent back
 * to it. Both paths clear the panel first, so one fault row or one notice is shown at a time. A
 * fault expands the panel and the notice collapses it.
 */
using System;
using System.Windows.Forms;
using DiagnosticCommon;
using DiagnosticPanel.Panels;
using SyroNix.Properties;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;
using SyroNix.Diagnostic;
using KernelInterfaces.Techno;
using System.Drawing;

namespace SyroNix.Diagnostic
{
    public partial class CurrentStatusFaultPanel : BaseNotificationPanel
    {
        /// <summary>
        /// Signature matches AddFaultControl so the delegate can re-enter it on the UI thread.
        /// </summary>
        private delegate void AddNewFaultDelegate(FaultInfo faultInfo);
        private const string NO_FAULT_ID = "NoFault";
        private AddNewFaultDelegate addNewFaultDelegate;

        private FaultInfo _faultinfo;

        public CurrentStatusFaultPanel()
        {
            InitializeComponent();
            // Built once and reused by every cross-thread call to AddFaultControl.
            addNewFaultDelegate = new AddNewFaultDelegate(AddFaultControl);
        }

        protected override void InitializePanel()
        {
            base.InitializePanel();
            Header = Resources.CURRENT_FAULT;
            Header2 = Resources.PARAMETER_DETAILS;
            NotificationAreaPadding = new Padding(20, 0, 0, 0);
            // Runs after the base set-up; it needs SketchViewPresenter already set, because
            // ConstructPanelData casts it.
            ConstructPanelData();
        }

        public void ConstructPanelData()
        {
            // The cast means CreateHMIPresenter must have run first, otherwise this call fails.
            var isInitialize = ((CurrentStatusFaultPresenter)SketchViewPresenter).SendGetInfoRequest("Initialize");

            // Anything but a boxed true leaves the panel's current controls as they are. That
            // includes null and any non-bool answer.
            if (isInitialize is bool)
            {
                if (!(bool)isInitialize)
                    return;
            }
            else
            {
                return;
            }

            FaultInfo faultInfo = null;

            try
            {
                // A failed request is swallowed, so faultInfo stays null and the no-fault notice
                // is shown below.
                faultInfo = ((CurrentStatusFaultPresenter)SketchViewPresenter).SendGetInfoRequest("Notification") as FaultInfo;

            }
            catch (Exception)
            {
            }

            ClearControls();

            if (faultInfo != null)
            {
                // A fault whose code equals NO_FAULT_VALUE counts as "no fault" and gets the
                // notice instead of a fault row.
                if (!Resources.NO_FAULT_VALUE.Equals(faultInfo.Code))
                {
                    var currentFaultControl = new CurrentFaultControl();
                    currentFaultControl.UpdateControl(faultInfo.Code, faultInfo.LongLabel, faultInfo.TimeStamp);
                    AddControl(currentFaultControl);
                    // Expands the panel for the fault; AddNoFaultNotification minimizes it again.
                    Minimize = false;
                }
                else
                {
                    AddNoFaultNotification();
                }
            }
            else
            {
                AddNoFaultNotification();
            }

        }

        /// <summary>
        /// The presenter is created once; later calls with another id return the first presenter
        /// unchanged.
        /// </summary>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (SketchViewPresenter == null)
            {
                SketchViewPresenter = new CurrentStatusFaultPresenter(id, this);
            }
            return SketchViewPresenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return SketchViewPresenter;
        }

        public void AddFaultControl(FaultInfo faultInfo)
        {
            if (InvokeRequired)
            {
                // Queues the call on the UI thread and returns at once, so the caller goes on
                // before the panel changes.
                BeginInvoke(addNewFaultDelegate, new object[] { faultInfo });
                return;
            }

            // Unlike ConstructPanelData, a null fault leaves the panel empty here rather than
            // showing the no-fault notice.
            ClearControls();

            if (faultInfo != null)
            {
                if (!Resources.NO_FAULT_VALUE.Equals(faultInfo.Code))
                {
                    var currentFaultControl = new CurrentFaultControl();
                    currentFaultControl.UpdateControl(faultInfo.Code, faultInfo.LongLabel, faultInfo.TimeStamp);
                    AddControl(currentFaultControl);
                    Minimize = false;
                }
                else
                {
                    AddNoFaultNotification();
                }
            }
        }

        private void AddNoFaultNotification()
        {
            var noFaultControl = new LabelUserControl
            {
                Id = NO_FAULT_ID,
                LabelText = Resources.NO_FAULTS_DISPLAY_VALUE,
                LabelFont = new System.Drawing.Font("Arial", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                LabelForeColor = Color.FromArgb(0x9F, 0xA0, 0xA4)
            };

            AddControl(noFaultControl);

            // The parameter list is hidden here, and the fault branches never set it back to
            // visible.
            ParameterListVisible = false;
            Minimize = true;
        }
    }
}
