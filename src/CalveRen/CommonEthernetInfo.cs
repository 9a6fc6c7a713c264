/*
 * Defines message and service names as string constants whose values equal their identifiers, plus
 * a GlobalActions enum whose members count up from None at 0.
 */
namespace CalveRen
{
    /// <summary>
    /// Common Ethernet service class
    /// </summary>
    public class CommonEthernetInfo
    {
        #region Constants

        /// <summary>
        /// Apart from GetActiveNode, the names in this group have the same values as constants in
        /// MessageIds.Actions, so a message name taken from either class is the same string.
        /// </summary>
        public const string GetActiveNode = "GetActiveNode";
        public const string GetActionAreaStatus = "GetActionAreaStatus";
        public const string SetActionAreaStatus = "SetActionAreaStatus";
        public const string SetApplyActionState = "SetApplyActionState";
        public const string SetOkActionState = "SetOkActionState";
        public const string SetCancelActionState = "SetCancelActionState";
        public const string GetInitialStateOfActions = "GetInitialStateOfActions";
        public const string ExecuteGlobalAction = "ExecuteGlobalAction";


        /// <summary>
        /// The four action service names also match MessageIds.Actions by value. SetControlsState
        /// appears only in this class.
        /// </summary>
        public const string OKActionService = "OKActionService";
        public const string CancelActionService = "CancelActionService";
        public const string ApplyActionService = "ApplyActionService";
        public const string HelpActionService = "HelpActionService";
        public const string SetControlsState = "SetControlsState";

        #endregion Constants

        /// <summary>
        /// Global actions
        /// </summary>
        public enum GlobalActions
        {
            /// <summary>
            /// None
            /// </summary>
            None,
            /// <summary>
            /// Ok action
            /// </summary>
            OK,
            /// <summary>
            /// Cancel action
            /// </summary>
            Cancel,
            /// <summary>
            /// Apply action
            /// </summary>
            Apply,
            /// <summary>
            /// Help action
            /// </summary>
            Help
        }
    }

}
