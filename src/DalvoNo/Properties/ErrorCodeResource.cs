using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace DalvoNo.Properties
{
    /// <summary>
    /// Texts of the error codes shown by the error message dialog, keyed by code (e.g.
    /// "Error2001"). GetString gives null for a code that has no text, as a resource manager does.
    /// </summary>
    public static class ErrorCodeResource
    {
        private static ErrorCodeResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ErrorCodeResourceManager();
                }
                return resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        private sealed class ErrorCodeResourceManager : ResourceManager
        {
            private readonly Dictionary<string, string> texts = new Dictionary<string, string>
            {
                { "Error2001", "The configuration could not be uploaded from the drive." },
            };

            public override string GetString(string name)
            {
                return GetString(name, Culture);
            }

            public override string GetString(string name, CultureInfo culture)
            {
                string text;
                return name != null && texts.TryGetValue(name, out text) ? text : null;
            }
        }
    }
}
