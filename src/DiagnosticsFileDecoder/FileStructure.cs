/*
 * Defines the XML shape that XmlSerializer reads: a FileDataFormat root with one File element that
 * holds a ParametersCollection list of parameter descriptions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DiagnosticsFileDecoder
{
  [Serializable]
  [XmlRoot("FileDataFormat")]
  public class FileStructure
  {
    public FileStructure()
    {
      file = new File();
    }

    [XmlElement("File")]
    public File file { get; set; }
  }

  [Serializable]
  public class File 
  {
    public File()
    {
      ParametersCollection = new List<ParameterDataStructure>();
    }

    [XmlElement("FileName")]
    public string FileName { get; set; }

    /// <summary>
    /// With no attribute, XmlSerializer expects a ParametersCollection element wrapping one
    /// ParameterDataStructure element per item.
    /// </summary>
    public List<ParameterDataStructure> ParametersCollection { get; set; }

  }

  [Serializable]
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

  public enum DataType
  {
    MACAddress,
    IPAddress,
    String, 
    UInt32,
    UInt16,
    Int32,
    Int16,
    AsciiString,
    FDRError,
    FDRStatus
  }

}
