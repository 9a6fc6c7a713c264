/*
 * Specializes a generic parameter-based file encoder with this file's byte position and size
 * types, and reports a fixed item count.
 */
using TordeZo;
using CfgHmiLastModifiedParamVar;
using System.Collections.Generic;
using ParametersManager.Valorizations.Files;

namespace CfgHmiLastModifiedParamVarFileEncoder
{
    public class CfgHmiLastModifiedParamVarEncoder : ParamBasedVarFilesEncoder<CfgHmiLastModifiedParamVarBytePosition, CfgHmiLastModifiedParamVarByteSize>
    {
        /// <summary>
        /// Ignores the passed content elements and returns the constant two, even when the list is
        /// empty or longer.
        /// </summary>
        protected override ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
        {
            return NumberOfItemsInFile;
        }

        private const ushort NumberOfItemsInFile = 2;
    }
}
