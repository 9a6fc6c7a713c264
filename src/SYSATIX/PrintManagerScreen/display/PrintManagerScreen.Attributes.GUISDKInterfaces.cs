/*
 * Holds the screen's string constants: a message format, names used for error reporting, and the
 * property key that BuildLayout passes to GetPropertyValue to fetch its context manager.
 */
namespace SYSATIX.PrintManagerScreen.display
{
    partial class PrintManagerScreen
    {
        /// <summary>
     	/// STR constantes
        /// </summary>
        protected const string _ErrorMsgNoPrintableDataSetContextManager = "{0}-{1} : no PrintableDataSetContextManager available.";
        protected const string _FunctionNameBuildLayout = "BuildLayout";
        protected const string _ParameterNameMyPrintableDataSetManager = "myPrintableDataSetManager";
        public readonly string printableDataSetContextManagerProperty = "PrintableDataSetContextManager";
    }
}
