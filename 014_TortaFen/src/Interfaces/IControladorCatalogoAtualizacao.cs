/*
 * Controller contract for the update-file catalog screen. It holds the ICatalogoAtualizacao screen
 * and the current IArquivoDeAtualizacao, and moves data between grid, view and model.
 */
using SabreFramework.Persistencia.Interfaces;

namespace TortaFen.Interfaces
{
    public interface IControladorCatalogoAtualizacao
    {
        ICatalogoAtualizacao Catalogo {get;set;}

        void ApresentaCatalogoNaGrid();
        void ApresentaCatalogoNoView();
        IArquivoDeAtualizacao EnviaParaModelo();
        IArquivoDeAtualizacao InfoAtual { get; set; }
        void LimparModelo();
        void GerarArquivoXML();
    }
}
