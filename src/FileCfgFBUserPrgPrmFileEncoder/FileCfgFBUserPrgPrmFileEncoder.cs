/*
 * Subclasses the encoder base class and adds no members of its own.
 */
using LanratraFilesEncoders;

namespace FileCfgFBUserPrgPrmFileEncoder
{
    public class FileCfgFBUserPrgPrmFileEncoder : LanratraFileEncoder
    {
        /// <summary>
        /// Does nothing beyond implicitly running the base parameterless constructor.
        /// </summary>
        public FileCfgFBUserPrgPrmFileEncoder()
        {
            
        }
    }
}
