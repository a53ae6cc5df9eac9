using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.PrototipoCriador.Fachada.Suporte
{
    /// <summary>Creator of the start-up service for hosts that need an instance (interop).</summary>
    public interface ICriadorServicosInterop
    {
        IServicoPreparacaoContextoInicial CrieServicoPreparacaoContextoInicial();
    }
}
