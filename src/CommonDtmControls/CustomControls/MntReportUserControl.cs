/*
 * Builds one labelled row: a label, a pencil mark shown when the value is modified, a value editor
 * and an optional date picker, laid out in four table columns. The editor kind is chosen at run
 * time through ValueControlType, which rebuilds the value panel with a combo box, radio control,
 * text box, rich text box or date picker and hooks its events. OptValueControlType does the same
 * for the optional panel. Value, EnumItems and ValueControlEnabled dispatch on the current kind,
 * so the kind must be set before them. Setters go through private Set methods that marshal to the
 * UI thread, mostly with BeginInvoke, and editor events are raised again as this control's own
 * Validated, GotFocus and Enter events with this control as sender.
 */
namespace CommonDtmControls.CustomControls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using CommonDtmShared.Common;
    using EventArgs = System.EventArgs;

    /// <summary>
    /// Represents the class for mintenance report custom control 
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class is Sketchview Control for Maintenance Report."), SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This class is Sketchview Control for Maintenance Report.")]
    public class MntReportUserControl : UserControl
    {
        /// <summary>
        /// Delegate types whose signatures match the private setters, so a cached instance can be
        /// handed to BeginInvoke when a setter is called from a thread other than the UI thread.
        /// </summary>
        private delegate void SetControlEnabledDelegate(bool enabled);

        private delegate void SetControlValueDelegate(object value);

        private delegate void SetControlEnumItemsDelegate(Collection<string> enumItems);

        private delegate void SetPenVisibilityDelegate(bool Visible);

        /// <summary>
        /// Two-pixel margin given to every editor the type setters create. The width setters also
        /// use twice its All value (4) as the width a column must exceed before its panel is
        /// resized.
        /// </summary>
        private readonly Padding margin = new Padding(2);

        private SetControlEnabledDelegate setControlEnabledDelegate;

        private SetControlValueDelegate setControlValueDelegate;

        private SetControlEnumItemsDelegate setControlEnumItemsDelegate;

        private SetPenVisibilityDelegate setPenVisibleDelegate;

        /// <summary>
        /// Starts at the enum's default member. The setter rebuilds only when a different kind is
        /// assigned, so assigning that default first creates no editor.
        /// </summary>
        private ValueControlType valueControlType;

        private ValueControlType optValueControlType;

        /// <summary>
        /// Cache that the Value getter refills from the active editor. When no editor matches the
        /// current kind, the getter returns this field as it is.
        /// </summary>
        private object value;

        /// <summary>
        /// Cache that the OptControlValue getter refills from the optional picker when one exists.
        /// </summary>
        private object optControlValue;

        /// <summary>
        /// At most one of the five editor fields below is non-null at a time, because the
        /// ValueControlType setter nulls all of them before it creates the editor for the new kind.
        /// </summary>
        private ComboBox combobox;

        private RichTextBox rtTextBox;

        private RadioControl radioControl;

        private TextBox textBox;

        private DateTimePicker dtpCurrentTime;

        /// <summary>
        /// Exists only while OptValueControlType is CurrentTime. Otherwise it is null.
        /// </summary>
        private DateTimePicker optDateTimePicker;

        private string linkedParameterName = string.Empty;

        /// <summary>
        /// Stored and returned only while ValueControlType is SpinEdit. For other kinds the getter
        /// returns string.Empty.
        /// </summary>
        private object minValue;

        private object maxValue;

        /// <summary>
        /// Both SetControlValue and SetOptControlValue lock this one object while they write an
        /// editor. It is created in the constructor, so it exists before either of them runs.
        /// </summary>
        private readonly object mutex;

        /// <summary>
        /// The constructor points these four fields at the designer-created pencil, value panel,
        /// label and optional panel.
        /// </summary>
        private Control _Pencil;

        private Control _Panel;

        private Control _Label;

        private Control _OptionalPanel;

        /// <summary>
        /// Null until HideLongLabel is first set to false. It then holds the label column width to
        /// restore.
        /// </summary>
        private float? LabelWidthStored;

        /// <summary>
        /// Owns the tooltip component and is disposed in Dispose.
        /// </summary>
        private IContainer components;

        private Label lblName;

        private PictureBox picPencil;

        private TableLayoutPanel tableLayoutPanel;

        private Panel panel;

        private ToolTip toolTipUsrCtrl;

        private Panel optionalPanel;

        /// <summary>
        /// Initializes a new instance of the MntReportUserControl class.
        /// </summary>
        public MntReportUserControl()
        {
            // Must run first, because the lines below read picPencil, lblName, panel and
            // optionalPanel, which it creates.
            this.InitializeComponent();
            this.mutex = new object();
            // Each delegate is built once, so every cross-thread call of its setter reuses the
            // same instance with BeginInvoke.
            this.setControlEnabledDelegate = new SetControlEnabledDelegate(this.SetControlEnabled);
            this.setControlValueDelegate = new SetControlValueDelegate(this.SetControlValue);
            this.setControlEnumItemsDelegate = new SetControlEnumItemsDelegate(this.SetControlEnumItems);
            this.setPenVisibleDelegate = new SetPenVisibilityDelegate(this.SetPicPencilVisibility);
            // The pencil stays hidden until Modified is set to true.
            this.picPencil.Visible = false;

            // Assign Label
            this._Label = this.lblName;

            // Assign Pencil Mark
            this._Pencil = this.picPencil;

            // Assign Panel
            this._Panel = this.panel;

            // Assign Optional Panel
            this._OptionalPanel = this.optionalPanel;
        }

        /// <summary>
        /// Gets or sets GroupName.
        /// </summary>
        public string GroupName { get; set; }

#region User Defined properties

            /// <summary>
            /// Gets or sets a value indicating whether the modified mark is shown
            /// </summary>
            [Description("The text of the label"), Browsable(true)]
            public bool Modified
            {
                get
                {
                    // Control.Visible also reads false while any parent is hidden, so this can
                    // report false even after Modified was set to true.
                    return this.picPencil.Visible;
                }

                set
                {
                    // Off the UI thread the change is queued with BeginInvoke, so a read made
                    // right after the set can still return the old state.
                    this.SetPicPencilVisibility(value);
                }
            }

        /// <summary>
        /// Gets or sets the ComboTextToShowOptValue of the control
        /// </summary>
        [Description("The text of the label"), Browsable(true)]
        public string ComboTextToShowOptValue { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether is in Direct or Response Mode.
        /// </summary>
        public bool IsDirectMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to IsAcceptDiscard
        /// </summary>
        public bool IsAcceptDiscard { get; set; }

#endregion

#region Events

        /// <summary>
        /// Event on control validated
        /// </summary>
        public event EventHandler<EventArgs> Validated;

        /// <summary>
        /// Event on control got focus
        /// </summary>
        public event EventHandler<EventArgs> GotFocus;

        /// <summary>
        /// Event on numeric incremented
        /// </summary>
        public event EventHandler<EventArgs<string>> NumericIncremented;

        /// <summary>
        /// Event on numeric decremented
        /// </summary>
        public event EventHandler<EventArgs<string>> NumericDecremented;

        /// <summary>
        /// Event on control entered
        /// </summary>
        public event EventHandler<CancelEventArgs> Enter;

        /// <summary>
        /// Event on control not validated
        /// </summary>
        public event EventHandler<EventArgs> ControlNotValidatedChanged;

#endregion
#region Properties

        /// <summary>
        /// Gets or sets the text of the label
        /// </summary>
        [Description("The text of the label"), Browsable(true)]
        public string LabelText
        {
            get
            {
                return this.lblName.Text;
            }

            set
            {
                // SetText stores null as an empty string. It marshals only when a handle exists,
                // so before the handle is created the label is written directly.
                this.SetText(value);
            }
        }

        /// <summary>
        /// Gets or sets the type of the value control
        /// </summary>
        [Description("The type of the value control"), Browsable(true)]
        public ValueControlType ValueControlType
        {
            get
            {
                return this.valueControlType;
            }

            set
            {
                // Assigning the current kind does nothing, so the existing editor and its contents
                // remain.
                if (this.valueControlType != value)
                {
                    this.valueControlType = value;
                    // Empties the panel before the new editor is built, so the previous editor's
                    // value is not carried over.
                    this.panel.Controls.Clear();

                    // Remove events linked with comboboxes and radio controls
                    this.combobox = null;
                    this.radioControl = null;
                    this.textBox = null;
                    this.rtTextBox = null;
                    this.dtpCurrentTime = null;

                    // Each case creates the editor, hooks its events to this control's handlers,
                    // sets the panel's top and height, and then adds the editor. A kind with no
                    // case here, such as SpinEdit, leaves the panel empty and every editor field
                    // null.
                    switch (this.valueControlType)
                    {
                        case ValueControlType.ComboBox:
                            this.combobox = new ComboBox { Margin = this.margin, Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
                            this.combobox.GotFocus += this.OnControlGotFocus;
                            this.combobox.KeyDown += this.OnControlKeyDown;
                            this.combobox.Enter += this.OnControlEnter;
                            // A committed selection also shows or hides the optional picker and
                            // raises Validated (see OnComboBoxSelectionChangeCommitted).
                            this.combobox.SelectionChangeCommitted += this.OnComboBoxSelectionChangeCommitted;
                            // The combo box puts the panel at top 0 with a height of 25. The other
                            // kinds use top 3 with a height of 22.
                            this.panel.Location = new Point(this.panel.Location.X, 0);
                            this.panel.Size = new Size(this.panel.Size.Width, 25);
                            this.panel.Controls.Add(this.combobox);
                            break;
                        case ValueControlType.RadioControl:
                            this.radioControl = new RadioControl { Margin = this.margin, Dock = DockStyle.Fill };
                            this.radioControl.Enter += this.OnControlEnter;
                            this.radioControl.Validated += this.OnControlValidated;
                            this.radioControl.Dock = DockStyle.Fill;
                            this.panel.Location = new Point(this.panel.Location.X, 3);
                            this.panel.Size = new Size(this.panel.Size.Width, 22);
                            this.panel.Controls.Add(this.radioControl);
                            break;
                        case ValueControlType.TextBox:
                            this.textBox = new TextBox { Margin = this.margin, Dock = DockStyle.Fill };
                            // Text editors raise Validated when they lose focus or on Enter, Tab
                            // or Escape, not on each keystroke.
                            this.textBox.Leave += this.OnTextboxLeave;
                            this.textBox.KeyPress += this.OnTextboxKeyPress;
                            this.textBox.Anchor = AnchorStyles.Left;
                            this.textBox.Dock = DockStyle.Fill;
                            this.panel.Location = new Point(this.panel.Location.X, 3);
                            this.panel.Size = new Size(this.panel.Size.Width, 22);
                            this.panel.Controls.Add(this.textBox);
                            break;
                        case ValueControlType.CurrentTime:
                            this.dtpCurrentTime = new DateTimePicker { Margin = this.margin, Dock = DockStyle.Fill };
                            this.dtpCurrentTime.Format = DateTimePickerFormat.Custom;
                            // The custom format shows only year, month and day, separated by dots.
                            this.dtpCurrentTime.CustomFormat = "yyyy.MM.dd";
                            this.dtpCurrentTime.Validated += this.OnControlValidated;
                            // Return, Tab or Escape on the date picker raises Validated through
                            // DtpCurrentTimeOnKeyDown.
                            this.dtpCurrentTime.KeyDown += this.DtpCurrentTimeOnKeyDown;
                            this.dtpCurrentTime.ValueChanged += this.OnDateTimePickerValueChanged;
                            this.panel.Location = new Point(this.panel.Location.X, 3);
                            this.panel.Size = new Size(this.panel.Size.Width, 22);
                            this.panel.Controls.Add(this.dtpCurrentTime);
                            break;
                        case ValueControlType.RichTextBox:
                            this.rtTextBox = new RichTextBox { Margin = this.margin, Dock = DockStyle.Fill };
                            this.rtTextBox.Leave += this.OnTextboxLeave;
                            this.rtTextBox.KeyPress += this.OnTextboxKeyPress;
                            this.rtTextBox.Anchor = AnchorStyles.Left;
                            this.rtTextBox.Dock = DockStyle.Fill;
                            this.panel.Location = new Point(this.panel.Location.X, 3);
                            // Unlike the other kinds, the rich text box keeps the panel's current
                            // height.
                            this.panel.Size = new Size(this.panel.Size.Width, this.panel.Size.Height);
                            this.panel.Controls.Add(this.rtTextBox);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the value control
        /// </summary>
        [Description("The type of the value control"), Browsable(true)]
        public ValueControlType OptValueControlType
        {
            get
            {
                return this.optValueControlType;
            }

            set
            {
                // As with the main editor, assigning the current kind does nothing and the
                // optional picker keeps its value.
                if (this.optValueControlType != value)
                {
                    this.optValueControlType = value;
                    this.optionalPanel.Controls.Clear();

                    // Remove events linked with comboboxes and radio controls
                    this.optDateTimePicker = null;

                    // Only CurrentTime builds a picker. Any other kind leaves the optional panel
                    // empty and optDateTimePicker null. This picker hooks no Validated or KeyDown
                    // handler.
                    switch (this.optValueControlType)
                    {
                        case ValueControlType.CurrentTime:
                            this.optDateTimePicker = new DateTimePicker { Margin = this.margin, Dock = DockStyle.Fill };
                            this.optDateTimePicker.Format = DateTimePickerFormat.Custom;
                            this.optDateTimePicker.CustomFormat = "yyyy.MM.dd";
                            this.optDateTimePicker.ValueChanged += this.OnDateTimePickerValueChanged;
                            this.optionalPanel.Location = new Point(this.optionalPanel.Location.X, 3);
                            this.optionalPanel.Size = new Size(this.optionalPanel.Size.Width, 22);
                            this.optionalPanel.Controls.Add(this.optDateTimePicker);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the control
        /// </summary>
        [Description("The value of the control"), Browsable(false)]
        public object Value
        {
            get
            {
                // Refills the cache from the active editor. For example, a TextBox holding "abc"
                // returns "abc", and a CurrentTime picker returns its DateTime. The editor for the
                // current kind must exist, because it is read without a null check.
                switch (this.valueControlType)
                {
                    case ValueControlType.ComboBox:
                        this.value = this.combobox.SelectedItem;
                        break;
                    case ValueControlType.RadioControl:
                        this.value = this.radioControl.Value;
                        break;
                    case ValueControlType.TextBox:
                        this.value = this.textBox.Text;
                        break;
                    case ValueControlType.CurrentTime:
                        this.value = this.dtpCurrentTime.Value;
                        break;
                    case ValueControlType.RichTextBox:
                        this.value = this.rtTextBox.Text;
                        break;
                }

                // Null becomes string.Empty, for example a combo box with no selected item, so
                // callers never receive null.
                if (this.value == null)
                {
                    return string.Empty;
                }

                return this.value;
            }

            set
            {
                // Off the UI thread the write is queued, so reading Value right after a set can
                // still return the previous content.
                this.SetControlValue(value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the control
        /// </summary>
        [Description("The value of the control"), Browsable(false)]
        public object OptControlValue
        {
            get
            {
                // Only CurrentTime reads the picker. For any other kind the last cached value is
                // returned.
                switch (this.optValueControlType)
                {
                    case ValueControlType.CurrentTime:
                        this.optControlValue = this.optDateTimePicker.Value;
                        break;
                }

                if (this.optControlValue == null)
                {
                    return string.Empty;
                }

                return this.optControlValue;
            }

            set
            {
                // Unlike Value, this path marshals with Invoke, so a caller on another thread
                // waits until the picker has been written.
                this.SetOptControlValue(value);
            }
        }

        /// <summary>
        /// Gets or sets the width of the label column
        /// </summary>
        [Description("Gets or sets the width of the label column"), Browsable(true)]
        public float LabelWidth
        {
            get
            {
                // The column indexes follow InitializeComponent: 0 is the label, 1 the pencil, 2
                // the value panel and 3 the optional panel.
                return this.tableLayoutPanel.ColumnStyles[0].Width;
            }

            set
            {
                this.tableLayoutPanel.ColumnStyles[0].Width = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a long lable supposed to be shown.
        /// </summary>
        [Description("Gets or sets the visibility of long label."), Browsable(true)]
        public bool HideLongLabel
        {
            get
            {
                // Returns the label's own visibility, so true means the label is shown.
                return this.lblName.Visible;
            }

            set
            {
                this.lblName.Visible = value;
                // Example: the column is 120 wide. Setting false stores 120 and collapses the
                // column to 0, and setting true restores 120. Setting true before any false leaves
                // the width unchanged, because nothing has been stored.
                if (value && this.LabelWidthStored.HasValue)
                {
                    this.LabelWidth = this.LabelWidthStored.Value;
                }
                else if (!value)
                {
                    // Setting false twice in a row stores the already collapsed width of 0, so a
                    // later true leaves the column at 0.
                    this.LabelWidthStored = this.LabelWidth;
                    this.LabelWidth = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the value control column
        /// </summary>
        [Description("Gets or sets the width of the value control column"), Browsable(true)]
        public float ValueControlWidth
        {
            get
            {
                return this.tableLayoutPanel.ColumnStyles[2].Width;
            }

            set
            {
                this.tableLayoutPanel.ColumnStyles[2].Width = value;

                // The panel is resized only when the column is wider than 4 (twice the margin).
                // Example: 120 with zero panel padding gives a panel width of 120. A value of 4
                // changes the column but leaves the panel alone. The panel width is the value
                // minus the left padding plus the right padding.
                if (value - (2 * this.margin.All) > 0)
                {
                    this.panel.Width = System.Convert.ToInt32(value - this.panel.Padding.Left + this.panel.Padding.Right);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the optional value control column
        /// </summary>
        [Description("Gets or sets the width of the optional value control column"), Browsable(true)]
        public float OptValueControlWidth
        {
            get
            {
                return this.tableLayoutPanel.ColumnStyles[3].Width;
            }

            set
            {
                this.tableLayoutPanel.ColumnStyles[3].Width = value;

                // Same rule as ValueControlWidth, applied to column 3 and the optional panel.
                if (value - (2 * this.margin.All) > 0)
                {
                    this.optionalPanel.Width = System.Convert.ToInt32(value - this.optionalPanel.Padding.Left + this.optionalPanel.Padding.Right);
                }
            }
        }

        /// <summary>
        /// Gets or sets the items in the combo box / radio control
        /// </summary>
        [Description("Gets or sets the items in the combo box / radio control"), Browsable(false)]
        public Collection<string> EnumItems
        {
            get
            {
                if (this.ValueControlType == ValueControlType.ComboBox)
                {
                    // Only items that are strings are copied, so anything else added to the combo
                    // box is left out of the result.
                    var enumItems = new List<string>(this.combobox.Items.Count);
                    foreach (var item in this.combobox.Items)
                    {
                        if (item is string)
                        {
                            enumItems.Add(System.Convert.ToString(item, System.Globalization.CultureInfo.CurrentCulture));
                        }
                    }

                    return new Collection<string>(enumItems);
                }

                if (this.ValueControlType == ValueControlType.RadioControl)
                {
                    // The order is NoText then YesText, matching SetControlEnumItems. Remove drops
                    // only the first empty entry. Example: No "Off" and Yes "" give {"Off"}, and
                    // two empty texts give {""}.
                    Collection<string> yesNo = new Collection<string> { this.radioControl.NoText, this.radioControl.YesText };
                    yesNo.Remove(string.Empty);
                    return yesNo;
                }

                // Any other kind returns a new empty collection, never null.
                return new Collection<string>();
            }

            set
            {
                this.SetControlEnumItems(value);
            }
        }

        /// <summary>
        /// Gets or sets the linkedParameterName
        /// </summary>
        [Description("Linked Parameter Name"), Browsable(true)]
        public string LinkedParameterName
        {
            get
            {
                return this.linkedParameterName;
            }

            set
            {
                // Null is stored as an empty string, so the getter never returns null.
                this.linkedParameterName = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the minValue of this Parameter.
        /// </summary>
        [Description("Min Parameter Value"), Browsable(false)]
        public object MinValue
        {
            get
            {
                // The setter checks the same condition, so ValueControlType must already be
                // SpinEdit when MinValue is set. Otherwise the value is silently dropped.
                if (this.ValueControlType == ValueControlType.SpinEdit)
                {
                    return this.minValue;
                }

                return string.Empty;
            }

            set
            {
                // Null is stored as string.Empty.
                if (this.ValueControlType == ValueControlType.SpinEdit)
        {
                    this.minValue = value ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maxValue of this Parameter.
        /// </summary>
        [Description("Max Parameter Value"), Browsable(false)]
        public object MaxValue
        {
            get
            {
                // Same SpinEdit-only rule as MinValue: set the kind first or the value is dropped.
                if (this.ValueControlType == ValueControlType.SpinEdit)
                {
                    return this.maxValue;
                }

                return string.Empty;
            }

            set
            {
                if (this.ValueControlType == ValueControlType.SpinEdit)
                {
                    this.maxValue = value ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value control can respond to user interaction
        /// </summary>
        [Description("Gets or sets a value indicating whether the value control can respond to user interaction"), Browsable(true)]
        public bool ValueControlEnabled
        {
            get
            {
                // Stays false when the current kind has no editor, for example SpinEdit.
                bool enabled = false;
                switch (this.valueControlType)
                {
                    case ValueControlType.ComboBox:
                        enabled = this.combobox.Enabled;
                        break;
                    case ValueControlType.RadioControl:
                        enabled = this.radioControl.Enabled;
                        break;
                    case ValueControlType.TextBox:
                        enabled = this.textBox.Enabled;
                        break;
                    case ValueControlType.CurrentTime:
                        enabled = this.dtpCurrentTime.Enabled;
                        break;
                    case ValueControlType.RichTextBox:
                        enabled = this.rtTextBox.Enabled;
                        break;
                }

                return enabled;
            }

            set
            {
                // Queued with BeginInvoke when called off the UI thread.
                this.SetControlEnabled(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value control can respond to user interaction
        /// </summary>
        [Description("Gets or sets a value indicating whether the value control can respond to user interaction"), Browsable(true)]
        public bool OptValueControlVisible
        {
            get
            {
                // Stays false unless the optional kind is CurrentTime.
                bool visible = false;
                switch (this.optValueControlType)
                {
                    case ValueControlType.CurrentTime:
                        visible = this.optDateTimePicker.Visible;
                        break;
                }

                return visible;
            }

            set
            {
                this.SetOptControlVisible(value);
            }
        }

        /// <summary>
        /// Gets or sets the TooltipText of the control
        /// </summary>
        [Description("The TooltipText of the control"), Browsable(true)]
        public string WTooltipText
        {
            get
            {
                // Reads the tooltip of the table panel, which SetTooltip sets along with every
                // other control it reaches.
                return this.toolTipUsrCtrl.GetToolTip(this.tableLayoutPanel);
            }

            set
            {
                this.SetTooltip(value);
            }
        }
#endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip. The child controls are disposed by the base call.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Method to set control text
        /// </summary>
        /// <param name="text">The text</param>
        private void SetText(string text)
        {
            // BeginInvoke needs a window handle, so without one the label is written directly on
            // the calling thread.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => this.SetText(text)));
                return;
            }

            this.lblName.Text = text ?? string.Empty;
        }

        /// <summary>
        /// Method to set control enabled
        /// </summary>
        /// <param name="enabled">The value indicating if the control is enabled</param>
        private void SetControlEnabled(bool enabled)
        {
            // Checks only InvokeRequired. BeginInvoke queues the call and returns at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.setControlEnabledDelegate, enabled);
                return;
            }

            // The editor for the current kind must exist. A kind with no case changes nothing.
            switch (this.valueControlType)
            {
                case ValueControlType.ComboBox:
                    this.combobox.Enabled = enabled;
                    break;
                case ValueControlType.RadioControl:
                    this.radioControl.Enabled = enabled;
                    break;
                case ValueControlType.TextBox:
                    this.textBox.Enabled = enabled;
                    break;
                case ValueControlType.CurrentTime:
                    this.dtpCurrentTime.Enabled = enabled;
                    break;
                case ValueControlType.RichTextBox:
                    this.rtTextBox.Enabled = enabled;
                    break;
            }
        }

        /// <summary>
        /// Method to set control visibility
        /// </summary>
        /// <param name="visible">The value indicating if the control is visible</param>
        private void SetOptControlVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                // Uses Invoke rather than BeginInvoke, so the calling thread blocks until the UI
                // thread has run the change.
                this.Invoke((MethodInvoker)(() => this.SetOptControlVisible(visible)));
                return;
            }

            switch (this.optValueControlType)
            {
                case ValueControlType.CurrentTime:
                    this.optDateTimePicker.Visible = visible;
                    break;
            }
        }

        /// <summary>
        /// Method to set Tooltip Text
        /// </summary>
        /// <param name="value">Tooltip value</param>
        private void SetTooltip(string value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() => this.SetTooltip(value)));
                return;
            }

            // Walks three levels: the table panel, its cells (label, pencil and both panels), and
            // the editors inside the panels. An editor created later by changing ValueControlType
            // gets no tooltip until this runs again.
            foreach (Control ctrl in this.Controls)
            {
                this.toolTipUsrCtrl.SetToolTip(ctrl, value);

                foreach (Control subCtrl in ctrl.Controls)
                {
                    this.toolTipUsrCtrl.SetToolTip(subCtrl, value);

                    foreach (Control subCtrl2 in subCtrl.Controls)
                    {
                        this.toolTipUsrCtrl.SetToolTip(subCtrl2, value);
                    }
                }
            }
        }

        /// <summary>
        /// Method to set control value
        /// </summary>
        /// <param name="newValue">The value to be set</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This class is Sketchview custom control for Maintenance Report."), SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class is Sketchview custom control for Maintenance Report.")]
        private void SetControlValue(object newValue)
        {
            // Marshals once. When the queued call runs on the UI thread, InvokeRequired is false
            // and execution falls through to the write.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.setControlValueDelegate, newValue);
                return;
            }

            // The early return in the null radio case leaves the lock block, which releases the
            // lock.
            lock (this.mutex)
            {
                switch (this.valueControlType)
                {
                    case ValueControlType.ComboBox:
                        this.combobox.SelectedItem = newValue;
                        break;
                    case ValueControlType.RadioControl:
                        // Null clears the radio control to an empty string and exits without
                        // converting.
                        if (newValue == null)
                        {
                            this.radioControl.Value = string.Empty;
                            return;
                        }

                        string newRadioValue = System.Convert.ToString(newValue, System.Globalization.CultureInfo.CurrentCulture);
                        // An ordinal comparison, so the control is written only when the text
                        // actually differs. Example: 1 is converted to "1" and written only if the
                        // radio Value is not already "1".
                        if (!string.Equals(this.radioControl.Value, newRadioValue))
                        {
                            this.radioControl.Value = newRadioValue;
                        }

                        break;
                    case ValueControlType.TextBox:
                        // TextBox and RichTextBox call ToString directly, so callers must pass a
                        // non-null value for these kinds.
                        this.textBox.Text = newValue.ToString();
                        break;

                    case ValueControlType.CurrentTime:
                        // A DateTime passes straight through. Null, an empty string, or any other
                        // non-string (for example the int 5, for which the as cast yields null)
                        // sets the picker to DateTime.Now.
                        if (newValue is DateTime)
                        {
                            this.dtpCurrentTime.Value = (DateTime)newValue;
                            break;
                        }

                        // Check NULL or empty 
                        if (string.IsNullOrEmpty(newValue as string))
                        {
                            DateTime value = DateTime.Now;
                            this.dtpCurrentTime.Value = value;
                            break;
                        }

                        System.DateTime currentTime;
                        // Only non-empty strings reach this point. The invariant-culture parse is
                        // tried first, then an exact format with a 12-hour clock and an AM/PM
                        // marker. ParseExact throws FormatException if neither matches, on the UI
                        // thread.
                        if (System.DateTime.TryParse((string)newValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out currentTime))
                        {
                            this.dtpCurrentTime.Value = currentTime;
                        }
                        else
                        {
                            this.dtpCurrentTime.Value = System.DateTime.ParseExact((string)newValue, "yyyy-dd-M h:mm:ss tt", CultureInfo.InvariantCulture);
                        }

                        break;
                    case ValueControlType.RichTextBox:
                        this.rtTextBox.Text = newValue.ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Method to set control value
        /// </summary>
        /// <param name="newValue">The value to be set</param>
        private void SetOptControlValue(object newValue)
        {
            if (this.InvokeRequired)
            {
                // Control.Invoke passes an exception raised on the UI thread, such as a
                // FormatException from ParseExact, back to the caller.
                this.Invoke((MethodInvoker)(() => this.SetOptControlValue(newValue)));
                return;
            }

            lock (this.mutex)
            {
                // Only CurrentTime is handled. For any other optional kind the value is ignored.
                switch (this.optValueControlType)
                {
                    case ValueControlType.CurrentTime:
                        if (newValue is DateTime)
                        {
                            this.optDateTimePicker.Value = (DateTime)newValue;
                            break;
                        }

                        // Check NULL or empty 
                        if (string.IsNullOrEmpty(newValue as string))
                        {
                            DateTime value = DateTime.Now;
                            this.optDateTimePicker.Value = value;
                            break;
                        }

                        System.DateTime currentTime;
                        // Same parsing rules as the main picker: other non-strings mean now,
                        // invariant parse first, then the exact fallback format, which throws if
                        // that also fails.
                        if (System.DateTime.TryParse((string)newValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out currentTime))
                        {
                            this.optDateTimePicker.Value = currentTime;
                        }
                        else
                        {
                            this.optDateTimePicker.Value = System.DateTime.ParseExact((string)newValue, "yyyy-dd-M h:mm:ss tt", CultureInfo.InvariantCulture);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Writes the pencil's visibility, queueing the write with BeginInvoke when called off the
        /// UI thread.
        /// </summary>
        private void SetPicPencilVisibility(bool visibleVal)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.setPenVisibleDelegate, visibleVal);
                return;
            }

            this.picPencil.Visible = visibleVal;
        }

        /// <summary>
        /// Method to set enum items in the combobox or radio control
        /// </summary>
        /// <param name="enumItems">The values of the combo items</param>
        private void SetControlEnumItems(Collection<string> enumItems)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.setControlEnumItemsDelegate, enumItems);
                return;
            }

            // A null collection is ignored and leaves the current items as they are.
            if (enumItems != null)
            {
                if (this.ValueControlType == ValueControlType.ComboBox)
                {
                    // BeginUpdate and EndUpdate bracket the refill, so the list repaints once
                    // instead of once per item.
                    this.combobox.BeginUpdate();
                    this.combobox.Items.Clear();
                    // Tracks the widest item text, measured with this control's Font. Example:
                    // "No" at 20 px and "Maybe" at 45 px give a DropDownWidth of 45. Null entries
                    // are skipped.
                    int maxWidth = 0;
                    foreach (string item in enumItems)
                    {
                        if (item != null)
                        {
                            string value = System.Convert.ToString(item, System.Globalization.CultureInfo.CurrentCulture);
                            this.combobox.Items.Add(value);
                            int width = TextRenderer.MeasureText(value, this.Font).Width;
                            if (width > maxWidth)
                            {
                                maxWidth = width;
                            }
                        }
                    }

                    // With no items, or only items that measure 0 wide, the previous DropDownWidth
                    // is kept.
                    if (maxWidth != 0)
                    {
                        this.combobox.DropDownWidth = maxWidth;
                    }

                    this.combobox.EndUpdate();
                    return;
                }

                if (this.ValueControlType == ValueControlType.RadioControl)
                {
                    // Two items set NoText and YesText in that order. One item sets only NoText
                    // and leaves YesText as it was. Zero items or more than two leave the radio
                    // control unchanged.
                    if (enumItems.Count > 0)
                    {
                        if (enumItems.Count == 2)
                        {
                            this.radioControl.NoText = enumItems[0];
                            this.radioControl.YesText = enumItems[1];
                        }
                        else if (enumItems.Count == 1)
                        {
                            this.radioControl.NoText = enumItems[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method for control gets focus
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void OnControlGotFocus(object sender, EventArgs e)
        {
            // Raised with this control, not the combo box, as sender. Only the combo box hooks
            // this handler.
            if (this.GotFocus != null)
            {
                this.GotFocus(this, e);
            }
        }

        /// <summary>
        /// Method controls validated
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void OnControlValidated(object sender, EventArgs e)
        {
            if (this.Validated != null)
            {
                // A sender of type SpinEditExt is swallowed, and every other sender is forwarded
                // as Validated.
                if (sender is SpinEditExt)
                {
                    // Do nothing
                }
                else
                {
                    this.Validated(this, e);
                }
            }
        }

        /// <summary>
        /// Method for control keydown
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The key event arguments</param>
        private void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                // On the combo box, Return, Tab or Escape raises Validated and then moves focus to
                // the label, which ends the edit.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape)
                {
                    this.OnControlValidated(sender, e);
                    this.lblName.Select();
                }
            }
        }

        /// <summary>
        /// Event handler for the Enter event of the value control.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void OnControlEnter(object sender, EventArgs e)
        {
            if (this.Enter != null)
            {
                // A subscriber sets Cancel to true to refuse entry. Focus then moves to the label.
                CancelEventArgs cevent = new CancelEventArgs();
                cevent.Cancel = false;
                this.Enter(this, cevent);
                if (cevent.Cancel)
                {
                    this.lblName.Select();
                }
            }
        }

        /// <summary>
        /// Shows the optional date picker only for the configured combo text, then reports the
        /// committed choice as Validated.
        /// </summary>
        private void OnComboBoxSelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.optDateTimePicker != null)
            {
                // Example: with ComboTextToShowOptValue "Other", committing "Other" shows the
                // picker and committing any other item hides it. The check applies only when the
                // optional kind is CurrentTime.
                if (this.optValueControlType == ValueControlType.CurrentTime && this.combobox.SelectedItem.ToString() == this.ComboTextToShowOptValue)
                {
                    this.optDateTimePicker.Visible = true;
                }
                else
                {
                    this.optDateTimePicker.Visible = false;
                }
            }

            // Validated is raised whether or not an optional picker exists.
            if (this.Validated != null)
                {
                this.Validated(this, e);
                }
            }

        /// <summary>
        /// Leaving a text box or rich text box counts as validation, so Validated fires even when
        /// the text did not change.
        /// </summary>
        private void OnTextboxLeave(object sender, EventArgs e)
        {
            if (this.Validated != null)
            {
                this.Validated(this, e);
            }
        }

        /// <summary>
        /// Raises Validated for Enter, Return, Tab or Escape key characters. Keys.Enter and
        /// Keys.Return share the same value.
        /// </summary>
        private void OnTextboxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Return || e.KeyChar == (char)Keys.Tab || e.KeyChar == (char)Keys.Escape)
            {
                if (this.Validated != null)
                {
                    this.Validated(this, e);
                }
            }
        }

        /// <summary>
        /// Both date pickers route ValueChanged here, and the handler does nothing, so a date
        /// change alone raises no event from this control.
        /// </summary>
        private void OnDateTimePickerValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike OnControlKeyDown, this raises Validated without moving focus, and passes the
        /// KeyEventArgs on as the event data.
        /// </summary>
        private void DtpCurrentTimeOnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            if (keyEventArgs != null)
            {
                if (keyEventArgs.KeyCode == Keys.Return || keyEventArgs.KeyCode == Keys.Tab || keyEventArgs.KeyCode == Keys.Escape)
                {
                    if (this.Validated != null)
                    {
                        this.Validated(this, keyEventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MntReportUserControl));
            this.lblName = new Label();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.panel = new Panel();
            this.picPencil = new PictureBox();
            this.optionalPanel = new Panel();
            this.toolTipUsrCtrl = new ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.picPencil).BeginInit();
            this.SuspendLayout();

            // lblName
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = Color.Black;
            this.lblName.Name = "lblName";

            // tableLayoutPanel
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.picPencil, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.optionalPanel, 3, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";

            // panel
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";

            // picPencil
            this.picPencil.Image = global::CommonDtmControls.Properties.Resources.Pencil;
            resources.ApplyResources(this.picPencil, "picPencil");
            this.picPencil.Name = "picPencil";
            this.picPencil.TabStop = false;

            // optionalPanel
            resources.ApplyResources(this.optionalPanel, "optionalPanel");
            this.optionalPanel.Name = "optionalPanel";

            // MntReportUserControl
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel);
            resources.ApplyResources(this, "$this");
            this.Name = "MntReportUserControl";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)this.picPencil).EndInit();
            this.ResumeLayout(false);
        }
    }
}
