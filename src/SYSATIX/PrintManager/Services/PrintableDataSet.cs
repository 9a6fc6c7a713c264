namespace SYSATIX.PrintManager.Services
{
    /// <summary>
    /// The printable data of one source (a device, a panel): a tree of elements under
    /// RootPrintableDataElement. HasPrintableDatas tells whether the tree holds any enabled element.
    /// </summary>
    public class PrintableDataSet
    {
        private PrintableDataGroup rootPrintableDataElement;

        public PrintableDataSet(string id, string title)
        {
            Id = id;
            IsEnabled = true;
            RootPrintableDataElement = new PrintableDataGroup(id, title);
        }

        public string Id { get; private set; }

        public bool IsEnabled { get; set; }

        /// <summary>Root of the element tree; its elements get this set as owner.</summary>
        public PrintableDataGroup RootPrintableDataElement
        {
            get { return rootPrintableDataElement; }
            set
            {
                rootPrintableDataElement = value;
                if (value != null)
                {
                    value.SetOwner(this);
                }
            }
        }

        /// <summary>True when the root or one of its descendants is enabled.</summary>
        public bool HasPrintableDatas
        {
            get { return rootPrintableDataElement != null && HasEnabled(rootPrintableDataElement); }
        }

        private static bool HasEnabled(PrintableDataElement element)
        {
            if (!element.IsEnabled)
            {
                return false;
            }
            if (element.Childs.Count == 0)
            {
                return true;
            }
            foreach (PrintableDataElement child in element.Childs)
            {
                if (HasEnabled(child))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
