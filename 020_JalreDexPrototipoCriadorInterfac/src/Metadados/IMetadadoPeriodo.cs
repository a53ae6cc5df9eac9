using SabreFramework.Persistencia.Mapeamento.Interfaces;

namespace JalreDex.PrototipoCriador.Interfaces.Metadados
{
    /// <summary>How an aviamento period is stored.</summary>
    public interface IMetadadoPeriodo : IMetadado
    {
    }
}
