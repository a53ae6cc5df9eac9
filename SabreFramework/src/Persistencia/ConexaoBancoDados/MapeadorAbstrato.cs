/*
 * Base class for mappers. It gives them commands on the active database, transaction calls passed
 * on to GerenteConexao's per-thread transaction, and an audit write to log_senhas. The constructor
 * calls the iniciar hook, so a subclass's override runs before the body of that subclass's own
 * constructor.
 */
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Seguranca.Contexto;

namespace SabreFramework.Persistencia.ConexaoBancoDados
{
    /// <summary>
    /// Base of the mappers: commands and transactions on the active database.
    /// </summary>
    public abstract class MapeadorAbstrato
    {
        protected MapeadorAbstrato()
        {
            iniciar();
        }

        /// <summary>Hook a mapper overrides to set itself up; called from the constructor.</summary>
        protected virtual void iniciar()
        {
        }

        public bool UsarLazyLoad { get; set; }

        public IComando ObtenhaComando(string sql)
        {
            return new Comando(sql);
        }

        public void InicieTransacao()
        {
            // Starting a transaction when one is already open on this thread does nothing, so
            // nested calls share the outer transaction.
            GerenteConexao.InicieTransacao();
        }

        public void AceiteTransacao()
        {
            GerenteConexao.AceiteTransacao();
        }

        public void RejeiteTransacao()
        {
            GerenteConexao.RejeiteTransacao();
        }

        /// <summary>Writes an audit entry into log_senhas for the logged user.</summary>
        public Retorno GravarLogSenha(LogSenha log)
        {
            try
            {
                var credencial = ContextoPrincipal.Principal != null ? ContextoPrincipal.Principal.Credencial : null;
                // When a user is logged in and the entry names no user, the entry takes that
                // user's code and login; an entry that already has a name keeps it.
                if (credencial != null && log.NomeUsuario == null)
                {
                    log.CodigoUsuario = credencial.Codigo;
                    log.NomeUsuario = credencial.Login;
                }
                using (var comando = ObtenhaComando("INSERT INTO log_senhas (data, hora, codigo_usuario, nome_usuario, historico, tela, observacoes) " +
                                                    "VALUES (@data, @hora, @codigo, @nome, @historico, @tela, @observacoes)"))
                {
                    // Date and time go in separate columns: the date part of DataHora, and its
                    // time as HH:mm:ss text. Processo fills the tela column.
                    comando.AdicioneParametro("data", log.DataHora.Date).AdicioneParametro("hora", log.DataHora.ToString("HH:mm:ss"))
                        .AdicioneParametro("codigo", log.CodigoUsuario).AdicioneParametro("nome", log.NomeUsuario)
                        .AdicioneParametro("historico", log.Historico).AdicioneParametro("tela", log.Processo)
                        .AdicioneParametro("observacoes", log.Observacoes);
                    comando.Execute();
                }
                return new Retorno(true);
            }
            catch (System.Exception ex)
            {
                // A failure is not thrown: it comes back in the returned Retorno as false with the
                // exception's message, so callers have to check the result.
                return new Retorno(false, ex.Message);
            }
        }
    }
}
