/*
 * Controller contract for the application-parameter panel, exposing the ParametroAplicacao being
 * edited and adding or removing its values.
 */
using SabreFramework.DominioProblema.Sistema;

namespace TortaFen.Interfaces
{
    public interface IControladorPainelParametroAplicacao
    {
        void IniciarValores();
        void AdicinarValorParametro();
        ParametroAplicacao ParametroAplicacao {get; set;}
        bool ExcluirValorParametro();
    }
}
