/*
 * Loads the parameter layouts from an XML config file once and hands itself out as the template
 * that FileDecoder walks. CreateFileStructureTemplate deserializes the file into FileStructure and
 * keeps its parameter list. GetFileTemplate returns this object only after that call has run, and
 * null before it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace CommonDiagnosticsFileDecoder
{
    public class EthernetDiagFileTemplate : IFileTemplate
    {
        #region NoChangeReq

        /// <summary>
        /// Set after the first CreateFileStructureTemplate call whether or not any parameters were
        /// found, so later calls never read a file again.
        /// </summary>
        private bool templateCreated;

        #region NoChangeReq
        public List<ParameterDataStructure> ethernetDiagParameterData;

        public List<ParameterDataStructure> FileDataParameters
        {
            get { return ethernetDiagParameterData; }
        }
        #endregion
        #endregion


        #region Implementation of IFileTemplate
        public void CreateFileStructureTemplate(string filePath)
        {
            if (!templateCreated)
            {
                // creating a XmlSerializer, requesting it to deserialize a file, and casting the result to the custom FileStructure class
                XmlSerializer serializer = new XmlSerializer(typeof(FileStructure));
                // creating a reader, opening the configfile
                TextReader reader = new StreamReader(filePath, Encoding.UTF8);
                // deserializing and saving the Structure
                FileStructure readConfigStructure = serializer.Deserialize(reader) as FileStructure;
                // closing the reader
                reader.Close();

                // The null-conditional makes this test false when Deserialize yields nothing of
                // type FileStructure.
                if (readConfigStructure?.@file.ParametersCollection != null)
                {
                    List<ParameterDataStructure> parameterDataStructures =
                        readConfigStructure?.@file.ParametersCollection;

                    // Loading parameters collection.
                    if (parameterDataStructures != null)
                        if (parameterDataStructures.Count > 0)
                        {
                            // The field ends up holding the deserialized list itself. An empty
                            // list leaves the field unchanged, which is null on a first load.
                            ethernetDiagParameterData = new List<ParameterDataStructure>();
                            ethernetDiagParameterData = parameterDataStructures;
                        }
                }
                templateCreated = true;
            }
        }

        public IFileTemplate GetFileTemplate()
        {
            IFileTemplate fileTemplate = null;
            {
                if (templateCreated)
                {
                    fileTemplate = this;
                }
            }

            return fileTemplate;
        }
        #endregion
    }
}
