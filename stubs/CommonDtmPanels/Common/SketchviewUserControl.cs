// Stand-in for the missing common panels library: SketchviewUserControl, a labelled value control bound to one parameter.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CommonDtmShared.Common;

namespace CommonDtmPanels.Common
{
    /// <summary>
    /// A label, a value control (text box or combo box, by ValueControlType) and a "modified"
    /// mark, bound to the parameter named by LinkedParameterName. The sketch view panel fills it
    /// from SketchviewControlInfo and sends the user's value back when it is validated.
    /// </summary>
    public class SketchviewUserControl : UserControl
    {
        private readonly Label label;
        private readonly TextBox textBox;
        private readonly ComboBox comboBox;
        private readonly Label modifiedMark;
        private readonly ToolTip toolTip;
        private Collection<string> enumItems = new Collection<string>();
        private ValueControlType valueControlType;
        private object value = string.Empty;
        private float labelWidth = 200F;
        private float valueControlWidth = 130F;
        private bool valueControlEnabled = true;
        private bool valueControlReadOnly;
        private bool modifiedFs;
        private bool modifiedCv;
        private bool hideLongLabel;
        private bool hideModifySymbol;
        private bool updating;

        public SketchviewUserControl()
        {
            label = new Label { Name = "label", AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
            textBox = new TextBox { Name = "textBox" };
            comboBox = new ComboBox { Name = "comboBox", DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
            modifiedMark = new Label { Name = "modifiedMark", Text = "*", AutoSize = true, Visible = false, ForeColor = Color.Blue };
            toolTip = new ToolTip();
            textBox.Validated += OnInnerValidated;
            textBox.KeyDown += OnTextBoxKeyDown;
            comboBox.SelectionChangeCommitted += OnInnerValidated;
            Controls.Add(label);
            Controls.Add(textBox);
            Controls.Add(comboBox);
            Controls.Add(modifiedMark);
            Height = 26;
            ArrangeChildren();
        }

        /// <summary>Raised when the user changed the value (text validated or item chosen).</summary>
        public event EventHandler ValueChangedByUser;

        /// <summary>
        /// A value the user entered was taken (raised right after ValueChangedByUser); hides
        /// Control.Validated, whose designers subscribe EventHandler&lt;EventArgs&gt; handlers.
        /// </summary>
        public new event EventHandler<EventArgs> Validated;

        #region Binding

        /// <summary>Parameter code this control shows (e.g. "ACC").</summary>
        public string LinkedParameterName { get; set; }

        public string GroupName { get; set; }

        public SketchviewUserControlType SketchviewUserControlType { get; set; }

        public ValueControlType ValueControlType
        {
            get { return valueControlType; }
            set { valueControlType = value; ApplyValueControlType(); }
        }

        public ValueControlType OptValueControlType { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<string> EnumItems
        {
            get { return enumItems; }
            set
            {
                enumItems = value ?? new Collection<string>();
                FillCombo();
            }
        }

        /// <summary>Displayed value (text, or the chosen item of a combo box).</summary>
        [Bindable(true)]
        public object Value
        {
            get { return value; }
            set
            {
                this.value = value ?? string.Empty;
                ShowValue();
            }
        }

        public object MinValue { get; set; }

        public object MaxValue { get; set; }

        public object OptControlValue { get; set; }

        public string ComboTextToShowOptValue { get; set; }

        public bool MandatoryValue { get; set; }

        #endregion

        #region State

        public bool ValueControlEnabled
        {
            get { return valueControlEnabled; }
            set { valueControlEnabled = value; textBox.Enabled = value; comboBox.Enabled = value; }
        }

        public bool ValueControlReadOly
        {
            get { return valueControlReadOnly; }
            set { valueControlReadOnly = value; textBox.ReadOnly = value; }
        }

        public bool ModifiedFs
        {
            get { return modifiedFs; }
            set { modifiedFs = value; UpdateModifiedMark(); }
        }

        public bool ModifiedCv
        {
            get { return modifiedCv; }
            set { modifiedCv = value; UpdateModifiedMark(); }
        }

        public bool IsDirectMode { get; set; }

        public bool IsAcceptDiscard { get; set; }

        public bool IsMandatoryField { get; set; }

        public bool ControlVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        public bool OptValueControlVisible { get; set; }

        #endregion

        #region Appearance

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public float LabelWidth
        {
            get { return labelWidth; }
            set { labelWidth = value; ArrangeChildren(); }
        }

        public float ValueControlWidth
        {
            get { return valueControlWidth; }
            set { valueControlWidth = value; ArrangeChildren(); }
        }

        public float OptValueControlWidth { get; set; }

        public bool HideLongLabel
        {
            get { return hideLongLabel; }
            set { hideLongLabel = value; label.Visible = !value; ArrangeChildren(); }
        }

        public bool HideModifySymbol
        {
            get { return hideModifySymbol; }
            set { hideModifySymbol = value; UpdateModifiedMark(); }
        }

        public RightToLeft LabelNameOrientation
        {
            get { return label.RightToLeft; }
            set { label.RightToLeft = value; }
        }

        public HorizontalAlignment ValueControlTextAlignment
        {
            get { return textBox.TextAlign; }
            set { textBox.TextAlign = value; }
        }

        public string RadioYESTEXT { get; set; }

        public string RadioNOTEXT { get; set; }

        public string WTooltipText
        {
            get { return toolTip.GetToolTip(label); }
            set { toolTip.SetToolTip(label, value); }
        }

        public string InfoToolTipText { get; set; }

        public string ErrorInfoToolTipText { get; set; }

        public bool ShowInfoIcon { get; set; }

        public int ToolTipDelay
        {
            get { return toolTip.InitialDelay; }
            set { toolTip.InitialDelay = value; }
        }

        #endregion

        /// <summary>
        /// Copies a value sent by the business side into the control.
        /// </summary>
        public void Apply(SketchviewControlInfo info)
        {
            if (info == null)
            {
                return;
            }
            updating = true;
            try
            {
                if (info.EnumItems != null && info.EnumItems.Count > 0)
                {
                    EnumItems = new Collection<string>(new System.Collections.Generic.List<string>(info.EnumItems));
                }
                if (!string.IsNullOrEmpty(info.LongLabel) && string.IsNullOrEmpty(LabelText))
                {
                    LabelText = info.LongLabel;
                }
                MinValue = info.MinValue ?? MinValue;
                MaxValue = info.MaxValue ?? MaxValue;
                ModifiedFs = info.ModifiedFs;
                ModifiedCv = info.ModifiedCv;
                IsDirectMode = info.IsDirectMode;
                ValueControlEnabled = info.ValueControlEnabled;
                if (info.Value != null)
                {
                    Value = info.Value;
                }
            }
            finally
            {
                updating = false;
            }
        }

        /// <summary>Describes the control's current state for the business side.</summary>
        public SketchviewControlInfo ToControlInfo()
        {
            return new SketchviewControlInfo
            {
                Id = Name,
                ParameterCode = LinkedParameterName,
                LongLabel = LabelText,
                Value = Value,
                MinValue = MinValue,
                MaxValue = MaxValue,
                EnumItems = EnumItems,
                ValueControlEnabled = ValueControlEnabled,
                ValueControlType = ValueControlType,
                ModifiedFs = ModifiedFs,
                ModifiedCv = ModifiedCv,
                IsDirectMode = IsDirectMode
            };
        }

        private bool UsesCombo
        {
            get { return enumItems != null && enumItems.Count > 0 && valueControlType.ToString().IndexOf("Combo", StringComparison.OrdinalIgnoreCase) >= 0; }
        }

        private void ApplyValueControlType()
        {
            bool combo = UsesCombo;
            comboBox.Visible = combo;
            textBox.Visible = !combo;
            textBox.ReadOnly = valueControlReadOnly || valueControlType.ToString().IndexOf("Label", StringComparison.OrdinalIgnoreCase) >= 0
                || valueControlType.ToString().IndexOf("Readonly", StringComparison.OrdinalIgnoreCase) >= 0;
            ShowValue();
        }

        private void FillCombo()
        {
            comboBox.Items.Clear();
            foreach (string item in enumItems)
            {
                comboBox.Items.Add(item);
            }
            ApplyValueControlType();
        }

        private void ShowValue()
        {
            bool old = updating;
            updating = true;
            try
            {
                string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
                textBox.Text = text;
                int index = comboBox.Items.IndexOf(text);
                if (index >= 0)
                {
                    comboBox.SelectedIndex = index;
                }
            }
            finally
            {
                updating = old;
            }
        }

        private void UpdateModifiedMark()
        {
            modifiedMark.Visible = !hideModifySymbol && (modifiedFs || modifiedCv);
        }

        private void ArrangeChildren()
        {
            int x = 0;
            int h = Math.Max(20, Height - 4);
            if (!hideLongLabel)
            {
                label.SetBounds(0, 2, (int)labelWidth, h);
                x = (int)labelWidth;
            }
            textBox.SetBounds(x, 2, (int)valueControlWidth, h);
            comboBox.SetBounds(x, 2, (int)valueControlWidth, h);
            modifiedMark.Location = new Point(x + (int)valueControlWidth + 2, 4);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ArrangeChildren();
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OnInnerValidated(sender, EventArgs.Empty);
            }
        }

        private void OnInnerValidated(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            string newText = sender == comboBox ? Convert.ToString(comboBox.SelectedItem) : textBox.Text;
            if (string.Equals(newText, Convert.ToString(value, CultureInfo.CurrentCulture), StringComparison.Ordinal))
            {
                return;
            }
            value = newText;
            EventHandler handler = ValueChangedByUser;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            EventHandler<EventArgs> validated = Validated;
            if (validated != null)
            {
                validated(this, EventArgs.Empty);
            }
        }
    }
}
