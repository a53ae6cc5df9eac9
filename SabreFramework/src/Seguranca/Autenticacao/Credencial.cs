/*
 * Carries a user's login data, with company and session identifiers beside the ICredencial
 * members, and wraps it in a Principal that pairs the credential with a Sessao of named items.
 */
using System;
using SabreFramework.Seguranca.Interfaces;

namespace SabreFramework.Seguranca.Autenticacao
{
    [Serializable]
    public class Credencial : ICredencial
    {
        public Credencial() { }

        public Credencial(string login, string senha)
        {
            Login = login;
            Senha = senha;
        }

        public long Codigo { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public long CodigoEmpresa { get; set; }
        public string SessaoID { get; set; }
    }

    public class Principal : IPrincipal
    {
        /// <summary>
        /// Each Principal makes its own Sessao at construction and never replaces it, so the
        /// session items live as long as the principal.
        /// </summary>
        private readonly Contexto.Sessao sessao = new Contexto.Sessao();

        public Principal() { }

        public Principal(ICredencial credencial)
        {
            Credencial = credencial;
        }

        public ICredencial Credencial { get; set; }

        public Contexto.Sessao Sessao
        {
            get { return sessao; }
        }
    }
}
