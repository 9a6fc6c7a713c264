/*
 * Runs one drive's FortisDtmStart inside a Windows Forms window. The constructor wires the menu,
 * the device view, the status bar and the start's events, and OnFormClosed disposes the start.
 * Menu clicks reach RunFunction, which calls the start on a background thread and reports through
 * SetStatus. SetStatus may be called from any thread and posts itself to the UI thread. The status
 * line is always the live connection state followed by the last action, which is kept in the
 * label's Tag so that state-only refreshes do not erase it. lastError carries an error message
 * from the error event to the worker that reports the outcome.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DriveSimulator;
using FortisDtmKernelPresenters;

namespace Host
{
    /// <summary>
    /// The frame window: creates the start, shows its device view, offers its functions in the "Device" menu (run on a worker
    /// thread, as a frame does) and shows the connection state in the status bar.
    /// </summary>
    public class HostForm : Form
    {
        private readonly FortisDtmStart start;
        private readonly MenuStrip menu;
        private readonly ToolStripMenuItem deviceMenu;
        private readonly StatusStrip statusBar;
        private readonly ToolStripStatusLabel statusLabel;
        /// <summary>
        /// Written by the error handler and by RunFunction, and read by the worker thread; volatile
        /// so the worker reads the latest message rather than a stale one.
        /// </summary>
        private volatile string lastError;

        public HostForm(int drivePort, SimulatedDrive simulatedDrive)
        {
            // The simulated drive only changes the title; the connection itself uses drivePort
            // alone.
            Text = "Frame example" + (simulatedDrive != null ? " (simulated drive)" : string.Empty);
            Width = 900;
            Height = 600;

            // The form creates this start once and owns it until OnFormClosed disposes it.
            start = new FortisDtmStart(null, drivePort);

            menu = new MenuStrip();
            deviceMenu = new ToolStripMenuItem("Device");
            deviceMenu.Name = "deviceMenu";
            foreach (string functionId in start.FunctionIds)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(functionId);
                // The function_ prefix marks the entries that map to functions, so the opening
                // handler can find them and strip the prefix to get the id back; the separator and
                // Exit lack it and stay enabled.
                item.Name = "function_" + functionId;
                // Each loop pass has its own functionId, so every entry runs its own function
                // rather than the last one.
                item.Click += (sender, e) => RunFunction(functionId);
                deviceMenu.DropDownItems.Add(item);
            }
            // Each entry follows its function's enabled state (e.g. Disconnect only while connected).
            deviceMenu.DropDownOpening += (sender, e) =>
            {
                foreach (ToolStripItem item in deviceMenu.DropDownItems)
                {
                    if (item.Name.StartsWith("function_", StringComparison.Ordinal))
                    {
                        // Example: the name function_Disconnect gives the id Disconnect, whose
                        // enabled state is asked of the start each time the menu opens.
                        item.Enabled = start.IsFunctionEnabled(item.Name.Substring("function_".Length));
                    }
                }
            };
            deviceMenu.DropDownItems.Add(new ToolStripSeparator());
            ToolStripMenuItem exit = new ToolStripMenuItem("Exit");
            exit.Click += (sender, e) => Close();
            deviceMenu.DropDownItems.Add(exit);
            menu.Items.Add(deviceMenu);

            statusBar = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            statusLabel.Name = "statusLabel";
            statusBar.Items.Add(statusLabel);

            Control view = start.DeviceView;
            view.Dock = DockStyle.Fill;
            // Docking works from the last added control back, so the menu and status bar take
            // their edges first and the view, added first, fills what is left.
            Controls.Add(view);
            Controls.Add(statusBar);
            Controls.Add(menu);
            MainMenuStrip = menu;

            // The event may arrive on any thread; ShowState goes through SetStatus, which marshals
            // and keeps the last action text.
            start.ConnectionStateChanged += (sender, e) => ShowState();
            // If the kernel's manager is not this concrete type, reported errors are not shown at
            // all.
            ArchitectureLayer.Services.ServicesManager services = start.Kernel.ServicesManager as ArchitectureLayer.Services.ServicesManager;
            if (services != null)
            {
                // What the program reports (e.g. the device does not answer) shows in the status bar, as a frame would.
                services.ErrorNotified += (sender, e) =>
                {
                    // Only ERROR level messages are shown or kept for the next failure text; other
                    // levels are ignored.
                    if (e.Level == ArchitectureLayer.Services.ErrorLevel.ERROR)
                    {
                        lastError = e.Message;
                        SetStatus(e.Message);
                    }
                };
            }
            // Shows the state once before any change event arrives.
            ShowState();
        }

        /// <summary>The start the window shows.</summary>
        public FortisDtmStart Start
        {
            get { return start; }
        }

        /// <summary>Runs a function of the menu on a worker thread; the status bar tells its end.</summary>
        public void RunFunction(string functionId)
        {
            // Clearing first means a failure text only names an error reported after this run
            // started.
            lastError = null;
            SetStatus(functionId + "...");
            Thread worker = new Thread(() =>
            {
                bool ok = false;
                try
                {
                    // A frame hands Upload and Download their invoke id; they answer that they started.
                    bool transfer = functionId == "Upload" || functionId == "Download";
                    object[] result = transfer
                        ? start.SystemDevice.ExecuteSynchronousDeviceService(functionId, "<" + functionId + "Args invokeId=\"1\" />")
                        : start.RunFunction(functionId, Timeout.Infinite);
                    // Success needs a non-empty result: for a transfer, the first value's text
                    // must contain started="True"; otherwise the first value must be a boxed true.
                    // A null or empty result counts as failed.
                    ok = result != null && result.Length > 0
                        && (transfer ? Convert.ToString(result[0]).Contains("started=\"True\"") : result[0] is bool && (bool)result[0]);
                }
                catch (Exception exception)
                {
                    // An exception reports its own message and skips the normal end text.
                    SetStatus(functionId + " failed: " + exception.Message);
                    return;
                }
                SetStatus(functionId + (ok ? " done" : " failed" + (lastError != null ? ": " + lastError : string.Empty)));
            });
            // A background thread does not keep the process alive once the window has closed.
            worker.IsBackground = true;
            worker.Start();
        }

        private void ShowState()
        {
            SetStatus(null);
        }

        private void SetStatus(string lastAction)
        {
            // Calls from workers or events that arrive after the window is gone do nothing.
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                try
                {
                    // BeginInvoke posts without waiting; if the window handle is gone between the
                    // check and the call it throws InvalidOperationException, and the update is
                    // dropped.
                    BeginInvoke(new Action<string>(SetStatus), lastAction);
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            string state = "Connection: " + start.ConnectionStatus + (start.IsSynchronized ? " (synchronized)" : string.Empty);
            if (lastAction != null)
            {
                // A null action leaves the previous one in place, e.g. Connection: <status>
                // (synchronized)   |   Upload done.
                statusLabel.Tag = lastAction;
            }
            statusLabel.Text = state + (statusLabel.Tag != null ? "   |   " + statusLabel.Tag : string.Empty);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            start.Dispose();
            base.OnFormClosed(e);
        }
    }
}
