using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeviceView.ActionArea.Common;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DeviceView.ActionArea.UI
{
	// This class is the module level panel for Action area
	public partial class ActionArea : FunctionalPanel
	{
		#region private members

		/// <summary>
		/// Created on first call to CreateHMIPresenter and reused after that; LoadActions
		/// dereferences it, so it must exist before actions load.
		/// </summary>
		private ActionAreaPresenter actionAreaPresenter;
        private const int globalActionControlColumnIndex = 1;
        private const int globalActionControlRowIndex = 0;
		/// <summary>
		/// Set once by Unload or DestroyLayout so that whichever runs first unhooks the visibility
		/// handlers and the other skips it.
		/// </summary>
		private bool actionControlsUnLoaded;
		/// <summary>
		/// Guards against loading actions twice, since both BuildLayout and OnLoad can trigger
		/// LoadActions.
		/// </summary>
		private bool actionControlsLoaded = false;

        /// <summary>
        /// Maps a device id to every action panel added for it, so UnLoadActionsOfDevice can unhook
        /// and remove exactly those panels.
        /// </summary>
        private readonly Dictionary<string, List<FunctionalPanel>> actionInfoCollection =
            new Dictionary<string, List<FunctionalPanel>>();
        private const int applicationSpecificAction_RowIndex = 0;
        /// <summary>
        /// Next free column in appSpecificActionArea. It only grows, because unloading a device
        /// never lowers it, and that table's GrowStyle of AddColumns lets it expand.
        /// </summary>
        private int applicationSpecificAction_ColumnIndex = 0;

	    private const string _REGISTER_CLIENT = @"REGISTER_CLIENT";
	    private const string _UNREGISTER_CLIENT = @"UNREGISTER_CLIENT";

		#endregion private members

        public ActionArea()
        {
            InitializeComponent();
        }

        #region Public Methods
        
		/// <summary>
		/// Whichever of BuildLayout or OnLoad runs first loads the actions, and the flag stops the
		/// other from loading them again.
		/// </summary>
		public override void BuildLayout(string context)
		{
		    if (!actionControlsLoaded)
		    {
		        LoadActions();
                actionControlsLoaded = true;
            }

			base.BuildLayout(context);
		}
        /// <summary>
        /// This function loads the actions at time of OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            if (!actionControlsLoaded)
            {
                LoadActions();
                actionControlsLoaded = true;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// This function performs property update on UI side
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            // REGISTER_CLIENT and UNREGISTER_CLIENT add or remove a device's panels. Every
            // property, handled or not, is still passed on to the base class.
            switch (propertyName)
            {
                case _REGISTER_CLIENT:
                    LoadActionsOfDevice(propertyValue);
                    break;
                case _UNREGISTER_CLIENT:
                    UnLoadActionsOfDevice(propertyValue);
                    break;
                default:
                    break;
            }
            base.SetPropertyValue(propertyName, propertyValue);
        }

        /// <summary>
        /// Same dispatch as SetPropertyValue, for values that arrive through the presenter as
        /// strings.
        /// </summary>
        public override void SetPresenterProperty(string propertyName, string propertyValue)
        {
            switch (propertyName)
            {
                case _REGISTER_CLIENT:
                    LoadActionsOfDevice(new Object[] { propertyValue });
                    break;
                case _UNREGISTER_CLIENT:
                    UnLoadActionsOfDevice(new Object[] { propertyValue });
                    break;
                default:
                    break;
            }
            base.SetPresenterProperty(propertyName, propertyValue);
        }
        
        public override HMIPresenter CreateHMIPresenter(String id)
		{
			return actionAreaPresenter ?? (actionAreaPresenter = new ActionAreaPresenter(id, this));
		}

        /// <summary>
        /// This function will find all the supported actions and loads them.
        /// </summary>
        public void LoadActions()
        {
            //Avoid cross thread exception
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns right away, so a caller
                // on another thread does not wait for the load to finish.
                MethodInvoker method = () => { LoadActions(); };
                BeginInvoke(method);
                return;
            }
            //To get all the supported actions delegate the presenter
            List<ActionInfo> allSupportedActions = actionAreaPresenter.GetAllSupportedAtions();

            if(allSupportedActions != null)
            {
                foreach (ActionInfo currentDeviceSupportedActions in allSupportedActions)
                {
                    // Devices with no id or an empty action list are skipped and never get an
                    // entry in the dictionary.
                    if (!string.IsNullOrEmpty(currentDeviceSupportedActions.DeviceId) && 
                        currentDeviceSupportedActions.SupportedActions.Count > 0)
                    {
                        //Add the action controls collection in dictionary if not already added
                        if (!actionInfoCollection.ContainsKey(currentDeviceSupportedActions.DeviceId))
                        {
                            // A device already present keeps its list, so reloading appends to it
                            // rather than replacing it.
                            actionInfoCollection.Add(currentDeviceSupportedActions.DeviceId, 
                                                     new List<FunctionalPanel>());
                        }
                        
                        //Go through each action control supported by the device
                        foreach (KeyValuePair<string,string> currentSupportedAction in currentDeviceSupportedActions.SupportedActions)
                        {
							// Each pair holds the action type as Key and the panel name as Value,
							// and GetPanel looks the panel up by that name.
							string actionName = currentSupportedAction.Value;
                            string actionType = currentSupportedAction.Key;

                            var hmiPanel = GetPanel(actionName);
                            var actionControl = hmiPanel as FunctionalPanel;

                            //Check if the action control exist in HMI
                            if (actionControl != null)
                            {
                                // Global actions go into column 1 of the outer table, docked
                                // right. Every other action gets its own new column in the
                                // app-specific table.
                                if (actionType == @"GlobalActions")
                                {
                                    actionControl.Dock = DockStyle.Right;
                                    actionControl.VisibleChanged += new EventHandler(actionControl_VisibleChanged);
                                    //Add the actionControl UI in TableControl
                                    this.actionAreaTableLayoutPanel.Controls.Add(actionControl, globalActionControlColumnIndex, globalActionControlRowIndex);
                                    //Maintain this panel in collection
                                    actionInfoCollection[currentDeviceSupportedActions.DeviceId].Add(actionControl);
                                }
                                else
                                {
                                    actionControl.Dock = DockStyle.Fill;
                                    actionControl.VisibleChanged += new EventHandler(actionControl_VisibleChanged);
                                    appSpecificActionArea.Controls.Add(actionControl, applicationSpecificAction_ColumnIndex,applicationSpecificAction_RowIndex);
                                    actionInfoCollection[currentDeviceSupportedActions.DeviceId].Add(actionControl);
                                    applicationSpecificAction_ColumnIndex++;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// This function will load the actions of given device only.
        /// </summary>
        /// <param name="argument"></param>
        private void LoadActionsOfDevice(object argument)
        {
			//Avoid cross thread exception
            if (InvokeRequired)
            {
                MethodInvoker method = () => { LoadActionsOfDevice(argument); };

                BeginInvoke(method);
                return;
            }
            // The argument must be an object array whose first element is the device id string;
            // any other shape does nothing.
            var propertyArguments = argument as Object[];
            if (propertyArguments != null && propertyArguments.Length > 0)
            {
                var deviceId = propertyArguments[0] as string;
                if (!string.IsNullOrEmpty(deviceId))
                {
                    //To get the actions of device delegate, the presenter
                    ActionInfo currentDeviceSupportedActions = actionAreaPresenter.GetSupportedAtionsOfDevice(deviceId);

                    if (currentDeviceSupportedActions != null &&
                        !string.IsNullOrEmpty(currentDeviceSupportedActions.DeviceId) &&
                        currentDeviceSupportedActions.SupportedActions.Count > 0)
                    {
                        //Add the action controls collection in dictionary if not already added
                        if (!actionInfoCollection.ContainsKey(currentDeviceSupportedActions.DeviceId))
                        {
                            actionInfoCollection.Add(currentDeviceSupportedActions.DeviceId,
                                                     new List<FunctionalPanel>());
                        }

                        //Go through each action control supported by the device
                        foreach (KeyValuePair<string, string> currentSupportedAction 
                                 in currentDeviceSupportedActions.SupportedActions)
                        {
                            string actionName = currentSupportedAction.Value;

                            var hmiPanel = GetPanel(actionName);
                            var actionControl = hmiPanel as FunctionalPanel;

                            //Check if the action control exist in HMI
                            if (actionControl != null)
                            {
                                // Every action added here is treated as app-specific, whatever its
                                // type key says.
                                actionControl.Dock = DockStyle.Fill;
                                actionControl.VisibleChanged += new EventHandler(actionControl_VisibleChanged);
                                appSpecificActionArea.Controls.Add(actionControl, applicationSpecificAction_ColumnIndex, applicationSpecificAction_RowIndex);
                                actionInfoCollection[currentDeviceSupportedActions.DeviceId].Add(actionControl);
                                applicationSpecificAction_ColumnIndex++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This function will unload the actions of the mentioned device
        /// </summary>
        /// <param name="argument"></param>
        private void UnLoadActionsOfDevice(object argument)
        {
			//Avoid cross thread exception
            if (InvokeRequired)
            {
                MethodInvoker method = () => { UnLoadActionsOfDevice(argument); };

                BeginInvoke(method);
                return;
            }
            var propertyArguments = argument as Object[];
            if (propertyArguments != null && propertyArguments.Length > 0)
            {
                var deviceId = propertyArguments[0] as string;
                if (!string.IsNullOrEmpty(deviceId))
                {
                    // An unknown device id does nothing, so repeating an unregister is harmless.
                    if (actionInfoCollection.ContainsKey(deviceId))
                    {
                        var actionControlsCollection = actionInfoCollection[deviceId];
                        for (var i = 0; i < actionControlsCollection.Count; i++)
                        {
                            var actionControl = actionControlsCollection[i];
                            actionControl.VisibleChanged -= actionControl_VisibleChanged;

                            // Each panel may sit in either table, so both are checked before
                            // removal.
                            if (appSpecificActionArea.Controls.Contains(actionControl))
                                appSpecificActionArea.Controls.Remove(actionControl);
                            if (actionAreaTableLayoutPanel.Controls.Contains(actionControl))
                                actionAreaTableLayoutPanel.Controls.Remove(actionControl);
                        }
                        actionInfoCollection.Remove(deviceId);
                    }
                }
            }
        }
        /// <summary>
        /// Handles the visibility change of an action control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void actionControl_VisibleChanged(object sender, EventArgs e)
        {
            UpdateActionAreaLayout();
        }

		private void UpdateActionAreaLayout()
        {
        }
        /// <summary>
        /// This function will unregister the events.
        /// </summary>
        /// <param name="deviceId"></param>
        private void UnRegisterEvents(string deviceId)
        {
            // Passing "*" unhooks the handlers for all devices. Panels stay in their tables and in
            // the dictionary.
            if (actionInfoCollection != null)
            {
                //If the method is called for all devices.
                if (deviceId.Equals("*"))
                {
                    //Iterate for each device
                    foreach (var devicePanelsCollection in actionInfoCollection)
                    {
                        //Iterate for panel in device panel collection
                        foreach (var panel in devicePanelsCollection.Value)
                        {
                            panel.VisibleChanged -= new EventHandler(actionControl_VisibleChanged);
                        }
                    }
                }
                //Else only for the device panel for whom it is called
                else
                {
                    if (actionInfoCollection.ContainsKey(deviceId))
                    {
                        var devicePanels = actionInfoCollection[deviceId];
                        //Iterate for each device
                        foreach (var panel in devicePanels)
                        {
                            panel.VisibleChanged -= new EventHandler(actionControl_VisibleChanged);
                        }
                    }
                }
            }
        }
        #endregion Private Methods

        /// <summary>
        /// Performs the cleanup.
        /// </summary>
        public override void Unload()
        {
            //Sometime unload may be invoked by non-UI thread, So we need to invoke it on the UI thread only.
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => { this.Unload(); };
                BeginInvoke(method);
                return;
            }

            // Both Unload and DestroyLayout may run, and this flag makes sure the handlers are
            // unhooked only once.
            if (!actionControlsUnLoaded)
            {
                //Unregister the events for all devices
                UnRegisterEvents("*");
                actionControlsUnLoaded = true;
            }

            base.Unload();
        }

        public override void DestroyLayout()
        {
            //Sometime destroy layout may be invoked by non-UI thread, So we need to invoke it on the UI thread only.
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => { this.DestroyLayout(); };
                BeginInvoke(method);
                return;
            }

            if (!actionControlsUnLoaded)
            {
                //Unregister the events for all devices
                UnRegisterEvents("*");
                actionControlsUnLoaded = true;
            }

            base.DestroyLayout();
        }
    }
}
