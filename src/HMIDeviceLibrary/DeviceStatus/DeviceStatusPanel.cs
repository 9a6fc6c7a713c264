/*
 * Shows a device's motor state as a text label and a run/stop icon, and sets the panel's
 * visibility through a presenter. Callbacks may arrive off the UI thread, so text and icon changes
 * go through SetObject, and visibility goes through SetPropertyValue; both re-post themselves with
 * BeginInvoke. Visibility requested before the window handle exists is kept in _visible. When the
 * handle is created, that value is applied, then replaced by the presenter's
 * "GetDeviceStatusVisibility" answer, which the next BuildLayout reads once more.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.Properties;

namespace HMIDeviceLibrary.DeviceStatus
{
    /// <summary>
    /// Device status notification panel
    /// </summary>
    public partial class DeviceStatusPanel : FunctionalPanel
    {
        /// <summary>
        /// Created lazily by CreateHMIPresenter. OnHandleCreated and BuildLayout dereference it, so
        /// it must exist before the handle is created.
        /// </summary>
        private DeviceStatusHMIPresenter _deviceStatusHmiPresenter;
        /// <summary>
        /// Visibility requested while no handle existed; null means none was requested.
        /// </summary>
        private Boolean? _visible;
        private Boolean _hideView;
        /// <summary>
        /// Set when the handle is created and cleared by the first BuildLayout after it, so that
        /// BuildLayout queries the presenter only once per handle creation.
        /// </summary>
        private Boolean initializevisibility;

        /// <summary>
        /// Initialize
        /// </summary>
        public DeviceStatusPanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Create specific HMI presenter
        /// </summary>
        /// <param name="id">identifier</param>
        /// <returns></returns>
        public override HMIPresenter CreateHMIPresenter(String id)
        {
            // Repeated calls return the first presenter and ignore any later id.
            return _deviceStatusHmiPresenter ?? (_deviceStatusHmiPresenter = new DeviceStatusHMIPresenter(id, this));
        }

        /// <summary>
        /// Hide/show HMI presenter
        /// </summary>
        /// <param name="context">visibility flag</param>
        public override void BuildLayout(String context)
        {
            base.BuildLayout(context);
            //Initilized the visibility of the panel
            if (initializevisibility)
            {
                // The presenter's answer is unboxed to Boolean, so it must return a bool or an
                // InvalidCastException is thrown.
                Visible = (Boolean)(_deviceStatusHmiPresenter.GetInfo("GetDeviceStatusVisibility"));
                initializevisibility = false;
            }

        }

        /// <summary>
        /// Call back for monitor notification 
        /// </summary>
        /// <param name="data">information</param>
        public void OnMotorRunningValueChanged(object[] data)
        {
            string state = string.Empty;
            // Only the first element is read; an empty array throws IndexOutOfRangeException here
            // rather than returning.
            if (data == null || data[0] == null) return;
            var motorRunning = data[0].ToString();
            // An empty string falls back to the stop text from resources.
            state = !string.IsNullOrEmpty(motorRunning) ? motorRunning : Resources.DEVICE_STATUS_STOP;
            // The null bitmap leaves the icon unchanged.
            SetObject(state, null);

        }

        /// <summary>
        /// Call back for speed notification
        /// </summary>
        /// <param name="data"></param>
        public void OnMotorSpeedValueChanged(object[] data)
        {
            Bitmap bitmap = null;


            if (data == null || data[0] == null) return;

            // A value that converts to zero, such as 0 or "0", shows the stop icon; 3 shows the
            // run icon. A non-numeric string throws FormatException.
            if (Convert.ToInt32(data[0]) == 0)
            {
                bitmap = Resources.MotorStop;
            }
            else if (Convert.ToInt32(data[0]) != 0)
            {
                bitmap = Resources.MotorRun;
            }

            //Update the device status Icon
            SetObject(null, bitmap);


        }

        /// <summary>
        /// device status visiblity
        /// </summary>
        /// <param name="visible"></param>
        public void DeviceStatusVisiblity(Boolean visible)
        {
            _hideView = visible;
            // SetPropertyValue either stores or applies the flag, depending on whether the handle
            // exists.
            SetPropertyValue("Visible", _hideView);
        }

        /// <summary>
        /// On Panel Create
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initializevisibility = true;
            if (_visible != null)
                Visible = _visible.Value;
            Trace.WriteLineIf(Thread.CurrentThread.ManagedThreadId != 1, "UI::PanelContainer:OnHandleCreated()::Handle created on another thread, Name=" + Name);
            // This replaces the _visible value applied just above with the presenter's answer.
            Visible = (Boolean)(_deviceStatusHmiPresenter.GetInfo("GetDeviceStatusVisibility"));
        }

        /// <summary>
        /// Set Property Value
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public override void SetPropertyValue(String propertyName, Object propertyValue)
        {
            Trace.WriteLineIf(InvokeRequired, "UI::DeviceStatusPanel:SetPropertyValue(): InvokeRequired for propertyName=" + propertyName);
            Trace.WriteLineIf(Thread.CurrentThread.ManagedThreadId != 1 || IsHandleCreated == false, "UI::DeviceStatusPanel:SetPropertyValue()::No handle created, propertyName=" + propertyName);

            base.SetPropertyValue(propertyName, propertyValue);
            // Re-enters this method on the UI thread through BeginInvoke and returns, so the
            // caller does not wait.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetPropertyValue(propertyName, propertyValue)));
                return;
            }
            // Every property name reaches this cast, so propertyValue must be a Boolean. Before
            // the handle exists, the value is kept for OnHandleCreated.
            if (IsHandleCreated == false)
                _visible = (Boolean)propertyValue;
            else if (IsHandleCreated)
                Visible = (Boolean)propertyValue;
        }

        #region Private Members 
        /// <summary>
        /// Set Object
        /// </summary>
        /// <param name="deviceStatusText"></param>
        /// <param name="deviceStatusBitmap"></param>
        private void SetObject(string deviceStatusText, Bitmap deviceStatusBitmap)
        {
            // Marshals only when a handle exists, because BeginInvoke needs one; otherwise the
            // labels are set on the calling thread.
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => SetObject(deviceStatusText, deviceStatusBitmap)));
                return;
            }
            // A null argument means "leave unchanged", so the text and the icon can be updated
            // independently.
            if (null != deviceStatusText) motorStateText.Text = deviceStatusText;
            if (null != deviceStatusBitmap) dataSynchBitmap.Image = deviceStatusBitmap;

        }
        #endregion Private Members
    }
}
