// Stand-in for the remote sign-in service's asset register: one device registered through the registration request.
namespace WebApiServer
{
    /// <summary>
    /// A device the stand-in sign-in service has registered, as read from the request it received.
    /// </summary>
    public class RegisteredAsset
    {
        public string RegistrationId { get; set; }

        public string RequestId { get; set; }

        public string ApplicationName { get; set; }

        public string PublisherCode { get; set; }

        public string SerialNumber { get; set; }

        public string ProductReference { get; set; }

        public string FirmwareVersion { get; set; }

        public string CountryCode { get; set; }

        public string AccountId { get; set; }
    }
}
