/*
 * Web service that tells an authenticated device whether the company's configuration data has
 * changed. It authenticates the credential from the JSON envelope. On success it returns the
 * result of HouveAlteracoesDadosConfiguracao in ObjetoRetorno with Status true.
 */
using System;
using System.ServiceModel.Activation;
using System.Web.Services;
using System.Web.Services.Protocols;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendas.FachadaPersistencia.Fachadas;
using ForcaDeVendasWS.DominioProblema.Apresentacao;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using ForcaDeVendasWS.Servicos.Uteis;
using Newtonsoft.Json;

namespace ForcaDeVendasWS
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ServiceConferirAlteracoes : WebService, IServiceConferirAlteracoes
    {
        [WebMethod(EnableSession = true)]
        public string PostConferirAlteracoes(string objComJson)
        {
            var objetoComunicacaoRetorno = new ObjetoComunicacao() { Status = false };

            try
            {
                var objetoComunicacao = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<Empresa>(objComJson);

                var utilitarioAutenticacao = new UtilitarioAutenticacao();
                utilitarioAutenticacao.ObtenhaContextoPrincipal(objetoComunicacao.ObjetoAutenticacao as DTOCredencial);

                // A failed authentication raises no exception, so Status stays false and Mensagem
                // stays unset.
                if (utilitarioAutenticacao.AutenticarUsuarioEhAparelho(objetoComunicacao.ObjetoAutenticacao as DTOCredencial))
                {
                    objetoComunicacaoRetorno.ObjetoRetorno = new FachadaConsultaGenerica().HouveAlteracoesDadosConfiguracao(objetoComunicacao.ObjetoRetorno as Empresa);
                    objetoComunicacaoRetorno.Status = true;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other services, errors are not routed through MensagemErro. The full
                // exception message is appended without truncation, and the sync semaphore is not
                // released here.
                objetoComunicacaoRetorno.Mensagem = "Falha na autenticação, verifique suas credenciais.\r\nErro ocorreu devido a: " + ex.Message;
            }

            // Serialized with the same SabreCustomResult settings used by the authentication
            // service.
            return JsonConvert.SerializeObject(objetoComunicacaoRetorno, SabreCustomResult.ObtenhaJsonSerializerSettings());
        }
    }
}
