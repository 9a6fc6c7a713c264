/*
 * These are the classes the XmlSerializer fills from the config: a root holding one File element,
 * which carries a file name and the list of parameter layouts.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CommonDiagnosticsFileDecoder
{
    [System.Serializable]
    public class FileStructure
    {
        public FileStructure()
        {
            file = new File();
        }

        [XmlElement("File")]
        public File file { get; set; }
    }

    [System.Serializable]
    public class File
    {
        public List<ParameterDataStructure> ParametersCollection { get; set; }

        public File()
        {
            ParametersCollection = new List<ParameterDataStructure>();
        }

        [XmlElement("FileName")]
        public string FileName { get; set; }
    }

    /// <summary>
    /// Index is the byte offset into the decoded buffer and NumberOfBytes is the slice length.
    /// CustomDataType is read from its enum member name.
    /// </summary>
    [System.Serializable]
    public class ParameterDataStructure
    {
        [XmlElement("Code")]
        public string Code;

        [XmlElement("Index")]
        public uint Index;

        [XmlElement("NumberOfBytes")]
        public uint NumberOfBytes;

        [XmlElement("CustomDataType")]
        public DataType CustomDataType;
    }
}
