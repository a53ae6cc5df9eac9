/*
 * Helpers shared by the web services. Extension methods on ObjetoComunicacao check the session key
 * and authenticate the credential carried in ObjetoAutenticacao. The Exception extension
 * MensagemErro turns a failure into a client-facing message. MensagemErro first releases the
 * synchronization semaphore through DesbloquearSemaforo, so every service that reports an error
 * through it also frees the sync lock. The message text is an EMensagemErroComunicacao description
 * with the exception message appended.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using ForcaDeVendas.FachadaPersistencia;
using ForcaDeVendas.FachadaPersistencia.Fachadas;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using ForcaDeVendasWS.Servicos.Uteis;
using SabreFramework.Persistencia;

namespace ForcaDeVendasWS
{
    public static class Comunicacao
    {
        /// <summary>
        /// Returns true when ChaveSessao differs from the current ASP.NET session ID, and false
        /// when they match. Equals is called on ChaveSessao, so a null key throws
        /// NullReferenceException.
        /// </summary>
        public static bool ValideChaveSessao(this ObjetoComunicacao o)
        {
            return !o.ChaveSessao.Equals(HttpContext.Current.Session.SessionID);
        }

        [WebMethod(EnableSession = true)]
        public static bool ValideCredencial(this ObjetoComunicacao o)
        {
            var utilitarioAutenticacao = new UtilitarioAutenticacao();
            // The principal context is loaded from the same DTOCredencial before authentication
            // runs. If ObjetoAutenticacao is not a DTOCredencial, both calls receive null.
            utilitarioAutenticacao.ObtenhaContextoPrincipal(o.ObjetoAutenticacao as DTOCredencial);
            var resultado = utilitarioAutenticacao.AutenticarUsuarioEhAparelho(o.ObjetoAutenticacao as DTOCredencial);
            // The web connection is closed after authentication, with the result already captured
            // in a local.
            GerenteConexao.FecharConexaoWeb();
            return resultado;
        }

        [WebMethod(EnableSession = true)]
        public static string MensagemErro(this Exception e, EMensagemErroComunicacao en)
        {
            //Desbloquear semáforo em caso de falha
            try
            {
                DesbloquearSemaforo();
            }
            catch (Exception ex)
            {
                // If unlocking itself fails, that exception replaces the original one and the
                // category falls back to FalhaGenerica, so the client sees the unlock error text
                // instead.
                e = ex;
                en = EMensagemErroComunicacao.FalhaGenerica;
            }            

            var retorno = EMensagemErroComunicacao.FalhaGenerica.Descricao;
            // Keeps at most 34 characters of the exception message: a 50-character message is cut
            // to its first 34, while a 20-character one is kept whole.
            var mensagem = e.Message.Length > 34 ? e.Message.Remove(34) : e.Message;

            // Each listed category gets its own description followed by the truncated message. Any
            // other category, such as FalhaChaveSessao or FalhaObtenhaLotes, keeps the
            // FalhaGenerica description with no exception text appended.
            if (en.Equals(EMensagemErroComunicacao.FalhaAutenticarCredencial))
                retorno = EMensagemErroComunicacao.FalhaAutenticarCredencial.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaIniciar))
                retorno = EMensagemErroComunicacao.FalhaIniciar.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaFinalizar))
                retorno = EMensagemErroComunicacao.FalhaFinalizar.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaReceberDadosVendedor))
                retorno = EMensagemErroComunicacao.FalhaReceberDadosVendedor.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaGruposProdutos))
                retorno = EMensagemErroComunicacao.FalhaObtenhaGruposProdutos.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaClientes))
                retorno = EMensagemErroComunicacao.FalhaObtenhaClientes.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaListasDePreco))
                retorno = EMensagemErroComunicacao.FalhaObtenhaListasDePreco.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaProdutos))
                retorno = EMensagemErroComunicacao.FalhaObtenhaProdutos.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaUnidades))
                retorno = EMensagemErroComunicacao.FalhaObtenhaUnidades.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaUnidadesSecundariasProdutos))
                retorno = EMensagemErroComunicacao.FalhaObtenhaUnidadesSecundariasProdutos.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaCidades))
                retorno = EMensagemErroComunicacao.FalhaObtenhaCidades.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaVendedores))
                retorno = EMensagemErroComunicacao.FalhaObtenhaVendedores.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaMotivosNaoVenda))
                retorno = EMensagemErroComunicacao.FalhaObtenhaMotivosNaoVenda.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaMovimentacoes))
                retorno = EMensagemErroComunicacao.FalhaObtenhaMovimentacoes.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaTransportadoras))
                retorno = EMensagemErroComunicacao.FalhaObtenhaTransportadoras.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaCondicoesDePagamento))
                retorno = EMensagemErroComunicacao.FalhaObtenhaCondicoesDePagamento.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaGruposDeClientes))
                retorno = EMensagemErroComunicacao.FalhaObtenhaGruposDeClientes.Descricao + mensagem;
            else if (en.Equals(EMensagemErroComunicacao.FalhaObtenhaAgendamentos))
                retorno = EMensagemErroComunicacao.FalhaObtenhaAgendamentos.Descricao + mensagem;
            return retorno;
        }

        internal static void DesbloquearSemaforo()
        {
            // Releases the semaphore through a fresh FachadaDadosSincronizacao. Any exception
            // propagates to the caller, and MensagemErro catches it.
            var fachada = new FachadaDadosSincronizacao();
            fachada.DesbloquearSemaforo();
        }
    } 
}
