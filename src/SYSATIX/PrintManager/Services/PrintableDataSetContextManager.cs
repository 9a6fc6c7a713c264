using System.Collections.Generic;

namespace SYSATIX.PrintManager.Services
{
    /// <summary>
    /// Keeps the print contexts by name and which one is active: the print selection screen shows
    /// the data sets of ActivatedContext.
    /// </summary>
    public class PrintableDataSetContextManager
    {
        private readonly Dictionary<string, PrintableDataSetContext> contexts = new Dictionary<string, PrintableDataSetContext>();

        /// <summary>The active context, null when none was activated.</summary>
        public PrintableDataSetContext ActivatedContext { get; private set; }

        /// <summary>The context with this name, created on first use.</summary>
        public PrintableDataSetContext GetContext(string name)
        {
            PrintableDataSetContext context;
            if (!contexts.TryGetValue(name ?? string.Empty, out context))
            {
                context = new PrintableDataSetContext(name);
                contexts[name ?? string.Empty] = context;
            }
            return context;
        }

        /// <summary>Makes the named context the active one and returns it.</summary>
        public PrintableDataSetContext ActivateContext(string name)
        {
            ActivatedContext = GetContext(name);
            return ActivatedContext;
        }
    }
}
