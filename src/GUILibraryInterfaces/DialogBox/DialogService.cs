using System.Collections.Generic;
using DD.FM;
using DD.FM.Architecture;
using KernelInterfaces.Techno;
using ArchitectureLayer.Architecture;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Shortcuts to the functions manager of a kernel for message boxes and dialog panels.
    /// SetResource remembers the kernel used when a call passes none.
    /// </summary>
    public static class DialogService
    {
        private static IKernel resourceKernel;

        public static void SetResource(IKernel kernel)
        {
            resourceKernel = kernel;
        }

        /// <summary>
        /// Shows a message box with the lines; returns the button the user pressed.
        /// </summary>
        public static MsgBt DisplayMessageDialogBox(MsgConf conf, IKernel kernel, List<string> lines)
        {
            return GetFunctionsManager(kernel).DisplayMessageDialogBox(conf, lines);
        }

        /// <summary>
        /// Shows the dialog panel panelId with the user data; slot 0 of the answer is 1 for OK,
        /// 0 for cancel.
        /// </summary>
        public static object[] ShowDialog(string panelId, IKernel kernel, params object[] userData)
        {
            return GetFunctionsManager(kernel).DisplayComplexDialogBox(panelId, userData);
        }

        public static bool IsDisplayComplexDialogBoxAvailable(IKernel kernel, string panelId)
        {
            return GetFunctionsManager(kernel).IsDisplayComplexDialogBoxAvailable(panelId);
        }

        private static FunctionsManagerBrick GetFunctionsManager(IKernel kernel)
        {
            IKernel usedKernel = kernel ?? resourceKernel;
            return usedKernel.ElementsProvider.GetElements<FunctionsManagerBrick>()[0];
        }
    }
}
