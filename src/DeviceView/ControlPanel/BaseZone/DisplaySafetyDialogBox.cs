using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;

namespace DeviceView.ControlPanel.BaseZone
{
    /// <summary>
    /// Safety messages of the drive control panel, shown through the functions manager's message
    /// box: the danger warning before the panel takes control of the drive, and the
    /// notifications that the drive was stopped or taken over locally.
    /// </summary>
    public class DisplaySafetyDialogBox
    {
        private const string Title = "Control panel";

        private const string DangerText =
            "The control panel is about to take control of the drive. The motor can start when a " +
            "command is given. Make sure that nobody is in the danger zone of the machine and " +
            "that starting the motor is safe. Continue?";

        private const string LocalStopText =
            "The drive has been stopped locally (local stop active). The control panel commands " +
            "are disabled until the local stop is released.";

        private const string LocalForcingText =
            "The drive is controlled locally (local forcing active). The control panel has lost " +
            "control of the drive.";

        /// <summary>
        /// Shows the danger warning (OK / Cancel). Returns true when the user accepts; false when
        /// the user cancels or no message box can be shown.
        /// </summary>
        public bool DisplayDangerScreen(IKernel kernel)
        {
            MsgBt answer = Show(kernel, new MsgConf(MsgIco.Warning, MsgStyle.OKCancel, MsgBt.Cancel, Title), DangerText);
            return answer == MsgBt.OK || answer == MsgBt.Yes;
        }

        /// <summary>
        /// Tells the user that the drive was stopped locally.
        /// </summary>
        public void DisplayLocalStopScreen(IKernel kernel)
        {
            Show(kernel, new MsgConf(MsgIco.Warning, MsgStyle.OK, MsgBt.OK, Title), LocalStopText);
        }

        /// <summary>
        /// Tells the user that the drive is now controlled locally.
        /// </summary>
        public void DisplayLocalForcingScreen(IKernel kernel)
        {
            Show(kernel, new MsgConf(MsgIco.Warning, MsgStyle.OK, MsgBt.OK, Title), LocalForcingText);
        }

        /// <summary>
        /// Shows one message with the kernel's functions manager; MsgBt.None when there is no
        /// kernel or functions manager.
        /// </summary>
        private static MsgBt Show(IKernel kernel, MsgConf configuration, string message)
        {
            if (kernel == null || kernel.ElementsProvider == null)
            {
                return MsgBt.None;
            }

            IList<FunctionsManagerBrick> functionsManagers = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            if (functionsManagers == null || functionsManagers.Count == 0)
            {
                return MsgBt.None;
            }

            return functionsManagers[0].DisplayMessageDialogBox(configuration, new List<string> { message });
        }
    }
}
