using System.Windows.Forms;

namespace GUILibraryInterfaces.Architecture
{
    /// <summary>
    /// Shows the online help for a screen. The context is the "HHID" part of a help tag.
    /// </summary>
    public interface IHelpManager
    {
        void ShowHelp(Control owner, string helpContext);

        bool ShowHelp2(Control owner, string helpContext);

        bool ShowHelp3(Control owner, string helpContext, out int result);

        /// <summary>Full path of the help file the manager shows.</summary>
        string HelpFilePath { get; }
    }
}
