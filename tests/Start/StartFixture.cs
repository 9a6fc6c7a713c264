using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DD.FM;
using DD.FM.Architecture;
using DriveSimulator;
using FortisDtmKernelPresenters;

namespace Tests.Start
{
    /// <summary>The simulated drive on 127.0.0.1, the start against it (message boxes answer OK) and a form for its panels.</summary>
    public abstract class StartFixture : IDisposable
    {
        protected readonly SimulatedDrive drive;
        protected readonly FortisDtmStart start;
        protected readonly Form form = new Form();

        protected StartFixture()
        {
            // With the drive's own parameters manager the start warns in a message box (its native-library check): answered here.
            FunctionsManagerBrick.MessageDialogAnswer = (conf, messages) => MsgBt.OK;
            string root = StartJobTests.FindDataRoot();
            drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml"));
            drive.Start(0);
            start = new FortisDtmStart(root, drive.Port);
        }

        public virtual void Dispose()
        {
            FunctionsManagerBrick.MessageDialogAnswer = null;
            FunctionsManagerBrick.ComplexDialogAnswer = null;
            FunctionsManagerBrick.FileDialogAnswer = null;
            form.Dispose();
            start.Dispose();
            drive.Stop();
        }

        protected Control Open(string panelId)
        {
            Control panel = (Control)start.GuiManager.OpenPanel(panelId);
            form.Controls.Add(panel);
            form.Show();
            Application.DoEvents();
            Thread.Sleep(20);
            return panel;
        }
    }
}
