/*
 * Holds three values that XmlSerializer writes as XML attributes rather than child elements: an
 * extended identifier, a service type and a service code.
 */
using System.Xml.Serialization;

namespace CommonDtmFunctions.OfflineFdrTransfer
{
    /// <summary>
    /// CetControlCommChannelInputInfo
    /// </summary>
    public class CetControlCommChannelInputInfo
    {
        [XmlAttribute]
        public string extendedIdentifier { get; set; }

        [XmlAttribute]
        public CetControlInfoServiceType serviceType { get; set; }

        [XmlAttribute]
        public string serviceCode { get; set; }
    }
}
