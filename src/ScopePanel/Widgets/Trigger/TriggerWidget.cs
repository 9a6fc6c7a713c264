/*
 * Runs the trigger configuration panel of a scope widget: a mode, delay, filter and view selector
 * sits first in the flow panel, followed either by a list of per-parameter trigger controls or by
 * one start/stop trigger pair. Configuration is read from and written back to HmiPresenter through
 * named info and action requests. LoadData pulls the supported modes, types, delays and filters
 * and restores the saved triggers, while additions, edits, deletions and selector changes are
 * pushed back as they happen. Trigger controls are cached in a dictionary keyed by view, device
 * name and path, so a control detached by a mode or view change is reused when the same parameter
 * returns. The loading flag mutes the selector handlers while values are set in code, and
 * UpdateButtonStatus recomputes the Add, Edit and Delete buttons after each change. LoadData must
 * run before AddItem or a view switch, because both read the supported lists it fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using DD.FM;
using ScopeCommon;
using ScopeGUI.Services;
using DialogService = GUILibraryInterfaces.DialogBox.DialogService;
using ScopePanel.CommonControls;
using ScopePanel.Properties;

namespace ScopePanel.Widgets.Trigger
{
	/// <summary>
	/// Description of TriggerWidget
	/// </summary>
	[ToolboxItem(false)]
	public sealed partial class TriggerWidget : WidgetBase
	{
		/// <summary>
		/// Shared ToolTip holding the localized hover texts of the header buttons, assigned in
		/// SetLanguage.
		/// </summary>
		private readonly ToolTip toopTip = new ToolTip();
		/// <summary>
		/// Mode, delay, filter and view selector. It is added first to flpWorkspace and ClearHMI
		/// never removes it, so it is one of the counted children; this is why the button rules
		/// compare Controls.Count with 2 and 11 rather than 1 and 10.
		/// </summary>
		private readonly ModeDelay modeDelayControl;
		/// <summary>
		/// Cache of trigger controls keyed by the trigger view, device name and path. AddParameter,
		/// EditItem and RemoveTriggerControl each build the key with the same expression, and it
		/// must stay identical in all of them or lookups and removals will miss.
		/// </summary>
		private Dictionary<string, TriggerControl> selectedTriggersList = new Dictionary<string,TriggerControl>();
		/// <summary>
		/// Toggled by CollapsePanel; LoadData resets it to true after shrinking the widget to its
		/// header.
		/// </summary>
		private bool isPanelMinimized = true;
		/// <summary>
		/// True only inside LoadData; the selector handlers return at once while it is set, and
		/// removals skip their DeleteTriggerParameter requests.
		/// </summary>
		private bool loading = false;
		
		/// <summary>
		/// From the configuration; when true up to ten trigger controls may be added, otherwise
		/// only one.
		/// </summary>
		private bool multiTriggerSupported = false;
		/// <summary>
		/// Created on the first AddStartStopTrigger and kept after RemoveStartStopTrigger detaches
		/// it, so later start/stop activations reuse the same instance.
		/// </summary>
		private StartStopTrigger startStopTriggerControl;
		
		private List<RateDuration> supportedDelays;
		private List<RateDuration> supportedFilters;
		/// <summary>
		/// Number of trigger controls counted by AddParameter and decremented on deletion;
		/// DrawConditionLine uses it to find the last control, so it must match the TriggerControls
		/// in the panel.
		/// </summary>
		private int triggerCount = 0;
		
		/// <summary>
		/// Current trigger view; it also forms the first part of every cache key in
		/// selectedTriggersList.
		/// </summary>
		private TriggerType selectedTriggerType;
		/// <summary>
		/// Scope state; Add, Edit, Delete and the body panel are enabled only in
		/// ScopeStates.InStop.
		/// </summary>
		private ScopeStates scopesStatusManagement;
		private List<EnumDataObject> supportedTypes;
		private List<EnumDataObject> supportedModes;
		private List<EnumDataObject> supportedTriggerConditions;
		private List<EnumDataObject> triggerViews;
		private TriggerConfigData triggerConfigData;
		/// <summary>
		/// Last accepted index of the view combobox, compared in
		/// modeDelayControl_TriggerTypeChanged to ignore re-selections and to roll back a cancelled
		/// switch.
		/// </summary>
		private int triggerViewSelectedIndex;
		private Size OriginalPanelSize;
		private ScopeType scopeType;

		/// <summary>
		/// Constructor of the TriggerPanel which loads the Saved data
		/// </summary>
		public TriggerWidget()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// AllPaintingInWmPaint with UserPaint makes the control paint itself without a
			// separate background erase, and ResizeRedraw repaints it on every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
	    	SetStyle(ControlStyles.UserPaint,true);
	    	SetStyle(ControlStyles.ResizeRedraw,true);
			
			//Create mode/Delay control
	    	modeDelayControl = new ModeDelay();
			// Each of these handlers returns early while loading is true, so LoadData can set the
			// selector without echoing values back to the presenter.
			modeDelayControl.TriggerModeChanged += new EventHandler(modeDelayControl_TriggerModeChanged);
			modeDelayControl.TriggerDelayChanged += new EventHandler(modeDelayControl_TriggerDelayChanged);
			modeDelayControl.TriggerFilterChanged += new EventHandler(modeDelayControl_TriggerFilterChanged);
			modeDelayControl.TriggerTypeChanged += new EventHandler(modeDelayControl_TriggerTypeChanged);
			
			Margin=new Padding(0,0,0,0);
			
			//Changing the Workspace flow to TopDown
			flpWorkspace.FlowDirection = FlowDirection.TopDown;
			// With wrapping off the children stay in one vertical column in collection order, so
			// index order is display order.
			flpWorkspace.WrapContents = false;
			
			// The selector is added before any trigger control, which places it at index 0 of
			// flpWorkspace.Controls.
			flpWorkspace.SuspendLayout();
			//Adding the Mode/Delay user control on to the panel
			flpWorkspace.Controls.Add(modeDelayControl);
			
			flpWorkspace.ResumeLayout();
			
			// Runs before any LoadData, so UpdateButtonStatus here works on default field values
			// and no supported lists.
			SetLanguage();
			UpdateButtonStatus();
		}
		/// <summary>
		/// Clears the control cache and detaches the selector handlers; removing a new delegate
		/// works because delegates compare equal by target and method.
		/// </summary>
		protected override void DestroyHandle()
        {
            selectedTriggersList.Clear();
            modeDelayControl.TriggerModeChanged -= new EventHandler(modeDelayControl_TriggerModeChanged);
            modeDelayControl.TriggerDelayChanged -= new EventHandler(modeDelayControl_TriggerDelayChanged);
            modeDelayControl.TriggerTypeChanged -= new EventHandler(modeDelayControl_TriggerTypeChanged);

            base.DestroyHandle();
        }

        /// <summary>
        /// Applies the localized title and button tooltips; it only sets texts, so it can be called
        /// again to refresh them.
        /// </summary>
        internal void SetLanguage()
        {
            TitleText = Resources.Title_Trigger;
            toopTip.SetToolTip(btnAdd, Resources.Tooltip_Command_Trigger_Add);
            toopTip.SetToolTip(btnDelete, Resources.Tooltip_Command_Trigger_Delete);
            toopTip.SetToolTip(btnEdit, Resources.Tooltip_Command_Trigger_Edit);
            toopTip.SetToolTip(btnHelp, Resources.Tooltip_Command_Trigger_Help);
            toopTip.SetToolTip(dtnCollapse, Resources.Tooltip_Command_Widget_Collapse);
        }

		/// <summary>
		/// Setting the view also narrows the modes offered by the selector: StopTrigger allows
		/// Single and Auto and hides the delay box, every other view adds StartStop and shows the
		/// delay.
		/// </summary>
		public TriggerType SelectedTriggerType
		{
			get { return selectedTriggerType; }
			set {
				selectedTriggerType = value;
				
				//If the selected Trigger Type is a Stop Trigger
				//disable the delay selection box
				if(selectedTriggerType == TriggerType.StopTrigger)
				{
					modeDelayControl.ShowDelay = false;
					
					//If we have only the default params shown disable the command Accept/Edit
					if(flpWorkspace.Controls.Count <= 1)
					{
						btnEdit.Enabled = false;
						btnDelete.Enabled = false;
					}
					#region  //Single Mode and Auto mode are available for Stop Trigger
					// supportedModes is null until LoadData fills it; before that the setter only
					// changes delay visibility.
					if(supportedModes == null)
					{
						return;
					}
					List<EnumDataObject> supported = new List<EnumDataObject>();
	                foreach (EnumDataObject so in supportedModes)
	                {
	                	// Keeps the entries of supportedModes whose Id is Single or Auto, in their
	                	// original order.
	                	if (so.Id.Equals("Single") | so.Id.Equals("Auto"))
	                	{
	                		supported.Add(so);
	                	}
	                }
	                modeDelayControl.SupportedTriggerModes = supported;
					#endregion
				}
				else
				{
					modeDelayControl.ShowDelay = true;
					if(supportedModes == null)
					{
						return;
					}
					List<EnumDataObject> supported = new List<EnumDataObject>();
	                foreach (EnumDataObject so in supportedModes)
	                {
	                	// For any non-stop view, StartStop is allowed as well, so a mode list of
	                	// Single, Auto, StartStop and Repeat passes on the first three.
	                	if (so.Id.Equals("Single") | so.Id.Equals("Auto") | so.Id.Equals("StartStop"))
	                	{
	                		supported.Add(so);
	                	}
	                }
	                modeDelayControl.SupportedTriggerModes = supported;
				}
			}
		}
		
		/// <summary>
		/// Forwards a new rate to the selector; LoadData sets the initial rate read from the
		/// presenter.
		/// </summary>
		public void UpdateSamplingRate(double newRate)
		{
			modeDelayControl.SamplingRate = newRate;
		}
		
		/// <summary>
		/// Passed to DialogService when SwitchTriggerView asks the user to confirm a view change.
		/// </summary>
		public IKernel Kernel { get; set; }
		
		/// <summary>
		/// Add a new line and shows the default Enable and Type value
		/// </summary>
		public override void AddItem()
		{
			// The presenter returns the whole new selection, not just the added item; a null
			// result leaves the panel unchanged.
			IList<TriggerParamControlInfo> selectedNodes =	HmiPresenter.SendPerformActionRequest("AddTriggerParameter") as IList<TriggerParamControlInfo>;
			if(selectedNodes != null)
			{
				// Removes shown controls whose Code is no longer in the selection before the
				// remaining nodes are added again.
				CleanUpSelectedParamsControl(selectedNodes);
				// AddParameter increments the count for every node, including ones already shown,
				// so resetting first makes the count equal to the number of non-null nodes.
				triggerCount = 0;
				foreach (TriggerParamControlInfo parm in selectedNodes)
				{
					if (parm != null)
					{
						// Nodes without a type get the RisingEdge entry from supportedTypes; this
						// needs LoadData to have filled that list.
						if(parm.Type == null)
						{
							foreach(EnumDataObject type in supportedTypes)
							{
								if(type.Id.Equals("RisingEdge"))
								{
									parm.Type = type;
									break;
								}
							}
						}
						AddParameter(parm);
					}
				}
				// Selects the control that sits last in the panel and redraws the condition lines.
				ChangeControlSelection();
				UpdateButtonStatus();
			}
		}
		
		/// <summary>
		/// Deletes the selected Parameter
		/// </summary>
		public override void DeleteItem()
		{			
			// Deletes only the first selected TriggerControl and returns; the start/stop pair is
			// not a TriggerControl and is never deleted here.
			foreach(Control con in flpWorkspace.Controls)
			{
				TriggerControl ctrl = con as TriggerControl;
				if(ctrl != null && ctrl.IsSelected)
				{
					// Passing true sends DeleteTriggerParameter to the presenter unless loading,
					// and drops the control from the cache.
					RemoveTriggerControl(ctrl, true);
					triggerCount--;
					ChangeControlSelection();
					UpdateButtonStatus();
					//Leave the loop and do nothing
					return;
				}
			}
		}
		
		/// <summary>
		/// Enables the Trigger parameter and Edits it's value
		/// </summary>
		public override void EditItem()
		{
			TriggerParamControlInfo triggerParam = null;
			TriggerParamControlInfo newTrigParam = null;
			TriggerControl ctrl = null;
			
			// In StartStop mode this dereferences the selected mode and startStopTriggerControl,
			// so it assumes a mode is set and AddStartStopTrigger has already created the pair.
			if(modeDelayControl.SelectedTriggerMode.Id == "StartStop")
			{
                StartStop triggerType;
				// The start trigger is edited when it is selected; in every other case, including
				// when neither half is selected, the stop trigger is edited.
				if(startStopTriggerControl.StartTriggerControl.IsSelected)
				{
                    triggerType = StartStop.Start;
					triggerParam = new TriggerParamControlInfo()
					{
						Code = startStopTriggerControl.StartTriggerControl.Code,
						Path = startStopTriggerControl.StartTriggerControl.Path,
						DeviceName = startStopTriggerControl.StartTriggerControl.DeviceName,
						Type = startStopTriggerControl.StartTriggerControl.SelectedType,
						ConditionLinkWithNext = startStopTriggerControl.StartTriggerControl.ConditionWithNext,
						Enabled = startStopTriggerControl.StartTriggerControl.Enable
					};
					ctrl = startStopTriggerControl.StartTriggerControl;
				}
				else
				{
                    triggerType = StartStop.Stop;
					triggerParam = new TriggerParamControlInfo()
					{
						Code = startStopTriggerControl.StopTriggerControl.Code,
						Path = startStopTriggerControl.StopTriggerControl.Path,
						DeviceName = startStopTriggerControl.StopTriggerControl.DeviceName,
						Type = startStopTriggerControl.StopTriggerControl.SelectedType,
						ConditionLinkWithNext = startStopTriggerControl.StopTriggerControl.ConditionWithNext,
						Enabled = startStopTriggerControl.StopTriggerControl.Enable
					};
					ctrl = startStopTriggerControl.StopTriggerControl;
				}
				// The presenter gets the current values plus which half is edited and returns the
				// modified parameter, or null when nothing changes, which leaves the control
				// untouched.
				newTrigParam = HmiPresenter.SendPerformActionRequest("ModifyStartStopTriggerParameter", new object[]{triggerParam, triggerType}) as TriggerParamControlInfo;
				if(newTrigParam != null)
				{
					// The returned parameter takes the delay still held by the control before the
					// control is refreshed from it.
					newTrigParam.Delay = ctrl.SelectedTriggerDelay;
					ctrl.Code = newTrigParam.Code;
					
					ctrl.LongLabel = newTrigParam.LongLabel;
					ctrl.Path = newTrigParam.Path;
					ctrl.DeviceName = newTrigParam.DeviceName;
					ctrl.DataType = newTrigParam.DataType;
					ctrl.Enable = newTrigParam.Enabled;
					// A new display service bound to the returned parameter replaces the old one,
					// so value display follows the edited parameter.
					ctrl.ParamterDisplay = new ParameterDisplayService(this.HmiPresenter,newTrigParam);
					ctrl.ValueControlType = newTrigParam.ValueControlType;
					ctrl.EnumItemsLow = newTrigParam.EnumItems;
					ctrl.EnumItemsHigh = newTrigParam.EnumItems;
					
					ctrl.HighLevel = newTrigParam.HighLevel;
					ctrl.LowLevel = newTrigParam.LowLevel;
				}
				// Start/stop editing is finished here; the list-based path below does not apply in
				// this mode.
				return;
			}
			
			//Enter the loop if there exists at least one selected dynamic parameter
			if(selectedTriggersList != null)
			{
				//Pick up the selected parameter
				foreach(Control con in flpWorkspace.Controls)
				{
					// Takes the first selected TriggerControl in panel order; later selected
					// controls are ignored.
					TriggerControl control = con as TriggerControl;
					if(control != null)
					{
						if(control.IsSelected)
						{
							triggerParam = new TriggerParamControlInfo()
							{
								Code = control.Code,
								Path = control.Path,
								DeviceName = control.DeviceName,
								Type = control.SelectedType,
								ConditionLinkWithNext = control.ConditionWithNext,
								Enabled = control.Enable
							};
							ctrl = control;
							break;
						}
					}
				}
				
				// With no selected trigger no request is sent and the selection and buttons stay
				// as they were.
				if(triggerParam == null)
				{
					return; //Nothing to do!
				}

				newTrigParam = HmiPresenter.SendPerformActionRequest("ModifyTriggerParameter", new object[]{triggerParam}) as TriggerParamControlInfo;
				if(newTrigParam != null)
				{
					//Remove the existing parameter from the Parameter Hashtable
					//replace it with new one
					if(selectedTriggersList.ContainsKey(selectedTriggerType + '|' + triggerParam.DeviceName + "|"+triggerParam.Path))
					{
						// The edit may change device or path, so the old key is removed here and
						// the control is stored again under the new key below, e.g. a control
						// under key "...|Dev1|A" moves to "...|Dev1|B".
						selectedTriggersList.Remove(selectedTriggerType + '|' + triggerParam.DeviceName + "|"+triggerParam.Path);
					}
					// In the StopTrigger view delay and filter are forced to 0; other views take
					// the current selector values.
					newTrigParam.Delay = selectedTriggerType == TriggerType.StopTrigger ? 0 : modeDelayControl.SelectedTriggerDelay;
					newTrigParam.Filter = selectedTriggerType == TriggerType.StopTrigger ? 0 : modeDelayControl.SelectedTriggerFilter;
					ctrl.DataType = newTrigParam.DataType;
					ctrl.Code = newTrigParam.Code;
					ctrl.LongLabel = newTrigParam.LongLabel;
					ctrl.Path = newTrigParam.Path;
					ctrl.DeviceName = newTrigParam.DeviceName;
					ctrl.Enable = newTrigParam.Enabled;
					ctrl.ParamterDisplay = new ParameterDisplayService(this.HmiPresenter,newTrigParam);
					ctrl.ValueControlType = newTrigParam.ValueControlType;
					ctrl.EnumItemsLow = newTrigParam.EnumItems;
					ctrl.EnumItemsHigh = newTrigParam.EnumItems;
					ctrl.HighLevel = newTrigParam.HighLevel;
					ctrl.LowLevel = newTrigParam.LowLevel;
					selectedTriggersList.Add(selectedTriggerType + '|' + newTrigParam.DeviceName + "|"+newTrigParam.Path, ctrl);
				}
				// Reselects the last control and refreshes the condition lines and buttons even
				// when the presenter returned null.
				ChangeControlSelection();
				UpdateButtonStatus();
			}
		}
		
		public override void SetAllowModification(bool allowModification)
		{
			// After the base call, the new permission is pushed to the selector and to each
			// trigger or start/stop control in the panel.
			base.SetAllowModification(allowModification);
			UpdateButtonStatus();
			this.modeDelayControl.SetAllowModification(allowModification);
			foreach(Control c in flpWorkspace.Controls)
			{
				TriggerControl ctrl = c as TriggerControl;
				if(ctrl != null)
				{
					ctrl.AllowModification = allowModification;
				}
				else
				{
					StartStopTrigger ssTrigger = c as StartStopTrigger;
					if(ssTrigger != null)
					{
						ssTrigger.AllowModification = allowModification;
					}
				}
			}
		}

		public ScopeStates ScopesStatusManagement
		{
			get
			{
				return this.scopesStatusManagement;
			}
			set
			{
				// The setter refreshes the buttons at once, since every edit button and the body
				// panel depend on the scope being in stop.
				this.scopesStatusManagement = value;
				this.UpdateButtonStatus();
			}
		}

		#region Helper Methods
		/// <summary>
		/// Loads the data from the configuration and clears the existing controls
		/// </summary>
		public void LoadData()
		{
			// Guards the whole reload so the selector handlers ignore the values set below.
			loading = true;
			// With loading set, ClearHMI(true) drops all cache entries and detaches all triggers
			// but sends no delete requests.
			ClearHMI(true);
			HmiPresenter.SendPerformActionRequest("ResetTriggerGroups");
			triggerConfigData = HmiPresenter.SendGetInfoRequest("TriggerConfigData") as TriggerConfigData;
            // These unboxing casts need the presenter to return a boxed double and a ScopeType;
            // anything else throws.
            double rate = (double)HmiPresenter.SendGetInfoRequest("Rate");
            this.scopeType = (ScopeType)HmiPresenter.GetInfo("ActiveScopeType");
            // The view list is optional; without it the selector keeps its own view list and gets
            // SelectedDisplay directly below.
            if(triggerConfigData.FmkTriggerViewsList != null)
            {
            	this.triggerViews = triggerConfigData.FmkTriggerViewsList;
				this.modeDelayControl.SupportedTriggerTypes = triggerViews;
            }
			this.modeDelayControl.ScopeType = scopeType;
			this.modeDelayControl.SamplingRate = rate;
			
			supportedDelays = triggerConfigData.SupportedDelays;
			this.modeDelayControl.SupportedTriggerDelay = supportedDelays;
			
			supportedFilters = triggerConfigData.SupportedFilters;
			this.modeDelayControl.SupportedTriggerFilter = supportedFilters;
			
			this.multiTriggerSupported = triggerConfigData.MultiTriggerSupported;
			
			// supportedModes must be assigned before SelectedTriggerType is set, because the
			// setter filters this list.
			this.supportedModes = triggerConfigData.SupportedModes;
			this.supportedTypes = triggerConfigData.SupportedTypes;
			this.supportedTriggerConditions = triggerConfigData.SupportedTriggerConditions;

			//set the trigger view
            this.SelectedTriggerType = triggerConfigData.SelectedDisplay;
			
			// With a view list, the entry whose Id equals the view's enum name is selected; if
			// none matches, the selector's view is left as it was.
			if(this.triggerViews == null)
			{
				this.modeDelayControl.SelectedTriggerType = triggerConfigData.SelectedDisplay;
			}
			else
			{
				foreach(EnumDataObject item in triggerViews)
				{
					if(item.Id.Equals(SelectedTriggerType.ToString()))
					{
						this.modeDelayControl.SelectedTriggerType = item;
						break;
					}
				}
			}
			//set the index of the combobox item
			this.triggerViewSelectedIndex = modeDelayControl.SelectedTriggerTypeIndex;
			
			//Set the Mode
			modeDelayControl.SelectedTriggerMode = triggerConfigData.Mode;
			
			//Set the rest of the values
			if(triggerConfigData.Mode.Id == "StartStop")
			{
				// StartStop mode builds the start/stop pair; other modes restore delay, filter and
				// the previous parameter list instead.
				AddStartStopTrigger();
			}
			else
			{
				// Delay and filter are only applied outside StartStop mode; the start/stop pair
				// reads its own values from the presenter.
				modeDelayControl.SelectedTriggerDelay = triggerConfigData.SelectedTriggerDelay;
				modeDelayControl.SelectedTriggerFilter = triggerConfigData.SelectedTriggerFilter;
				RestoreTheLastParametersInSingleAutoModes();
			}
			// After reload the widget is collapsed to its header height, so the next CollapsePanel
			// expands it.
			OriginalPanelSize = this.Size;
			this.Height = pnlHeader.Height;
			dtnCollapse.Image = Resources.Up;
			isPanelMinimized = true;
			
			// Cleared before UpdateButtonStatus so the final button state reflects the loaded
			// configuration.
			loading = false;
			UpdateButtonStatus();
		}
		
		/// <summary>
		/// If the current parameter list contains items 
		/// which are no longer selected, then remove the 
		/// trigger controls. This can happen when the user
		/// checks a checkbox in Workspace view
		/// </summary>
		/// <param name="selectedNodes"></param>
		private void CleanUpSelectedParamsControl(IList<TriggerParamControlInfo> selectedNodes)
		{
			// Iterates a snapshot from GetCurrentParameters, so detaching controls inside the loop
			// does not disturb it; with shown codes A, B, C and a selection of B, C, D only A is
			// removed here and D is added later by AddParameter.
			foreach (ParamControlInfo p in GetCurrentParameters())
			{
				bool currentCodeInSelected = false;
				foreach (TriggerParamControlInfo selected in selectedNodes)
				{
					if (p.Code == selected.Code)
					{
						currentCodeInSelected = true;
						break;
					}
				}
				if (!currentCodeInSelected)
				{
					foreach(Control con in flpWorkspace.Controls)
					{
						TriggerControl ctrl = con as TriggerControl;
						if(ctrl != null && ctrl.Code == p.Code)
						{
							// The control is marked selected just before it is removed, and the
							// removal sends DeleteTriggerParameter unless loading.
							ctrl.IsSelected = true;
							RemoveTriggerControl(ctrl, true);
							triggerCount--;
							ChangeControlSelection();
							UpdateButtonStatus();
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the list of currently available user parameters
		/// </summary>
		/// <returns></returns>
		private List<ParamControlInfo> GetCurrentParameters()
		{
			// The list is sized to the child count, which includes the selector, and holds only
			// Code, DeviceName and Path of each TriggerControl.
			List<ParamControlInfo> result = new List<ParamControlInfo> (flpWorkspace.Controls.Count);
			foreach(Control ct in flpWorkspace.Controls)
			{
				if (ct != null && ct is TriggerControl)
				{
					TriggerControl ctrl = ct as TriggerControl;
					if(ctrl != null)
					{
						TriggerParamControlInfo parm = new TriggerParamControlInfo { Code = ctrl.Code, DeviceName = ctrl.DeviceName, Path = ctrl.Path };
						result.Add(parm);
					}
				}
			}

			return result;
		}
		
		/// <summary>
		/// Adds a Trigger Parameter into the Widget
		/// </summary>
		/// <param name="parameter"></param>
		private void AddParameter(TriggerParamControlInfo parameter)
		{
			// A null parameter changes nothing, not even triggerCount.
			if (parameter == null)
				return;
			
			TriggerControl control = null;
			// A parameter whose key is not cached gets a new control; a cached one, e.g. detached
			// by a mode change, is reused with its current values.
			if (!selectedTriggersList.ContainsKey(selectedTriggerType + '|' + parameter.DeviceName + "|" + parameter.Path))
			{
				control = new TriggerControl();
				selectedTriggersList.Add(selectedTriggerType + '|' + parameter.DeviceName + "|" + parameter.Path, control);
				// Creates the control's handle and children before its properties are filled in.
				control.CreateControl();
				
				//Set attributes for Adding the instance of the control to the panel
				control.Anchor = AnchorStyles.Right;
				control.IsLoading = true;
				// The 6-pixel inset matches the width OnSizeChanged applies later.
				control.Width = flpWorkspace.ClientSize.Width - 6;
				control.ShowDelay = false;//Probably redundant
				control.TrigView = selectedTriggerType;//selectedTriggerType is the current SelectedTriggerType
				// The type list depends on the current view; for a view other than StopTrigger or
				// SingleStopTrigger it is empty.
				control.SupportedTriggerTypes = this.GetSupportedTriggerTypes();
				control.SupportedTriggerLinks = this.supportedTriggerConditions;
				
				//Load the Data from the configuration file
				control.ShowCondition = false;
				
				control.ConditionWithNext = parameter.ConditionLinkWithNext; 
				control.Enable = parameter.Enabled;
				control.Code = parameter.Code;
				control.LongLabel = parameter.LongLabel;
				control.Path = parameter.Path;
				control.DeviceName = parameter.DeviceName;
				control.SelectedDelay = parameter.Delay;
				control.SelectedFilter = parameter.Filter;
				control.SelectedType = parameter.Type;
				control.DataType = parameter.DataType;
				control.ConditionWithNext = parameter.ConditionLinkWithNext;
				control.ParamterDisplay = new ParameterDisplayService(this.HmiPresenter, parameter);
				control.ValueControlType = parameter.ValueControlType;
				control.EnumItemsLow = parameter.EnumItems;
				control.EnumItemsHigh = parameter.EnumItems;
				control.LowLevel = parameter.LowLevel;
				control.HighLevel = parameter.HighLevel;
				control.Tooltip = parameter.Tooltip;
				control.SelectedTriggerType = selectedTriggerType;
				// Only the parameter object is updated here; in the StopTrigger view its delay and
				// filter become 0, otherwise they follow the selector.
				parameter.Delay = selectedTriggerType == TriggerType.StopTrigger ? 0 : modeDelayControl.SelectedTriggerDelay;
				parameter.Filter = selectedTriggerType == TriggerType.StopTrigger ? 0 : modeDelayControl.SelectedTriggerFilter;
				
				control.IsLoading = false;
			}
			else
			{
				//If the parameter is already there, don't add it twice
				control = selectedTriggersList[selectedTriggerType + '|' + parameter.DeviceName + "|" + parameter.Path];
			}
			// Counted for both new and reused controls, so callers reset triggerCount before
			// re-adding a full list.
			triggerCount++;
			if (control != null)
			{
				control.AllowModification = this.AllowModification;
				// Subscriptions are removed again in RemoveTriggerControl.
				control.TriggerSelected += new EventHandler(control_TriggerSelectedEvent);
				control.TriggerDataChanged += new EventHandler<TriggerInfoUpdatedEventArgs>(control_TriggerDataChanged);
				
				//Dock the Trigger control onto the panel
				control.Dock = DockStyle.Fill;
				
				// The control is placed last in the collection, and so last in the column;
				// ChangeControlSelection and DrawConditionLine treat the last position as the
				// newest control.
				this.flpWorkspace.Controls.Add(control);
				control.SendToBack();
			}

			PerformLayout();
		}

		/// <summary>
		/// Sends the control's current identity, levels, enabled flag, type and condition link as a
		/// common trigger through UpdateTrigger.
		/// </summary>
		private void control_TriggerDataChanged(object sender, TriggerInfoUpdatedEventArgs e)
		{
			TriggerControl trigger = sender as TriggerControl;
			if (trigger != null)
			{
				TriggerParamControlInfo parm = new TriggerParamControlInfo
				{
					Code = trigger.Code,
					Path = trigger.Path,
					DeviceName = trigger.DeviceName,
					HighLevel = trigger.HighLevel,
					LowLevel = trigger.LowLevel,
					Enabled = trigger.Enable,
					Type = trigger.SelectedType,
					ConditionLinkWithNext = trigger.ConditionWithNext,
					TriggerList = TriggersList.CommonTrigger
				};
				HmiPresenter.SendPerformActionRequest("UpdateTrigger", parm);
			}
		}

		///Used for breath the UI design
		protected override void OnSizeChanged(EventArgs e)
		{
			// Invalidates before the base handler, then resizes each child to the flow panel's
			// width minus 6 pixels, the same inset AddParameter uses.
			this.Invalidate();
			base.OnSizeChanged(e);
			
			foreach(Control c in flpWorkspace.Controls)
			{
				c.Width = flpWorkspace.ClientSize.Width - 6;
			}
		}
		
		private void modeDelayControl_TriggerModeChanged(object sender, EventArgs e)
		{
			// Ignored during LoadData and for senders that are not a ComboBoxEx.
			if(loading)
			{
				return;
			}
			if(!(sender is ComboBoxEx))
			{
				return;
			}
			// ClearHMI(false) detaches the triggers without delete requests and keeps their cache
			// entries, so restored parameters reuse the same controls.
			ClearHMI(false);
			
			//Determine whether to show/hide delay/filter controls
			if(selectedTriggerType == TriggerType.SingleStopTrigger)
			{
				// The delay box is shown only in the SingleStopTrigger view.
				modeDelayControl.ShowDelay = true;
			}
			else
			{
				modeDelayControl.ShowDelay = false;
			}
			// Single and Auto restore the previous parameter list before the new mode is sent;
			// StartStop builds its pair only after the presenter has the new mode.
			if(modeDelayControl.SelectedTriggerMode.Id == "Single" || modeDelayControl.SelectedTriggerMode.Id == "Auto")
			{
				RestoreTheLastParametersInSingleAutoModes();
			}
			HmiPresenter.SendSetInfoRequest("SetTriggerMode", modeDelayControl.SelectedTriggerMode);
			
			if(modeDelayControl.SelectedTriggerMode != null && modeDelayControl.SelectedTriggerMode.Id == "StartStop")
			{
				AddStartStopTrigger();
			}

			UpdateButtonStatus();
			this.Refresh();
		}
		
		/// <summary>
		/// Toggles between a fixed expanded height of 250 and the header height, e.g. a minimized
		/// widget of header height 31 grows to 250 and shows the Down_Filled image.
		/// </summary>
		public override void CollapsePanel()
		{
			//If it's minimized then maximize it
			if(isPanelMinimized)
			{
				this.Height = 250;
				dtnCollapse.Image = Resources.Down_Filled;
				IsExpanded = true;
			}
			else
			{
				this.Height = this.pnlHeader.Height;
				dtnCollapse.Image = Resources.Up;
				IsExpanded = false;
			}
			isPanelMinimized = !isPanelMinimized;
		}

		private void RestoreTheLastParametersInSingleAutoModes()
		{
			// Layout is suspended while all restored parameters are added, then resumed once.
			flpWorkspace.SuspendLayout();
			
			IList<TriggerParamControlInfo> selectedNodes =	HmiPresenter.SendPerformActionRequest("RestoreTheLastParametersInSingleAutoModes") as IList<TriggerParamControlInfo>;
			if(selectedNodes != null)
			{
				// Reset so the count equals the number of restored parameters, since AddParameter
				// also counts reused controls.
				triggerCount = 0;
				foreach (TriggerParamControlInfo node in selectedNodes)
				{
					AddParameter(node);
				}
				ChangeControlSelection();
				UpdateButtonStatus();
			}
			
			flpWorkspace.ResumeLayout();
		}
		
		private void modeDelayControl_TriggerDelayChanged(object sender, EventArgs e)
		{
			//Ignore if loading or not a combobox
			if (loading)
				return;
			
			// Only user changes from the combobox are forwarded; the presenter receives the
			// RateDuration's Value, not the item.
			ComboBoxEx cb = sender as ComboBoxEx;
			if (cb == null)
				return;

			RateDuration delay = cb.SelectedItem as RateDuration;

			if (delay != null)
			{
				HmiPresenter.SendSetInfoRequest("SetTriggerDelay", delay.Value);
			}
			this.Refresh();
		}

		private void modeDelayControl_TriggerFilterChanged(object sender, EventArgs e)
		{
			//Ignore if loading or not a combobox
			if (loading)
				return;
			
			// Same flow as the delay handler, sent through SetTriggerFilter.
			ComboBoxEx cb = sender as ComboBoxEx;
			if (cb == null)
				return;

			RateDuration filter = cb.SelectedItem as RateDuration;

			if (filter != null)
			{
				HmiPresenter.SendSetInfoRequest("SetTriggerFilter", filter.Value);
			}
			this.Refresh();
		}
		
		private void modeDelayControl_TriggerTypeChanged(object sender, EventArgs e)		
		{			
		    // Ignored while LoadData sets the view in code.
		    if (loading)			
		       return;			
		                
			// Re-selecting the current view, including the reset to the previous index below,
			// returns here with no other action.
			if(modeDelayControl.SelectedTriggerTypeIndex == triggerViewSelectedIndex)
			{
				return;
			}
			
			// Kept so a cancelled switch can restore the previous combobox index.
			int previousIndex = triggerViewSelectedIndex;
			//Store the last index selected of the trigger type combo box
			triggerViewSelectedIndex = modeDelayControl.SelectedTriggerTypeIndex;
			
			//If the trigger view changes then clear the workspace
			EnumDataObject triggerView = modeDelayControl.SelectedTriggerType as EnumDataObject;
			TriggerType newTriggerType;
			if(triggerView == null)
			{
				// Enum.Parse throws ArgumentException when the text or Id is not a TriggerType
				// name.
				newTriggerType = (TriggerType)Enum.Parse(typeof(TriggerType), modeDelayControl.SelectedTriggerType.ToString());
			}
			else
			{
				newTriggerType = (TriggerType)Enum.Parse(typeof(TriggerType), triggerView.Id);
			}
			
			
			if(newTriggerType != TriggerType.SingleStopTrigger)
            {
				// Confirmation is only considered when leaving for a view other than
				// SingleStopTrigger while triggers are shown; Controls.Find matches the Name
				// property through all child levels.
				if(this.Controls.Find("TriggerControl",true).Length != 0 || this.Controls.Find("StartStopTrigger",true).Length != 0)
				{
					if(!SwitchTriggerView(newTriggerType))
					{
						//Select the previous view again, as the user chose not to switch
						triggerViewSelectedIndex = previousIndex;
						// Resetting the index raises this handler again, which returns at the
						// equality check above.
						modeDelayControl.SelectedTriggerTypeIndex = previousIndex;
						
						return;
					}
				}
			}
			
			// Old triggers are detached but kept in the cache under the old view's keys; the new
			// view builds its own keys.
			ClearHMI(false);
			
			// The presenter gets the new view first, then the local setter narrows the selector's
			// modes.
			HmiPresenter.SendSetInfoRequest("SetTriggerView", newTriggerType);
			this.SelectedTriggerType = newTriggerType;
			
			// When the presenter reports no mode, Single from supportedModes is sent as the
			// default.
			EnumDataObject mode = HmiPresenter.SendGetInfoRequest("GetTriggerMode") as EnumDataObject;
			if(mode == null)
			{
				foreach(EnumDataObject item in supportedModes)
				{
					if(item.Id.Equals("Single"))
					{
						HmiPresenter.SendSetInfoRequest("SetTriggerMode", item);
					}
				}
			}
			// Read again after the fallback; the code assumes a mode is now set.
			mode = HmiPresenter.SendGetInfoRequest("GetTriggerMode") as EnumDataObject;
			
			if(mode.Id == "StartStop")
			{
				modeDelayControl.SelectedTriggerMode = mode;
				AddStartStopTrigger();
			}
			else
			{
				modeDelayControl.SelectedTriggerMode = mode;
				
				// These unboxing casts need the presenter to return boxed doubles.
				double triggerDelay = (double)HmiPresenter.SendGetInfoRequest("GetTriggerDelay");
				double triggerFilter = (double)HmiPresenter.SendGetInfoRequest("GetTriggerFilter");
				modeDelayControl.SelectedTriggerDelay = triggerDelay;
				modeDelayControl.SelectedTriggerFilter = triggerFilter;
				RestoreTheLastParametersInSingleAutoModes();
			}
			UpdateButtonStatus();
			this.Refresh();
		}
		
		/// <summary>
		/// Detaches handlers and removes the control from the panel by clearing its Parent; only
		/// with toDelete set is the presenter told and the cache entry dropped.
		/// </summary>
		private void RemoveTriggerControl(TriggerControl triggerControl, bool toDelete)
		{
			if (triggerControl != null)
			{
				triggerControl.TriggerSelected -= new EventHandler(control_TriggerSelectedEvent);
				triggerControl.TriggerDataChanged -= new EventHandler<TriggerInfoUpdatedEventArgs>(control_TriggerDataChanged);
				triggerControl.Parent = null;
				if (toDelete)
				{
					if (!loading)
					{
						TriggerParamControlInfo parmaetr = new TriggerParamControlInfo {
							Code = triggerControl.Code,
							Path = triggerControl.Path,
							DeviceName = triggerControl.DeviceName,
							TriggerList = TriggersList.CommonTrigger
						};
						HmiPresenter.SendPerformActionRequest("DeleteTriggerParameter", parmaetr);
					}
					// The key uses the current selectedTriggerType, so a removal must happen
					// before the view changes to find the right entry.
					selectedTriggersList.Remove(selectedTriggerType + '|' + triggerControl.DeviceName + "|" + triggerControl.Path);
				}
			}
		}
		
		/// <summary>
		/// Detaches the pair but keeps the field, so AddStartStopTrigger reuses it; the delete
		/// request names the stop half's identity with the StartStopTrigger list.
		/// </summary>
		private void RemoveStartStopTrigger()
		{
			if (startStopTriggerControl != null)
			{
				startStopTriggerControl.TriggerDataChanged -= new EventHandler<TriggerInfoUpdatedEventArgs>(startStopTriggerControl_TriggerDataChanged);
				startStopTriggerControl.TriggerDelayChanged -= new EventHandler<TriggerDelayEventArgs>(startStopTriggerControl_TriggerDelayChanged);
				startStopTriggerControl.TriggerFilterChanged -= new EventHandler<TriggerFilterEventArgs>(startStopTriggerControl_TriggerFilterChanged);
				startStopTriggerControl.Parent = null;
				if(!loading)
				{
					TriggerParamControlInfo parmaetr = new TriggerParamControlInfo {
							Code = startStopTriggerControl.StopTriggerControl.Code,
							Path = startStopTriggerControl.StopTriggerControl.Path,
							DeviceName = startStopTriggerControl.StopTriggerControl.DeviceName,
							TriggerList = TriggersList.StartStopTrigger
						};
					HmiPresenter.SendPerformActionRequest("DeleteTriggerParameter", parmaetr);
				}
			}
		}
		
		private void AddStartStopTrigger()
		{
			// Reset because the start/stop pair is not counted as a trigger control.
			triggerCount = 0;
			IList<TriggerParamControlInfo> selectedNodes =	HmiPresenter.SendPerformActionRequest("GetExistingParamsForStartStop") as IList<TriggerParamControlInfo>;
			// Only exactly two non-null nodes build the pair, with index 0 as the start and index
			// 1 as the stop trigger; any other result adds nothing.
			if(selectedNodes != null && selectedNodes.Count == 2 && selectedNodes[0] != null && selectedNodes[1] != null)
			{
				AddStartStopTrigger(selectedNodes[0], selectedNodes[1]);
			}
		}
		
		private void AddStartStopTrigger(TriggerParamControlInfo start, TriggerParamControlInfo stop)
		{
			if(start == null || stop == null)
			{
				return;
			}
			flpWorkspace.SuspendLayout();
			// Defaults are chosen by checking the start half only and are then applied to both
			// halves.
			if(start.Type == null)
			{
				foreach(EnumDataObject type in supportedTypes)
				{
					if(type.Id.Equals("RisingEdge"))
					{
						start.Type = type;
						stop.Type = type;
						break;
					}
				}
			}
			
			if(start.ConditionLinkWithNext == null)
			{
				foreach(EnumDataObject type in supportedTriggerConditions)
				{
					if(type.Id.Equals("And"))
					{
						start.ConditionLinkWithNext = type;
						stop.ConditionLinkWithNext = type;
						break;
					}
				}
			}
			
			// The shared delay box is hidden because each half has its own delay and filter.
			this.modeDelayControl.ShowDelay = false;
			
			// The first call creates and configures the pair; later calls reload the kept
			// instance.
			if(startStopTriggerControl == null)
			{
				startStopTriggerControl = new StartStopTrigger(HmiPresenter);
				startStopTriggerControl.IsLoading = true;
				startStopTriggerControl.Anchor = AnchorStyles.Right;
				startStopTriggerControl.SupportedTriggerType = supportedTypes;
				startStopTriggerControl.SupportedTriggerFilter = supportedFilters;
				startStopTriggerControl.SupportedTriggerDelay = supportedDelays;
				startStopTriggerControl.LoadParameterToControl(start, stop);
							
				startStopTriggerControl.TriggerDataChanged += new EventHandler<TriggerInfoUpdatedEventArgs>(startStopTriggerControl_TriggerDataChanged);
				startStopTriggerControl.TriggerDelayChanged += new EventHandler<TriggerDelayEventArgs>(startStopTriggerControl_TriggerDelayChanged);
				startStopTriggerControl.TriggerFilterChanged += new EventHandler<TriggerFilterEventArgs>(startStopTriggerControl_TriggerFilterChanged);
				
				// The array is read as start delay, stop delay, start filter, stop filter and is
				// applied only when it holds exactly four doubles.
				object[] delayFilter = HmiPresenter.SendGetInfoRequest("GetStartStopDelayFilter") as object[];
				if(delayFilter != null && delayFilter.Length == 4 && delayFilter[0] is double && delayFilter[1] is double && delayFilter[2] is double && delayFilter[3] is double)
				{
					this.startStopTriggerControl.SelectedStartDelay = (double)delayFilter[0];
					this.startStopTriggerControl.SelectedStopDelay = (double)delayFilter[1];
					
					this.startStopTriggerControl.SelectedStartFilter = (double)delayFilter[2];
					this.startStopTriggerControl.SelectedStopFilter = (double)delayFilter[3];
				}
				
				startStopTriggerControl.IsLoading = false;
			}
			else
			{
				startStopTriggerControl.LoadParameterToControl(start, stop);
				
				// RemoveStartStopTrigger unsubscribed these handlers, so they are attached again
				// on reuse.
				startStopTriggerControl.TriggerDataChanged += new EventHandler<TriggerInfoUpdatedEventArgs>(startStopTriggerControl_TriggerDataChanged);
				startStopTriggerControl.TriggerDelayChanged += new EventHandler<TriggerDelayEventArgs>(startStopTriggerControl_TriggerDelayChanged);
				startStopTriggerControl.TriggerFilterChanged += new EventHandler<TriggerFilterEventArgs>(startStopTriggerControl_TriggerFilterChanged);
				
				object[] delayFilter = HmiPresenter.SendGetInfoRequest("GetStartStopDelayFilter") as object[];
				if(delayFilter != null && delayFilter.Length == 4 && delayFilter[0] is double && delayFilter[1] is double && delayFilter[2] is double && delayFilter[3] is double)
				{
					this.startStopTriggerControl.SelectedStartDelay = (double)delayFilter[0];
					this.startStopTriggerControl.SelectedStopDelay = (double)delayFilter[1];
					
					this.startStopTriggerControl.SelectedStartFilter = (double)delayFilter[2];
					this.startStopTriggerControl.SelectedStopFilter = (double)delayFilter[3];
				}
			}
			// Sends both halves to the presenter once, so it holds the defaults filled in above.
			startStopTriggerControl_TriggerDataChanged(startStopTriggerControl, new TriggerInfoUpdatedEventArgs{Type = StartStop.Start});
			startStopTriggerControl_TriggerDataChanged(startStopTriggerControl, new TriggerInfoUpdatedEventArgs{Type = StartStop.Stop});
			startStopTriggerControl.AllowModification = this.AllowModification;
			
			//To fill the existing panel
			this.startStopTriggerControl.Dock = DockStyle.Fill;
			
			this.flpWorkspace.Controls.Add(this.startStopTriggerControl);
			flpWorkspace.ResumeLayout();
		}
		
		private void startStopTriggerControl_TriggerDelayChanged(object sender, TriggerDelayEventArgs e)
		{
			// The presenter receives a pair of the start or stop kind and the new delay.
			HmiPresenter.SendSetInfoRequest("SetTriggerDelay", new object[]{e.TriggerStartStopType, e.Delay});
			this.Refresh();
		}
		
		private void startStopTriggerControl_TriggerFilterChanged(object sender, TriggerFilterEventArgs e)
		{
			// Same pair layout as the delay handler, with the filter value.
			HmiPresenter.SendSetInfoRequest("SetTriggerFilter", new object[]{e.TriggerStartStopType, e.Filter});
			this.Refresh();
		}
		
		private void startStopTriggerControl_TriggerDataChanged(object sender, TriggerInfoUpdatedEventArgs e)
		{
			StartStopTrigger ssControl = sender as StartStopTrigger;
			if(ssControl != null)
			{
				// e.Type picks the start or stop half whose current values are sent through
				// UpdateStarStopTrigger.
				TriggerControl trigger = e.Type == StartStop.Start ? ssControl.StartTriggerControl : ssControl.StopTriggerControl;
				
				TriggerParamControlInfo parm = new TriggerParamControlInfo
				{
					Code = trigger.Code,
					Path = trigger.Path,
					DeviceName = trigger.DeviceName,
					HighLevel = trigger.HighLevel,
					LowLevel = trigger.LowLevel,
					Enabled = trigger.Enable,
					Type = trigger.SelectedType,
					ConditionLinkWithNext = trigger.ConditionWithNext,
					TriggerList = TriggersList.CommonTrigger,
					StartStop = e.Type
				};
				
				HmiPresenter.SendPerformActionRequest("UpdateStarStopTrigger", parm);
			}
			this.Refresh();
		}
		
		/// <summary>
		/// SingleStopTrigger always returns true, StopTrigger asks the user with Cancel as default
		/// and returns true only on Ok, and any other view returns false.
		/// </summary>
		private bool SwitchTriggerView(TriggerType newTriggerType)
		{
			bool value = false;
			if(newTriggerType == TriggerType.SingleStopTrigger)
			{
				value = true;
			}
			else if(newTriggerType == TriggerType.StopTrigger)
			{
				List<string> names = new List<string>();
				names.Add(Resources.Switch_Trigger_View);
				MsgBt answer = DialogService.DisplayMessageDialogBox(new MsgConf(MsgIco.Qu, MsgStyle.Ok_Cancel, MsgBt.Cancel, Resources.Message_Title_Warning), Kernel, names);
				if(answer == MsgBt.Ok)
				{
					value = true;
				}
				else
				{
					value = false;
				}
			}
			return value;
		}
		
		private void DrawConditionLine()
		{
			// Condition lines exist only in the SingleStopTrigger view; for example with three
			// triggers the first is a source, the second both source and destination, and the
			// third only a destination.
			if(selectedTriggerType != TriggerType.SingleStopTrigger)
			{
				return;
			}
			int iteration = triggerCount;
			int i = 0;
			foreach(Control c in flpWorkspace.Controls)
			{
				TriggerControl ctrl = c as TriggerControl;
				if(ctrl != null)
				{
					if(i == 0)
					{
						// A single trigger shows no condition and draws no line, since there is
						// nothing to link to.
						bool show = triggerCount > 1;
						ctrl.ShowCondition = show;
						ctrl.DrawConditionLine = show;
						ctrl.Source = show;
						ctrl.Destination = false;
					}
					else if(i == iteration - 1)
					{
						ctrl.ShowCondition = false;
						ctrl.DrawConditionLine = true;
						ctrl.Source = false;
						ctrl.Destination = true;
					}
					else
					{
						ctrl.ShowCondition = true;
						ctrl.DrawConditionLine = true;
						ctrl.Source = true;
						ctrl.Destination = true;
					}
					i++;
				}
			}
			// Invalidates children too, so each control redraws its line segment.
			this.Invalidate(true);
		}
		
		private void UpdateButtonStatus()
		{
			// Counts include the selector; in the StopTrigger view a count of 2 means one trigger
			// exists, so Add is disabled and Edit and Delete enabled.
			if(selectedTriggerType == TriggerType.StopTrigger)
			{
				btnAdd.Enabled = this.flpWorkspace.Controls.Count != 2 && this.scopesStatusManagement == ScopeStates.InStop && this.AllowModification;
				btnDelete.Enabled = this.flpWorkspace.Controls.Count == 2 && this.scopesStatusManagement == ScopeStates.InStop && this.AllowModification;
				btnEdit.Enabled= this.flpWorkspace.Controls.Count == 2 && this.scopesStatusManagement == ScopeStates.InStop && this.AllowModification;
			}
			else if(modeDelayControl.SelectedTriggerMode != null && modeDelayControl.SelectedTriggerMode.Id == "StartStop")
			{
				// In StartStop mode the pair is fixed, so only Edit can be enabled.
				btnAdd.Enabled = false;
				btnDelete.Enabled = false;
				btnEdit.Enabled = this.scopesStatusManagement == ScopeStates.InStop && this.AllowModification;
			}
			else
			{
				// With multi-trigger Add stays enabled up to 10 triggers (count below 11); without
				// it only while no trigger exists (count below 2). Each case also needs the scope
				// in stop and modification allowed.
				if((multiTriggerSupported && this.scopesStatusManagement == ScopeStates.InStop && AllowModification && flpWorkspace.Controls.Count < 11) || (!multiTriggerSupported && this.scopesStatusManagement == ScopeStates.InStop && AllowModification && flpWorkspace.Controls.Count < 2))
				{
					btnAdd.Enabled = true;
				}
				else
				{
					btnAdd.Enabled = false;
				}
				btnDelete.Enabled = flpWorkspace.Controls.Count >= 2 && this.scopesStatusManagement == ScopeStates.InStop && this.AllowModification;
				btnEdit.Enabled= flpWorkspace.Controls.Count >= 2 && this.scopesStatusManagement == ScopeStates.InStop && this.AllowModification;
			}
			// The whole body panel is enabled only when the scope is in stop and modification is
			// allowed.
			this.pnlBody.Enabled = scopesStatusManagement == ScopeStates.InStop && this.AllowModification;
		}
		
		private List<EnumDataObject> GetSupportedTriggerTypes()
		{
			// Filters supportedTypes by view, keeping their order: three edge and crossing types
			// for StopTrigger, seven for SingleStopTrigger, none for other views.
			List<EnumDataObject> supportedTriggers = new List<EnumDataObject>();
			if(selectedTriggerType == TriggerType.StopTrigger)
			{
				foreach(EnumDataObject type in supportedTypes)
				{
					if(type.Id.Equals("RisingEdge") | type.Id.Equals("FallingEdge") | type.Id.Equals("LimitCrossing"))
					{
						supportedTriggers.Add(type);
					}
				}
			}
			else if(selectedTriggerType == TriggerType.SingleStopTrigger)
			{
				foreach(EnumDataObject type in supportedTypes)
				{
					if(type.Id.Equals("RisingEdge") | type.Id.Equals("FallingEdge") | type.Id.Equals("LimitCrossing") | type.Id.Equals("WindowsIn") | type.Id.Equals("WindowsOut") | type.Id.Equals("BinaryAnd") | type.Id.Equals("BinaryOr"))
					{
						supportedTriggers.Add(type);
					}
				}
			}
			return supportedTriggers;
		}
		#endregion

		/// <summary>
		/// Called when an item has been selected
		/// </summary>
		private void control_TriggerSelectedEvent(object sender, EventArgs e)
		{
			// Selecting one trigger clears the selection of all others.
			TriggerControl ctrl = sender as TriggerControl;
			if (ctrl != null)
			{
				ChangeControlSelection(ctrl);
			}
		}
		
		private void ChangeControlSelection(TriggerControl triggerControl)
		{
			foreach(Control c in flpWorkspace.Controls)
			{
				TriggerControl ctrl = c as TriggerControl;
				if(ctrl != null)
				{
					// Matches by Path and DeviceName, the same identity the cache key uses; the
					// sender's Path and DeviceName must be non-null.
					ctrl.IsSelected = triggerControl.Path.Equals(ctrl.Path) && triggerControl.DeviceName.Equals(ctrl.DeviceName);
				}
			}
		}
		
		/// <summary>
		/// Select the latest added control from the list
		/// </summary>
		private void ChangeControlSelection()
		{
			// index is 1-based, so only the child at the final position is selected; with the
			// selector and three triggers the count is 4 and the fourth child wins.
			int index = 0;
			foreach(Control c in this.flpWorkspace.Controls)
			{
				index++;
				TriggerControl dCtrl = c as TriggerControl;
				if(dCtrl != null)
				{
					dCtrl.IsSelected = index == flpWorkspace.Controls.Count;
				}
			}
			DrawConditionLine();
		}
		
		private void ClearHMI(bool delete)
		{
			//Clearing the display
			for(int index = flpWorkspace.Controls.Count - 1; index >= 0; index--)
			{
					Control ctrl = flpWorkspace.Controls[index];
					if(ctrl is TriggerControl)
					{
						RemoveTriggerControl((TriggerControl)ctrl, delete);
					}
					else if(ctrl is StartStopTrigger)
					{
						RemoveStartStopTrigger();
					}
			}
			// Reset because every trigger control has been detached; the selector stays in the
			// panel.
			triggerCount = 0;
		}
		
		
	}
}
