namespace ELLEDEX.Monitor.Installer.WebService
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// SOAP proxy of the licence web service (LicenseRequests.asmx).
    /// </summary>
    [WebServiceBinding(Name = "LicenseRequestsSoap", Namespace = Namespace)]
    public class LicenseRequests : SoapHttpClientProtocol
    {
        /// <summary>
        /// Prefixes every SOAPAction and is the XML namespace of requests, responses and the types
        /// below; it must match the service's.
        /// </summary>
        public const string Namespace = "http://tempuri.org/";

        public LicenseRequests(string url)
        {
            Url = url;
        }

        [SoapDocumentMethod(Namespace + "RequestLicense", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public ServerLicenseContent RequestLicense(string productKey, string hostname, int installerVersion)
        {
            // Invoke pairs these values with the parameters of RequestLicense by position, so
            // their order must follow the signature; element 0 of the result is the return value.
            return (ServerLicenseContent) Invoke("RequestLicense", new object[] { productKey, hostname, installerVersion })[0];
        }

        [SoapDocumentMethod(Namespace + "RequestTrialLicense", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public ServerLicenseContent RequestTrialLicense(string name, string company, string emailAddress, string country, string hostname, int installerVersion)
        {
            return (ServerLicenseContent) Invoke("RequestTrialLicense", new object[] { name, company, emailAddress, country, hostname, installerVersion })[0];
        }

        [SoapDocumentMethod(Namespace + "GetLatestInstallerVersion", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public RequestResult GetLatestInstallerVersion()
        {
            return (RequestResult) Invoke("GetLatestInstallerVersion", new object[0])[0];
        }

        [SoapDocumentMethod(Namespace + "ReportEvent", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public RequestResult ReportEvent(ApplicationEvent applicationEvent)
        {
            return (RequestResult) Invoke("ReportEvent", new object[] { applicationEvent })[0];
        }
    }

    /// <summary>
    /// Property names are the element names on the wire; XmlSerializer skips an element it cannot
    /// match, so a renamed property just keeps its default.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = LicenseRequests.Namespace)]
    public class RequestResult
    {
        /// <summary>
        /// Check this before using Result; a response with IsError set still deserializes normally.
        /// </summary>
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }
        public string Result { get; set; }
    }

    /// <summary>
    /// The licence granted by the service, with the server package to download.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = LicenseRequests.Namespace)]
    public class ServerLicenseContent
    {
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }
        public string ProductKey { get; set; }
        public string DownloadUrl { get; set; }
        public string DownloadMD5 { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = LicenseRequests.Namespace)]
    public class ApplicationEvent
    {
        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
        public int EventCode { get; set; }
        public string EventTitle { get; set; }
        public string EventDescription { get; set; }
        public ApplicationEventLevel EventLevel { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = LicenseRequests.Namespace)]
    public enum ApplicationEventLevel
    {
        Audit,
        Information,
        Warning,
        Error,
        Critical
    }
}
