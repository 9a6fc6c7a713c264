namespace CommonDtmShared.Ethernet
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using CommonParameterTemplates;
    using System.Collections;
    using System.Runtime.InteropServices;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Parameters;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Model;
    using RENLAVO.SysDev.Architecture;
    using SysDev = RENLAVO.SysDev.Architecture;

    /// <summary>
    /// Service and message names for the shared Ethernet screen and its action area buttons.
    /// </summary>
    public class CommonEthernetInfo
    {
        /// <summary>
        /// Tells apart no advanced board, an embedded board and an option board. The numeric values
        /// are explicit, so their order and values matter wherever they are stored or compared.
        /// </summary>
        public enum AdvancedBoardType
        {
            None = 0,
            NoAdvanceBoard = 0,
            Embedded = 1,
            Option = 2

        }

        /// <summary>
        /// Get active node web by information.
        /// </summary>
        public const string GetActiveNode = "GetActiveNode";

        /// <summary>
        /// Service to return the status of action area buttons.
        /// </summary>
        public const string GetActionAreaStatus = "GetActionAreaStatus";

        /// <summary>
        /// Service to set the action area button status.
        /// </summary>
        public const string SetActionAreaStatus = "SetActionAreaStatus";

        /// <summary>
        /// Service to set Apply button state.
        /// </summary>
        public const string SetApplyActionState = "SetApplyActionState";

        /// <summary>
        /// Service to set Ok button state.
        /// </summary>
        public const string SetOkActionState = "SetOkActionState";

        /// <summary>
        /// Service to set cancel button state.
        /// </summary>
        public const string SetCancelActionState = "SetCancelActionState";

        /// <summary>
        /// Service to get the intial status of action area buttons.
        /// </summary>
        public const string GetInitialStateOfActions = "GetInitialStateOfActions";

        /// <summary>
        /// Method to invoke global button actions.
        /// </summary>
        public const string ExecuteGlobalAction = "ExecuteGlobalAction";

        /// <summary>
        /// Global button actions. None is 0, and the rest follow in declaration order from 1, so
        /// adding a member in the middle shifts the values of the ones after it.
        /// </summary>
        public enum GlobalActions
        {
            None = 0,
            OK,
            Cancel,
            Apply,

            Help
        }

        /// <summary>
        /// Service to invoke ok button operation.
        /// </summary>
        public const string OKActionService = "OKActionService";

        /// <summary>
        /// Service to invoke cancel button operation.
        /// </summary>
        public const string CancelActionService = "CancelActionService";

        /// <summary>
        /// Service to invoke apply button operation.
        /// </summary>
        public const string ApplyActionService = "ApplyActionService";

        /// <summary>
        /// Service to invoke Help button click
        /// </summary>
        public const string HelpActionService = "HelpActionService";

        /// <summary>
        /// ELSD - 1941 Common Ethernet - set the ation area buttons as per reset or modified status 
        /// </summary>
        public const string SetControlsState = "SetControlsState";
    }

    /// <summary>
    /// Message names, grid panel identifiers and profile strings used by the fieldbus scanner
    /// screens.
    /// </summary>
    public class Messages
    {

        public enum EthernetProfiles
        {
            CIP2070AssemblyProfile,
            CIP2171AssemblyProfile,
            P100101AssemblyProfile,
            UNCG
        }

        public const string GetGridPanelsData = "GetGridPanelsData";

        public const string GetParameterList = "GetParameterList";

        public const string UpdateGridData = "UpdateGridData";

        public const string ContextMenuItemSelected = "ContextMenuItemSelected";

        public const string EnterKeyPressed = "EnterKeyPressed";

        public const string InitializeChannelSlots = "InitializeChannelSlots";

        public const string DragDroped = "DragDroped";

        public const string ParameterSelectionDialogBox = "ParameterSelectionDialogBox";

        /// <summary>
        /// The value carries a "Scanner" prefix that the constant name lacks, and panels are
        /// located by this value.
        /// </summary>
        public const string FastOutPutGridPanel = "ScannerFastOutPutGridPanel";

        public const string FastInPutGridPanel = "ScannerFastInPutGridPanel";

        public const string STDOutPutGridPanel = "ScannerSTDOutPutGridPanel";

        public const string STDInPutGridPanel = "ScannerSTDInPutGridPanel";

        public enum Priority
        {
            Low,
            High,
            Schedule

        }

        public enum Mode
        {
            Multicast,
            Point_to_Point

        }

        public const string Default = "Default";

        public const string UnityLibrary = "ATV9XXDFB";

        public const string Custom = "Custom";

        /// <summary>
        /// Shares the value "UNCG" with the EthernetProfiles.UNCG member name.
        /// </summary>
        public const string UnitySolutionAssemblyProfile104_105 = "UNCG";

        public const string AssemblyProfile100_101 = "100";
        public const string CIPAssemblyProfile21_71 = "21";
        public const string CIPAssemblyProfile20_70 = "20";

        public const string Modify = "Modify";

        public const string Suppress = "Suppress";

        public const string Insert = "Insert";

    }

    /// <summary>
    /// Row of a scanner grid panel. All fields are strings, including Address and Length, as the
    /// grid carries them. The class is marked serializable so it can be passed in messages.
    /// </summary>
    [Serializable()]
    public class RowData
    {
        public string Id { get; set; }

        public string Code { get; set; }

        public string LongLabel { get; set; }

        public string Address { get; set; }

        public string LinkedParameter { get; set; }

        public string Length { get; set; }

    }

    [Serializable()]
    public class RAMParameters
    {
        public string Code { get; set; }

        public string Label { get; set; }

        public string Value { get; set; }

        public string DataLength { get; set; }

    }

    /// <summary>
    /// Carries a context menu selection: the panel, the row cells, the chosen item and the RAM
    /// parameter involved.
    /// </summary>
    [Serializable()]
    public class ContextMenuInfo
    {
        public string Panel { get; set; }

        public IList<string> RowData { get; set; }

        public string MenuItem { get; set; }

        public RAMParameters Parameter { get; set; }

    }

    /// <summary>
    /// Carries a drag-and-drop event. RowIndex is kept as a string.
    /// </summary>
    [Serializable()]
    public class DragDropInfo
    {

        public string Panel { get; set; }

        public RowData RowData { get; set; }

        public string RowIndex { get; set; }

    }

    [Serializable()]
    public class KeyEventInfo
    {
        public string Panel { get; set; }

        public IList<string> RowData { get; set; }

        public RAMParameters Parameter { get; set; }
    }

    /// <summary>
    /// Carries one protocol profile setting, together with its modified flags for the saved value
    /// and the control value.
    /// </summary>
    [Serializable()]
    public class ProtocolProfileInfo
    {
        public string Id { get; set; }

        public object Value { get; set; }

        public bool Modified { get; set; }

        public bool ModifiedCv { get; set; }
    }
}
