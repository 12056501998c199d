using System.Configuration;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Collector.WebReference;

namespace Collector
{
    /// <summary>
    /// The client of the chart update service (SOAP 1.1): the chart catalogue, the charts' versions and the
    /// address of a chart's update. Its address is ServiceUrl, the program's setting "MapUpdateService"
    /// (appSettings of its .config).
    /// </summary>
    [WebServiceBinding(Name = "MapServiceSoap", Namespace = Ns)]
    public class WebServiceClient : SoapHttpClientProtocol
    {
        public const string Ns = "http://tempuri.org/";

        public static string ServiceUrl = ConfigurationManager.AppSettings["MapUpdateService"];

        public WebServiceClient()
        {
            Url = ServiceUrl;
        }

        /// <summary>The charts the service offers.</summary>
        [SoapDocumentMethod(Ns + "GetMapCatalog", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public MapFrame[] GetMapCatalog(RiverRangeEnum range)
        {
            return (MapFrame[])Invoke("GetMapCatalog", new object[] { range })[0];
        }

        /// <summary>Each chart's state, "cell,edition,update,issue date,update date,version" ("" for an unknown one).</summary>
        [SoapDocumentMethod(Ns + "GetCellVersionInfo2", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetCellVersionInfo2(string[] codes)
        {
            return (string[])Invoke("GetCellVersionInfo2", new object[] { codes })[0];
        }

        /// <summary>The address the chart's update (a zipped exchange set) is downloaded from.</summary>
        [SoapDocumentMethod(Ns + "GetCellUpdate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCellUpdate(string mapCode, float version, int editNumber, int fromUpdate, int updateNumber, string userPermit, string extra)
        {
            return (string)Invoke("GetCellUpdate", new object[] { mapCode, version, editNumber, fromUpdate, updateNumber, userPermit, extra })[0];
        }
    }
}
