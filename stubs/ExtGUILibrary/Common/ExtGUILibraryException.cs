// Stand-in for the missing extended GUI library: ExtGUILibraryException, an error of a grid/tree screen (where it happened, message format, arguments).
using System;
using System.Globalization;

namespace ExtGUILibrary.Common
{
    /// <summary>
    /// Error raised by the grid and tree screens: Source tells where, the message is
    /// string.Format(messageFormat, arguments).
    /// </summary>
    [Serializable]
    public class ExtGUILibraryException : Exception
    {
        public ExtGUILibraryException(string location, string messageFormat, params object[] arguments)
            : base(Format(messageFormat, arguments))
        {
            this.Location = location;
        }

        /// <summary>Method where the error happened (e.g. "PSGridSetting::LoadColumnSettings()").</summary>
        public string Location { get; private set; }

        private static string Format(string messageFormat, object[] arguments)
        {
            if (messageFormat == null)
            {
                return string.Empty;
            }
            if (arguments == null || arguments.Length == 0)
            {
                return messageFormat;
            }
            try
            {
                return string.Format(CultureInfo.CurrentCulture, messageFormat, arguments);
            }
            catch (FormatException)
            {
                return messageFormat + " " + string.Join(", ", Array.ConvertAll(arguments, a => Convert.ToString(a, CultureInfo.CurrentCulture)));
            }
        }

        public override string ToString()
        {
            return Location + ": " + base.ToString();
        }
    }
}
