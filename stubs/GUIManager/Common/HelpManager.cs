// Stand-in for the frame's help manager (IHelpManager) that the GUI manager hands to every screen presenter: a help request goes to the host as the HMI manager event "ShowHelp".
using System.IO;
using System.Windows.Forms;
using GUILibraryInterfaces.Architecture;
using GUIManager.Architecture;

namespace GUIManager.Common
{
    /// <summary>
    /// Shows help from one help file: a request for a context is sent as HMI manager event
    /// "ShowHelp" { file, context }; without the file nothing is shown (ShowHelp3 result -1).
    /// </summary>
    public class HelpManager : IHelpManager
    {
        private readonly GUIManagerBrick guiManager;

        public HelpManager(GUIManagerBrick guiManager, string helpFilePath)
        {
            this.guiManager = guiManager;
            HelpFilePath = helpFilePath;
        }

        public string HelpFilePath { get; private set; }

        public void ShowHelp(Control owner, string helpContext)
        {
            ShowHelp2(owner, helpContext);
        }

        public bool ShowHelp2(Control owner, string helpContext)
        {
            int result;
            return ShowHelp3(owner, helpContext, out result);
        }

        public bool ShowHelp3(Control owner, string helpContext, out int result)
        {
            result = -1;
            if (string.IsNullOrEmpty(HelpFilePath) || !File.Exists(HelpFilePath))
            {
                return false;
            }
            guiManager.SendEventToHmiManager("ShowHelp", new object[] { HelpFilePath, helpContext });
            result = 0;
            return true;
        }
    }
}
