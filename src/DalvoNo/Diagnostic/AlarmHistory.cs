/*
 * A notification panel that lists alarm history entries fetched from the target through its
 * presenter. On initialization it sends an "Initialize" info request, shows a "no alarms" label
 * and starts a 50 ms timer. The first tick turns the timer off, shows a wait cursor and asks the
 * presenter to upload the alarm history, so each initialization requests one upload. The
 * presenter's answer comes back through AddNewControl, which moves to the UI thread, clears the
 * panel and rebuilds one CurrentAlarmControl per distinct alarm id, or restores the "no alarms"
 * label when the list is null or empty. Unload turns the timer off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalvoNo.Properties;
using GUILibraryInterfaces.UIPresenter;
using DiagnosticPanel.Panels;
using DiagnosticCommon;
using GUILibraryInterfaces.BaseClassContainer;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using HMIDeviceLibrary.SketchView;

namespace DalvoNo.Diagnostic
{
        /// <summary>
        /// AlarmHistory-Display the alarm events uploaded from the engine/machine.
        /// </summary>
        public class AlarmHistory : BaseNotificationPanel
        {
            #region Constants

            /// <summary>
            /// Id given to the placeholder label that AddNoAlarmsNotification adds.
            /// </summary>
            private const string NO_ALARMS_ID = "NoAlarms";

            #endregion

            #region Private fields

            /// <summary>
            /// Lock object passed to the SynchronizedCollection built in AddNewControl.
            /// </summary>
            private object syncRoot = new object();

            /// <summary>
            /// Keeps AddNoAlarmsNotification from adding a second placeholder label while one is
            /// already marked as shown.
            /// </summary>
            private bool isNoAlarmsShown;
            private bool layoutBuilt;

            /// <summary>
            /// List of alarms currently present
            /// </summary>
            private List<string> alarmList;

            /// <summary>
            ///     trigger the alarm history fetch from presenter
            /// </summary>
            private Timer timer;

            /// <summary>
            /// Required designer variable.
            /// </summary>
            private IContainer components;

            #endregion Private fields

            #region Constructors

            /// <summary>
            ///     Initializes a new instance of the AlarmHistory class.
            /// </summary>
            public AlarmHistory()
            {
                InitializeComponent();
                // Double buffering reduces flicker when the whole list is cleared and rebuilt on
                // each response.
                this.SetStyle(ControlStyles.UserPaint |
                              ControlStyles.AllPaintingInWmPaint |
                              ControlStyles.DoubleBuffer, true);
            }

            #endregion Constructors

            #region Public methods

            /// <summary>
            ///     Creates a new instance of AlarmHistory presenter.
            /// </summary>
            /// <param name="id">Instance id of the AlarmHistory HMI</param>
            /// <returns>Alarm History presenter instance</returns>
            public override HMIPresenter CreateHMIPresenter(string id)
            {
                // The presenter receives this panel and casts it back to AlarmHistory to call
                // AddNewControl. It is stored in SketchViewPresenter, which OnTimerTick and
                // ConstructPanelData cast back to AlarmHistoryPresenter.
                AlarmHistoryPresenter alarmHistoryPresenter = new AlarmHistoryPresenter(id, this);
                SketchViewPresenter = alarmHistoryPresenter;
                return alarmHistoryPresenter;
            }

            public override HMIPresenter GetHMIPresenter(string id)
            {
                // The id is ignored; this returns whatever presenter CreateHMIPresenter last
                // stored.
                return this.SketchViewPresenter;
            }

            #endregion Public methods

            #region Protected methods

            protected override void InitializePanel()
            {
                base.InitializePanel();
                this.Header = Resources.ALARM_HISTORY;
                this.Header2 = Resources.PARAMETER_DETAILS;
                this.TimeLabel = Resources.TimeLabelForWarning;
                this.NotificationAreaPadding = new Padding(5, 5, 5, 5);
                this.NotificationAreaPadding = new Padding(5, 5, 5, 5);
                this.SupportsParameterList = false;
                // Cleared so that ConstructPanelData adds the placeholder label.
                this.isNoAlarmsShown = false;
                // Needs SketchViewPresenter to already hold an AlarmHistoryPresenter, because
                // ConstructPanelData casts it.
                this.ConstructPanelData();
                // The short interval defers the upload request until just after initialization.
                // Because OnTimerTick disables the timer, only the first tick sends a request.
                timer = new Timer { Interval = 50 };
                timer.Tick += this.OnTimerTick;
                timer.Enabled = true;
            }

            /// <summary>
            /// Un-load AlarmHistory when the panel is removed from display portal
            /// </summary>
            public override void Unload()
            {
                // The timer exists only after InitializePanel has run. Disabling it keeps a
                // pending tick from starting an upload after the panel is removed.
                if (timer != null)
                {
                    timer.Enabled = false;
                }
                this.layoutBuilt = false;
                base.Unload();
            }

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #endregion Protected methods

            /// <summary>
            /// Add New list of Alarms to Current Alarm panel.
            /// </summary>
            /// <param name="newAlarmInfo">asynchronous state model</param>
            public void AddNewControl(List<AlarmInfo> newAlarmInfo)
            {
                // The presenter can call this from a non-UI thread. BeginInvoke queues the same
                // call on the UI thread and returns at once, so the caller does not wait for the
                // rebuild.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => AddNewControl(newAlarmInfo)));
                    return;
                }

                // reset cursor to default
                this.Cursor = Cursors.Default;
                // Existing controls are cleared first, so each call rebuilds the display from the
                // given list rather than adding to it.
                this.ClearControls();
                this.SuspendLayout();

                List<INotificationControl> newFaultControlList = new List<INotificationControl>();
                // A null list and an empty list both take the placeholder branch below.
                if (newAlarmInfo != null && newAlarmInfo.Count > 0)
                {
                    var alarms = new System.Collections.Generic.SynchronizedCollection<AlarmInfo>(this.syncRoot, newAlarmInfo);
                    if (this.alarmList == null)
                    {
                        this.alarmList = new List<string>();
                    }

                    // The id list is emptied on each call, so duplicates are filtered only within
                    // one incoming list. For ids A, B, A, two controls are built and the first A
                    // is kept.
                    this.alarmList.Clear();
                    // Any exception while building or adding controls is caught and dropped, so
                    // ResumeLayout still runs. The panel then shows whatever was added before the
                    // failure.
                    try
                    {
                        foreach (AlarmInfo info in alarms)
                        {
                            // Null entries are skipped.
                            if (info != null &&!this.alarmList.Contains(info.Id))
                            {
                                CurrentAlarmControl currentAlarmControl = new CurrentAlarmControl();
                                currentAlarmControl.UpdateControl(info.Id, info.Code, info.LongLabel, info.Date, info.TimeStamp);
                                newFaultControlList.Add(currentAlarmControl);
                                alarmList.Add(info.Id);
                            }
                        }
                        // Controls are added as one batch after the loop.
                        base.AddControls(newFaultControlList);
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    // Forced to false so AddNoAlarmsNotification adds the label even if an earlier
                    // call had already shown it.
                    this.isNoAlarmsShown = false;
                    AddNoAlarmsNotification();
                }

                // Pairs with the SuspendLayout above on every path, including the placeholder
                // branch.
                this.ResumeLayout();
            }

            /// <summary>
            /// OnTimerTick event handler. Will periodically upload alarms history file from target asynchronously.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
            private void OnTimerTick(object sender, EventArgs e)
            { 
                // Disabling the timer before the request means later ticks do nothing. The wait
                // cursor set here is reset when AddNewControl runs with the response.
                if (timer.Enabled)
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.timer.Enabled = false;
                    ((AlarmHistoryPresenter)SketchViewPresenter).SendPerformActionRequestAsync("UploadAlarmHistory", null);
                }
            }

            /// <summary>
            /// Sends the initial info request, then shows the placeholder until a response replaces
            /// it.
            /// </summary>
            private void ConstructPanelData()
            {
                ((AlarmHistoryPresenter)SketchViewPresenter).SendGetInfoRequest("Initialize");

                AddNoAlarmsNotification();
            }

            private void AddNoAlarmsNotification()
            { 
                // The label is added only when no placeholder is recorded as shown, and the flag
                // is then set.
                if (!this.isNoAlarmsShown)
                {
                    LabelUserControl label = new LabelUserControl();
                    label.Id = NO_ALARMS_ID;
                    label.LabelText = Resources.NO_ALARMS_DISPLAY_VALUE;
                    label.LabelFont = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                    label.LabelForeColor = Color.FromArgb(159, 160, 164);
                    base.AddControl(label);
                    this.isNoAlarmsShown = true;
                }
            }

            #region Component Designer generated code

            /// <summary>
            /// Required method for Designer support.
            /// </summary>
            private void InitializeComponent()
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(AlarmHistory));
                this.SuspendLayout();
                // 
                // AlarmHistory
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = AutoScaleMode.Inherit;
                this.Name = "AlarmHistory";
                this.PSBackColor.AttributeName = "";
                this.PSBackColor.AttributeType = "";
                this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
                this.PSVisible.AttributeName = "";
                this.PSVisible.AttributeType = "";
                this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
                this.PSWidgetIdentifer.AttributeName = "";
                this.PSWidgetIdentifer.AttributeType = "";
                this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
                this.ResumeLayout(false);
            }

            #endregion
        }
}
