/*
 * Contract implemented by ControladorCatalogoECFAutorizado. Unlike the database-catalog contract,
 * it does not extend IControladorAbstratoApresentacao.
 */
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.DominioProblema.Interfaces;

namespace TortaFen.Interfaces
{
    public interface IControladorCatalogoECFAutorizado : IOperacoesTela, IOperacoesBasicas
    {
        IECF ECF {get;set;}

        void ApresentarCatalogoNaGrid();
        IECF ToModel();
        void ToView();
        void GerarArquivo();


    }
}
