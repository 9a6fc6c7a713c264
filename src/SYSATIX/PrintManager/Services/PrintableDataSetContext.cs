using System.Collections.Generic;

namespace SYSATIX.PrintManager.Services
{
    /// <summary>
    /// The data sets offered for one print job (e.g. the project, or one device), in print order.
    /// </summary>
    public class PrintableDataSetContext
    {
        private readonly List<PrintableDataSet> rootPrintableDataSetList = new List<PrintableDataSet>();

        public PrintableDataSetContext(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IList<PrintableDataSet> RootPrintableDataSetList
        {
            get { return rootPrintableDataSetList; }
        }

        /// <summary>Appends a data set (once) and returns it.</summary>
        public PrintableDataSet Add(PrintableDataSet dataSet)
        {
            if (dataSet != null && !rootPrintableDataSetList.Contains(dataSet))
            {
                rootPrintableDataSetList.Add(dataSet);
            }
            return dataSet;
        }
    }
}
