/*
 * Shows five drive counters, each as a row keyed by a parameter code, and lets the user refresh
 * them all or reset each one. The view owns a presenter created in CreateHMIPresenter.
 * BuildLayout, the refresh button and every reset click all fetch a dictionary of code-to-value
 * pairs from that presenter and write each value into the row with the matching code. Presenter
 * events call EnableButtons, EnableRefresh and PopulateParametersValue, which move themselves onto
 * the UI thread when called from another thread. CreateHMIPresenter must run before BuildLayout or
 * any handler, because those use the presenter field directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Services
{
    public partial class DriveCounters : SketchViewBase
    {

        #region Variables

        /// <summary>
        /// Set only inside CreateHMIPresenter, as the typed view of SketchViewPresenter, so the
        /// view can call the presenter's counter-specific methods.
        /// </summary>
        private DriveCountersPresenter driveCounterHmiPresenter;

        #endregion


        #region Constructors

        public DriveCounters()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Values are loaded before the buttons are enabled, and each IsConnected call sends its
        /// own synchronous request, so this makes six connection round trips. The final line then
        /// enables or disables the whole control from AllowModification, whatever the individual
        /// button states are.
        /// </summary>
        public override void BuildLayout(string context)
        {
            PopulateParametersValue();
            LthiReset.Enabled =  driveCounterHmiPresenter.IsConnected();
            GthiReset.Enabled = driveCounterHmiPresenter.IsConnected();
            PthiReset.Enabled = driveCounterHmiPresenter.IsConnected();
            RthiReset.Enabled = driveCounterHmiPresenter.IsConnected();
            NsmiReset.Enabled = driveCounterHmiPresenter.IsConnected();
            btnRefresh.Enabled = driveCounterHmiPresenter.IsConnected();
            base.BuildLayout(context);
            this.Enabled = AllowModification;
        }

        public override void SetAllowModificationValue(bool allowModification)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has applied the value,
                // unlike the BeginInvoke used by the other cross-thread methods here.
                this.Invoke(new MethodInvoker(delegate() { SetAllowModificationValue( allowModification ); }));
            }
            else
            {
                base.SetAllowModificationValue(allowModification);
                this.Enabled = AllowModification;
            }

            
        }

      

        /// <summary>
        /// The presenter is created only on the first call; later calls return it unchanged and
        /// ignore their id.
        /// </summary>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            if (SketchViewPresenter == null)
            {
                SketchViewPresenter = new DriveCountersPresenter(id, this);
                driveCounterHmiPresenter = (DriveCountersPresenter)SketchViewPresenter;
            }

            return SketchViewPresenter;
        }

        /// <summary>
        /// The id is ignored, and this returns null until CreateHMIPresenter has run.
        /// </summary>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter GetHMIPresenter(string id)
        {
            return SketchViewPresenter;
        }

        /// <summary>
        /// Off the UI thread, BeginInvoke queues the call and returns at once. The presenter is
        /// queried later, on the UI thread.
        /// </summary>
        public void PopulateParametersValue()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(PopulateParametersValue));
                return;
            }

           var driveParameters  = driveCounterHmiPresenter.GetDriveCountersParametersInfo() as Dictionary<string, object>;

            // A reply that is null or not a Dictionary<string, object> leaves every row unchanged.
            // For example, {"RTHI": 12, "NSMI": 3} writes "12" and "3" into those two rows, and
            // the other three rows keep their old text.
            if (driveParameters != null)
            {
                foreach (KeyValuePair<string, object> paraminfo in driveParameters)
                {
                    SetControlValue(paraminfo.Key, paraminfo.Value);
                }
            }
        }
#endregion

        #region Private Methods

        private void SetControlValue(string paramName, object paramValue)
        {

            // Codes other than the five shown rows match no case and are ignored.
            switch (paramName)
            {

                case "PTHI":
                    commonServicePTHI.txtBoxParamValue.Text = paramValue.ToString();
                    break;

                case "RTHI":
                    commonServiceUCRTHI.txtBoxParamValue.Text = paramValue.ToString();
                    break;

                case "LTHI":
                    commonServiceUCLTHI.txtBoxParamValue.Text = paramValue.ToString();
                    break;
                 
                case "GTHI":
                    commonServiceUCGTHI.txtBoxParamValue.Text = paramValue.ToString();
                    break;

                case "NSMI":
                    commonServiceUCNSMI.txtBoxParamValue.Text = paramValue.ToString();
                    break;
            }
        }

#endregion
        #region Eventhandlers from presenter

        /// <summary>
        /// Covers only the five reset buttons; the refresh button is switched separately by
        /// EnableRefresh.
        /// </summary>
        public void EnableButtons(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => EnableButtons(enable)));
                return;
            }

            LthiReset.Enabled  =  enable;
            GthiReset.Enabled = enable;
            PthiReset.Enabled = enable;
            RthiReset.Enabled = enable;
            NsmiReset.Enabled = enable;
        }

        public void EnableRefresh( bool enable)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => EnableRefresh(enable)));
                return;
            }

            btnRefresh.Enabled = enable;
        }


        #endregion



        #region Event Handlers

        private void ResetButtonClick(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            // The clicked button's Name selects the counter code sent to the presenter, so
            // renaming a button breaks its reset.
            switch (button.Name)
            {
                case "RthiReset":
                    driveCounterHmiPresenter.ReSetCounters("RTHI");
                    break;

                case "GthiReset":
                    driveCounterHmiPresenter.ReSetCounters("GTHI");
                    break;

                case "KthiReset":
                    driveCounterHmiPresenter.ReSetCounters("KTHI");
                    break;
                
                case "PthiReset":
                    driveCounterHmiPresenter.ReSetCounters("PTHI");
                    break;

                case "NsmiReset":
                    driveCounterHmiPresenter.ReSetCounters("NSMI");
                    break;

                case "LthiReset":
                    driveCounterHmiPresenter.ReSetCounters("LTHI");
                    break;
                    
            }

            // Values are reloaded after every click, and the bool result of ReSetCounters is not
            // used.
            PopulateParametersValue();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            PopulateParametersValue();
        }

        #endregion

    }
}
