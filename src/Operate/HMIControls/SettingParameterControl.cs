/*
 * Edits one setting in a single row: a numeric edit box with increment and decrement buttons, or a
 * drop-down list when ValueControlType is Enum, plus a remove button. The control computes no
 * values itself. Increments, decrements, removal and entry into the value are raised as events,
 * and the owner writes the result back through Value. A typed change sets NumericNotValidated
 * until the owner assigns Value again. Pressing Return or Escape, or committing a list choice,
 * raises Validated with the key that caused it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Operate.Common;

namespace Operate.HMIControls
{
    /// <summary>
    /// One setting of the operate screen: code and label, an edit box (numeric, with increment and decrement
    /// buttons) or a list (enum), and a remove button. Return or Escape in the edit box validates it.
    /// </summary>
    public class SettingParameterControl : UserControl
    {
        private readonly Label codeLabel = new Label { AutoSize = true };
        private readonly Label longLabel = new Label { AutoSize = true };
        private readonly TextBox valueBox = new TextBox { Width = 90 };
        private readonly ComboBox valueCombo = new ComboBox { Width = 90, DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
        private readonly Button incrementButton = new Button { Text = "+", Width = 22 };
        private readonly Button decrementButton = new Button { Text = "-", Width = 22 };
        private readonly Button removeButton = new Button { Text = "x", Width = 22 };
        private ValueControlType valueControlType = ValueControlType.Numeric;
        private Collection<string> enumItems = new Collection<string>();
        /// <summary>
        /// True between a user edit of the box and the next Value assignment; each change of it
        /// raises NumericNotValidatedChanged.
        /// </summary>
        private bool numericNotValidated;
        private bool allowModification = true;
        private bool valueControlEnabled = true;

        public SettingParameterControl()
        {
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            layout.Controls.AddRange(new Control[] { codeLabel, longLabel, valueBox, valueCombo, decrementButton, incrementButton, removeButton });
            Controls.Add(layout);
            Size = new Size(420, 30);
            valueBox.Enter += (s, e) => OnEnterValue();
            valueCombo.Enter += (s, e) => OnEnterValue();
            // Only counts edits while the box has focus, so text set through Value while the box
            // is unfocused doesn't mark the setting as pending.
            valueBox.TextChanged += (s, e) => NumericNotValidated = valueBox.Focused;
            valueBox.KeyDown += OnValueKeyDown;
            // A list choice validates at once and is reported as if Return had been pressed, since
            // the list has no typed state to confirm.
            valueCombo.SelectionChangeCommitted += (s, e) => OnValidated(new KeyEventArgs(Keys.Return));
            // Passes the box text as it stands, even if not yet validated; the control itself
            // leaves the value unchanged.
            incrementButton.Click += (s, e) => NumericIncremented(this, new EventArgs<string>(valueBox.Text));
            decrementButton.Click += (s, e) => NumericDecremented(this, new EventArgs<string>(valueBox.Text));
            removeButton.Click += (s, e) => ControlRemoved(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event EventHandler ControlRemoved = delegate { };
        public event EventHandler NumericNotValidatedChanged = delegate { };
        public event EventHandler<EventArgs<string>> NumericIncremented = delegate { };
        public event EventHandler<EventArgs<string>> NumericDecremented = delegate { };
        /// <summary>
        /// Hides Control.Enter with a cancellable event, so a subscriber can refuse entry into the
        /// value controls.
        /// </summary>
        public new event CancelEventHandler Enter = delegate { };

        public string Code
        {
            get { return codeLabel.Text; }
            set { codeLabel.Text = value; }
        }

        public string LongLabel
        {
            get { return longLabel.Text; }
            set { longLabel.Text = value; }
        }

        public bool IsDirectMode { get; set; }
        public bool ModifiedCv { get; set; }

        public bool ModifiedFs
        {
            get { return codeLabel.Font.Bold; }
            // A bold code label marks the setting as modified; each set builds a new Font from the
            // current one.
            set { codeLabel.Font = new Font(codeLabel.Font, value ? FontStyle.Bold : FontStyle.Regular); }
        }

        public ValueControlType ValueControlType
        {
            get { return valueControlType; }
            set
            {
                valueControlType = value;
                bool isEnum = value == ValueControlType.Enum;
                valueCombo.Visible = isEnum;
                valueBox.Visible = !isEnum;
                // Enum shows only the list; any other type shows the box and both step buttons.
                incrementButton.Visible = decrementButton.Visible = !isEnum;
            }
        }

        public Collection<string> EnumItems
        {
            get { return enumItems; }
            set
            {
                // Null becomes an empty collection. The list items are copied at this point, so
                // later changes to the collection aren't mirrored.
                enumItems = value ?? new Collection<string>();
                valueCombo.Items.Clear();
                foreach (string item in enumItems)
                {
                    valueCombo.Items.Add(item);
                }
            }
        }

        /// <summary>The edited value: the text of the edit box, or the selected item of the list.</summary>
        public object Value
        {
            get { return ValueControlType == ValueControlType.Enum ? valueCombo.SelectedItem : valueBox.Text; }
            set
            {
                string text = value == null ? string.Empty : value.ToString();
                valueBox.Text = text;
                // The list selects the text only if it is one of its items, else it clears the
                // selection. For example, 5 becomes "5" in the box and selects "5" only if it is
                // listed.
                valueCombo.SelectedItem = valueCombo.Items.Contains(text) ? text : null;
                // An assigned value counts as validated, which clears any pending edit.
                NumericNotValidated = false;
            }
        }

        public bool NumericNotValidated
        {
            get { return numericNotValidated; }
            private set
            {
                // The event fires only on an actual change, so a run of keystrokes raises it once.
                if (numericNotValidated != value)
                {
                    numericNotValidated = value;
                    NumericNotValidatedChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool ValueControlEnabled
        {
            get { return valueControlEnabled; }
            set { valueControlEnabled = value; UpdateEnabled(); }
        }

        public bool AllowModification
        {
            get { return allowModification; }
            set { allowModification = value; UpdateEnabled(); }
        }

        public bool RemoveButtonEnabled
        {
            get { return removeButton.Enabled; }
            set { removeButton.Enabled = value; }
        }

        public bool RemoveButtonVisible
        {
            get { return removeButton.Visible; }
            set { removeButton.Visible = value; }
        }

        private void UpdateEnabled()
        {
            bool enabled = allowModification && valueControlEnabled;
            // Read-only instead of disabled keeps the box focusable and its text selectable.
            // Modification needs both AllowModification and ValueControlEnabled, and the remove
            // button is unaffected.
            valueBox.ReadOnly = !enabled;
            valueCombo.Enabled = incrementButton.Enabled = decrementButton.Enabled = enabled;
        }

        private void OnEnterValue()
        {
            var args = new CancelEventArgs();
            Enter(this, args);
            if (args.Cancel)
            {
                // Moving focus to the remove button takes the caret out of the value control the
                // user tried to enter.
                removeButton.Focus();
            }
            else
            {
                OnGotFocus(EventArgs.Empty);
            }
        }

        private void OnValueKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                // Stops the key from reaching the box, so it adds no character. Both keys
                // validate, and the handler tells them apart by KeyCode.
                e.SuppressKeyPress = true;
                OnValidated(new KeyEventArgs(e.KeyCode));
            }
        }
    }
}
