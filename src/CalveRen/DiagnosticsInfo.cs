using System;
using System.Diagnostics.CodeAnalysis;

namespace CalveRen
{
    /// <summary>
    /// Diagnostic Information class.
    /// </summary>
    [Serializable]
    public class DiagnosticsInfo : DiagnosticTestInfo
    {
        #region Power Diagnostics Result Public fields
        /// <summary>
        /// 24 power supply Value
        /// </summary>
        public string Value24V = string.Empty;

        /// <summary>
        /// 13 power supply Value
        /// </summary>
        public string Value13V = string.Empty;

        /// <summary>
        /// 5 power supply
        /// </summary>
        public string Value5V = string.Empty;

        /// <summary>
        /// 24V power
        /// </summary>
        public DiagnosticTestInfo.TestStatus Status24V;

        /// <summary>
        /// 13V power
        /// </summary>
        public DiagnosticTestInfo.TestStatus Status13V;

        /// <summary>
        /// 5V power
        /// </summary>
        public DiagnosticTestInfo.TestStatus Status5V;

        /// <summary>
        /// 24V power
        /// </summary>
        public DiagnosticTestInfo.TestStatus Status24VPower;

        /// <summary>
        /// 24V Cust power
        /// </summary>
        public DiagnosticTestInfo.TestStatus Status24VCustPower;

        /// <summary>
        /// Fan Running Status
        /// </summary>
        public DiagnosticTestInfo.TestStatus FanrunningTest;

        /// <summary>
        /// Fan Stopped Test Status
        /// </summary>
        public DiagnosticTestInfo.TestStatus FanstoppedTest;

        /// <summary>
        /// Fan Test Result Status
        /// </summary>
        public DiagnosticTestInfo.TestStatus FanTestResult;

        /// <summary>
        /// Test Result Status
        /// </summary>
        public DiagnosticTestInfo.TestStatus TestResult;

        /// <summary>
        /// Thyrostor 1 status
        /// </summary>
        public DiagnosticTestInfo.TestStatus Thyristor1;


        /// <summary>
        /// Thyrostor 2 status
        /// </summary>
        public DiagnosticTestInfo.TestStatus Thyristor2;

        /// <summary>
        /// Thyrostor 3 status
        /// </summary>
        public DiagnosticTestInfo.TestStatus Thyristor3;
        #endregion

        /// <summary>
        /// Current state of diagnostic test.
        /// </summary>
        public DiagnosticTestInfo.DiagnosticTestState State
        {
            // Defaults to NotLaunched, the first enum value, until the host sets it.
            get;
            set;
        }


        /// <summary>
        /// Get Diagnostic test result.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Returns an array because it is required to cache the results of NAFV or Monitor Manager")]
        public object[] DiagnosticResult
        {
            // Left null until set; its element types are not fixed here, so readers must cast each
            // item.
            get;
            set;
        }
    }
}
