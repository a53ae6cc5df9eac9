/*
 * Common facade for SPED documents: load a layout into an IDocumento, fill it with PopularDados,
 * and read two long record counters.
 */
using SabreFramework.Distribuicao.Interfaces;
using BRIREVAN.InterfacesNegocio;

namespace SPED.PrototipoCriador.Interfaces.Fachada
{
    public interface IFachadaSPED : IObjetoRemoto
    {
        void CarregarLayout(string layout, IDocumento documento);
        void PopularDados(IDocumento documento);
        long RegistrosProcessados { get; }
        long NumeroRegistrosProcessados { get; }
    }
}
