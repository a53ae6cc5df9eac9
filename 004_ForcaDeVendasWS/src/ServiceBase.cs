/*
 * Abstract web service base that brackets a device synchronization with PostIniciar and
 * PostFinalizar. PostIniciar authenticates the caller, builds a DadosSincronizacao marked
 * Executando in the shared ContextoIntegracao singleton, persists it and returns the session ID.
 * PostFinalizar reloads the company's current sync record into _sincronizacaoAtual, marks it
 * Concluido and saves it. Both use the same envelope: Status starts false, errors become text
 * through MensagemErro (which also releases the sync semaphore), and the web connection is closed
 * before the JSON reply.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel.Activation;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using ForcaDeVendas.DominioProblema.Dados;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.DominioProblema.Enumeradores;
using ForcaDeVendas.FachadaPersistencia.Fachadas;
using ForcaDeVendasWS.DominioProblema.Apresentacao;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using ForcaDeVendasWS.Servicos.Uteis;
using Newtonsoft.Json;
using SabreFramework.Persistencia;

namespace ForcaDeVendasWS
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public abstract class ServiceBase : WebService {

        /// <summary>
        /// Filled by ObtenhaDadosSincronizacao within the same request. PostFinalizar reads it
        /// right after loading it, so it must not be used before that call.
        /// </summary>
        private DadosSincronizacao _sincronizacaoAtual;

        [WebMethod(EnableSession = true)]
        protected void ObtenhaDadosSincronizacao(Empresa empresa) {
            // Overwrites the field on every call, so each request works with the record as stored
            // at that moment.
            _sincronizacaoAtual = new FachadaDadosSincronizacao().ObtenhaDadosSincronizacaoAtual(empresa);
        }

        [WebMethod(EnableSession = true)]
        public string PostIniciar(String objComJson) {
            var objetoComunicacaoRetorno = new ObjetoComunicacao() { Status = false };
            try
            {
                //gravar dados da sincronização para que seja possível conferir se um outro terminal está sincronizando
                var objetoComunicacao = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<Empresa>(objComJson);

                var utilitarioAutenticacao = new UtilitarioAutenticacao();
                utilitarioAutenticacao.ObtenhaContextoPrincipal(objetoComunicacao.ObjetoAutenticacao as DTOCredencial);

                ObtenhaDadosSincronizacao(objetoComunicacao.ObjetoRetorno as Empresa);

                var contexto = ContextoIntegracao.Instancia;
                var dadosSincronizacao = new DadosSincronizacao();
                // The record is built and placed in ContextoIntegracao.Instancia before
                // authentication, so it sits in the context even when authentication fails. It is
                // persisted only on success.
                dadosSincronizacao.DataHora = DateTime.Now;
                dadosSincronizacao.Descricao = "Iniciando processo de envio de dados para o Middleware";
                dadosSincronizacao.Empresa = objetoComunicacao.ObjetoRetorno as Empresa;
                dadosSincronizacao.SituacaoImportacaoEnum = ESituacaoImportacao.Executando;
                dadosSincronizacao.TipoSincronizacaoEnum = ETipoSincronizacao.SincronizacaoMBLMDW;
                contexto.ImportacaoAtual = dadosSincronizacao;
                if (utilitarioAutenticacao.AutenticarUsuarioEhAparelho(objetoComunicacao.ObjetoAutenticacao as DTOCredencial))
                {
                    new FachadaDadosSincronizacao().CriarDadosSincronizacao(ContextoIntegracao.Instancia.ImportacaoAtual);
                    // The session ID sent back here is the value ValideChaveSessao compares a
                    // request's ChaveSessao against.
                    objetoComunicacaoRetorno.ObjetoRetorno = HttpContext.Current.Session.SessionID;
                    objetoComunicacaoRetorno.ObjetoAutenticacao = new object();
                    objetoComunicacaoRetorno.Status = true;
                }
            }
            catch (Exception ex)
            {
                // Failures report FalhaIniciar with the truncated exception text appended, and
                // they release the sync semaphore.
                objetoComunicacaoRetorno.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaIniciar);
            }
            // obrigatório fechar as conexões em todo término de chamada servico
            GerenteConexao.FecharConexaoWeb();
            return ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacaoRetorno);
        }


        [WebMethod(EnableSession = true)]
        public string PostFinalizar(String objComJson) {
            var objetoComunicacaoRetorno = new ObjetoComunicacao() { Status = false };
            try
            {
                // gravar na tabela de sincronização que o processo finalizou
                var objetoComunicacao = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<Empresa>(objComJson);

                var utilitarioAutenticacao = new UtilitarioAutenticacao();
                utilitarioAutenticacao.ObtenhaContextoPrincipal(objetoComunicacao.ObjetoAutenticacao as DTOCredencial);

                ObtenhaDadosSincronizacao(objetoComunicacao.ObjetoRetorno as Empresa);
                // If the facade finds no current record, _sincronizacaoAtual is null, this
                // assignment throws, and the catch reports FalhaFinalizar.
                _sincronizacaoAtual.Descricao = "Finalizando processo de envio de dados para o Middleware";
                _sincronizacaoAtual.Empresa = objetoComunicacao.ObjetoRetorno as Empresa;
                _sincronizacaoAtual.SituacaoImportacaoEnum = ESituacaoImportacao.Concluido;
                // The record is changed in memory before authentication but saved only if
                // authentication passes.
                if (utilitarioAutenticacao.AutenticarUsuarioEhAparelho(objetoComunicacao.ObjetoAutenticacao as DTOCredencial))
                {
                    // ObjetoRetorno carries the edit result's own Status. The envelope Status
                    // becomes true whenever authentication passed, whatever the edit reported.
                    objetoComunicacaoRetorno.ObjetoRetorno = new FachadaDadosSincronizacao().EditarDadosSincronizacao(_sincronizacaoAtual).Status;
                    objetoComunicacaoRetorno.Status = true;                   
                }

            }
            catch (Exception ex)
            {
                objetoComunicacaoRetorno.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaFinalizar);
            }
            // obrigatório fechar as conexões em todo término de chamada servico
            GerenteConexao.FecharConexaoWeb();
            return ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacaoRetorno);
        }
    }
}
