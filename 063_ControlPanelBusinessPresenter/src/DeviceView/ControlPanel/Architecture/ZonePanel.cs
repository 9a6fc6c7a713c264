using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;

namespace DeviceView.ControlPanel.Architecture
{
    /// <summary>
    /// A zone of the control panel (panel id = zone id, presenter: the zone's 063 business presenter). Its configuration
    /// gives a button per &lt;Button text info confirm/&gt;, which sets the info to true (a command) once the info named by
    /// confirm (a question such as the danger screen) answers true, and a number box per &lt;Value text info/&gt;, which sets
    /// the info to the number; below them the zone's states as its presenter sends them.
    /// </summary>
    public class ZonePanel : FunctionalPanel
    {
        private readonly FlowLayoutPanel layout = new FlowLayoutPanel { Dock = DockStyle.Fill };
        private readonly Label states = new Label { AutoSize = true };

        public ZonePanel()
        {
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
                    NumericUpDown box = new NumericUpDown { Name = info, Minimum = short.MinValue, Maximum = short.MaxValue };
                    box.ValueChanged += (sender, e) => CurrentHMIPresenter.SetInfo(info, (int)box.Value);
                    layout.Controls.Add(new Label { Text = item.GetAttribute("text"), AutoSize = true });
                    layout.Controls.Add(box);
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
                    layout.Controls.Add(button);
                }
            }
            layout.Controls.Add(states);
        }

        /// <summary>Shows the zone's states (info id = value).</summary>
        public void ShowInfos(IDictionary<string, object> infos)
        {
            states.Text = string.Join(" ", infos.Select(i => i.Key + "=" + (i.Value is object[] ? string.Join(",", (object[])i.Value) : i.Value)));
        }
    }
}
