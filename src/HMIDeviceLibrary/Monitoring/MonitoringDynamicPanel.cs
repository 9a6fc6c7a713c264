using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibrary.Panels;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.Properties;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.Monitoring
{
    /// <summary>
    /// Monitoring dynamic panel container
    /// </summary>
    public partial class MonitoringDynamicPanel : DynamicPanel
    {
        private const string DATA_SOURCE_DATASET = "DATA_SOURCE_DATASET";
        private const string SHOW_DYNAMIC_PANEL = "SHOW_DYNAMIC_PANEL";
        private const string UNREGISTER_CLIENT = "UNREGISTER_CLIENT";

        private MonitoringDynamicPanelHMIPresenter _monitoringDynamicPanelHmi;

        private Dictionary<string, List<MonitoringDynamicPanelChild>> currentWidgets =
            new Dictionary<string, List<MonitoringDynamicPanelChild>>();

        /// <summary>
        /// Initialize
        /// </summary>
        public MonitoringDynamicPanel()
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
            return _monitoringDynamicPanelHmi ?? (_monitoringDynamicPanelHmi = new MonitoringDynamicPanelHMIPresenter(id, this));
        }

        /// <summary>
        /// Do a HMI presenter validation and set property value
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <param name="propertyValue">property value</param>
        public override void SetPropertyValue(String propertyName, Object propertyValue)
        {

            //Check point 
            if (propertyName == DATA_SOURCE_DATASET)
            {
                // This branch is not exclusive. DATA_SOURCE_DATASET also falls through to the else
                // below and reaches base.SetPropertyValue.
                var value = propertyValue.ToString();
                _monitoringDynamicPanelHmi.SendSetInfoRequest(DATA_SOURCE_DATASET, value);

            }

            //Check point 
            if (propertyName == SHOW_DYNAMIC_PANEL)
            {
                if ((Boolean)propertyValue)
                    ShowPanel();
                else
                    HidePanel();

            }
            else if (propertyName == UNREGISTER_CLIENT)
            {
                // It builds a key of the form "<DomainId>#<first
                // element>#DeviceModule.CD.ParameterModel". The value must be an object[] whose
                // first element is a string. UpdateWidgetsList compares this key with the GetPMId
                // result for each child.
                var data = kernel.DomainId + "#" + (string) ((object[]) propertyValue)[0] + "#DeviceModule.CD.ParameterModel";
                UpdateWidgetsList(propertyName, data);
            }
            else
            {
                base.SetPropertyValue(propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Get child control to be displayed
        /// </summary>
        /// <param name="context">control</param>
        public override void SetNextChildToDisplay(Object context)
        {
            var returnValue =
                _monitoringDynamicPanelHmi.SendPerformActionRequest("SetupNextChildToDisplay", null) as object[];
            if (null != returnValue)
            {
                var pmId = returnValue[0] as String;
                IList<WidgetDescription> widgets = returnValue[1] as IList<WidgetDescription>;
                var captionTitle =
                    _monitoringDynamicPanelHmi.SendPerformActionRequest("GetCaptionTitle", pmId) as string;
                CurrentCachedChild = new MonitoringDynamicPanelChild(pmId, widgets, captionTitle);


                List<MonitoringDynamicPanelChild> oldWidget;

                // Children are grouped per pmId so that UpdateChildControl can send a value to
                // every child showing that parameter. A null pmId child is kept only in the local
                // list and never receives updates.
                if (pmId != null && currentWidgets.ContainsKey(pmId))
                {
                    oldWidget = currentWidgets[pmId];
                    oldWidget.Add(CurrentCachedChild as MonitoringDynamicPanelChild);
                }
                else
                {
                    oldWidget = new List<MonitoringDynamicPanelChild>
                                         {CurrentCachedChild as MonitoringDynamicPanelChild};
                    if (pmId != null)
                        currentWidgets.Add(pmId, oldWidget);
                }
                
                var newArg = new object[] { pmId, widgets};
                // The linker is registered on every call, even when a list for this pmId already
                // existed.
                _monitoringDynamicPanelHmi.SendPerformActionRequest("RegisterLinker", newArg);
                ShowNotificationControl(pmId);
            }
            else
            {
                // Clearing the cached child makes a later mouse click do nothing.
                CurrentCachedChild = null;
                HideNotificationControl();
            }
        }

        /// <summary>
        /// Mouse event when clicked in panel
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (CurrentCachedChild != null)
            {
                notificationTooltip.Hide(this);
                // A click anywhere on the panel adds the cached parameter, not the one under the
                // mouse.
                AddActiveMonitoringParameter((CurrentCachedChild as MonitoringDynamicPanelChild).CurrentParameterId);

            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Callback for updating child control value
        /// </summary>
        /// <param name="updateChildCtl"></param>
        public void UpdateChildControl(Object[] updateChildCtl)
        {
            // Expected shape is [RegisterdMonitoringItem, attribute]. The second element must be
            // non-null because ToString is called on it.
            if (updateChildCtl == null || updateChildCtl.Length != 2) return;
            var registeredMonitoringItem = updateChildCtl[0] as RegisterdMonitoringItem;
            var attributeUpdated = updateChildCtl[1].ToString();
            if (registeredMonitoringItem != null)
            {
                // This throws KeyNotFoundException if the ParamId was never registered through
                // SetNextChildToDisplay.
                foreach (var child in currentWidgets[registeredMonitoringItem.ParamId])
                {
                    child.UpdateWidgetConrol(registeredMonitoringItem, attributeUpdated);
                }
            }
        }

        #region Private Members

        /// <summary>
        /// Show panel and initialize
        /// </summary>
        private void ShowPanel()
        {
            _monitoringDynamicPanelHmi.SendPerformActionRequest("FillAvailableWidgetsList", null);
            // The available widget list must be filled before the next child is requested from it.
            SetNextChildToDisplay(null);
        }

        /// <summary>
        /// Hide panel and notify
        /// </summary>
        private void HidePanel()
        {
            HideNotificationControl();
        }

        /// <summary>
        /// Hide balloon notify
        /// </summary>
        private void HideNotificationControl()
        {
            if (notificationTooltip != null)
                notificationTooltip.Hide(this);
        }

        /// <summary>
        /// Show balloon notify
        /// </summary>
        /// <param name="selectedParameterToMonitor"></param>
        private void ShowNotificationControl(string selectedParameterToMonitor)
        {
            if (notificationTooltip != null)
            {
                var componentResourceManager = new ComponentResourceManager(typeof(MonitoringDynamicPanel));
                var captionTitle =
                    _monitoringDynamicPanelHmi.SendPerformActionRequest("GetCaptionTitle", selectedParameterToMonitor) as
                    string;
                if (!string.IsNullOrEmpty(captionTitle))
                    notificationTooltip.ToolTipTitle = captionTitle;

                // The tooltip is anchored 5,5 px inside the panel and hides after 5000 ms. The
                // title changes only when the presenter returns a non-empty caption.
                notificationTooltip.Show(Resources.TOOLTIP_TEXT, this, new Point(5, 5), 5000);
            }
        }

        /// <summary>
        /// Add record used to display parameter value
        /// Now the client layer doesn not know details but will add parameter Id
        /// Log to get parameter State
        /// </summary>
        /// <param name="parameterId"></param>
        private void AddActiveMonitoringParameter(string parameterId)
        {
            AddOrRemoveActiveMonitoringParameter("ADD", parameterId);
        }

        /// <summary>
        /// Remove record used to display parameter value
        /// The client layer doesn not know detail but will remove parameter Id
        /// Log to get parameter State
        /// </summary>
        /// <param name="parameterId"></param>
        private void RemoveActiveMonitoringParameter(string parameterId)
        {
            AddOrRemoveActiveMonitoringParameter("REMOVE", parameterId);
        }

        /// <summary>
        /// Register AddOrRemove Monitoring parameters
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="parameterId"></param>
        private void AddOrRemoveActiveMonitoringParameter(string operation, string parameterId)
        {
            var args = new object[] {operation, parameterId};
            _monitoringDynamicPanelHmi.SendPerformActionRequest("AddOrRemoveActiveMonitoringParameter", args);
        }

        /// <summary>
        /// Update the current used widgets
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="uiOwner"></param>
        private void UpdateWidgetsList(string operation, string uiOwner)
        {
            if (operation == UNREGISTER_CLIENT)
            {
                var toRemove = new List<MonitoringDynamicPanelChild>();
                // Matches are collected first and removed afterwards, because removing from
                // Controls while enumerating it would break the enumeration. Only children are
                // removed here, and their currentWidgets entries stay in place.
                foreach (Control ctr in Controls)
                {
                    if (!(ctr is MonitoringDynamicPanelChild)) continue;
                    var mpc = (MonitoringDynamicPanelChild) ctr;
                    if (
                        _monitoringDynamicPanelHmi.SendPerformActionRequest("GetPMId", mpc.CurrentParameterId) as string ==
                        uiOwner)
                    {
                        toRemove.Add(mpc);
                        AddOrRemoveActiveMonitoringParameter("REMOVE", mpc.CurrentParameterId);
                    }
                }
                foreach (var ctr in toRemove)
                {
                    Controls.Remove(ctr);
                }
                toRemove.Clear(); 
            }

        }

        /// <summary>
        /// Arrange all child controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void arrangeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Scrolling is off during placement so Location values are absolute and are not offset
            // by the scroll position.
            AutoScroll = false;
            int maxHeight = 0;
            int x = 5; // default left margin
            int spaceBetweenControls = 5; // fixed space between two controls
            int y = spaceBetweenControls; // default top margin
            // the order of controls is reversed to keep item order in the same left-to-right order
            var list = new Control[Controls.Count];
            Controls.CopyTo(list, 0);
            // Controls keeps the last-added control at index 0, so reversing the array places them
            // in adding order.
            Array.Reverse(list);
            foreach (Control control in list)
            {
                var width = control.Width + spaceBetweenControls;
                var height = control.Height + spaceBetweenControls;
                if (height > maxHeight)
                    maxHeight = height;
                // go to next row when the current one is filled up
                control.Location = new Point(x, y);
                x += width;
                // The wrap check looks ahead using the current control's width. Example: with
                // Width 438 and widths of 105 including spacing, x goes 5, 110, 215, 320. After
                // the fourth control x is 425, and 425+105 > 438, so the next control starts a new
                // row.
                if (x + width > Width)
                {
                    x = 5; // reset left margin
                    // maxHeight is never reset, so each row advances by the tallest control seen
                    // so far, not only the tallest in that row.
                    y += maxHeight;
                }
            }
            AutoScroll = true;
        }

        /// <summary>
        /// Context menu opening
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // show the menu only when there is at least one child control
            // (and the mouse is not over any of them)
            var overChild = false;
            foreach (Control control in Controls)
            {
                if (control.Bounds.Contains(PointToClient(MousePosition)))
                    overChild = true;
            }
            // The menu is cancelled when the panel is empty or the mouse is over a child, so
            // children keep their own context handling.
            e.Cancel = !(Controls.Count > 0) | overChild;
        }

        /// <summary>
        /// Remove all child controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // create an array from child controls collection to prevent enumeration errors
            // (since children are deleted from collection)
            var list = new Control[Controls.Count];
            Controls.CopyTo(list, 0);
            // The foreach cast throws InvalidCastException if any control is not a
            // MonitoringDynamicPanelChild. The null check does not filter other types.
            foreach (MonitoringDynamicPanelChild control in list)
            {
                if (control == null || control.CurrentParameterId == null) continue;
                RemoveActiveMonitoringParameter(control.CurrentParameterId);
                // Monitoring is unregistered before the child is closed, while its parameter id is
                // still readable.
                OnChildClose(control);
            }
        }
        #endregion Private Members
    }
}
