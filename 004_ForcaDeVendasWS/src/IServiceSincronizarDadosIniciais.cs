/*
 * Declares a WCF contract of four POST operations in one form: JSON, Bare style, and one string
 * parameter bound from a body that must be a single JSON string literal. Each reply string is
 * serialized as a JSON string.
 */
using System.ServiceModel;

namespace ForcaDeVendasWS
{
    [ServiceContract]
    public interface IServiceSincronizarDadosIniciais
    {
        /// <summary>
        /// With no UriTemplate, each operation's address is the service address plus its method
        /// name, so renaming a method moves its endpoint for every caller.
        /// </summary>
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostSincronizarUsuarioVendedor(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostSincronizarConfiguracoes(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostSincronizarGrupoVendedor(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostSincronizarDadosVendedor(string objComJson);
    }
}
