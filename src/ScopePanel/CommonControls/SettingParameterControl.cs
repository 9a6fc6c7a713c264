/*
 * Builds one editable parameter row from child controls and turns their clicks and keys into its
 * own events. Code that sets Value or EnumItems writes into the editors under the updating flag,
 * so only typing by the user marks the value unvalidated. Pressing Enter, leaving with pending
 * text, pressing Escape or picking a list item all end in ValidateValue, which raises the standard
 * Validated event. ValueControlType, ValueControlEnabled and EnableEditingControl all go through
 * UpdateEditors, which chooses the editor shown and whether it can be edited. Up to four
 * kept-trace values are joined into a second line, which appears only when the row is made taller.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ScopeCommon;

namespace ScopePanel.CommonControls
{
    /// <summary>
    /// One row of the parameter settings widget: the parameter's code and label, its value editor
    /// (a list for enumerations, a text box with step buttons for numbers) and, in keep-trace mode,
    /// the values the parameter had for the kept traces. Clicking the row selects it; Enter or
    /// leaving the editor validates the typed value (Validated, with the key as KeyEventArgs).
    /// </summary>
    [ToolboxItem(false)]
    public class SettingParameterControl : UserControl
    {
        private readonly Label codeLabel = new Label();
        private readonly Label longLabel = new Label();
        private readonly ComboBoxEx valueList = new ComboBoxEx();
        private readonly TextBox valueText = new TextBox();
        private readonly Button incrementButton = new Button();
        private readonly Button decrementButton = new Button();
        private readonly Label keepTraceLabel = new Label();
        private ValueControlType valueControlType = ValueControlType.Numeric;
        /// <summary>
        /// This is the source of the list's items. The list is filled from it only when EnumItems
        /// is assigned, so later changes to the returned collection do not reach the list.
        /// </summary>
        private Collection<string> enumItems = new Collection<string>();
        /// <summary>
        /// Holds whatever the caller assigned. After user edits it holds the raw typed string or
        /// the picked item's text, and it is never parsed here.
        /// </summary>
        private object value;
        private bool isSelected;
        private bool valueControlEnabled = true;
        private bool enableEditingControl = true;
        /// <summary>
        /// Set on the first keystroke after the value was last assigned, and cleared by the Value
        /// setter or by Escape. NumericNotValidatedChanged is raised when it changes.
        /// </summary>
        private bool numericNotValidated;
        private bool modified;
        /// <summary>
        /// True while this code writes into the editors itself, so OnValueTextChanged and
        /// OnValueListCommitted ignore those writes.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Four slots behind KeepTraceParameterValue through KeepTrace4ParameterValue, one per kept
        /// trace.
        /// </summary>
        private readonly string[] keepTraceValues = new string[4];

        public SettingParameterControl()
        {
            // 26 pixels fits the single editor row. KeepTraceLabelVisible switches to 46 to
            // uncover keepTraceLabel, which is placed at y 26.
            this.Height = 26;
            this.Width = 320;
            this.Margin = new Padding(1);
            this.BackColor = SystemColors.Window;

            this.codeLabel.AutoSize = false;
            this.codeLabel.SetBounds(2, 4, 70, 18);
            this.codeLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.longLabel.AutoSize = false;
            this.longLabel.SetBounds(74, 4, 110, 18);
            this.longLabel.AutoEllipsis = true;
            // The text box with its step buttons and the list share the same area from x 186, and
            // UpdateEditors shows only one of them.
            this.valueText.SetBounds(186, 2, 90, 20);
            this.decrementButton.SetBounds(278, 2, 20, 21);
            this.decrementButton.Text = "-";
            this.incrementButton.SetBounds(298, 2, 20, 21);
            this.incrementButton.Text = "+";
            this.valueList.SetBounds(186, 2, 132, 21);
            this.keepTraceLabel.AutoSize = false;
            this.keepTraceLabel.SetBounds(2, 26, 316, 18);
            this.keepTraceLabel.Visible = false;
            this.Controls.AddRange(new Control[] { this.codeLabel, this.longLabel, this.valueText, this.decrementButton, this.incrementButton, this.valueList, this.keepTraceLabel });

            // Clicks on the labels do not reach the UserControl's own Click, so each label is
            // routed to the same handler as a click on the row background.
            this.codeLabel.Click += this.OnRowClick;
            this.longLabel.Click += this.OnRowClick;
            this.Click += this.OnRowClick;
            // The buttons pass the current text rather than a new value; working out the stepped
            // value is left to the handler.
            this.incrementButton.Click += (s, e) => this.NumericIncremented(this, new ScopeCommon.EventArgs<string>(this.valueText.Text));
            this.decrementButton.Click += (s, e) => this.NumericDecremented(this, new ScopeCommon.EventArgs<string>(this.valueText.Text));
            this.valueText.TextChanged += this.OnValueTextChanged;
            this.valueText.KeyDown += this.OnValueTextKeyDown;
            // Leaving the box validates only when typed text is pending, so tabbing through an
            // unchanged row raises no Validated.
            this.valueText.Leave += (s, e) => { if (this.numericNotValidated) { this.ValidateValue(EventArgs.Empty); } };
            this.valueText.Enter += this.OnEditorEnter;
            this.valueList.Enter += this.OnEditorEnter;
            this.valueList.SelectionChangeCommitted += this.OnValueListCommitted;
            // Applies the default Numeric type, so the text box and step buttons are shown before
            // any property is set.
            this.UpdateEditors();
        }

        /// <summary>The row was clicked (selection asked).</summary>
        public event EventHandler ParameterControlSelectionChanged = delegate { };

        /// <summary>The typed numeric value became (or stopped being) unvalidated.</summary>
        public event EventHandler NumericNotValidatedChanged = delegate { };

        /// <summary>
        /// Raised by the + button and by the Up key, carrying the text exactly as typed.
        /// </summary>
        public event EventHandler<ScopeCommon.EventArgs<string>> NumericIncremented = delegate { };

        public event EventHandler<ScopeCommon.EventArgs<string>> NumericDecremented = delegate { };

        /// <summary>The value editor is entered; cancelling keeps the current value shown.</summary>
        public new event CancelEventHandler Enter = delegate { };

        public string Code
        {
            get { return this.codeLabel.Text; }
            set { this.codeLabel.Text = value; }
        }

        public string LongLabel
        {
            get { return this.longLabel.Text; }
            set { this.longLabel.Text = value; }
        }

        /// <summary>
        /// Stored for the owner only; nothing in this control reads it.
        /// </summary>
        public string Path { get; set; }

        public string DeviceName { get; set; }

        public bool IsDirectMode { get; set; }

        public ValueControlType ValueControlType
        {
            get { return this.valueControlType; }
            set { this.valueControlType = value; this.UpdateEditors(); }
        }

        public Collection<string> EnumItems
        {
            get
            {
                return this.enumItems;
            }
            set
            {
                // A null collection is replaced by an empty one, which clears the list. The
                // updating flag keeps the clear and refill from counting as a user pick, and
                // ShowValue then reselects the current value among the new items.
                this.enumItems = value ?? new Collection<string>();
                this.updating = true;
                this.valueList.Items.Clear();
                foreach (string item in this.enumItems)
                {
                    this.valueList.Items.Add(item);
                }

                this.updating = false;
                this.ShowValue();
            }
        }

        /// <summary>
        /// Value shown in the editor (edit form text).
        /// </summary>
        public object Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // ShowValue writes the text under the updating flag, so assigning a value never
                // marks it unvalidated. Any pending unvalidated state is cleared instead and
                // announced.
                this.value = value;
                this.ShowValue();
                if (this.numericNotValidated)
                {
                    this.numericNotValidated = false;
                    this.NumericNotValidatedChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool ValueControlEnabled
        {
            get { return this.valueControlEnabled; }
            set { this.valueControlEnabled = value; this.UpdateEditors(); }
        }

        /// <summary>
        /// False while an acquisition runs: the value cannot be edited.
        /// </summary>
        public bool EnableEditingControl
        {
            get { return this.enableEditingControl; }
            set { this.enableEditingControl = value; this.UpdateEditors(); }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
                // Only the background colour marks the selection. A click raises
                // ParameterControlSelectionChanged but never sets this flag itself.
                this.BackColor = value ? SystemColors.GradientInactiveCaption : SystemColors.Window;
            }
        }

        /// <summary>
        /// The typed numeric value has not been validated yet.
        /// </summary>
        public bool NumericNotValidated
        {
            get { return this.numericNotValidated; }
        }

        /// <summary>
        /// The value differs from the one stored in the device (shown in bold).
        /// </summary>
        public bool Modified
        {
            get
            {
                return this.modified;
            }
            set
            {
                this.modified = value;
                // A new Font is built from the control's font on each set, and the list shares
                // that same instance, so both editors switch between bold and regular together.
                this.valueText.Font = new Font(this.Font, value ? FontStyle.Bold : FontStyle.Regular);
                this.valueList.Font = this.valueText.Font;
            }
        }

        public bool KeepTraceLabelVisible
        {
            get
            {
                return this.keepTraceLabel.Visible;
            }
            set
            {
                this.keepTraceLabel.Visible = value;
                // 46 is the 26-pixel row plus room for the label placed at y 26.
                this.Height = value ? 46 : 26;
            }
        }

        public string KeepTraceParameterValue
        {
            get { return this.keepTraceValues[0]; }
            // Each of the four setters rebuilds the joined label text from all four slots.
            set { this.keepTraceValues[0] = value; this.ShowKeepTrace(); }
        }

        public string KeepTrace2ParameterValue
        {
            get { return this.keepTraceValues[1]; }
            set { this.keepTraceValues[1] = value; this.ShowKeepTrace(); }
        }

        public string KeepTrace3ParameterValue
        {
            get { return this.keepTraceValues[2]; }
            set { this.keepTraceValues[2] = value; this.ShowKeepTrace(); }
        }

        public string KeepTrace4ParameterValue
        {
            get { return this.keepTraceValues[3]; }
            set { this.keepTraceValues[3] = value; this.ShowKeepTrace(); }
        }

        /// <summary>
        /// Raw value the parameter had for the selected kept trace.
        /// </summary>
        public string KeepTraceRawValue { get; set; }

        private bool IsList
        {
            get
            {
                return this.valueControlType == ValueControlType.ComboBox;
            }
        }

        private void UpdateEditors()
        {
            // Editing needs both flags to be true. If either is false, the editors stay visible
            // but become read-only or disabled.
            bool editable = this.valueControlEnabled && this.enableEditingControl;
            this.valueList.Visible = this.IsList;
            // Any type other than ComboBox shows the text box, and only Numeric adds the step
            // buttons.
            this.valueText.Visible = !this.IsList;
            this.incrementButton.Visible = !this.IsList && this.valueControlType == ValueControlType.Numeric;
            this.decrementButton.Visible = this.incrementButton.Visible;
            this.valueList.Enabled = editable;
            this.valueText.ReadOnly = !editable;
            this.incrementButton.Enabled = editable;
            this.decrementButton.Enabled = editable;
        }

        private void ShowValue()
        {
            this.updating = true;
            // Null shows as empty text. Anything else is formatted with the current culture, so a
            // number such as 1.5 may appear with a comma in some cultures.
            string text = this.value == null ? string.Empty : Convert.ToString(this.value, System.Globalization.CultureInfo.CurrentCulture);
            this.valueText.Text = text;
            // IndexOf compares each item with the text. When the value is not among the items, the
            // list keeps its previous selection.
            int index = this.valueList.Items.IndexOf(text);
            if (index >= 0)
            {
                this.valueList.SelectedIndex = index;
            }

            this.updating = false;
        }

        private void ShowKeepTrace()
        {
            // Null or empty slots are skipped and the rest are joined with three spaces. For
            // example, "1.5", null, "2" and "" give "1.5   2".
            this.keepTraceLabel.Text = string.Join("   ", Array.FindAll(this.keepTraceValues, v => !string.IsNullOrEmpty(v)));
        }

        private void OnRowClick(object sender, EventArgs e)
        {
            this.ParameterControlSelectionChanged(this, EventArgs.Empty);
        }

        private void OnEditorEnter(object sender, EventArgs e)
        {
            // Raises the cancellable Enter and then asks for selection, so focusing either editor
            // also selects the row.
            CancelEventArgs args = new CancelEventArgs();
            this.Enter(this, args);
            this.ParameterControlSelectionChanged(this, EventArgs.Empty);
        }

        private void OnValueTextChanged(object sender, EventArgs e)
        {
            if (this.updating)
            {
                return;
            }

            // The raw text replaces the value at once, before any validation, so Value then
            // returns a string.
            this.value = this.valueText.Text;
            // The change event fires on the first keystroke of an edit, not on every keystroke.
            if (!this.numericNotValidated)
            {
                this.numericNotValidated = true;
                this.NumericNotValidatedChanged(this, EventArgs.Empty);
            }
        }

        private void OnValueTextKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress keeps the key from reaching the text box as a character.
                e.SuppressKeyPress = true;
                this.ValidateValue(e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                // Escape clears the pending state before validating. Handlers receive the Escape
                // key in the arguments and can tell it apart from Enter.
                this.numericNotValidated = false;
                this.NumericNotValidatedChanged(this, EventArgs.Empty);
                this.ValidateValue(e);
            }
            else if (e.KeyCode == Keys.Up && this.incrementButton.Visible)
            {
                // Up and Down act as the step buttons only while those buttons are visible, which
                // is for the Numeric type.
                this.NumericIncremented(this, new ScopeCommon.EventArgs<string>(this.valueText.Text));
            }
            else if (e.KeyCode == Keys.Down && this.decrementButton.Visible)
            {
                this.NumericDecremented(this, new ScopeCommon.EventArgs<string>(this.valueText.Text));
            }
        }

        private void OnValueListCommitted(object sender, EventArgs e)
        {
            // The updating and null checks skip a list that is being refilled or is left with no
            // selection.
            if (this.updating || this.valueList.SelectedItem == null)
            {
                return;
            }

            this.value = this.valueList.SelectedItem.ToString();
            // A synthetic Enter key lets Validated handlers treat a list pick the same way as
            // confirming typed text.
            this.ValidateValue(new KeyEventArgs(Keys.Enter));
        }

        private void ValidateValue(EventArgs e)
        {
            // A read-only or disabled row never raises Validated. numericNotValidated is not
            // touched here; the Value setter clears it.
            if (!this.valueControlEnabled || !this.enableEditingControl)
            {
                return;
            }

            // OnValidated raises the standard Validated event with e as its EventArgs, so handlers
            // may cast it to KeyEventArgs when a key caused it.
            this.OnValidated(e);
        }
    }
}
