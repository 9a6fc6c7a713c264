/*
 * Builds a fixed XML body rooted at fulfillAssetRegistration by string concatenation, plus the
 * standard and custom header sets for the same request. Each value taken from the content info is
 * escaped before it is inserted. The header methods store their dictionaries in the properties a
 * handler reads during its construction. The three Prepare methods are independent, and each call
 * replaces that method's previous result.
 */
using CommonWebApiLibrary.Model;
using CommonWebApiLibrary.Model.RequestInfo;
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace CommonWebApiLibrary.RequestMappers
{
    public class XmlRequestMapper : IRequestMapper
    {
        public string Url { get; private set; }
        public IDictionary<string, string> RequestHeaders { get; private set; }
        public IDictionary<string, string> CustomHeaders { get; private set; }

        public string RequestBody { get; private set; }

        public string RequestType { get; private set; }

        public XmlRequestMapper(string url)
        {
            Url = url;
            RequestType = Model.RequestType.ApplicationXml;
        }

        public void  PrepareRequestBody(IRequestContentInfo contentInfo)
        {
            // If contentInfo is not a RequestContentInfo, the builder stays empty. RequestBody
            // then becomes an empty string, and handlers send no body.
            StringBuilder xmlBuilder = new StringBuilder();
            if (contentInfo is RequestContentInfo)
            {
                // The literal fragments are sent exactly as written, including tabs, runs of
                // spaces and XML comments. Only the element values vary, and they appear in this
                // fixed order.
                xmlBuilder.Append("<fulfillAssetRegistration>\t<!--Optional:-->\t<publisherCode>");
                // EscapeXml returns null for a null property, and appending a null string adds
                // nothing. A missing value therefore yields an empty element such as
                // <publisherCode></publisherCode>.
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).PublisherCode));
                xmlBuilder.Append("</publisherCode>\t<assetDetails>\t\t<serialNumber>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).SerialNumber));
                xmlBuilder.Append("</serialNumber>\t\t<!--You have aCHOICE of the next 2 items at this level-->\t\t<productDetails>\t\t\t<productReferencePublisher>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).ProductReferencePublisher));
                xmlBuilder.Append("</productReferencePublisher>\t\t<productReference>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).ProductReference));
                xmlBuilder.Append("</productReference>\t\t</productDetails>\t\t<!--Optional:-->\t\t<usageStatusCode>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).UsageStatusCode));
                xmlBuilder.Append("</usageStatusCode>\t\t<!--Optional:-->\t<firmwareVersion>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).FirmwareVersion));
                xmlBuilder.Append("</firmwareVersion>\t\t<!--Optional:-->\t\t<manufacturingDate>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).ManufacturingDate));
                xmlBuilder.Append("</manufacturingDate>\t\t<!--Optional:-->\t\t<description>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).Description));
                xmlBuilder.Append("</description>\t<!--Optional:-->        <uniqueDigitalId>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).UniqueDigitalId));
                // The siteAccount branch and the userAccount branch are both written whenever
                // contentInfo matches. They are filled from the site and account properties
                // respectively.
                xmlBuilder.Append("</uniqueDigitalId></assetDetails>\t<assetAccount>\t\t<!--You have a CHOICE of the next 2 items atthis level-->\t\t<siteAccount>\t\t\t<!--You have a CHOICE of the next 2 items at this level-->\t\t\t<siteDetails>\t\t\t\t<name>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).SiteName));
                xmlBuilder.Append("</name>\t\t\t<street>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).SiteStreet));
                xmlBuilder.Append("</street>\t\t\t\t<zipCode>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).SiteZipcode));
                xmlBuilder.Append("</zipCode>\t\t\t\t<city>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).SiteCity));
                xmlBuilder.Append("</city>\t\t\t\t<stateProvinceCode>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).SiteStateProvinceCode));
                xmlBuilder.Append("</stateProvinceCode>\t\t\t<countryCode>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).SiteCountryCode));
                xmlBuilder.Append("</countryCode>     <marketSegment>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).MarketSegment));
                xmlBuilder.Append("</marketSegment>   </siteDetails>\t\t</siteAccount><!--You have a CHOICE of the next 2 items at this level-->        <userAccount>            <userAccountDetails>                <accountPublisher>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).AccountPublisher));
                xmlBuilder.Append("</accountPublisher>                <accountId>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).AccountId));
                xmlBuilder.Append("</accountId>                <userRole>");
                xmlBuilder.Append(EscapeXml(((RequestContentInfo)contentInfo).UserRole));
                xmlBuilder.Append("</userRole>            </userAccountDetails>        </userAccount></assetAccount></fulfillAssetRegistration>");
            }
            
            // The body is overwritten on every call, so a second call with different content
            // discards the first.
            RequestBody = xmlBuilder.ToString();
        }

        /// <summary>
        /// Values of any type are converted with ToString. SecurityElement.Escape then replaces
        /// &lt;, &gt;, &amp;, double quotes and single quotes with entities, so A&amp;B&lt;1
        /// becomes A&amp;amp;B&amp;lt;1.
        /// </summary>
        private static string EscapeXml(object value)
        {
            return value == null ? null : SecurityElement.Escape(value.ToString());
        }

        public IDictionary<string, string> PrepareRequestHeaders(IHeaderInfo headerInfo)
        {
            // Each call replaces the previous header dictionary with a new one.
            RequestHeaders = new Dictionary<string, string>();
            // If headerInfo is not a RequestHeaderInfo, the first cast throws and the catch
            // returns an empty dictionary. Null header values are kept as entries.
            try
            {
                RequestHeaders.Add("Accept", ((RequestHeaderInfo)headerInfo).Accept);
                RequestHeaders.Add("Authorization", ((RequestHeaderInfo)headerInfo).Authorization);
                RequestHeaders.Add("Content-Type", ((RequestHeaderInfo)headerInfo).ContentType);
            }
            catch (Exception)
            {

            }
            return RequestHeaders;
        }

        public IDictionary<string, string> PrepareCustomHeaders(IHeaderInfo headerInfo)
        {
            CustomHeaders = new Dictionary<string, string>();
            try
            {
                // Only a ContentHeaderInfo fills the four custom headers. Any other headerInfo,
                // including null, leaves CustomHeaders as an empty dictionary.
                if(headerInfo is ContentHeaderInfo)
                {
                    CustomHeaders.Add("X-SE-IFW-ApplicationName", ((ContentHeaderInfo)headerInfo).IfwApplicationName);
                    CustomHeaders.Add("X-SE-IFW-RequestId", ((ContentHeaderInfo)headerInfo).IfwRequestId);
                    CustomHeaders.Add("X-SE-IFW-LanguageCode", ((ContentHeaderInfo)headerInfo).IfwLanguageCode);
                    CustomHeaders.Add("X-SE-IFW-CountryCode", ((ContentHeaderInfo)headerInfo).IfwContryCode);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return CustomHeaders;
        }
    }
}
