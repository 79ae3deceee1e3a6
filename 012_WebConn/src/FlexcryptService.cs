/*
 * Calls the invite service's two operations through SoapHttpClientProtocol. Each method passes its
 * four strings to Invoke, which builds a wrapped request from this method's attributes, and
 * returns the boolean the reply carries.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using WebConn.Properties;

namespace WebConn.com.flexcrypt.www
{
    /// <summary>
    /// Proxy of the vendor's invite service (SOAP 1.1, document/literal), written by hand: there
    /// is no WSDL. Its address is the setting WebConn_com_flexcrypt_www_FlexcryptService.
    /// </summary>
    [WebServiceBinding(Name = "FlexcryptServiceSoap", Namespace = FlexcryptService.ServiceNamespace)]
    [DesignerCategory("code")]
    public class FlexcryptService : SoapHttpClientProtocol
    {
        public const string ServiceNamespace = "http://services.example/";

        public FlexcryptService()
        {
            // The endpoint comes from application settings, so it can change without rebuilding.
            this.Url = Settings.Default.WebConn_com_flexcrypt_www_FlexcryptService;
        }

        /// <summary>
        /// The SOAPAction is the namespace plus the operation name. The string given to Invoke must
        /// equal this method's name, and the values go by position in parameter order.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "Send", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool Send(string key, string from, string to, string subject)
        {
            object[] results = this.Invoke("Send", new object[] { key, from, to, subject });
            // Invoke returns the reply's values in order, and the first is the operation's result.
            // A SOAP fault is thrown as a SoapException instead.
            return (bool)results[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "SendWithBizLicense", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SendWithBizLicense(string key, string from, string to, string subject)
        {
            // Same request shape as Send; only the operation name differs.
            object[] results = this.Invoke("SendWithBizLicense", new object[] { key, from, to, subject });
            return (bool)results[0];
        }
    }
}
