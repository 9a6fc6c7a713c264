// Stand-in for the missing tools library: Tools.Xml.Writing (XML buffer writing helpers).
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Tools.Xml
{
    /// <summary>
    /// Builds XmlWriters over a StringBuilder and opens/closes the root element of a buffer.
    /// </summary>
    public static class Writing
    {
        /// <summary>
        /// Writer into builder; indent lays the elements out on lines, omitXmlDeclaration leaves
        /// out the "&lt;?xml ...?&gt;" header.
        /// </summary>
        public static XmlWriter CreateXmlWriter(bool indent, bool omitXmlDeclaration, StringBuilder builder)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = indent;
            settings.OmitXmlDeclaration = omitXmlDeclaration;
            settings.ConformanceLevel = ConformanceLevel.Document;
            return XmlWriter.Create(builder, settings);
        }

        /// <summary>
        /// Opens the root element of the buffer.
        /// </summary>
        public static void StartBuffer(XmlWriter writer, string rootName)
        {
            writer.WriteStartElement(rootName);
        }

        /// <summary>
        /// Opens the root element of the buffer in namespaceUri (null or empty: no namespace).
        /// </summary>
        public static void StartBuffer(XmlWriter writer, string rootName, string namespaceUri)
        {
            if (string.IsNullOrEmpty(namespaceUri))
            {
                writer.WriteStartElement(rootName);
            }
            else
            {
                writer.WriteStartElement(rootName, namespaceUri);
            }
        }

        /// <summary>
        /// Opens the root element in namespaceUri (under prefix) and declares the extra namespaces
        /// (prefix, uri) on it.
        /// </summary>
        public static void StartBuffer(XmlWriter writer, string rootName, string namespaceUri, KeyValuePair<string, string>[] namespaces)
        {
            StartBuffer(writer, rootName, namespaceUri);
            if (namespaces != null)
            {
                foreach (KeyValuePair<string, string> ns in namespaces)
                {
                    writer.WriteAttributeString("xmlns", ns.Key, null, ns.Value);
                }
            }
        }

        /// <summary>
        /// Writes the reader's attribute sourceName onto the current element as targetName; throws
        /// XmlException when the reader's element has no such attribute.
        /// </summary>
        public static void CopyAnAttribute(XmlReader reader, XmlWriter writer, string sourceName, string targetName)
        {
            string value = reader.GetAttribute(sourceName);
            if (value == null)
            {
                throw new XmlException("Mandatory attribute '" + sourceName + "' missing on element '" + reader.Name + "'.");
            }
            writer.WriteAttributeString(targetName, value);
        }

        /// <summary>
        /// Same as CopyAnAttribute when the reader's element has the attribute; writes nothing
        /// otherwise.
        /// </summary>
        public static void CopyAnAttributeIfExists(XmlReader reader, XmlWriter writer, string sourceName, string targetName)
        {
            string value = reader.GetAttribute(sourceName);
            if (value != null)
            {
                writer.WriteAttributeString(targetName, value);
            }
        }

        /// <summary>
        /// Closes every open element, ends the document and flushes into the builder.
        /// </summary>
        public static void CloseBuffer(XmlWriter writer)
        {
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }
    }
}
