// Stand-in for the missing drive-family controls library: MntReportUserControl, one labelled entry of a maintenance report page.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;

namespace DalvoNoControls
{
    /// <summary>
    /// A sketch view value control for the maintenance report pages. Besides the text and combo
    /// value of SketchviewUserControl it shows a date picker when ValueControlType is a date type,
    /// and an optional second date picker (OptValueControlType DateTime, OptValueControlVisible)
    /// whose value is OptControlValue. Enter is raised with CancelEventArgs, as the report pages
    /// subscribe it.
    /// </summary>
    public class MntReportUserControl : SketchviewUserControl
    {
        /// <summary>
        /// Adds two date pickers to the base sketch view control. The main picker is shown, and a
        /// child control named textBox is hidden, when ValueControlType is DateTimePicker; the
        /// optional picker is shown when OptValueControlVisible is set and OptValueControlType is
        /// DateTimePicker. Setting Value or OptControlValue copies a DateTime, or text parsed in
        /// the current culture, into the matching picker, and skips values that fail to parse or
        /// fall outside the picker's range. A user change in either picker writes back to the base
        /// value and raises this control's own Validated, as the base Validated also does. The
        /// updatingPickers flag stops picker updates made in code from raising Validated.
        /// ArrangePickers places the pickers after the label when the control is created, resized
        /// or switches mode.
        /// </summary>
        private readonly DateTimePicker valuePicker;
        private readonly DateTimePicker optPicker;
        private bool optValueControlVisible;
        private object optControlValue;
        private bool updatingPickers;

        public MntReportUserControl()
        {
            valuePicker = new DateTimePicker
            {
                Name = "valuePicker",
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "dd/MM/yyyy HH:mm:ss",
                Visible = false
            };
            optPicker = new DateTimePicker
            {
                Name = "optPicker",
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "dd/MM/yyyy",
                Visible = false
            };
            valuePicker.ValueChanged += OnValuePickerChanged;
            optPicker.ValueChanged += OnOptPickerChanged;
            Controls.Add(valuePicker);
            Controls.Add(optPicker);
            base.Validated += OnBaseValidated;
            ArrangePickers();
        }

        /// <summary>Raised when the control is entered; hides Control.Enter.</summary>
        public new event CancelEventHandler Enter;

        /// <summary>Raised when the user took a new value (text, item or date).</summary>
        public new event EventHandler<EventArgs> Validated;

        /// <summary>Same flag as ModifiedCv: the value differs from the drive's.</summary>
        public bool Modified
        {
            get { return ModifiedCv; }
            set { ModifiedCv = value; }
        }

        public new ValueControlType ValueControlType
        {
            get { return base.ValueControlType; }
            set
            {
                base.ValueControlType = value;
                ApplyDateMode();
            }
        }

        public new ValueControlType OptValueControlType
        {
            get { return base.OptValueControlType; }
            set
            {
                base.OptValueControlType = value;
                ApplyOptMode();
            }
        }

        public new bool OptValueControlVisible
        {
            get { return optValueControlVisible; }
            set
            {
                optValueControlVisible = value;
                base.OptValueControlVisible = value;
                ApplyOptMode();
            }
        }

        /// <summary>The displayed value; a DateTime while the control is a date picker.</summary>
        [Bindable(true)]
        public new object Value
        {
            get
            {
                if (IsDateMode)
                {
                    return valuePicker.Value;
                }
                return base.Value;
            }
            set
            {
                base.Value = value;
                if (IsDateMode)
                {
                    ShowDate(valuePicker, value);
                }
            }
        }

        /// <summary>The optional (second) value, a date when the optional control is a date picker.</summary>
        public new object OptControlValue
        {
            get
            {
                if (IsOptDateMode && optPicker.Visible)
                {
                    return optPicker.Value;
                }
                return optControlValue;
            }
            set
            {
                optControlValue = value;
                base.OptControlValue = value;
                if (IsOptDateMode)
                {
                    ShowDate(optPicker, value);
                }
            }
        }

        public new bool ValueControlEnabled
        {
            get { return base.ValueControlEnabled; }
            set
            {
                base.ValueControlEnabled = value;
                valuePicker.Enabled = value;
                optPicker.Enabled = value;
            }
        }

        private bool IsDateMode
        {
            get { return base.ValueControlType == ValueControlType.DateTimePicker; }
        }

        private bool IsOptDateMode
        {
            get { return base.OptValueControlType == ValueControlType.DateTimePicker; }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            CancelEventHandler handler = Enter;
            if (handler != null)
            {
                handler(this, new CancelEventArgs());
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ArrangePickers();
        }

        private void ApplyDateMode()
        {
            bool date = IsDateMode;
            Control text = Controls["textBox"];
            if (text != null && date)
            {
                text.Visible = false;
            }
            valuePicker.Visible = date;
            if (date)
            {
                ShowDate(valuePicker, base.Value);
            }
            ArrangePickers();
        }

        private void ApplyOptMode()
        {
            optPicker.Visible = optValueControlVisible && IsOptDateMode;
            if (optPicker.Visible)
            {
                ShowDate(optPicker, optControlValue);
            }
            ArrangePickers();
        }

        private void ShowDate(DateTimePicker picker, object value)
        {
            DateTime date;
            if (value is DateTime)
            {
                date = (DateTime)value;
            }
            else if (!DateTime.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                return;
            }
            if (date < picker.MinDate || date > picker.MaxDate)
            {
                return;
            }
            updatingPickers = true;
            try
            {
                picker.Value = date;
            }
            finally
            {
                updatingPickers = false;
            }
        }

        private void ArrangePickers()
        {
            if (valuePicker == null)
            {
                return;
            }
            int x = HideLongLabel ? 0 : (int)LabelWidth;
            int width = ValueControlWidth > 0 ? (int)ValueControlWidth : Math.Max(120, Width - x - (optPicker.Visible ? 110 : 0));
            int height = Math.Max(20, Height - 4);
            valuePicker.SetBounds(x, 2, width, height);
            int optWidth = OptValueControlWidth > 20 ? (int)OptValueControlWidth : 100;
            optPicker.SetBounds(x + width + 4, 2, optWidth, height);
        }

        private void OnValuePickerChanged(object sender, EventArgs e)
        {
            if (updatingPickers)
            {
                return;
            }
            base.Value = valuePicker.Value;
            RaiseValidated();
        }

        private void OnOptPickerChanged(object sender, EventArgs e)
        {
            if (updatingPickers)
            {
                return;
            }
            optControlValue = optPicker.Value;
            base.OptControlValue = optControlValue;
            RaiseValidated();
        }

        private void OnBaseValidated(object sender, EventArgs e)
        {
            RaiseValidated();
        }

        private void RaiseValidated()
        {
            EventHandler<EventArgs> handler = Validated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
