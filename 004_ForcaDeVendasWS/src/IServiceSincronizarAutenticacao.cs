/*
 * Declares one WCF POST operation in JSON with Bare style: the body is one JSON string literal
 * bound to objComJson, and the returned string goes back as a JSON string.
 */
using System.ServiceModel;

namespace ForcaDeVendasWS
{
    [ServiceContract]
    public interface IServiceSincronizarAutenticacao
    {
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostSincronizarAutenticacao(string objComJson);
    }
}
