/*
 * Routes user definition, permission checks, authentication validation and password-log writes to
 * a single permissions mapper. Each call creates a new mapper and returns its result unchanged, so
 * calls share no state.
 */
using SabreFramework.DominioProblema;
using SabreFramework.Seguranca.Autenticacao;
using ZennoVio.DominioProblema.Configurações;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Mapeadores.Configurações;

namespace ZennoVio.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// Stateless, so instances can be created freely.
    /// </summary>
    public class FachadaConfiguracoes
    {
        public DefinicaoUsuario ObterDefinicaoUsuario(long Codigo)
            => new MapeadorPermissoesUsuario().ObterDefinicaoUsuario(Codigo);

        /// <summary>
        /// The result depends on three inputs together: the user, the feature and the release type.
        /// </summary>
        public bool ObterPermissaoUsuario(long CodigoUsuario, EPermissaoFuncionalidade ePermissao, EPermissaoLiberacao eLiberacao)
            => new MapeadorPermissoesUsuario().ObterPermissaoUsuario(CodigoUsuario, ePermissao, eLiberacao);

        public bool SalvarDefinicaoUsuario(DefinicaoUsuario usuario)
            => new MapeadorPermissoesUsuario().SalvarDefinicao(usuario);

        public bool ValidarAutenticacaoUsuario(DefinicaoUsuario usuario)
            => new MapeadorPermissoesUsuario().ValidarAutenticacaoUsuario(usuario);

        /// <summary>
        /// Unlike the bool methods above, logging returns a Retorno, passing the credential,
        /// history text, observation and screen name through to the mapper.
        /// </summary>
        public Retorno GravarLogSenhas(string historico, Credencial credencial, string observacao, string Tela)
            => new MapeadorPermissoesUsuario().GravarLogSenhas(historico, credencial, observacao, Tela);
    }
}
