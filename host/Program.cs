/*
 * Reads --simulate and --port from the command line and falls back to DRIVE_PORT. It can start a
 * simulated drive and take over that drive's real port. It then runs the frame window and stops
 * the simulated drive afterwards, even if the window throws.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DriveSimulator;

namespace Host
{
    /// <summary>
    /// Starts the frame example. Arguments: --simulate starts the simulated drive on 127.0.0.1 (at DRIVE_PORT, else a free port);
    /// --port N connects to a drive at 127.0.0.1:N (else DRIVE_PORT, else the default of data/Modules.xml).
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            bool simulate = false;
            int port = 0;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--simulate")
                {
                    simulate = true;
                }
                else if (args[i] == "--port" && i + 1 < args.Length)
                {
                    // A non-numeric value throws FormatException; a --port given as the last
                    // argument is ignored.
                    port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                }
            }
            if (port == 0)
            {
                // TryParse leaves 0 when the variable is missing or not a number, so port stays 0.
                int.TryParse(Environment.GetEnvironmentVariable("DRIVE_PORT"), NumberStyles.Integer, CultureInfo.InvariantCulture, out port);
            }

            SimulatedDrive drive = null;
            if (simulate)
            {
                drive = new SimulatedDrive(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "DriveSimulator", "Drive.xml"));
                drive.Start(port);
                // The drive's actual port replaces the requested one, so 0 becomes the free port
                // the window then connects to.
                port = drive.Port;
            }

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                using (HostForm form = new HostForm(port, drive))
                {
                    Application.Run(form);
                }
            }
            finally
            {
                // Reached even when the window throws, so the simulator is always stopped.
                if (drive != null)
                {
                    drive.Stop();
                }
            }
            return 0;
        }
    }
}
