namespace SYSATIX.PrintManager.Services
{
    /// <summary>
    /// A printable element that holds other elements (the root of a data set, or a chapter).
    /// </summary>
    public class PrintableDataGroup : PrintableDataElement
    {
        public PrintableDataGroup(string id, string title)
            : base(id, title)
        {
        }

        /// <summary>Appends an element to the group and returns it.</summary>
        public PrintableDataElement Add(PrintableDataElement element)
        {
            AddChildElement(element);
            return element;
        }
    }
}
