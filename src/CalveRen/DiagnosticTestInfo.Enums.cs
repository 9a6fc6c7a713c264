using System.Diagnostics.CodeAnalysis;

namespace CalveRen
{
    /// <summary>
    /// Diagnostic Test Info class contains the Diagnostic Test Information.
    /// </summary>
    public partial class DiagnosticTestInfo
    {
        #region Public Enum
        /// <summary>
        /// Diagnostic Test state
        /// </summary>
        public enum DiagnosticTestState
        {
            /// <summary>
            /// Test not launched
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("State_NotLaunched")]
            NotLaunched,

            /// <summary>
            /// Test in progress
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("State_InProgress")]
            InProgress,

            /// <summary>
            /// Test Passed
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("State_Passed")]
            Passed,

            /// <summary>
            /// Test Failed
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("State_Failed")]
            Failed,

            /// <summary>
            /// Test cannot be launched
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("State_CannotLaunched")]
            CannotLaunched,
            Ok = Passed, OK = Passed, Nok = Failed, Error = Failed, DiagnosticFail = Failed, Launched = InProgress, Aborted = CannotLaunched,
        }

        /// <summary>
        /// Power Diagnostic
        /// </summary>
        public enum TestStatus
        {
            /// <summary>
            /// Test are not Launched
            /// </summary>             
            [System.ComponentModel.DescriptionAttribute("State_NotLaunched")]
            NotLaunched,
            /// <summary>
            /// Test are OK
            /// </summary> 
            [System.ComponentModel.DescriptionAttribute("State_Passed")]
            OK,

            /// <summary>
            /// Test are NOK
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("State_NOK")]
            NOK,
            /// <summary>
            /// OPEN has no summary; OK uses the Passed description key.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("State_OPEN")]
            OPEN,
            Ok = OK, Pass = OK, Success = OK, Nok = NOK, Fail = NOK, Failed = NOK,
        }

        #endregion
    }
}
