/*
 * Declares a WCF contract of seven POST operations, each taking one string and returning one. With
 * JSON formats and Bare body style, the request body must be a single JSON string literal, which
 * the service receives as objComJson. The returned string is itself written as a JSON string, so a
 * caller sending JSON text must quote and escape it and parse the reply twice. With no
 * UriTemplate, each operation is reached at the service address plus its method name.
 */
using System.ServiceModel;

namespace ForcaDeVendasWS
{
    [ServiceContract]
    public interface IServiceEnviarDadosSincronizacao
    {
        /// <summary>
        /// Changing BodyStyle to Wrapped would make the service expect the body as an object with
        /// an objComJson member, so every existing caller of the operation would fail.
        /// </summary>
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostIniciar(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostEnviarCliente(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostEnviarMotivoNaoVendaCliente(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostEnviarAgendaVisitas(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostEnviarVersaoProduto(string objComJson);

        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostEnviarMovimentacoesVendedor(string objComJson);

        /// <summary>
        /// Renaming an operation changes its address, because the address comes from the method
        /// name.
        /// </summary>
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                    ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                    BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostEnviarDadosMobile(string objComJson);
    }
}
