// Stand-in for the missing functions manager: IFunctionsProvider, what callers use of the functions manager (dialogs, function states, running functions).
namespace DD.FM.Architecture
{
    using System.Collections.Generic;
    using ArchitectureLayer.Services;
    using GUILibraryInterfaces.DialogBox;

    /// <summary>
    /// The functions manager as the device bricks and presenters see it: FunctionsManagerBrick
    /// (and its functionsProvider) implement it.
    /// </summary>
    public interface IFunctionsProvider
    {
        /// <summary>Shows a message box; answers the button pressed.</summary>
        MsgBt DisplayMessageDialogBox(MsgConf configuration, IList<string> messages);

        /// <summary>
        /// Opens the panel registered under panelId in a modal window and gives it userData.
        /// Answers the panel's result: [0] is an int (1 = OK, 0 = cancel), then its data.
        /// Null when no panel has that id.
        /// </summary>
        object[] DisplayComplexDialogBox(string panelId, params object[] userData);

        /// <summary>As DisplayComplexDialogBox, in a window without border or title.</summary>
        object[] DisplayComplexDialogBoxNoBorder(string panelId, params object[] userData);

        /// <summary>True when a panel is registered under panelId.</summary>
        bool IsDisplayComplexDialogBoxAvailable(string panelId);

        /// <summary>Shows an open or save file dialog; answers { int (1 = OK), settings with SelectedFile }.</summary>
        object[] DisplayFileDialogBox(FileDialogSettings settings);

        /// <summary>Sets Status.enabled to true for each function id, in every function model holding it.</summary>
        void EnableFunctions(params string[] functionIds);

        /// <summary>Sets Status.enabled to false for each function id, in every function model holding it.</summary>
        void DisableFunctions(params string[] functionIds);

        /// <summary>A state ("Status.enabled", "Status.checked", "Status.hidden"...) of a function: a bool when it reads as one, else its text.</summary>
        object GetFunctionState(string functionModelId, string functionId, string state);

        /// <summary>Changes a state of a function; false when the value was refused.</summary>
        bool ChangeFunctionState(string functionModelId, string functionId, string state, string value);

        /// <summary>Switches the FunctionStateChanged notifications on or off.</summary>
        void EnableNotifications(bool enable);

        /// <summary>Runs the function service registered under functionId; the launcher is told when it ends.</summary>
        ServiceResult ExecuteFunctionId(string functionId, IAsynchronousServiceLauncher launcher);

        /// <summary>As ExecuteFunctionId; result is INPROGRESS while the function runs on its own thread, ServiceAccepted when it ran to its end, ServiceRejected when it could not start or failed, UNAVAILABLE when no function has that id.</summary>
        bool ExecuteFunctionId(string functionId, IAsynchronousServiceLauncher launcher, out ServiceResult result);
    }
}
