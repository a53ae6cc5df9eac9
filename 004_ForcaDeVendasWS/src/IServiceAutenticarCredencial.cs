/*
 * Declares a WCF service contract whose single operation takes a JSON POST and answers with a
 * string.
 */
using SabreFramework.Seguranca.Interfaces;
using System.ServiceModel;
using ForcaDeVendas.DominioProblema.Entidades;
using SabreFramework.Seguranca.Autenticacao;

namespace ForcaDeVendasWS
{
    [ServiceContract]
    public interface IServiceAutenticarCredencial
    {
        /// <summary>
        /// Bare body style maps the request body straight to the string parameter and sends the
        /// returned string as the whole response, with no wrapper object.
        /// </summary>
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST",
                   ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                   RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json,
                   BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PostAutenticarCredencial(string objetoComunicacao);
    }
}
