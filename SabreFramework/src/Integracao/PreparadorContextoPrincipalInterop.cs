using SabreFramework.Persistencia;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Seguranca.Contexto;
using SabreFramework.Seguranca.Interfaces;

namespace SabreFramework.Integracao
{
    /// <summary>
    /// Prepares the main context for a program that starts on its own (or a legacy host): the
    /// credential, the session's items and the active connection.
    /// </summary>
    public class PreparadorContextoPrincipalInterop
    {
        public ICredencial Credencial
        {
            get { return ContextoPrincipal.Principal != null ? ContextoPrincipal.Principal.Credencial : null; }
            set
            {
                if (ContextoPrincipal.Principal == null)
                    ContextoPrincipal.Principal = new Principal(value);
                else
                    ContextoPrincipal.Principal.Credencial = value;
            }
        }

        public void AdicioneItemContextoPrincipal(string chave, object valor)
        {
            if (ContextoPrincipal.Principal == null)
                ContextoPrincipal.Principal = new Principal();
            ContextoPrincipal.Principal.Sessao.AdicioneItem(chave, valor);
        }

        /// <summary>Makes the catalogue's connection with this identifier (the company code) the active one.</summary>
        public void DefinaConexaoAtiva(string identificador)
        {
            GerenteConexao.DefinaConexaoAtiva(identificador);
        }
    }
}
