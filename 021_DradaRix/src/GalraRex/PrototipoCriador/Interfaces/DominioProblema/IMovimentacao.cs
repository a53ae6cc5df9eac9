using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Uteis.Enumeradores;

namespace GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>Movimentação (orçamento ou nota fiscal de saída), identificada pela empresa e pela sequência.</summary>
    public interface IMovimentacao
    {
        IEmpresa Empresa { get; set; }
        long Sequencia { get; set; }
        EStatusMovimentacao Status { get; set; }
    }
}
