// Stand-in for the missing GUI library's status bar panel: shows the areas the status bar business presenter (GUIDeviceLibrary) sends.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUILibrary.Panels
{
    /// <summary>
    /// A status strip with one item per area (a label, or a progress bar): filled from
    /// "GetStatusBarInfoList" when built, then from each StatusBarInfo event.
    /// </summary>
    public class StatusBarPanel : PanelContainer
    {
        /// <summary>
        /// Keeps one strip item per area name: a progress bar or a label, chosen by the type of the
        /// first info seen for that area. BuildLayout asks the presenter synchronously for
        /// "GetStatusBarInfoList" and shows every entry. Later StatusBarInfo events reach ShowInfo
        /// through the nested presenter, and ShowInfo re-posts itself to the UI thread when needed.
        /// Each info sets one item property, chosen by its PropertyName. Text that does not parse
        /// as a number gives 0, and a progress value is clamped to Minimum..Maximum.
        /// </summary>
        private readonly StatusStrip strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };

        public StatusBarPanel()
        {
            Height = 24;
            Controls.Add(strip);
        }

        /// <summary>The item of an area ("WarningMessage_Area"), or null.</summary>
        public ToolStripItem GetArea(string area)
        {
            return strip.Items[area];
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return new StatusBarPresenter(id, this);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            UiResponseMessage[] responses = ((StatusBarPresenter)GetHMIPresenter(PanelId)).GetInfo("GetStatusBarInfoList");
            GetInfoRsp list = responses != null && responses.Length > 0 ? responses[0] as GetInfoRsp : null;
            Dictionary<string, Dictionary<string, StatusBarInfo>> areas = list != null ? list.Value as Dictionary<string, Dictionary<string, StatusBarInfo>> : null;
            if (areas != null)
            {
                foreach (Dictionary<string, StatusBarInfo> area in areas.Values)
                {
                    foreach (StatusBarInfo info in area.Values)
                    {
                        ShowInfo(info);
                    }
                }
            }
        }

        internal void ShowInfo(StatusBarInfo info)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => ShowInfo(info)));
                return;
            }
            ToolStripItem item = strip.Items[info.Area];
            if (item == null)
            {
                item = info.Type == StatusBarInfo.StatusType.PROGRESSBARTYPE ? (ToolStripItem)new ToolStripProgressBar() : new ToolStripStatusLabel();
                item.Name = info.Area;
                strip.Items.Add(item);
            }
            ToolStripProgressBar bar = item as ToolStripProgressBar;
            string text = Convert.ToString(info.Value);
            int number;
            int.TryParse(text, out number);
            switch (info.PropertyName)
            {
                case "label.Text":
                    item.Text = text;
                    break;
                case "label.Font.Color":
                    item.ForeColor = string.IsNullOrEmpty(text) ? SystemColors.ControlText : Color.FromName(text);
                    break;
                case "tooltip.Text":
                    item.ToolTipText = text;
                    break;
                case "icon.Path":
                    item.Image = File.Exists(text) ? Image.FromFile(text) : null;
                    break;
                case "progressBar.Min":
                    bar.Minimum = number;
                    break;
                case "progressBar.Max":
                    bar.Maximum = number;
                    break;
                case "progressBar.Value":
                    bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, number));
                    break;
                case "progressBar.Step":
                    bar.Step = number;
                    break;
                case "progressBar.UseRollingMode":
                    bar.Style = text == bool.TrueString ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
                    break;
            }
        }

        private class StatusBarPresenter : HMIPresenterGeneric
        {
            private readonly StatusBarPanel panel;

            public StatusBarPresenter(string id, StatusBarPanel panel)
                : base(id, panel)
            {
                this.panel = panel;
            }

            public UiResponseMessage[] GetInfo(string infoId)
            {
                return SendRequestsSync(new GetInfoRqst(panelId) { InfoId = infoId });
            }

            public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
            {
                foreach (UiEventMessage message in eventMessages)
                {
                    EventInfo info = message as EventInfo;
                    if (info != null && info.Value is StatusBarInfo)
                    {
                        panel.ShowInfo((StatusBarInfo)info.Value);
                    }
                }
                base.SetMessagesFromExternal(eventMessages);
            }
        }
    }
}
