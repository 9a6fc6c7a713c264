/*
 * Loads a parameter layout (code, byte offset, length, data type) from an XML file into memory
 * once, so a FileDecoder can use it to slice a raw diagnostics byte array. Later calls to
 * CreateFileStructureTemplate do nothing, and GetFileTemplate returns this instance only after a
 * load has been attempted.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DiagnosticsFileDecoder
{
  public class EthernetDiagFileTemplate : IFileTemplate
  {
    /// <summary>
    /// Set after the first load attempt, even when the XML held no parameters, so the file is read
    /// at most once per instance.
    /// </summary>
    private bool templateCreated;
    /// <summary>
    /// Remains null unless the deserialized list has at least one entry.
    /// </summary>
    public List<ParameterDataStructure> ethernetDiagParameterData = null;

    public List<ParameterDataStructure> FileDataParameters
    {
      get { return (this.ethernetDiagParameterData); }
    }

    public void CreateFileStructureTemplate(string filePath)
    {
      if (!templateCreated)
      {
        XmlSerializer serializer = new XmlSerializer(typeof(FileStructure));

        // Opened read-only with FileShare.Read so other readers of the same XML file are not
        // blocked.
        using (
          FileStream xmlFile = System.IO.File.Open(filePath,
            FileMode.Open, FileAccess.Read, FileShare.Read))
        {
          FileStructure ethernetDiagParameterDataTable = serializer.Deserialize(xmlFile) as FileStructure;

          if ((ethernetDiagParameterDataTable != null)
              && (ethernetDiagParameterDataTable.file.ParametersCollection != null))
          {
            List<ParameterDataStructure> parameterData =
              ethernetDiagParameterDataTable.file.ParametersCollection;
            if ((parameterData != null) && (parameterData.Count > 0))
            {
              ethernetDiagParameterData = new List<ParameterDataStructure>();
              ethernetDiagParameterData = parameterData;
            }
          }
        }
        templateCreated = true;
      }
    }

    public IFileTemplate GetFileTemplate()
    {
      return (templateCreated == true) ? this : null;
    }
  }
}
