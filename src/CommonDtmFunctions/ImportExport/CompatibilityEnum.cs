/*
 * Declares the allowed compatibility names as an enum; its 23 members take implicit values from
 * zero in declaration order, so PN0 is 0 and OCCT is 22.
 */
using CommonDtmFunctions.Properties;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.Schema;

namespace CommonDtmFunctions.ImportExport
{
    /// <summary>
    /// names of all allowed compatibilities
    /// </summary>
    public enum CompatibilityEnum
    {
        PN0,
        PN1,
        SPN,
        SFE1,
        SFE2,
        SFE3,
        SFE4,
        VGP,
        VFDC,
        C1CT,
        CTVU,
        NCV,
        VCAL,
        PWVU,
        PWT,
        O1CT,
        O1CG,
        O2CT,
        O2CG,
        /// <summary>
        /// CODA, CODB and CODC share their names with user-scoped ushort settings in Settings, each
        /// of which defaults to 0.
        /// </summary>
        CODA,
        CODB,
        CODC,
        OCCT
    };
}
