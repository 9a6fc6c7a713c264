/*
 * Shows two FDR diagnostic values as caption/value label pairs in a two-column table. BuildLayout
 * sends the two control descriptions to the presenter's "Initialize" action, builds one row per
 * description and shows any value it already carries. The nested presenter later passes each
 * DiagControlInfo from its event messages to Show, which updates the label with the matching Id,
 * and GetValue reads that text back. CreateHMIPresenter must run before BuildLayout, which calls
 * the presenter directly.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonDtmShared.Diag;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Diagnostic
{
    /// <summary>
    /// FDR diagnostic page: the FDR status and error, registered with the diagnostic presenter
    /// ("Initialize") and updated from its value events.
    /// </summary>
    public class FdrDiagnostic : SketchViewBase
    {
        /// <summary>
        /// Value labels keyed by DiagControlInfo.Id. Show ignores ids that are not in here.
        /// </summary>
        private readonly Dictionary<string, Label> values = new Dictionary<string, Label>();
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
        private Presenter presenter;

        public FdrDiagnostic()
        {
            Controls.Add(table);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Created once; later calls return the same presenter whatever id they pass.
            if (presenter == null)
            {
                presenter = new Presenter(id, this);
                SketchViewPresenter = presenter;
            }
            return presenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return presenter;
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            Dictionary<string, DiagControlInfo> controls = new Dictionary<string, DiagControlInfo>
            {
                { "FdrStatus", new DiagControlInfo("FdrStatus", null, "DiagFDRStatus") { Label = "FDR status" } },
                { "FdrError", new DiagControlInfo("FdrError", null, "DiagFDRError") { Label = "FDR error" } }
            };
            PerformActionRspExt answer = presenter.PerformActionSync("Initialize", controls);
            // Uses the answer's Result when it is a dictionary of descriptions. When the answer or
            // its Result is null or of another type, it falls back to the two local descriptions,
            // so both rows are built even without a reply.
            foreach (DiagControlInfo info in ((answer != null ? answer.Result as Dictionary<string, DiagControlInfo> : null) ?? controls).Values)
            {
                Label value = new Label { Name = "lbl" + info.Id, AutoSize = true };
                table.Controls.Add(new Label { Text = info.Label, AutoSize = true });
                table.Controls.Add(value);
                // A repeated Id replaces the earlier entry, so later updates reach only the last
                // label with that Id.
                values[info.Id] = value;
                Show(info);
            }
        }

        /// <summary>The text shown for a value key (null when there is no such value).</summary>
        public string GetValue(string id)
        {
            Label label;
            return values.TryGetValue(id, out label) ? label.Text : null;
        }

        private void Show(DiagControlInfo info)
        {
            Label label;
            if (info != null && values.TryGetValue(info.Id, out label))
            {
                // A null Value clears the label rather than leaving the old text.
                label.Text = info.Value ?? string.Empty;
            }
        }

        private class Presenter : SketchViewBasePresenter
        {
            private readonly FdrDiagnostic page;

            public Presenter(string id, FdrDiagnostic page)
                : base(id, page)
            {
                this.page = page;
            }

            public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
            {
                base.SetMessagesFromExternal(eventMessages);
                // A null array is treated as empty. Messages that are not EventInfo, or whose
                // Value is not a DiagControlInfo, change nothing.
                foreach (UiEventMessage message in eventMessages ?? new UiEventMessage[0])
                {
                    EventInfo info = message as EventInfo;
                    if (info != null)
                    {
                        page.Show(info.Value as DiagControlInfo);
                    }
                }
            }
        }
    }
}
