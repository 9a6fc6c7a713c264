using GUILibraryInterfaces.Architecture;
using ScopeCommon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ScopePanel.Widgets.Trigger
{
    [ToolboxItem(false)]
    public  sealed class ModeDelay : UserControl, IUICulture
    {
        #region private Member vars
        private List<EnumDataObject> supportedModes;
        private EnumDataObject selectedTriggerMode;
        private object selectedTriggerType;
        private List<EnumDataObject> supportedTriggerType;
        private bool showDelay;
        private List<RateDuration> supportedTriggerDelay;
        private List<RateDuration> supportedPositiveTriggerDelay;
        private List<RateDuration> supportedNegativeTriggerDelay;
        private List<RateDuration>supportedTriggerFilters;
        private ScopeCommon.ScopeType scopeType;
        private double samplingRate;
        private bool loading = false;
        #endregion

        #region Designer member vars
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.Label lblDelay;
        private ScopePanel.CommonControls.ComboBoxEx cmbMode;
        private ScopePanel.CommonControls.ComboBoxEx cmbDelay;
        private System.Windows.Forms.Label lblFilter;
        private ScopePanel.CommonControls.ComboBoxEx cmbFilter;
        private System.Windows.Forms.Label lblType;
        private ScopePanel.CommonControls.ComboBoxEx cmbType;
        private System.Windows.Forms.Label lbldelayTime;
        private System.Windows.Forms.RadioButton rbAftertrigger;
        private System.Windows.Forms.RadioButton rbBeforetrigger;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        #endregion

        #region Events
        public event EventHandler TriggerModeChanged;
        public event EventHandler TriggerDelayChanged;
        public event EventHandler TriggerFilterChanged;
        public event EventHandler TriggerTypeChanged;
        #endregion

        #region CTOR
        public ModeDelay()
        {

            InitializeComponent();

            // SelectionChangeCommitted fires only for user changes. Setting selections from code
            // therefore raises none of these events.
            this.cmbMode.SelectionChangeCommitted += new System.EventHandler(this.cmbMode_SelectionChangeCommitted);
            this.cmbDelay.SelectionChangeCommitted += new System.EventHandler(this.cmbDelay_SelectionChangeCommitted);
            cmbFilter.SelectionChangeCommitted += new System.EventHandler(this.cmbFilter_SelectionChangeCommitted);
            this.cmbType.SelectionChangeCommitted += new System.EventHandler(this.CmbType_SelectionChangeCommitted);
        } 
        #endregion

        #region Public methods


        /// <summary>
        /// Shows/Hides the Delay configuration options. 
        /// If enabled, the delay combo is to displayed and the controls layou
        /// are adjusted
        /// </summary>
        public bool ShowDelay
        {
            get { return this.showDelay; }
            set
            {
                this.showDelay = value;
                cmbDelay.Visible = showDelay;
                cmbFilter.Visible = showDelay;
                lblFilter.Visible = showDelay;
                lblDelay.Visible = showDelay;

                // Heights are fixed pixel values: 135 with the delay controls shown and 27 for the
                // mode row only.
                this.Height = showDelay ? 135 : 27 ;
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets/Gets available trigger Modes.
        /// The available trigger modes, will be shown in the selection combo. 
        /// Only the available modes can be selected via the combo control.
        /// </summary>
        public List<EnumDataObject> SupportedTriggerModes
        {
            get { return supportedModes; }
            set
            {
                supportedModes = value;

                // Setting DataSource to null first forces a rebind. The copy keeps the combo
                // separate from the caller's list.
                this.cmbMode.DataSource = null;
                this.cmbMode.DataSource = new List<EnumDataObject>(supportedModes);
                this.cmbMode.DisplayMember = "Label";
                this.cmbMode.ValueMember = "Id";
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets/Gets available trigger Types.
        /// The available trigger mode types, will be shown in the selection combo. 
        /// Only the available types can be selected via the combo control.
        /// </summary>
        public List<EnumDataObject> SupportedTriggerTypes
        {
            get { return supportedTriggerType; }
            set
            {
                supportedTriggerType = value;

                cmbType.DataSource = null;
                cmbType.DataSource = new List<EnumDataObject>(supportedTriggerType);
                cmbType.DisplayMember = "Label";
                cmbType.ValueMember = "Id";
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets/gets the supported trigger delays.
        /// The available trigger mode delays, will be shown in the selection combo.
        /// Only the available delays can be selected via the combo control.
        /// </summary>
        public List<RateDuration> SupportedTriggerDelay
        {
            get { return supportedTriggerDelay; }
            set
            {
                supportedTriggerDelay = value;

                // The before/after lists are rebuilt every time this is set. A zero delay goes
                // into both lists so that it can be chosen in either position.
                supportedPositiveTriggerDelay = new List<RateDuration>();
                supportedNegativeTriggerDelay = new List<RateDuration>();

                // A null list throws here. An empty list leaves both sub-lists empty.
                foreach (RateDuration delay in supportedTriggerDelay)
                {
                    if (delay.Value < 0)
                    {
                        supportedNegativeTriggerDelay.Add(delay);
                    }
                    else if (delay.Value > 0)
                    {
                        supportedPositiveTriggerDelay.Add(delay);
                    }
                    else  //Both Negative and Positive
                    {
                        supportedNegativeTriggerDelay.Add(delay);
                        supportedPositiveTriggerDelay.Add(delay);
                    }
                }

                // Setting DataSource to null first forces the combo to rebind. The combo gets a
                // copy, so later changes to the caller's list do not reach it. The combo starts
                // with all the delays until a radio button or SelectedTriggerDelay narrows it
                // down.
                this.cmbDelay.DataSource = null;
                this.cmbDelay.DataSource = new List<RateDuration>(supportedTriggerDelay);
                this.cmbDelay.DisplayMember = "Label";
                this.cmbDelay.ValueMember = "Value";
                this.Refresh();
            }
        }
        
        /// <summary>
        /// Sets/Gets available trigger filters.
        /// The available trigger filters, will be shown in the selection combo. 
        /// Only the available filters can be selected via the combo control.
        /// </summary>
        public List<RateDuration> SupportedTriggerFilter
        {
            get { return supportedTriggerFilters; }
            set
            {
                supportedTriggerFilters = value;
                this.cmbFilter.DataSource = null;
                this.cmbFilter.DataSource = new List<RateDuration>(supportedTriggerFilters);
                this.cmbFilter.DisplayMember = "Label";
                this.cmbFilter.ValueMember = "Value";
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets/Gets selected trigger mode.
        /// Gets the selected trigger mode or sets the trigger mode to be
        /// displayed in the selection control.
        /// </summary>
        public EnumDataObject SelectedTriggerMode
        {
            get
            {
                return selectedTriggerMode;
            }

            set
            {
                // Values that are not in the bound items are ignored silently, and the previous
                // selection is kept. Contains uses the items' Equals.
                if (cmbMode.Items.Contains(value) == true)
                {
                    selectedTriggerMode = value;
                    cmbMode.SelectedItem = selectedTriggerMode;
                }
            }
        }

        /// <summary>
        /// Sets/Gets selected trigger mode type.
        /// Gets the selected trigger mode type or sets the trigger mode type to be
        /// displayed in the selection control.
        /// </summary>
        public object SelectedTriggerType
        {
            get
            {
                // This reads the combo and not the field, so it always reflects the user's current
                // choice.
                return this.cmbType.SelectedItem;
            }

            set
            {
                // As with the mode, values that are not among the bound types are ignored.
                if (cmbType.Items.Contains(value) == true)
                {
                    selectedTriggerType = value;
                    cmbType.SelectedItem = selectedTriggerType;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets/Gets selected trigger mode type.
        /// Gets the selected trigger mode type or sets the trigger mode type to be
        /// displayed in the selection control.
        /// </summary>
        public int SelectedTriggerTypeIndex
        {
            get
            {
                return this.cmbType.SelectedIndex;
            }

            set
            {
                // This throws for an index outside -1 to Count-1. Setting it from code does not
                // raise TriggerTypeChanged.
                cmbType.SelectedIndex = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets current running sampling rate. The value is required for providing estimated delay for
        /// selected trigger mode
        /// </summary>
        public double SamplingRate
        {
            set
            {
                samplingRate = value;

                // The label is recalculated only for an existing delay selection. Otherwise the
                // new rate waits until the next delay change.
                if (!this.loading && cmbDelay.SelectedItem != null)
                {
                    RateDuration rd = cmbDelay.SelectedItem as RateDuration;

                    if (rd != null)
                    {
                        UpdateDelayHmi(this.scopeType, this.samplingRate, rd.Value);
                    }
                }
               
            }
        }

        /// <summary>
        /// Sets the current scope type.
        /// </summary>
        public ScopeCommon.ScopeType ScopeType
        {
            set { this.scopeType = value; }
        }

        /// <summary>
        /// Sets/Gets selected trigger delay.
        /// Gets the selected trigger delay or sets the trigger delay to be
        /// displayed in the selection control.
        /// </summary>
        public double SelectedTriggerDelay
        {
            get
            {
                RateDuration rd = cmbDelay.SelectedItem as RateDuration;
                // With no selection, or a non-RateDuration item, the result is 0, which cannot be
                // told apart from a real zero delay.
                return (rd != null) ? rd.Value : 0;
            }

            set
            {

                // The lookup runs over all supported delays (or the bound items if none were
                // set), so a value from either the before or after list is found.
                System.Collections.IEnumerable delays = (supportedTriggerDelay != null) ? (System.Collections.IEnumerable)supportedTriggerDelay : cmbDelay.Items;
                foreach (object o in delays)
                {
                    RateDuration rd = o as RateDuration;

                    if (rd != null && rd.Value == value)
                    {
                        cmbDelay.SelectedItem = o;                       

                        // Zero and negative delays both select "after trigger" and the negative
                        // list. Zero is in both lists, so either one could show it.
                        if (rd.Value == 0)
                        {
                            // Checking the radio button runs rbtrigger_CheckedChanged, which
                            // rebinds the combo, selects index 0 and raises TriggerDelayChanged.
                            // The call that follows rebinds again and restores the matched item,
                            // so it has to come after the Checked assignment.
                            rbAftertrigger.Checked = true;
                            // Item o is one of the supported delays. It can be selected again
                            // because each rebind copies the same RateDuration references into a
                            // new list.
                            UpdateDelayCbControl(true, o);
                            UpdateDelayHmi(this.scopeType, this.samplingRate, rd.Value);
                        }
                        else if (rd.Value < 0)
                        {
                            rbAftertrigger.Checked = true;
                            UpdateDelayCbControl(true, o);
                            UpdateDelayHmi(this.scopeType, this.samplingRate, rd.Value);
                        }
                        else
                        {
                            rbBeforetrigger.Checked = true;
                            UpdateDelayCbControl(false, o);
                            UpdateDelayHmi(this.scopeType, this.samplingRate, rd.Value);
                        }

                        break;
                    } 
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets/Gets selected trigger filter.
        /// Gets the selected trigger filter or sets the trigger filter to be
        /// displayed in the selection control.
        /// </summary>
        public double SelectedTriggerFilter
        {
            get
            {
                RateDuration rd = cmbFilter.SelectedItem as RateDuration;
                return (rd != null) ? rd.Value : 0;
            }

            set
            {
                // If the value has no exactly matching entry, the current filter selection is
                // kept. The match uses exact double equality.
                foreach (object o in cmbFilter.Items)
                {
                    RateDuration rd = o as RateDuration;

                    if (rd != null && rd.Value == value)
                    {
                        cmbFilter.SelectedItem = o;
                        break;
                    }
                }
                this.Refresh();
            }
        }

        #endregion

        #region Event handling methods

        //--------------------- Event handling methods ---------------------

        /// <summary>
        /// Handles the delay change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDelay_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Subscribers are notified before the delay-time label is updated. The combo's
            // SelectedItem already holds the new value when they read it.
            if (this.TriggerDelayChanged != null)
            {
                this.TriggerDelayChanged(sender, e);
            }

            //update hmi
            if (sender != null  && sender is ComboBox)
            {
              
                RateDuration rd = (sender as ComboBox).SelectedItem as RateDuration;
                if (rd != null)
                {
                    UpdateDelayHmi(this.scopeType, this.samplingRate, rd.Value);
                }


            }
            this.Refresh();
        }

        /// <summary>
        /// Handles the mode change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The field is updated before the event is raised, so handlers reading
            // SelectedTriggerMode see the new mode.
            selectedTriggerMode = cmbMode.SelectedItem as EnumDataObject;

            if (this.TriggerModeChanged != null)
            {
                this.TriggerModeChanged(sender, e);
            }
            this.Refresh();
        }

        private void cmbFilter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.TriggerFilterChanged != null)
            {
                this.TriggerFilterChanged(sender, e);
            }
            this.Refresh();
        }

        private void CmbType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.TriggerTypeChanged != null)
            {
                this.TriggerTypeChanged(sender, e);
            }
            this.Refresh();
        }

        #endregion

        #region Helper methods
        
        /// <summary>
        /// Enables / disables the control sets
        /// </summary>
        /// <param name="allowModification"></param>
        public void SetAllowModification(bool allowModification)
        {
            // Only the combos are locked. The before/after radio buttons stay usable.
            cmbDelay.Enabled = allowModification;
            cmbFilter.Enabled = allowModification;
            cmbMode.Enabled = allowModification;
            cmbType.Enabled = allowModification;
        }

        /// <summary>
        /// This method will switch UI to different culture supported by current software
        /// </summary>
        public void ChangeUICulture(CultureInfo newCulture)
        {
            // Resources are looked up by this control's type, so resource keys must match the
            // control Names.
            ComponentResourceManager newResourceManager = new ComponentResourceManager(GetType());

            foreach (Control c in this.Controls)
            {
                // Top-level children are not wrapped in try/catch, so a resource failure here
                // propagates to the caller.
                newResourceManager.ApplyResources(c, c.Name, newCulture);
                if (c is IUICulture)
                {
                    (c as IUICulture).ChangeUICulture(newCulture);
                }
                ChangeCulture(c, newResourceManager, newCulture);
            }
            // The control's own resources are applied last, after all children have been updated.
            newResourceManager.ApplyResources(this, "$this", newCulture);
        }

        private void ChangeCulture(Control control1, ComponentResourceManager resources, CultureInfo newCulture)
        {
            foreach (Control c in control1.Controls)
            {
                // Children that implement IUICulture localise themselves. Their own children are
                // still walked afterwards.
                if (c is IUICulture)
                {
                    (c as IUICulture).ChangeUICulture(newCulture);
                }
                else
                {
                    // A missing resource for a nested control is ignored, so that one failure does
                    // not stop the rest of the tree.
                    try
                    {
                        resources.ApplyResources(c, c.Name, newCulture);
                    }
                    catch
                    {
                    }
                }

                ChangeCulture(c, resources, newCulture);
            }
        }


        /// <summary>
        /// Disables layout updates for this control.
        /// </summary>
        public void SuspendUI()
        {
            // Layout calls are marshalled onto the UI thread. Invoke blocks until the call
            // finishes.
            if (this.InvokeRequired)
            {
                Invoke(new MethodInvoker(SuspendLayout));
                return;
            }
            this.SuspendLayout();
        }

        /// <summary>
        /// Enables layout updates for this control.
        /// </summary>
        public void ResumeUI()
        {
            if (this.InvokeRequired)
            {
                Invoke(new MethodInvoker(ResumeLayout));
                return;
            }
            this.ResumeLayout();
        }


        /// <summary>
        /// Handles the delay trigger inclusion radio buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtrigger_CheckedChanged(object sender, EventArgs e)
        {
            // While loading, radio changes leave the delay list and the label alone.
            if (loading)
                return;

            if (sender != null && sender is RadioButton)
            {
                RadioButton rb = sender as RadioButton;

                // Unchecking a button also raises CheckedChanged. The Checked test makes sure only
                // the newly checked button acts.
                if (rb.Tag.Equals("AFTER") && rb.Checked)
                {
                    UpdateDelayCbControl(true, null);
                    
                    // The label is reset to zero and not to the delay now selected in the combo.
                    UpdateDelayHmi(this.scopeType, this.samplingRate, 0);

                }
                else if (rb.Tag.Equals("BEFORE") && rb.Checked)
                {
                    UpdateDelayCbControl(false, null);
                    
                    UpdateDelayHmi(this.scopeType, this.samplingRate, 0);

                }
            }
            
           
            
        }


        /// <summary>
        /// Update the HMI for approximate delay in time
        /// </summary>
        /// <param name="type"></param>
        /// <param name="rate"></param>
        /// <param name="delay"></param>
        private void UpdateDelayHmi(ScopeCommon.ScopeType type, double rate, double delay)
        {
            // CMSO delays are scaled by the sampling rate; the other scope types treat the delay
            // value directly as microseconds.
            if(type == ScopeCommon.ScopeType.CMSO)
            {
                // Illustrative figures for this branch: delay -1,000,000 with rate 2000 gives ms =
                // -1 and r = 2, so msdelay = -2, which is negated to 2 seconds.
                double ms = delay / 1000000;
                double r = rate / 1000.0 ;
                double msdelay = ms * r;

                // The sign is flipped so that a negative (after-trigger) delay is shown as a
                // positive time.
                msdelay = 0 - msdelay;
              
                TimeSpan timeSpan = TimeSpan.FromSeconds(msdelay);

                // Only the Hours, Minutes, Seconds and Milliseconds parts are printed, so whole
                // days in the TimeSpan do not appear in the label.
                string convertedTime = string.Format("{0:D2}h:{1:D2}m:{2:D2}s :{3:D3}ms",
                                timeSpan.Hours,
                                timeSpan.Minutes,
                                timeSpan.Seconds,
                                timeSpan.Milliseconds);
                this.lbldelayTime.Text = convertedTime;                
            }
            else
            {
                double s = delay / 1000000; //To seconds 
                s = 0 - s; //Align with IU

                TimeSpan timeSpan = TimeSpan.FromSeconds(s); 
              
                string convertedTime = string.Format("{0:D2}h:{1:D2}m:{2:D2}s :{3:D3}ms",
                                timeSpan.Hours,
                                timeSpan.Minutes,
                                timeSpan.Seconds,
                                timeSpan.Milliseconds);
                this.lbldelayTime.Text = convertedTime;

            }

        }

        /// <summary>
        /// Changes the delay control based on delay position
        /// </summary>
        /// <param name="isnegativeDelay"></param>
        /// <param name="item"></param>
        private void UpdateDelayCbControl(bool isnegativeDelay, object item)
        {
            // Clearing DataSource first forces a full rebind. If the chosen list is null, the
            // combo is left without any items.
            this.cmbDelay.DataSource = null;

            // Negative delays are the "after trigger" set and positive delays the "before trigger"
            // set, which matches the radio buttons' Tags.
            if (isnegativeDelay && supportedNegativeTriggerDelay != null)
            {
                this.cmbDelay.DataSource = new List<RateDuration>(supportedNegativeTriggerDelay);
            }
            else if (supportedPositiveTriggerDelay != null)
            {
                this.cmbDelay.DataSource = new List<RateDuration>(supportedPositiveTriggerDelay);
            }

            this.cmbDelay.DisplayMember = "Label";
            this.cmbDelay.ValueMember = "Value";

            // If no item is given, the first entry is selected. With an empty list, nothing is
            // selected.
            if (item != null)
            {
                this.cmbDelay.SelectedItem = item;
            }
            else if (this.cmbDelay.Items.Count > 0)
            {
                this.cmbDelay.SelectedIndex = 0;
            }

            // Rebinding changes the selected delay, so subscribers are told here, using cmbDelay
            // as the sender and null args. This is skipped while loading.
            if (TriggerDelayChanged != null && !loading)
            {
                this.TriggerDelayChanged(this.cmbDelay, null);
            }
            this.Refresh();
        }
        #endregion

        #region Designer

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModeDelay));
            this.lblMode = new System.Windows.Forms.Label();
            this.lblDelay = new System.Windows.Forms.Label();
            this.lblFilter = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lbldelayTime = new System.Windows.Forms.Label();
            this.rbAftertrigger = new System.Windows.Forms.RadioButton();
            this.rbBeforetrigger = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbType = new ScopePanel.CommonControls.ComboBoxEx();
            this.cmbFilter = new ScopePanel.CommonControls.ComboBoxEx();
            this.cmbDelay = new ScopePanel.CommonControls.ComboBoxEx();
            this.cmbMode = new ScopePanel.CommonControls.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMode
            // 
            resources.ApplyResources(this.lblMode, "lblMode");
            this.lblMode.Name = "lblMode";
            // 
            // lblDelay
            // 
            resources.ApplyResources(this.lblDelay, "lblDelay");
            this.lblDelay.Name = "lblDelay";
            // 
            // lblFilter
            // 
            resources.ApplyResources(this.lblFilter, "lblFilter");
            this.lblFilter.Name = "lblFilter";
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // lbldelayTime
            // 
            resources.ApplyResources(this.lbldelayTime, "lbldelayTime");
            this.lbldelayTime.Name = "lbldelayTime";
            // 
            // rbAftertrigger
            // 
            resources.ApplyResources(this.rbAftertrigger, "rbAftertrigger");
            this.rbAftertrigger.Name = "rbAftertrigger";
            this.rbAftertrigger.TabStop = true;
            this.rbAftertrigger.Tag = "AFTER";
            this.rbAftertrigger.UseVisualStyleBackColor = true;
            this.rbAftertrigger.CheckedChanged += new System.EventHandler(this.rbtrigger_CheckedChanged);
            // 
            // rbBeforetrigger
            // 
            resources.ApplyResources(this.rbBeforetrigger, "rbBeforetrigger");
            this.rbBeforetrigger.Name = "rbBeforetrigger";
            this.rbBeforetrigger.TabStop = true;
            this.rbBeforetrigger.Tag = "BEFORE";
            this.rbBeforetrigger.UseVisualStyleBackColor = true;
            this.rbBeforetrigger.CheckedChanged += new System.EventHandler(this.rbtrigger_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.Name = "cmbType";
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFilter, "cmbFilter");
            this.cmbFilter.Name = "cmbFilter";
            // 
            // cmbDelay
            // 
            this.cmbDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDelay.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDelay, "cmbDelay");
            this.cmbDelay.Name = "cmbDelay";
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            resources.ApplyResources(this.cmbMode, "cmbMode");
            this.cmbMode.Name = "cmbMode";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.rbBeforetrigger);
            this.groupBox1.Controls.Add(this.rbAftertrigger);
            this.groupBox1.Controls.Add(this.lbldelayTime);
            this.groupBox1.Controls.Add(this.cmbFilter);
            this.groupBox1.Controls.Add(this.cmbDelay);
            this.groupBox1.Controls.Add(this.lblFilter);
            this.groupBox1.Controls.Add(this.lblDelay);
            this.groupBox1.Controls.Add(this.lblType);
            this.groupBox1.Controls.Add(this.cmbType);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ModeDelay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbMode);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.groupBox1);
            this.Name = "ModeDelay";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
