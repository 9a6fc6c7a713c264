/*
 * A text box that shows a parameter in two text forms: a display form when idle and an edit form
 * while focused. Both forms come from a raw value through the IParamterDisplay passed to the
 * constructor. Entering the box switches to the edit form, and the arrow keys and the mouse wheel
 * step the edit value through the same interface. Return or validation sends the text back for
 * validation, stores the returned raw and display strings, restores the display form and raises
 * ValueChanged. The editing flag stops RawValue assignments from replacing the text while the user
 * is typing.
 */
using System;
using System.Windows.Forms;
using ScopePanel.Widgets.Trigger;

namespace ScopePanel.CommonControls
{
    internal sealed class TextBoxAdv : TextBox
    {
        private readonly IParamterDisplay _paramterDisplay;
        private string _DisplayValue;
        private string _EditValue;
        /// <summary>
        /// Every RawValue assignment sets this along with _RawValue, but validation does not.
        /// RevertToOldValue therefore restores the last value assigned through RawValue, not a
        /// validated one.
        /// </summary>
        private string _OldRawValue;
        private string _RawValue;
        private bool editing;

        public TextBoxAdv(IParamterDisplay paramterDisplay)
        {
            _paramterDisplay = paramterDisplay;
            Enter += OnControlEnter;
            KeyDown += OnControlKeyDown;
            MouseWheel += OnControlMouseWheel;
            Validated += OnControlValidated;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Enter -= OnControlEnter;
                KeyDown -= OnControlKeyDown;
                MouseWheel -= OnControlMouseWheel;
                Validated -= OnControlValidated;
            }
        }

        public void RevertToOldValue()
        {
            RawValue = _OldRawValue;
        }

        public string DisplayValue
        {
            get { return _DisplayValue; }
            set
            {
                _DisplayValue = value;
                Text = _DisplayValue;
            }
        }

        public string RawValue
        {
            get { return _RawValue; }
            set
            {
                _RawValue = value;
                _OldRawValue = _RawValue;
                // While editing, only the stored raw value changes, and the box keeps the user's
                // input until validation.
                if (!editing)
                {
                    _DisplayValue = _paramterDisplay.GetDisplayModeFromRawValue(_RawValue);
                    _EditValue = _paramterDisplay.GetEditModeValueFromRawValue(_RawValue);
                    Text = _DisplayValue;
                }
            }
        }

        private void OnControlEnter(object sender, EventArgs e)
        {
            editing = true;
            _EditValue = _paramterDisplay.GetEditModeValueFromRawValue(_RawValue);
            Text = _EditValue;
        }

        private void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                IncrementDecrement(false);
            }
            else if (e.KeyCode == Keys.Up)
            {
                IncrementDecrement(true);
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Return validates at once and then moves focus to the parent, which takes focus
                // out of this box.
                OnControlValidated(sender, e);

                Control control = sender as Control;

                if (control != null)
                {
                    if (control.Parent != null)
                    {
                        control.Parent.Focus();
                    }
                }
            }
        }

        private void OnControlMouseWheel(object sender, MouseEventArgs e)
        {
            // Delta comes in steps of 120 per notch. Any positive delta counts as an increment;
            // zero or a negative delta counts as a decrement.
            if (e.Delta > 0)
            {
                IncrementDecrement(true);
            }
            else
            {
                IncrementDecrement(false);
            }
        }

        private void IncrementDecrement(bool increment)
        {
            string editValue = _EditValue;
            _EditValue = _paramterDisplay.GetEditModeIncDecrementedValue(editValue, increment);
            Text = _EditValue;
        }

        public event EventHandler<EventArgs> ValueChanged;

        private void OnControlValidated(object sender, EventArgs e)
        {
            // An empty box falls back to the last edit value instead of validating an empty
            // string.
            string valueToBeValidated = string.IsNullOrEmpty(Text) ? _EditValue : Text;
            object[] validatedvalues = _paramterDisplay.OnControlValidate(valueToBeValidated);

            // The result is used only when it is exactly two strings, raw then display. Otherwise
            // the raw value stays and the previous display value is shown again.
            if (validatedvalues != null && validatedvalues.Length == 2 &&
                (validatedvalues[0] is string && validatedvalues[1] is string))
            {
                _RawValue = validatedvalues[0] as string;
                _DisplayValue = validatedvalues[1] as string;
            }

            Text = _DisplayValue;
            editing = false;

            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
    }
}
