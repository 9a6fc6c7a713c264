/*
 * Builds a plain states view: a bold label docked on top shows the connection status, the
 * synchronized flag and the drive address, and a details list fills the rest with one row per
 * state value. The constructor reads the rows from two configurations and subscribes to each value
 * attribute and to the start's connection event. Every change is routed through RunOnScreen so the
 * controls are touched only on the thread that owns them, and Dispose removes all these
 * subscriptions.
 */
namespace FortisDtmKernelPresenters
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// The plain device view the start gives when the GUI manager has no "DeviceView" panel: the
    /// connection state of the Environment model on top, and the drive's states (Environment
    /// DeviceStates and the drive's RAM values the states synchronization writes), refreshed when
    /// they change.
    /// </summary>
    public class FortisDeviceView : UserControl
    {
        private const string DeviceStatesPath = "MDL#Environment|CFG#DeviceStates";
        private const string RamPath = "MDL#DeviceParameters|CFG#RAM";

        private readonly FortisDtmStart start;
        private readonly Label connectionLabel;
        private readonly ListView statesList;
        /// <summary>
        /// Maps each followed value attribute to its row, so a change finds the row to update; its
        /// keys are also the subscriptions Dispose removes.
        /// </summary>
        private readonly Dictionary<IAttribute, ListViewItem> rows = new Dictionary<IAttribute, ListViewItem>();

        public FortisDeviceView(FortisDtmStart start)
        {
            this.start = start;
            Dock = DockStyle.Fill;

            connectionLabel = new Label();
            connectionLabel.Name = "connectionLabel";
            connectionLabel.Dock = DockStyle.Top;
            connectionLabel.Height = 28;
            connectionLabel.TextAlign = ContentAlignment.MiddleLeft;
            connectionLabel.Font = new Font(Font, FontStyle.Bold);

            statesList = new ListView();
            statesList.Name = "statesList";
            statesList.Dock = DockStyle.Fill;
            statesList.View = View.Details;
            statesList.FullRowSelect = true;
            statesList.Columns.Add("State", 260);
            statesList.Columns.Add("Value", 160);

            // The label is added last so it docks first to the top, and the list fills what
            // remains below it.
            Controls.Add(statesList);
            Controls.Add(connectionLabel);

            // A missing manager or configuration adds no rows; the RAM rows get the "RAM " prefix,
            // so a RAM parameter with id X shows as "RAM X".
            AddStates(start.SystemDevice != null ? start.SystemDevice.ExtraDataParametersManager : null, DeviceStatesPath, string.Empty);
            AddStates(start.Drive != null ? start.Drive.ParametersManager : null, RamPath, "RAM ");
            start.ConnectionStateChanged += OnConnectionStateChanged;
            // Shows the current state once, since the event only fires on later changes.
            ShowConnectionState();
        }

        private void AddStates(IParametersManagerPort port, string configurationPath, string prefix)
        {
            IConfiguration configuration = port != null ? port.GetElement(configurationPath) as IConfiguration : null;
            if (configuration == null)
            {
                return;
            }
            foreach (IParameter parameter in configuration.GetParameters())
            {
                // The lower-case attribute id is tried first; a parameter with neither attribute
                // is skipped and gets no row.
                IAttribute attribute = parameter.GetAttribute("value") ?? parameter.GetAttribute("Value");
                if (attribute == null)
                {
                    continue;
                }
                ListViewItem row = new ListViewItem(new[] { prefix + parameter.Id, attribute.AsString() });
                statesList.Items.Add(row);
                rows[attribute] = row;
                attribute.ValueChanged += OnStateChanged;
            }
        }

        private void OnStateChanged(object sender, IAttribute attribute)
        {
            RunOnScreen(() =>
            {
                ListViewItem row;
                if (rows.TryGetValue(attribute, out row))
                {
                    row.SubItems[1].Text = attribute.AsString();
                }
            });
        }

        private void OnConnectionStateChanged(object sender, EventArgs e)
        {
            RunOnScreen(ShowConnectionState);
        }

        private void ShowConnectionState()
        {
            connectionLabel.Text = "Connection: " + start.ConnectionStatus + ", synchronized: " + (start.IsSynchronized ? "YES" : "NO")
                + "   (drive at " + FortisDtmStart.DriveHostAddress + ":" + start.DrivePort + ")";
        }

        /// <summary>
        /// Drops the action once the control is disposed. From another thread it is queued with
        /// BeginInvoke, and an InvalidOperationException there, raised when the control has no
        /// window handle, loses that update instead of failing the notifying thread. On the
        /// control's own thread it runs at once.
        /// </summary>
        private void RunOnScreen(Action action)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(action);
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            action();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                start.ConnectionStateChanged -= OnConnectionStateChanged;
                foreach (IAttribute attribute in rows.Keys)
                {
                    attribute.ValueChanged -= OnStateChanged;
                }
                rows.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
