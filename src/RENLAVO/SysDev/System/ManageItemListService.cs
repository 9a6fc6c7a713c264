/*
 * Input service that offers three actions on a list of data access items, which the constructor
 * fills with one CommunicationProtocolId item. The action name is the first element of an object
 * array given as the first argument. Read returns the first item's data string. Write parses an
 * XML string and hands each DtmItem element to the item whose id matches. Get builds an FDT
 * DtmItemInfoList XML document describing each item. An unknown action, missing arguments or a
 * Write without its XML returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ArchitectureLayer.Services;

using Tools.Xml;

using System.Xml;

namespace RENLAVO.SysDev.System
{
    [ArchitectureLayer.Architecture.Attributes.DefaultServiceAttribute(true)]
    class ManageItemListService : InputService
    {
        private const string FdtElement = "FDT";

        private const string DataItemInfoListElement = "DtmItemInfoList";
        private const string DataItemElement = "DtmItemInfo";
    
        private const string IdAttribute = "id";
        private const string NameAttribute = "name";
        private const string DataTypeAttribute = "dataType";
        private const string ItemTypeAttribute = "itemType";
        private const string ItemKindAttribute = "itemKind";

        private const string ItemKindElement = "ItemKind";


        private readonly RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice;
        /// <summary>
        /// Items are handled in list order; Read only ever uses the first one.
        /// </summary>
        List<IDataAccessItem> items = new List<IDataAccessItem>();

        /// <summary>
        /// Default namespace of the root FDT element written by GetItemList.
        /// </summary>
        private const string fdtNameSpace = "x-schema:DTMItemListSchema.xml";
        private const string _NS_FDT_PREFIX = "fdt";
        /// <summary>
        /// Namespace of the id, name and dataType attributes, used both when writing the list and
        /// when reading ids in WriteItems.
        /// </summary>
        private const string _NS_FDT_DATATYPES_SCHEMA = "x-schema:FDTDataTypesSchema.xml";

        public ManageItemListService(RENLAVO.SysDev.Architecture.SystemDeviceBrick serviceOwner)

            : base("ManageItemListService", serviceOwner)
        {
            systemDevice = serviceOwner;
            items.Add(new CommunicationProtocolId());
        }


        protected override object[] DecodeParameters(object[] parameters)
        {
            return parameters;
        }

        protected override object[] ExecuteService(object[] arguments)
        {
            object[] result = null;

            // 1st layer
            if (arguments != null && arguments.Length > 0)
            {
                // Example: arguments {{"Write", xml}} give the action Write and the XML in
                // dataItems[1]; a first argument that is not an object array gives null.
                object[] dataItems = arguments[0] as object[];

                if (dataItems != null && dataItems.Length > 0)
                {
                    string action = dataItems[0] as string;

                    if (!string.IsNullOrEmpty(action))
                    {
                        switch (action)
                        {
                            case "Read":
                                result = ReadItems();
                                break;

                            case "Write":
                                if (dataItems.Length > 1)
                                {
                                    result = WriteItems(dataItems[1] as string);
                                }
                                break;
                            case "Get":
                                result = GetItemList();
                                break;
                        }
                    }
                }
            }
            return result;
        }

        private object[] ReadItems()
        {
            // An empty list gives an empty string; otherwise the first item's data, read with a
            // null argument, is returned.
            string result = string.Empty;
            foreach (IDataAccessItem item in items)
            {
                result = item.GetDataItem(null);
                break;
            }
            return new object[] { result };
        }

        private object[] WriteItems(string itemsInfo)
        {
            // The reader walks the whole XML text; only elements named DtmItem count, and their id
            // is read in the FDT data types namespace.
            XmlReader dataItemStream = Reading.CreateXmlReader(itemsInfo, true, true, true);

            while (dataItemStream.Read())
            {
                if (dataItemStream.NodeType == XmlNodeType.Element && dataItemStream.Name.Equals("DtmItem"))
                {
                    string anId = dataItemStream.GetAttribute(IdAttribute, _NS_FDT_DATATYPES_SCHEMA);

                    // Elements without that id are skipped. Each item whose Id matches gets the
                    // kernel, then reads its data from the reader positioned on that element.
                    if (!string.IsNullOrEmpty(anId))
                    {
                        foreach (IDataAccessItem item in items)
                        {
                            if (item.Id.Equals(anId))
                            {
                                item.Kernel = kernel;
                                item.SetDataItem(dataItemStream);
                            }
                        }
                    }
                }
            }

            
            // The result is one empty string, however many items matched.
            return new object[] { string.Empty};
        }

        private object[] GetItemList()
        {
            KeyValuePair<string, string> namespaceValue = new KeyValuePair<string, string>(_NS_FDT_PREFIX, _NS_FDT_DATATYPES_SCHEMA);

            StringBuilder sb = new StringBuilder();
            XmlWriter itemInfoListXmlWriter = Writing.CreateXmlWriter(true, true, sb);

            // Root FDT element with the item list schema as default namespace and the fdt prefix
            // bound to the data types schema.
            Writing.StartBuffer(itemInfoListXmlWriter, FdtElement, fdtNameSpace,
                new KeyValuePair<string, string>[] { namespaceValue });

            itemInfoListXmlWriter.WriteStartElement(DataItemInfoListElement);

            foreach (IDataAccessItem item in items)
            {
                itemInfoListXmlWriter.WriteStartElement(DataItemElement);
                // id, name and dataType carry the data types namespace, itemType has none, and
                // itemKind sits on a nested ItemKind element.
                itemInfoListXmlWriter.WriteAttributeString(IdAttribute, _NS_FDT_DATATYPES_SCHEMA, item.Id);
                itemInfoListXmlWriter.WriteAttributeString(NameAttribute, _NS_FDT_DATATYPES_SCHEMA, item.Name);
                itemInfoListXmlWriter.WriteAttributeString(DataTypeAttribute, _NS_FDT_DATATYPES_SCHEMA, item.DataType);
                itemInfoListXmlWriter.WriteAttributeString(ItemTypeAttribute, item.ItemType);
                itemInfoListXmlWriter.WriteStartElement(ItemKindElement);
                itemInfoListXmlWriter.WriteAttributeString(ItemKindAttribute, item.ItemKind);
                itemInfoListXmlWriter.WriteEndElement();
                itemInfoListXmlWriter.WriteEndElement();
            }

            itemInfoListXmlWriter.WriteEndElement();

            Writing.CloseBuffer(itemInfoListXmlWriter);

            return new object[] { sb.ToString() };
        }

        protected override object[] EncodeResult(object[] parameters)
        {
            // Results pass through unchanged, so the caller gets the one-element array built by
            // the action, or null.
            return  parameters;
        }

    }
}
