/*
 * Exposes a web method that reads a credential from a JSON envelope, runs the user-and-device
 * check, and returns the boolean outcome wrapped in a JSON envelope.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Services;
using ForcaDeVendas.FachadaPersistencia.Fachadas;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using ForcaDeVendasWS.Servicos.Uteis;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Seguranca.Contexto;
using ForcaDeVendas.DominioProblema.Mobilidade;

namespace ForcaDeVendasWS
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ServiceSincronizarAutenticacao : System.Web.Services.WebService, IServiceSincronizarAutenticacao
    {
        /// <summary>
        /// Static, so one lock serializes every call to this method across all instances of the
        /// service.
        /// </summary>
        private static object objLockSDA = new Object();

        [WebMethod(EnableSession = true)]
        public string PostSincronizarAutenticacao(string objComJson)
        {
            // Status stays false unless the check completes; a thrown exception leaves it false
            // and sets an empty message.
            ObjetoComunicacao objCom = new ObjetoComunicacao {Status = false};
            try
            {
                lock (objLockSDA)
                {
                    var utilitarioAutenticacao = new UtilitarioAutenticacao();
                    var credencial = (objComJson.ConvertaObjetoJsonEmObjetoComunicacao<DTOCredencial>().ObjetoAutenticacao as DTOCredencial);

                    // ObjetoRetorno carries the check's boolean, so a rejected credential still
                    // yields Status true with a false payload.
                    objCom.ObjetoRetorno = utilitarioAutenticacao.AutenticarUsuarioEhAparelho(credencial);

                    objCom.Status = true;
                }
            }
            catch (Exception) { objCom.Mensagem = ""; }
            return objCom.ConvertaObjetoComunicacaoEmObjetoJson();
        }

    }
}
