/*
 * Remote-marked facade for the accounting SPED, with the same layout and fill methods as
 * IFachadaSPED but without its record counters.
 */
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using BRIREVAN.InterfacesNegocio;
using SPED.PrototipoCriador.Interfaces.DominioProblema;

namespace SPED.PrototipoCriador.Interfaces.Fachada
{
    [ObjetoRemoto]
    public interface IFachadaSPEDContabil : IObjetoRemoto
    {
        void CarregarLayout(string layout, IDocumento documento);
        void PopularDados(IDocumento documento);
    }
}
