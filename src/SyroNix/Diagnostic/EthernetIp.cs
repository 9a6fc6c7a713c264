using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;
using UIMessagesLibrary.UISpecificMessages;

namespace SyroNix.Diagnostic
{
    /// <summary>
    /// EtherNet/IP diagnostic page: one line per diagnostic value the business side reports
    /// (frame counters and the like, keyed by info id), filled from "EthernetIpDiagnosticInfo" when
    /// the page is built and then from value events; "Reset counters" asks the drive to clear the
    /// counters.
    /// </summary>
    public class EthernetIp : SketchViewBase
    {
        private const string DiagnosticInfoId = "EthernetIpDiagnosticInfo";

        private readonly TableLayoutPanel valuesTable;
        private readonly Button btnResetCounters;
        private readonly Dictionary<string, Label> valueLabels = new Dictionary<string, Label>();
        private EthernetIpHmiPresenter presenter;

        public EthernetIp()
        {
            valuesTable = new TableLayoutPanel { Name = "valuesTable", Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            valuesTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));
            valuesTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            btnResetCounters = new Button { Name = "btnResetCounters", Text = "Reset counters", Dock = DockStyle.Bottom, Height = 30 };
            btnResetCounters.Click += OnResetCountersClick;
            Controls.Add(valuesTable);
            Controls.Add(btnResetCounters);
            Name = "EthernetIp";
            Size = new Size(520, 360);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (presenter == null)
            {
                presenter = new EthernetIpHmiPresenter(id, this);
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
            if (presenter != null)
            {
                List<GetInfoRsp> values = presenter.GetInfo(DiagnosticInfoId) as List<GetInfoRsp>;
                if (values != null)
                {
                    foreach (GetInfoRsp value in values)
                    {
                        if (value != null)
                        {
                            SetControlValue(value.InfoId, value.Value);
                        }
                    }
                }
            }
        }

        /// <summary>Shows a text value on the line of the info id (the line is added when new).</summary>
        public void SetControlValue(string infoId, string value)
        {
            if (string.IsNullOrEmpty(infoId))
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetControlValue(infoId, value)));
                return;
            }
            Label label;
            if (!valueLabels.TryGetValue(infoId, out label))
            {
                label = new Label { Name = "lbl" + infoId, AutoSize = true };
                valuesTable.Controls.Add(new Label { Text = infoId, AutoSize = true, Font = new Font("Arial", 9F, FontStyle.Bold) });
                valuesTable.Controls.Add(label);
                valueLabels[infoId] = label;
            }
            label.Text = value ?? string.Empty;
        }

        /// <summary>Shows any value (numbers invariantly) on the line of the info id.</summary>
        public void SetControlValue(string infoId, object value)
        {
            SetControlValue(infoId, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>The text shown for an info id (null when there is no such line).</summary>
        public string GetControlValue(string infoId)
        {
            Label label;
            return infoId != null && valueLabels.TryGetValue(infoId, out label) ? label.Text : null;
        }

        private void OnResetCountersClick(object sender, EventArgs e)
        {
            if (presenter != null)
            {
                presenter.ResetCounters();
            }
        }
    }
}
