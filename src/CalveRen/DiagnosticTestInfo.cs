/*
 * Adds to the partial DiagnosticTestInfo, whose enums are declared alongside it, the message names
 * for launching tests, test status, and references.
 */
namespace CalveRen
{
    /// <summary>
    /// Contract class between SketchView(Client) and Shell(Server)
    /// </summary>
    public partial class DiagnosticTestInfo
    {
        #region Constants

        // Diagnostic constants
        public const string LaunchTestAction = "LaunchTestAction";
        public const string SetTestStatus = "SetTestStatus";
        public const string GetTestStatus = "GetTestStatus";
        /// <summary>
        /// The value spells IGBT in capitals, unlike the identifier, so any exact string match must
        /// use that casing. The without-motor name below does the same.
        /// </summary>
        public const string LaunchAutoTestIgbtWithMotor = "LaunchAutoTestIGBTWithMotor";
        public const string LaunchAutoTestIgbtWithoutMotor = "LaunchAutoTestIGBTWithoutMotor";
        public const string GetReferenceValue = "GetReferenceValue";
        public const string GetReferenceList = "GetReferenceList";
        public const string SetReference = "SetReference";

        #endregion
    }
}
