/*
 * A sketch view that owns one DiagnosticParametersPresenter, created on the first
 * CreateHMIPresenter call and returned for any id after that. BuildLayout pulls the values with
 * the GetData action and enables the warranty controls from the IsOnline info. The write button
 * sends WriteWarrantyDate with the picked date and, on success, reloads all values. The two public
 * update methods may be called from any thread and marshal themselves to the UI thread. Groups are
 * created the first time their name is seen and then kept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalvoNo.Services;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;

namespace CalveRen.Views
{
    /// <summary>
    /// Diagnostic parameters page: one group per parameter family the business side reads
    /// ("IGBT", "ThermalSensor", "DriveState", "FanManagement", "WarrantyManagement"), each line a
    /// parameter value, and a warranty date that can be written to the drive while it is online.
    /// The values come from "GetData" when the page is built and then from "SetParamValues" events.
    /// </summary>
    public class DiagnosticParametersPanel : SketchViewBase
    {
        private const string GetDataAction = "GetData";
        private const string WriteWarrantyDateAction = "WriteWarrantyDate";

        private readonly FlowLayoutPanel groupsPanel;
        private readonly DateTimePicker warrantyDatePicker;
        private readonly Button btnWriteWarrantyDate;
        private readonly Label lblWriteResult;
        /// <summary>
        /// Maps a group name to its list; entries are never removed, so a group missing from a
        /// later update keeps its old lines.
        /// </summary>
        private readonly Dictionary<string, ListBox> groups = new Dictionary<string, ListBox>();
        private DiagnosticParametersPresenter presenter;

        public DiagnosticParametersPanel()
        {
            FlowLayoutPanel warrantyPanel = new FlowLayoutPanel { Name = "pnlWarranty", Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(6) };
            warrantyPanel.Controls.Add(new Label { Text = "Warranty date:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            // The picker and the button start disabled until EnableWarrantDatePicker(true) is
            // called.
            warrantyDatePicker = new DateTimePicker { Name = "warrantyDatePicker", Format = DateTimePickerFormat.Short, Width = 120, Enabled = false };
            btnWriteWarrantyDate = new Button { Name = "btnWriteWarrantyDate", Text = "Write", Size = new Size(80, 26), Enabled = false };
            lblWriteResult = new Label { Name = "lblWriteResult", AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            btnWriteWarrantyDate.Click += OnWriteWarrantyDateClick;
            warrantyPanel.Controls.AddRange(new Control[] { warrantyDatePicker, btnWriteWarrantyDate, lblWriteResult });
            groupsPanel = new FlowLayoutPanel { Name = "pnlGroups", Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(groupsPanel);
            // Docking works from the last added control back, so the warranty row takes the bottom
            // first and the groups panel fills the rest.
            Controls.Add(warrantyPanel);
            Name = "DiagnosticParametersPanel";
            Size = new Size(720, 480);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Only the first id is used; later calls return the same presenter whatever id they
            // pass.
            if (presenter == null)
            {
                presenter = new DiagnosticParametersPresenter(id, this);
                SketchViewPresenter = presenter;
            }
            return presenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            // The id is ignored; this is null until CreateHMIPresenter has run.
            return presenter;
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (presenter != null)
            {
                // The as cast turns any other result type into null, which UpdateParameterValues
                // ignores.
                UpdateParameterValues(presenter.SendPerformActionRequest(GetDataAction, null) as Dictionary<string, IList<string>>);
                object online = presenter.GetInfo("IsOnline");
                // Only a boxed true enables the warranty controls; null or any other value
                // disables them.
                EnableWarrantDatePicker(online is bool && (bool)online);
            }
        }

        /// <summary>Shows the values of each parameter group (a group is replaced as a whole).</summary>
        public void UpdateParameterValues(Dictionary<string, IList<string>> values)
        {
            // A null map returns at once, before any thread check.
            if (values == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // Posts a call with the same map to the UI thread, so the caller should not change
                // the map afterwards.
                BeginInvoke(new MethodInvoker(() => UpdateParameterValues(values)));
                return;
            }
            foreach (KeyValuePair<string, IList<string>> group in values)
            {
                ListBox list;
                if (!groups.TryGetValue(group.Key, out list))
                {
                    // A new group gets a fixed 340 by 160 box, placed in the flow panel in the
                    // order groups first appear.
                    GroupBox box = new GroupBox { Name = "grp" + group.Key, Text = group.Key, Size = new Size(340, 160) };
                    list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
                    box.Controls.Add(list);
                    groupsPanel.Controls.Add(box);
                    groups[group.Key] = list;
                }
                // The list is cleared and refilled between BeginUpdate and EndUpdate, so a group
                // is replaced as a whole without redrawing per line. A null list empties the
                // group, and null values become empty lines.
                list.BeginUpdate();
                list.Items.Clear();
                if (group.Value != null)
                {
                    foreach (string value in group.Value)
                    {
                        list.Items.Add(value ?? string.Empty);
                    }
                }
                list.EndUpdate();
            }
        }

        /// <summary>The warranty date can be written only while the drive is online.</summary>
        public void EnableWarrantDatePicker(bool enable)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => EnableWarrantDatePicker(enable)));
                return;
            }
            warrantyDatePicker.Enabled = enable;
            btnWriteWarrantyDate.Enabled = enable;
        }

        private void OnWriteWarrantyDateClick(object sender, EventArgs e)
        {
            if (presenter == null)
            {
                return;
            }
            // Date drops the time of day. The request runs on the click's thread and its return
            // value is read at once.
            object result = presenter.SendPerformActionRequest(WriteWarrantyDateAction, warrantyDatePicker.Value.Date);
            // Only a boxed true counts as written.
            bool written = result is bool && (bool)result;
            lblWriteResult.Text = written ? "Warranty date written." : "The warranty date could not be written.";
            if (written)
            {
                // After a successful write, every group is read again and redrawn.
                UpdateParameterValues(presenter.SendPerformActionRequest(GetDataAction, null) as Dictionary<string, IList<string>>);
            }
        }
    }
}
