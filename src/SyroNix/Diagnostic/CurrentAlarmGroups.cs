/*
 * Shows which of five alarm groups are active as read-only check boxes above the alarm grid panel,
 * with a button below that asks the presenter to open the settings dialog. BuildLayout docks the
 * grid and sets the first state from "GetAlarmGroupInformation". The nested Presenter updates the
 * boxes whenever an "AlarmGroupInfoChange" event arrives. Both paths pass a group-name-to-bool
 * dictionary to ShowGroups.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace SyroNix.Diagnostic
{
    /// <summary>
    /// Current alarms by group: which alarm groups are active ("GetAlarmGroupInformation", then
    /// "AlarmGroupInfoChange" events), the alarm grid ("AlarmPanel") and a button opening the
    /// alarm group settings ("ShowAlarmGroupSettingsDialog").
    /// </summary>
    public class CurrentAlarmGroups : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel
    {
        private const string GridPanelId = "AlarmPanel";
        private readonly FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28 };
        private readonly Button buttonSettings = new Button { Name = "buttonSettings", Text = "Alarm group settings", Dock = DockStyle.Bottom };

        public CurrentAlarmGroups()
        {
            for (int i = 1; i <= 5; i++)
            {
                // AutoCheck is off, so user clicks never change a box and only ShowGroups sets
                // Checked. The names "chkGroup1" to "chkGroup5" also give ShowGroups its
                // dictionary keys.
                groups.Controls.Add(new CheckBox { Name = "chkGroup" + i, Text = "Group " + i, AutoCheck = false, AutoSize = true });
            }
            // The dialog is requested through GetInfo, and the returned value is ignored.
            buttonSettings.Click += (s, e) => CurrentHMIPresenter.GetInfo("ShowAlarmGroupSettingsDialog");
            Controls.Add(groups);
            Controls.Add(buttonSettings);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return new Presenter(id, this);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            Control gridPanel = GetPanel(GridPanelId) as Control;
            if (gridPanel != null)
            {
                gridPanel.Dock = DockStyle.Fill;
                Controls.Add(gridPanel);
                // Bringing the panel to the front makes it dock last, so it fills the space left
                // between the top group strip and the bottom button.
                gridPanel.BringToFront();
            }
            // An answer that is not a Dictionary<string, bool> shows every group as inactive.
            ShowGroups(CurrentHMIPresenter.GetInfo("GetAlarmGroupInformation") as Dictionary<string, bool>);
        }

        private void ShowGroups(Dictionary<string, bool> bits)
        {
            foreach (CheckBox group in groups.Controls.OfType<CheckBox>())
            {
                bool active;
                // The key is the box name without its "chk" prefix, so "chkGroup3" looks up
                // "Group3". A null dictionary, a missing key or a false value leaves the box
                // unchecked.
                group.Checked = bits != null && bits.TryGetValue(group.Name.Substring(3), out active) && active;
            }
        }

        private class Presenter : HMIPresenterGeneric
        {
            private readonly CurrentAlarmGroups page;

            public Presenter(string id, CurrentAlarmGroups page)
                : base(id, page)
            {
                this.page = page;
            }

            public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
            {
                base.SetMessagesFromExternal(eventMessages);
                // Only the last matching event in the batch is used. A value that is not a
                // Dictionary<string, bool> becomes null and clears every box.
                HMIEventMessage change = (eventMessages ?? new UiEventMessage[0]).OfType<HMIEventMessage>().LastOrDefault(m => m.HmiEvent == "AlarmGroupInfoChange");
                if (change != null)
                {
                    page.ShowGroups(change.Value as Dictionary<string, bool>);
                }
            }
        }
    }
}
