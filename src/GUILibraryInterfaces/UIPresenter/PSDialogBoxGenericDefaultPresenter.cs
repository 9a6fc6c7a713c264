using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUILibraryInterfaces.UIPresenter
{
    public partial class PSDialogBoxGenericDefaultPresenter : PSDialogBoxGenericPresenter
    {
    }
}
