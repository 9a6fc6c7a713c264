namespace BelroRa.Common.CompatibilityDialogBoxes
{
    /// <summary>
    /// Support class holding the dialog box result and style definitions.
    /// </summary>
    public static class DialogBoxUtility
    {
        /// <summary>
        /// Implements the DialogBoxResult.
        /// The Ignore value is used with the DialogBoxStyle.IgnoreCancel & 
        /// DialogBoxStyle.IgnoreCancelHelp.
        /// The OK value is used with the DialogBoxStyle.OK and DialogBoxStyle.OKHelp.
        /// The Continue value is used with the DialogBoxStyle.ContinueIgnoreCancel,
        /// DialogBoxStyle.ContinueIgnoreCancelHelp.
        /// 
        /// These values are strictly associated with their respective DialogBoxStyle
        /// parameter value.
        /// </summary>
        public enum DialogBoxResult
        {
            /// <summary>
            /// Cancel is 0, so a DialogBoxResult that was never assigned reads as Cancel. Callers
            /// should only expect the results whose buttons the chosen DialogBoxStyle shows.
            /// </summary>
            Cancel = 0,
            Continue = 1,
            Ignore = 2,
            OK = 3,
            Help = 4
        }

        /// <summary>
        /// Implements the DialogBoxStyle
        /// </summary>
        /// <remarks>
        ///  OK -> "OK"
        ///  OKHelp -> "OK", "Help"
        ///  IgnoreCancel -> "Ignore", "Cancel"
        ///  IgnoreCancelHelp -> "Ignore", "Cancel", "Help"
        ///  ContinueIgnoreCancel -> "Continue", "Ignore", "Cancel",
        ///  ContinueIgnoreCancelHelp -> Continue", "Ignore", "Cancel", "Help"
        /// </remarks>
        public enum DialogBoxStyle
        {
            /// <summary>
            /// Each Help variant is its base style plus one (OK 0 and OKHelp 1, IgnoreCancel 2 and
            /// IgnoreCancelHelp 3, ContinueIgnoreCancel 4 and ContinueIgnoreCancelHelp 5). Keep
            /// that pairing if styles are added.
            /// </summary>
            OK = 0,
            OKHelp = 1,
            IgnoreCancel = 2,
            IgnoreCancelHelp = 3,
            ContinueIgnoreCancel = 4,
            ContinueIgnoreCancelHelp = 5
        }
    }
}
