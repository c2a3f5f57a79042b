// Stand-in for the CRM systems' web-service clients, which can't be had here: SOAP clients with only
// the calls that the "Test Connection" buttons make, in an XML namespace of this project's own.
// stubs/CrmServer answers them.
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace EPiServer.CRMConnector.Core.MSCRM
{
    [WebServiceBinding(Name = "CrmServiceSoap", Namespace = Ns)]
    public class CrmService : SoapHttpClientProtocol
    {
        public const string Ns = "urn:stubs:mscrm";

        /// <summary>
        /// The CRM's own Execute returns a Response object; this stub's returns nothing.
        /// </summary>
        [SoapDocumentMethod(Ns + "/Execute", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Execute(RetrieveLicenseCountRequest request)
        {
            Invoke("Execute", new object[] { request });
        }
    }

    public class RetrieveLicenseCountRequest { }

    /// <summary>
    /// The CRM's MetadataFlags has further members besides EntityOnly.
    /// </summary>
    public enum MetadataFlags { EntityOnly }

    [WebServiceBinding(Name = "MetadataServiceSoap", Namespace = CrmService.Ns)]
    public class MetadataService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(CrmService.Ns + "/RetrieveMetadata", RequestNamespace = CrmService.Ns, ResponseNamespace = CrmService.Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RetrieveMetadata(MetadataFlags flags)
        {
            Invoke("RetrieveMetadata", new object[] { flags });
        }
    }
}

namespace ConnectForCRM.Wizard
{
    [WebServiceBinding(Name = "SforceSoap", Namespace = Ns)]
    public class SforceService : SoapHttpClientProtocol
    {
        internal const string Ns = "urn:stubs:sforce";

        /// <summary>
        /// Login goes to the URL that the host's config file names under SforceServiceUrl.
        /// </summary>
        public SforceService()
        {
            Url = ConfigurationManager.AppSettings["SforceServiceUrl"];
        }

        public SessionHeader SessionHeaderValue { get; set; }

        [SoapDocumentMethod(Ns + "/login", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginResult login(string username, string password)
        {
            return (LoginResult)Invoke("login", new object[] { username, password })[0];
        }

        [SoapHeader("SessionHeaderValue")]
        [SoapDocumentMethod(Ns + "/getUserInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string getUserInfo()
        {
            // Salesforce's getUserInfo gives a GetUserInfoResult; this stub's gives a plain
            // string.
            return (string)Invoke("getUserInfo", new object[0])[0];
        }
    }

    public class LoginResult
    {
        public string serverUrl;
        public string sessionId;
    }

    [System.Xml.Serialization.XmlRoot(Namespace = SforceService.Ns)]
    public class SessionHeader : SoapHeader
    {
        public string sessionId;
    }
}
