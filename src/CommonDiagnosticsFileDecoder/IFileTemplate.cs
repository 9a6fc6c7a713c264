/*
 * Declares the value types a parameter can be decoded as and the contract for a template that
 * loads parameter layouts and exposes them.
 */
using System.Collections.Generic;

namespace CommonDiagnosticsFileDecoder
{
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
        FDRStatus,
        Byte,
    }

    public interface IFileTemplate
    {
        List<ParameterDataStructure> FileDataParameters { get; }

        void CreateFileStructureTemplate(string xmlFilePath);

        IFileTemplate GetFileTemplate();
    }
}
