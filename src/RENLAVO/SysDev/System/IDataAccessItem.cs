namespace RENLAVO.SysDev.System
{
    using global::System.Xml;
    using ArchitectureLayer.Architecture;

    /// <summary>
    /// One data item the frame application can read and write through the item-list service
    /// (ManageItemListService): it describes itself for the item catalogue, reads its value from
    /// a DtmItem element and writes its value as an FDT item document.
    /// </summary>
    public interface IDataAccessItem
    {
        /// <summary>Gets the id of the item (matched against the fdt:id of DtmItem elements).</summary>
        string Id { get; }

        /// <summary>Gets the name of the item.</summary>
        string Name { get; }

        /// <summary>Gets the data type of the item (e.g. "ascii").</summary>
        string DataType { get; }

        /// <summary>Gets the item type (e.g. "specific").</summary>
        string ItemType { get; }

        /// <summary>Gets the item kind (e.g. "device").</summary>
        string ItemKind { get; }

        /// <summary>Sets the kernel the item uses to reach the parameter models.</summary>
        IKernel Kernel { set; }

        /// <summary>Reads the item's value from the reader positioned on a DtmItem element and applies it.</summary>
        void SetDataItem(XmlReader dataItemReader);

        /// <summary>Returns the item's current value as an FDT item document.</summary>
        string GetDataItem(XmlWriter writer);
    }
}
