/*
 * Defines test action keys and two test-outcome enums. It also defines a serializable record that
 * holds voltage readings as text, per-check TestStatus values, an overall DiagnosticTestState and
 * a raw result array.
 */
using System;
using System.ComponentModel;

namespace CommonDtmShared.Services
{
    public class DiagnosticTestInfo
    {
        public const string LaunchTestAction = "LaunchTestAction";
        public const string LaunchReadAction = "LaunchReadAction";
        public const string SetTestStatus = "SetTestStatus";
        public const string GetTestStatus = "GetTestStatus";
        public const string LaunchAutoTestIgbtWithMotor = "LaunchAutoTestIGBTWithMotor";
        public const string LaunchAutoTestIgbtWithoutMotor = "LaunchAutoTestIGBTWithoutMotor";
        public const string GetReferenceValue = "GetReferenceValue";
        public const string GetReferenceList = "GetReferenceList";
        public const string SetReference = "SetReference";
        public const string TestInprogress = "TestInprogress";

        /// <summary>
        /// Each Description holds a text key rather than display text; NotLaunched is 0, so it is
        /// the default of any unset field of this type.
        /// </summary>
        public enum DiagnosticTestState
        {
            [Description("State_NotLaunched")]
            NotLaunched,
            [Description("State_InProgress")]
            InProgress,
            [Description("State_Passed")]
            Passed,
            [Description("State_Failed")]
            Failed,
            [Description("State_CannotLaunched")]
            CannotLaunched
        }

        public enum TestStatus
        {
            [Description("State_NotLaunched")]
            NotLaunched,
            /// <summary>
            /// OK carries the same Description key as DiagnosticTestState.Passed.
            /// </summary>
            [Description("State_Passed")]
            OK,
            [Description("State_NOK")]
            NOK,
            [Description("State_CHECK")]
            CHECK,
            [Description("State_OPEN")]
            OPEN,            
        }
    }

    /// <summary>
    /// [Serializable] lets BinaryFormatter, as used by BinarySerializerUtility, write this type;
    /// all of its fields are serialized.
    /// </summary>
    [Serializable]
    public class DiagnosticsInfo
    {
        /// <summary>
        /// Readings start as empty strings, the status fields start at TestStatus.NotLaunched, and
        /// DiagnosticResult starts null.
        /// </summary>
        public string Value24V = string.Empty, Value13V = string.Empty, Value5V = string.Empty, Value24VPower = string.Empty, Value24VCustomer = string.Empty;
        public DiagnosticTestInfo.TestStatus Status24V, Status13V, Status5V, Status24VPower, Status24VCustPower, FanrunningTest, FanstoppedTest, FanTestResult, TestResult, Thyristor1, Thyristor2, Thyristor3;
        public DiagnosticTestInfo.DiagnosticTestState State { get; set; }
        public object[] DiagnosticResult { get; set; }

    }
}
