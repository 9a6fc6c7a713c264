/*
 * Shows a fault history list in a notification panel, highest key first. The presenter supplies
 * the data in two ways. During panel setup, ConstructPanelData pulls an initialize flag and a
 * fault dictionary from it. Later, AddFaultControl receives dictionaries pushed by the presenter,
 * possibly off the UI thread, and re-invokes itself on the UI thread. Both paths re-sort faults by
 * descending integer key, replace the displayed controls with one FaultControl per fault and
 * highlight the first, or show a single no-fault label when the dictionary is empty.
 */
using DiagnosticCommon;
using DiagnosticPanel.Panels;
using DalvoNo.Properties;
using CalveRen;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Diagnostic
{
    /// <summary>
    /// Inverts any comparer's order by swapping its arguments: with Comparer&lt;int&gt;.Default,
    /// Compare(3, 7) becomes Default.Compare(7, 3), which is positive, so 7 sorts before 3.
    /// </summary>
    public class ReverseComparer<T> : IComparer<T>
    {
        private readonly IComparer<T> original;

        public ReverseComparer(IComparer<T> original)
        {
            this.original = original;
        }

        public int Compare(T left, T right)
        {
            return this.original.Compare(right, left);
        }
    }

    public class FaultHistory : BaseNotificationPanel
    {
        private const string NO_FAULT_ID = "NoFault";
        /// <summary>
        /// Points back at AddFaultControl so BeginInvoke can run it again on the UI thread.
        /// </summary>
        private AddNewFaultDelegate addNewFaultDelegate;
        private IContainer components;
        /// <summary>
        /// Lock object handed to the SynchronizedCollection built in AddFaultControl.
        /// </summary>
        private Object syncRoot = new object();

        private delegate void AddNewFaultDelegate(SortedDictionary<int, FaultInfo> faultInfo);

        public FaultHistory()
        {
            InitializeComponent();
            // Must exist before any off-thread call to AddFaultControl, because that call passes
            // it to BeginInvoke.
            this.addNewFaultDelegate = new AddNewFaultDelegate(AddFaultControl);
        }

        protected override void InitializePanel()
        {
            base.InitializePanel();
            this.Header = Resources.FAULT;
            this.Header2 = Resources.PARAMETER_DETAILS;
            this.TimeLabel = Resources.TimeLabel;
            this.NotificationAreaPadding = new Padding(5, 5, 5, 5);
            this.NotificationAreaPadding = new Padding(5, 5, 5, 5);
            // Fills the list as soon as the panel is set up, through SketchViewPresenter, so the
            // presenter must already be assigned by CreateHMIPresenter.
            ConstructPanelData();
        }

        public void ConstructPanelData()
        {
            List<INotificationControl> faultControls = new List<INotificationControl>();

            // A null or non-bool reply skips all of the work below and leaves the current controls
            // untouched, and false returns early as well.
            object initFlag = ((FaultHistoryPresenter)SketchViewPresenter).SendGetInfoRequest("Initialize");
            if ((initFlag != null) && (initFlag is bool))
            {
                if ((bool)initFlag == false)
                {
                    return;
                }

                // Copies the presenter's faults into a dictionary ordered by descending key, so
                // the highest key is enumerated first and becomes the highlighted row.
                SortedDictionary<int, FaultInfo> faultInfos = new SortedDictionary<int, FaultInfo>
                (
                    ((FaultHistoryPresenter)SketchViewPresenter).SendGetInfoRequest("Notification") as SortedDictionary<int, FaultInfo>,
                    new ReverseComparer<int>(Comparer<int>.Default)
                );
                ClearControls();

                if (faultInfos != null && faultInfos.Count > 0)
                {
                    FaultInfo faultInfo;

                    foreach (KeyValuePair<int, FaultInfo> fault in faultInfos)
                    {
                        faultInfo = fault.Value;
                        // Each control is identified and labelled by the fault's dictionary key
                        // rather than by its code.
                        FaultControl faultControl = new FaultControl(fault.Key);
                        faultControl.UpdateControl(fault.Key.ToString(), faultInfo.Code, faultInfo.LongLabel, faultInfo.TimeStamp);
                        faultControls.Add(faultControl);
                        this.Minimize = false;
                    }

                    AddControls(faultControls);
                    // Highlights the first added control, which is the highest key because of the
                    // descending order.
                    HighlightFirstFault();
                    ParametersDetailsVisibility = true;
                }
                else
                {
                    // With an empty dictionary the cleared list gets only the no-fault
                    // placeholder.
                    AddNoFaultNotification();
                }
            }
        }

        protected override void UploadFaultContextData()
        {
            // Runs the base upload, then asks the presenter to upload fault context parameters and
            // discards its reply.
            base.UploadFaultContextData();
            ((FaultHistoryPresenter)SketchViewPresenter).SendGetInfoRequest("UploadFaultContextParameters");
        }

        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            // The new presenter keeps this panel and is stored in SketchViewPresenter, which the
            // casts in ConstructPanelData and UploadFaultContextData rely on.
            FaultHistoryPresenter presenter = new FaultHistoryPresenter(id, this);
            SketchViewPresenter = presenter;
            return presenter;
        }

        public override GUILibraryInterfaces.UIPresenter.HMIPresenter GetHMIPresenter(string id)
        {
            // Ignores id and returns whatever presenter CreateHMIPresenter stored.
            return this.SketchViewPresenter;
        }

        /// <summary>
        /// Show progress icon.
        /// </summary>
        public void ShowProgress(bool show)
        {
            base.ShowProgress(show);
        }

        /// <summary>
        /// Add Controls
        /// </summary>
        public void AddFaultControl(SortedDictionary<int, FaultInfo> faultInfoss)
        {
            List<INotificationControl> faultControls = new List<INotificationControl>();

            // Off the UI thread, the call is queued asynchronously with the same dictionary and
            // returns at once; the queued run then takes the path below.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.addNewFaultDelegate, faultInfoss);
                return;
            }

            SortedDictionary<int, FaultInfo> faultInfos = new SortedDictionary<int, FaultInfo>
            (
                faultInfoss,
                new ReverseComparer<int>(Comparer<int>.Default)
            );
            this.ClearControls();

            if (faultInfos != null && faultInfos.Count > 0)
            {
                // Enumerates the sorted entries through a collection that uses syncRoot as its
                // lock.
                SynchronizedCollection<KeyValuePair<int, FaultInfo>> syncfaultInfos = new SynchronizedCollection<KeyValuePair<int, FaultInfo>>(syncRoot ,faultInfos);
                try
                {
                    FaultInfo faultInfo;

                    foreach (KeyValuePair<int, FaultInfo> fault in syncfaultInfos)
                    {
                        faultInfo = fault.Value;
                        FaultControl faultControl = new FaultControl(fault.Key);
                        faultControl.UpdateControl(fault.Key.ToString(), faultInfo.Code, faultInfo.LongLabel, faultInfo.TimeStamp);
                        faultControls.Add(faultControl);
                    }

                    base.AddControls(faultControls);
                    HighlightFirstFault();
                    // Unlike the initial load, the panel is expanded once after the loop rather
                    // than once per fault.
                    this.Minimize = false;
                    ParametersDetailsVisibility = true;
                    // Clears the busy indicator once the new list is shown.
                    ShowProgress(false);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // The busy indicator is cleared on this path too.
                AddNoFaultNotification();
                ShowProgress(false);
            }            
        }

        private void AddNoFaultNotification()
        {
            // No Faults Displaying notification
            LabelUserControl notificationCtrl = new LabelUserControl();
            // The fixed id marks this label as the placeholder rather than a fault.
            notificationCtrl.Id = NO_FAULT_ID;
            notificationCtrl.LabelText = Resources.NO_FAULTS_DISPLAY_VALUE;
            notificationCtrl.LabelFont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            notificationCtrl.LabelForeColor = Color.FromArgb(159, 160, 164);
            AddControl(notificationCtrl);
            // Hides the parameter details and list and minimizes the panel, the reverse of what
            // the populated paths set.
            ParametersDetailsVisibility = false;
            ParameterListVisible = false;
            Minimize = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, then always lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the panel's resources and clears the attribute names, types and operations of
        /// the back-color, visibility and widget-identifier bindings while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FaultHistory));
            this.SuspendLayout();

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "FaultHistory";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.ResumeLayout(false);
        }
    }
}
