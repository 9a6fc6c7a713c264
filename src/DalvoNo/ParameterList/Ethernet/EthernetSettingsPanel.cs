/*
 * Shows the parameter controls of the panel's context, plus an FDR status line and Push/Restore
 * buttons. BuildLayout adds the context controls once, guarded by layoutBuilt, then refreshes the
 * control list. It also shows whether an option card is present and sets the buttons from
 * "PushRestoreAlwaysEnabled". The buttons run "FdrPush" or "FdrRestore" and show the immediate
 * answer. The nested presenter later reports the end of the action through an "FdrActionCompleted"
 * event, which overwrites the same status label.
 */
using System.Windows.Forms;
using CommonDtmPanels.Common;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.ParameterList.Ethernet
{
    /// <summary>
    /// Plain page of the embedded Ethernet presenters (FDR settings, generic embedded Ethernet):
    /// one value control per parameter code of the panel's context (comma separated), whether an
    /// Ethernet option card is present, and the FDR push/restore actions with their end.
    /// </summary>
    public class EthernetSettingsPanel : SketchViewCommonPanel
    {
        private readonly FlowLayoutPanel layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
        private readonly Label status = new Label { Name = "lblStatus", AutoSize = true };
        private readonly Button btnPush = new Button { Name = "btnPush", Text = "Push" };
        private readonly Button btnRestore = new Button { Name = "btnRestore", Text = "Restore" };

        public EthernetSettingsPanel()
        {
            Controls.Add(layout);
            layout.Controls.AddRange(new Control[] { status, btnPush, btnRestore });
            // The answer is appended as text, so a null answer leaves just the prefix.
            btnPush.Click += delegate { status.Text = "FdrPush: " + hmiPresenter.SendPerformActionRequest("FdrPush", null); };
            btnRestore.Click += delegate { status.Text = "FdrRestore: " + hmiPresenter.SendPerformActionRequest("FdrRestore", null); };
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (hmiPresenter == null)
            {
                hmiPresenter = new EthernetSettingsPresenter(id, this);
                SketchViewPresenter = hmiPresenter;
            }
            return hmiPresenter;
        }

        public override void BuildLayout(string context)
        {
            // Only the first build adds and binds controls; later builds only repopulate and
            // refresh, so controls are not added twice.
            if (!layoutBuilt)
            {
                ContextValueControls.Add(layout, context);
                BindEventHanders(Controls);
            }
            PopulateSketchViewControlsList(Controls);
            status.Text = "Ethernet option card: " + hmiPresenter.SendGetInfoRequest("IsEthernetOptionCardPresent");
            // !Equals(..., false) enables the buttons for any answer except a boxed false. For
            // example, null gives enabled and false gives disabled.
            btnPush.Enabled = btnRestore.Enabled = !Equals(hmiPresenter.SendGetInfoRequest("PushRestoreAlwaysEnabled"), false);
            base.BuildLayout(context);
        }

        public override void ApplyProperty(string propertyName, object propertyValue)
        {
            base.ApplyProperty(propertyName, propertyValue);
            // Keeps the buttons in step when the property is pushed later, using the same rule as
            // BuildLayout.
            if (propertyName == "PushRestoreAlwaysEnabled")
            {
                btnPush.Enabled = btnRestore.Enabled = !Equals(propertyValue, false);
            }
        }

        private class EthernetSettingsPresenter : SketchViewCommonHMIPresenter
        {
            private readonly EthernetSettingsPanel page;

            public EthernetSettingsPresenter(string panelId, EthernetSettingsPanel page)
                : base(panelId, page)
            {
                this.page = page;
            }

            public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
            {
                base.SetMessagesFromExternal(eventMessages);
                // A null array is treated as empty. Only FdrActionCompleted events whose Value is
                // an object array change the status, which then shows the first two entries.
                foreach (UiEventMessage message in eventMessages ?? new UiEventMessage[0])
                {
                    EventInfo info = message as EventInfo;
                    object[] end = info != null && info.InfoId == "FdrActionCompleted" ? info.Value as object[] : null;
                    if (end != null)
                    {
                        page.status.Text = "FDR done: " + end[0] + " " + end[1];
                    }
                }
            }
        }
    }
}
