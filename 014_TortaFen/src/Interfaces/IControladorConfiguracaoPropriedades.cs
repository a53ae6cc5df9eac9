/*
 * Controller contract for an application properties screen. It adds path lookup and assembly and
 * module management to the shared screen operations.
 */
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Pesquisa.Interfaces;

namespace TortaFen.Interfaces
{
    public interface IControladorConfiguracaoPropriedades : IControladorAbstratoApresentacao, IOperacoesTela, IOperacoesBasicas
    {
        void AdicionarAssembly();
        void IniciarInformacoes();
        string ObtenhaCaminho();
        string ObtenhaArquivoConfServidor();
        void AdicioneModulo(string p);
        /// <summary>
        /// Both this method and ExcluirModuloSelecionado take the module as a string.
        /// </summary>
        void ApresentarAssembliesModuloSelecionado( string modulo );
        void ExcluirAssembly();
        void ExcluirModuloSelecionado( string modulo );
    }
}
