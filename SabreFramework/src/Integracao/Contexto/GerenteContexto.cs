using SabreFramework.Persistencia;
using SabreFramework.Seguranca.Contexto;

namespace SabreFramework.Integracao.Contexto
{
    /// <summary>The module's context in the session: which catalogue connection the module works on.</summary>
    public class GerenteContexto
    {
        private static readonly GerenteContexto instancia = new GerenteContexto();

        public static GerenteContexto Instancia
        {
            get { return instancia; }
        }

        /// <summary>The session of the logged principal (null when nobody is logged).</summary>
        public Sessao ObtenhaContextoModuloSessao()
        {
            return ContextoPrincipal.Principal != null ? ContextoPrincipal.Principal.Sessao : null;
        }

        /// <summary>Makes that catalogue connection the active one for the module.</summary>
        public void DefinaConexaoPrincipalModulo(Sessao contexto, IdentificadorDadosConexao conexao)
        {
            GerenteConexao.DefinaConexaoAtiva(conexao.Identificador);
        }
    }
}
