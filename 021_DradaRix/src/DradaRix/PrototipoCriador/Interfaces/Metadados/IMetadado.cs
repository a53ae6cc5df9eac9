using SabreFramework.Persistencia.Mapeamento.Interfaces;

namespace DradaRix.PrototipoCriador.Interfaces.Metadados
{
    /// <summary>How a company is stored (table and columns).</summary>
    public interface IMetadadoEmpresa : IMetadado
    {
    }

    /// <summary>How a city is stored.</summary>
    public interface IMetadadoCidade : IMetadado
    {
    }
}
