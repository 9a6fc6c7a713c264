/*
 * Reuses AdvancedEtherNet unchanged, except that SizeOfConfig always returns 3046.
 */
namespace PrmFileEncoder
{
    public class AdvancedEtherNetV2 : AdvancedEtherNet
    {
        protected override int SizeOfConfig
        {
            get
            {
                return 3046;
            }
        }
    }
}
