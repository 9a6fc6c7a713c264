/*
 * Shows the currently active alarms in a notification panel, one control per alarm id, or a single
 * grey "no alarms" label when there are none. On initialization the panel asks its
 * CurrentStatusAlarmPresenter whether data can be built and, if so, loads the current alarms.
 * After that the presenter pushes additions and removals through AddNewControl and
 * RemoveAlarmControl, which re-post themselves to the UI thread with BeginInvoke when called from
 * another thread. The list of shown ids and the placeholder flag together decide when the
 * placeholder is added or removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyroNix.Properties;
using DiagnosticPanel.Panels;
using DiagnosticCommon;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;

namespace SyroNix.Diagnostic
{
    public partial class CurrentStatusAlarmPanel : BaseNotificationPanel
    {
        /// <summary>
        /// Delegate types matching AddNewControl and RemoveAlarmControl, so those same methods can
        /// be queued onto the UI thread.
        /// </summary>
        private delegate void AddNewAlarmDelegate(AlarmInfo newAlarmInfo);
        private delegate void RemoveAlarmDelegate(string alarmId);

        private AddNewAlarmDelegate addNewAlarmDelegate;
        private RemoveAlarmDelegate removeAlarmDelegate;

        private const string NO_ALARMS_ID = "NoAlarms";
        /// <summary>
        /// True while the placeholder label is in the panel; keeps it from being added twice.
        /// </summary>
        private bool isNoAlarmsShown;
        /// <summary>
        /// Ids of alarm controls added by this class, not the placeholder; stays null until the
        /// first alarm arrives, and only an empty non-null list triggers the placeholder on
        /// removal.
        /// </summary>
        private List<string> alarmList;

        public CurrentStatusAlarmPanel()
        {
            InitializeComponent();
            this.addNewAlarmDelegate = new AddNewAlarmDelegate(this.AddNewControl);
            this.removeAlarmDelegate = new RemoveAlarmDelegate(this.RemoveAlarmControl);
        }

        public override void DestroyLayout()
        {
            base.DestroyLayout();

            if (this.alarmList != null)
            {
                this.alarmList.Clear();                
            }
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is built only once; later calls, or a null or empty id, return
            // whatever presenter already exists, possibly null.
            if (this.SketchViewPresenter == null && !string.IsNullOrEmpty(id))
            {
                this.SketchViewPresenter = new CurrentStatusAlarmPresenter(id, this);   
            }

            return this.SketchViewPresenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return this.SketchViewPresenter;
        }

        protected override void InitializePanel()
        {
            base.InitializePanel();

            Header = Resources.CURRENT_ALARM;
            Header2 = Resources.PARAMETER_DETAILS;

            this.TimeLabel = string.Empty;

            this.NotificationAreaPadding = new Padding(5, 5, 5, 5);
            this.NotificationAreaPadding = new Padding(5, 5, 5, 5);

            this.SupportsParameterList = false;

            this.isNoAlarmsShown = false;

            this.ConstructPanelData();
        }

        private void ConstructPanelData()
        {             
            // A null or non-bool reply skips loading entirely, false stops early, and only true
            // goes on to fetch the alarms.
            bool? canConstructData = ((CurrentStatusAlarmPresenter)this.SketchViewPresenter).SendGetInfoRequest("Initialize") as bool?;

            if (canConstructData != null)
            {
                if (!(bool)canConstructData)
                {
                    return;
                }

                IList<AlarmInfo> currentAlarmList = ((CurrentStatusAlarmPresenter)this.SketchViewPresenter).SendGetInfoRequest("Notification") as IList<AlarmInfo>;

                // A null or empty reply shows the placeholder instead; otherwise each non-null
                // alarm whose id is not yet listed gets one control, so duplicate ids yield a
                // single control.
                if (currentAlarmList != null && currentAlarmList.Count > 0)
                {
                    if (this.alarmList == null)
                    {
                        this.alarmList = new List<string>();
                    }

                    foreach (AlarmInfo alarmInfo in currentAlarmList)
                    {
                        if (alarmInfo != null && !this.alarmList.Contains(alarmInfo.Id))
                        {
                            CurrentAlarmControl alarmNotificationControl = new CurrentAlarmControl();
                            alarmNotificationControl.UpdateControl(alarmInfo.Id, alarmInfo.Code, alarmInfo.LongLabel, alarmInfo.Date, string.Empty);

                            this.alarmList.Add(alarmInfo.Id);
                            this.AddControl(alarmNotificationControl);
                        }
                    }
                }
                else
                {
                    AddNoAlarmsNotification();
                }
            }
        }

        private void AddNoAlarmsNotification()
        {
            if (!this.isNoAlarmsShown)
            {
                LabelUserControl noAlarmsControl = new LabelUserControl();
                noAlarmsControl.Id = NO_ALARMS_ID;
                noAlarmsControl.LabelText = Resources.NO_ALARMS_DISPLAY_VALUE;
                noAlarmsControl.LabelFont = new Font("Arial", 14.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                noAlarmsControl.LabelForeColor = Color.FromArgb(159, 160, 164);
                this.AddControl(noAlarmsControl);

                this.isNoAlarmsShown = true;
            }
        }

        private void RemoveNoAlarmNotification()
        {
            // Called from AddNewControl the list is empty, so RemoveAlarmControl would call
            // AddNoAlarmsNotification, but the flag is still true then and nothing is re-added;
            // clearing it only afterwards keeps the placeholder from returning.
            if (this.isNoAlarmsShown)
            {
                this.RemoveAlarmControl(NO_ALARMS_ID);
                this.isNoAlarmsShown = false;
            }
        }

        public void AddNewControl(AlarmInfo newAlarmInfo)
        {
            // Off the UI thread the call is queued and returns at once; the method then runs again
            // on the UI thread and takes the else branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.addNewAlarmDelegate, newAlarmInfo);
            }
            else
            {
                if (newAlarmInfo != null)
                {
                    if (this.alarmList == null)
                    {
                        this.alarmList = new List<string>();
                    }

                    CurrentAlarmControl alarmNotificationControl = new CurrentAlarmControl();
                    alarmNotificationControl.UpdateControl(newAlarmInfo.Id, newAlarmInfo.Code, newAlarmInfo.LongLabel, newAlarmInfo.Date, string.Empty);

                    // An empty list means the placeholder may be showing, so it goes before the
                    // first real alarm is added.
                    if (this.alarmList.Count == 0)
                    {
                        RemoveNoAlarmNotification();
                    }

                    if (!this.alarmList.Contains(newAlarmInfo.Id))
                    {
                        this.alarmList.Add(newAlarmInfo.Id);
                        this.AddControl(alarmNotificationControl);
                    }
                }
            } 
        }

        public void RemoveAlarmControl(string alarmid)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.removeAlarmDelegate, alarmid);
            }
            else
            {
                if (!string.IsNullOrEmpty(alarmid))
                {
                    // Removal by id happens before the list is checked, so an unlisted id such as
                    // the placeholder's is still removed.
                    base.RemoveControl(alarmid);

                    if (this.alarmList != null && this.alarmList.Count > 0 && this.alarmList.Contains(alarmid))
                    {
                        this.alarmList.Remove(alarmid);
                    }

                    // Example: the list holds only "A1"; removing "A1" leaves Count 0, so the
                    // placeholder appears and the parameter list is hidden.
                    if (this.alarmList != null && this.alarmList.Count == 0)
                    {
                        AddNoAlarmsNotification();
                        this.ParameterListVisible = false;
                    }
                }
            } 
        }
    }
}
