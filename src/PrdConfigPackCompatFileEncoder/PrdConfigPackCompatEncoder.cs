/*
 * Returns the item count for the file, using a count stored in the third content element when it
 * has one, otherwise the number of elements.
 */
using FortisFilesEncoders;
using ParametersManager.Valorizations.Files;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PrdConfigPackCompatFileEncoder
{
    public class PrdConfigPackCompatEncoder : FortisFileEncoder
    {
        protected override ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
        {
            ushort formerCardsCount = 0;
            bool hasFormerCardsCount = false;

            if (fileContentElements != null && fileContentElements.Count > 0) {
                // The stored count is read only from a third element whose attribute Id is
                // "NoElements", and its text must parse as a ushort under the invariant culture.
                // For example, "12" gives 12, while "70000" fails to parse.
                if (fileContentElements.Count > 2 && fileContentElements[2] != null && !string.IsNullOrEmpty(fileContentElements[2]?.GetAttribute()?.Id) && fileContentElements[2].GetAttribute().Id.Equals("NoElements")) {
                    hasFormerCardsCount = ushort.TryParse(fileContentElements[2]?.GetAttribute()?.AsString(),
                                                          NumberStyles.Any,
                                                          CultureInfo.InvariantCulture,
                                                          out formerCardsCount);
                }

                // When no stored count parses, the list size is used, so five elements give 5.
                // Null or empty input skips this and returns 0.
                if(!hasFormerCardsCount) {
                    formerCardsCount = (ushort)fileContentElements.Count;
                }
            }

            return formerCardsCount;
        }
    }
}
