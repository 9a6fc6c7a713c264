using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;

namespace DeviceView.ControlPanel.Architecture
{
    /// <summary>
    /// A zone of the control panel (panel id = zone id, presenter: the zone's business presenter in ControlPanelBusinessPresenter). Its configuration
    /// gives a button per &lt;Button text info confirm/&gt;, which sets the info to true (a command) once the info named by
    /// confirm (a question such as the danger screen) answers true, and a number box per &lt;Value text info/&gt;, which sets
    /// the info to the number. The infos its presenter sends set the zone's, the buttons' and the box's state; the values
    /// a zone only shows are listed below them with their caption.
    /// </summary>
    public class ZonePanel : FunctionalPanel
    {
        /// <summary>Infos that enable the whole zone (connected, allowed by the drive); false disables it.</summary>
        private static readonly string[] ZoneFlags = { "ENABLED_ZONE", "ALLOWED_ZONE", "UPDATE_ZONE_STATE", "IsConnectedValueChange", "ResetAllowedValueChange", "AUTO_TUNE_ALLOWED_VALUE_CHANGE" };

        /// <summary>Infos that disable the whole zone while true (the autotune zone while the motor runs).</summary>
        private static readonly string[] ZoneBlocks = { "MOTOR_RUNNING_STATUS_CHANGE" };

        /// <summary>
        /// Zones whose UPDATE_ZONE_BUTTONS tells that the command of their first button is in force (the active zone:
        /// connected; the forward zone: forward), so that only the other button is offered; in the other zones (autotune)
        /// it tells whether the buttons can be used.
        /// </summary>
        private static readonly string[] PairedCommands = { "COMMAND_CONNECT", "COMMAND_FORWARD" };

        /// <summary>Infos that enable one button (by its info); an array value holds the flag, then the not-in-fault flag.</summary>
        private static readonly Dictionary<string, string> ButtonFlags = new Dictionary<string, string>
        {
            { "COMMAND_DISCONNECT", "DISABLE_INACTIVATE_BTN" },
            { "COMMAND_RUN", "RUN_ENABLE" },
            { "COMMAND_STOP", "STOP_ENABLE" },
        };

        /// <summary>Values the zones show, with their caption.</summary>
        private static readonly Dictionary<string, string> Captions = new Dictionary<string, string>
        {
            { "UPDATE_STATUS", "State" },
            { "ForwardStateChnage", "Direction" },
            { "FrequencyValueChange", "Frequency" },
            { "MotorSpeedValueChange", "Motor speed" },
            { "CurrentFaultValueChange", "Fault" },
        };

        private readonly FlowLayoutPanel layout = new FlowLayoutPanel { Dock = DockStyle.Fill };
        private readonly List<Button> buttons = new List<Button>();
        private readonly Dictionary<string, Label> values = new Dictionary<string, Label>();
        private readonly Label minimum = new Label { AutoSize = true };
        private readonly Label maximum = new Label { AutoSize = true };
        private readonly Label unit = new Label { AutoSize = true };
        private NumericUpDown box;
        private bool applying;

        public ZonePanel()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Width = 210;
            Controls.Add(layout);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return new ControlPanelHMIPresenter(id, this);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            GUIManagerBrick gui = PanelProvider as GUIManagerBrick;
            if (layout.Controls.Count > 0 || gui == null)
            {
                return;
            }
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml("<Zone>" + gui.GetPanelData(PanelId).Configuration + "</Zone>");
            foreach (XmlElement item in configuration.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                string info = item.GetAttribute("info");
                string confirm = item.GetAttribute("confirm");
                if (item.Name == "Value")
                {
                    box = new NumericUpDown { Name = info, Minimum = short.MinValue, Maximum = short.MaxValue, Width = 70 };
                    box.ValueChanged += (sender, e) =>
                    {
                        if (!applying)
                        {
                            CurrentHMIPresenter.SetInfo(info, (int)box.Value);
                        }
                    };
                    layout.Controls.Add(new Label { Text = item.GetAttribute("text"), AutoSize = true, Anchor = AnchorStyles.Left });
                    foreach (Control control in new Control[] { minimum, box, maximum, unit })
                    {
                        control.Anchor = AnchorStyles.Left;
                        layout.Controls.Add(control);
                    }
                    layout.SetFlowBreak(unit, true);
                }
                else
                {
                    Button button = new Button { Name = info, Text = item.GetAttribute("text"), AutoSize = true };
                    button.Click += (sender, e) =>
                    {
                        if (confirm.Length == 0 || true.Equals(CurrentHMIPresenter.GetInfo(confirm)))
                        {
                            CurrentHMIPresenter.SetInfo(info, true);
                        }
                    };
                    buttons.Add(button);
                    layout.Controls.Add(button);
                }
            }
            if (layout.Controls.Count > 0)
            {
                layout.SetFlowBreak(layout.Controls[layout.Controls.Count - 1], true);
            }
            FitHeight();
        }

        /// <summary>Applies the zone's infos (info id = last value its presenter sent) to its controls.</summary>
        public void ShowInfos(IDictionary<string, object> infos)
        {
            layout.Enabled = ZoneFlags.All(flag => IsOn(infos, flag)) && !ZoneBlocks.Any(block => infos.ContainsKey(block) && true.Equals(infos[block]));
            object pressed;
            infos.TryGetValue("UPDATE_ZONE_BUTTONS", out pressed);
            for (int i = 0; i < buttons.Count; i++)
            {
                bool enabled = !(pressed is bool) || (PairedCommands.Contains(buttons[0].Name) ? (bool)pressed == (i > 0) : (bool)pressed);
                string flag;
                buttons[i].Enabled = enabled && (!ButtonFlags.TryGetValue(buttons[i].Name, out flag) || IsOn(infos, flag));
            }
            if (box != null)
            {
                ShowRange(infos);
            }
            foreach (KeyValuePair<string, string> caption in Captions.Where(c => infos.ContainsKey(c.Key)))
            {
                Label label;
                if (!values.TryGetValue(caption.Key, out label))
                {
                    label = new Label { AutoSize = true };
                    values.Add(caption.Key, label);
                    layout.Controls.Add(label);
                    layout.SetFlowBreak(label, true);
                }
                object value = infos[caption.Key];
                value = value is object[] ? ((object[])value).FirstOrDefault() : value;
                label.Text = caption.Value + ": " + (value is bool ? ((bool)value ? "Forward" : "Reverse") : value);
            }
            FitHeight();
        }

        /// <summary>
        /// The box's range and labels (the speed zone): a minimum and maximum that give no range (states the drive has not
        /// set) leave the box's range as it is; the value the drive holds is shown without being sent back.
        /// </summary>
        private void ShowRange(IDictionary<string, object> infos)
        {
            applying = true;
            decimal low, high, value;
            if (TryNumber(infos, "MIN_VALUE_CHANGED", out low) && TryNumber(infos, "MAX_VALUE_CHANGED", out high) && low < high)
            {
                box.Minimum = low;
                box.Maximum = high;
            }
            if (TryNumber(infos, "COMMAND_VALUE_CHANGED", out value))
            {
                box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value));
            }
            applying = false;
            minimum.Text = InfoText(infos, "MIN_VALUE_LABEL_CHANGED");
            maximum.Text = InfoText(infos, "MAX_VALUE_LABEL_CHANGED");
            unit.Text = InfoText(infos, "VALUE_LABEL_CHANGED");
        }

        /// <summary>The zone takes the height its controls need at its width.</summary>
        private void FitHeight()
        {
            Height = layout.GetPreferredSize(new Size(ClientSize.Width, 0)).Height + Height - ClientSize.Height;
        }

        /// <summary>An info not sent yet, or any value but false (an array: all its flags), counts as on.</summary>
        private static bool IsOn(IDictionary<string, object> infos, string infoId)
        {
            object value;
            if (!infos.TryGetValue(infoId, out value))
            {
                return true;
            }
            object[] flags = value as object[];
            return flags != null ? !flags.Contains(false) : !false.Equals(value);
        }

        private static bool TryNumber(IDictionary<string, object> infos, string infoId, out decimal number)
        {
            return decimal.TryParse(InfoText(infos, infoId), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        private static string InfoText(IDictionary<string, object> infos, string infoId)
        {
            object value;
            return infos.TryGetValue(infoId, out value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : string.Empty;
        }
    }
}
