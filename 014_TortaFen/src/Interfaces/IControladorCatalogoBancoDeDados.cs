/*
 * Contract implemented by ControladorCatalogoBancoDeDados. It adds the current model, grid
 * loading, view-model copying and catalog saving to the shared screen operations.
 */
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Pesquisa.Interfaces;

namespace TortaFen.Interfaces
{
    public interface IControladorCatalogoBancoDeDados : IControladorAbstratoApresentacao, IOperacoesTela, IOperacoesBasicas
    {
        IBancoDados BancoDados {get;set;}
        
        void ApresentarCatalogoNaGrid();
        void ToView();
        IBancoDados ToModel();
        void GerarArquivo();

    }
}
