// Stand-in for the missing tools library: Tools.Xml.Reading (XML reader helpers).
using System.IO;
using System.Xml;

namespace Tools.Xml
{
    /// <summary>
    /// Creates XmlReaders over text or files and moves them to elements that must be there.
    /// </summary>
    public static class Reading
    {
        /// <summary>
        /// Reader over the XML text xml, placed on its first element.
        /// </summary>
        public static XmlReader CreateXmlReader(string xml, bool ignoreWhitespace, bool ignoreComments, bool ignoreProcessingInstructions)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xml ?? string.Empty), CreateSettings(ignoreWhitespace, ignoreComments, ignoreProcessingInstructions));
            reader.MoveToContent();
            return reader;
        }

        /// <summary>
        /// Reader over the file fileName, placed on its first element.
        /// </summary>
        public static XmlReader CreateXmlReaderFromFile(string fileName, bool ignoreWhitespace, bool ignoreComments)
        {
            XmlReader reader = XmlReader.Create(fileName, CreateSettings(ignoreWhitespace, ignoreComments, true));
            reader.MoveToContent();
            return reader;
        }

        /// <summary>
        /// Moves the reader to the next element named elementName (the current one if it already
        /// is); throws XmlException when there is none.
        /// </summary>
        public static void ReadToMandatoryElement(XmlReader reader, string elementName)
        {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == elementName)
            {
                return;
            }
            if (!reader.ReadToFollowing(elementName))
            {
                throw new XmlException("Mandatory element '" + elementName + "' not found.");
            }
        }

        private static XmlReaderSettings CreateSettings(bool ignoreWhitespace, bool ignoreComments, bool ignoreProcessingInstructions)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = ignoreWhitespace;
            settings.IgnoreComments = ignoreComments;
            settings.IgnoreProcessingInstructions = ignoreProcessingInstructions;
            settings.DtdProcessing = DtdProcessing.Prohibit;
            return settings;
        }
    }
}
