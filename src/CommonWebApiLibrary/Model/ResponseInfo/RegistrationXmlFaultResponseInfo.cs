/*
 * Holds an XML fault message whose code and description child elements XmlSerializer maps to these
 * strings.
 */
using System.Xml.Serialization;

namespace CommonWebApiLibrary.Model.ResponseInfo
{
    /// <summary>
    /// XmlSerializer expects a root element named fault in exactly this namespace and rejects any
    /// other root.
    /// </summary>
    [XmlRoot(ElementName = "fault", Namespace = "http://www.zallanex-electric.com/ifw/common/message/Fault/v1")]
    public class RegistrationXmlFaultResponseInfo
    {

        [XmlElement(ElementName = "code")]
        /// <Summary>
        /// Code property.
        /// </summary>
        public string Code
        {
            get;
            set;
        }

        [XmlElement(ElementName = "description")]
        /// <Summary>
        /// Description property.
        /// </summary>
        public string Description
        {
            get;
            set;
        }
    }
}
