/*
 * Declares a WCF contract of five POST operations, each with one string in and one out. As JSON
 * with Bare style, the body is one JSON string literal bound to objComJson, and the reply string
 * is serialized as a JSON string again. No UriTemplate is given, so each operation's address ends
 * with its method name.
 */
using System.ServiceModel;

namespace ForcaDeVendasWS
{
    [ServiceContract]
    public interface IServiceReceberDadosSincronizacao
    {
        /// <summary>
        /// Shares its name with an operation of IServiceEnviarDadosSincronizacao. Operation names
        /// only need to be unique within this contract.
        /// </summary>
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostIniciar(string objComJson);

        /// <summary>
        /// Renaming this or any other method moves its address, and callers still posting to the
        /// old name no longer reach it.
        /// </summary>
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostFinalizar(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostAtualizaEstoque(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostDadosUltimaCompra(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostReceberDadosVendedor(string objComJson);
    }
}
