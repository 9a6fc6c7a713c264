/*
 * Contract for a parameter layout that must be created from XML before it can be used for
 * decoding.
 */
using System.Collections.Generic;

namespace DiagnosticsFileDecoder
{
  public interface IFileTemplate
  {
    List<ParameterDataStructure> FileDataParameters { get; }
    void CreateFileStructureTemplate(string xmlFilePath);
    IFileTemplate GetFileTemplate();
  } 
}
