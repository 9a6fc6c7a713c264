/*
 * Supplies the file encoder's item count from the content element list, returning zero when the
 * list is null or empty.
 */
using System.Collections.Generic;
using FortisFilesEncoders;
using ParametersManager.Valorizations.Files;

namespace PrdConfigPackCompatFileEncoder
{
    public class PrdConfigPackCompatEncoder : FortisFileEncoder
    {
        protected override ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
        {
            ushort numberOfItemsInTheFile = 0;

            if (fileContentElements != null && fileContentElements.Count > 0)
            {
                // The cast keeps only the low 16 bits, so a count of 65,536 yields 0.
                numberOfItemsInTheFile = (ushort) fileContentElements.Count;
            }

            return numberOfItemsInTheFile;
        }
    }
}
