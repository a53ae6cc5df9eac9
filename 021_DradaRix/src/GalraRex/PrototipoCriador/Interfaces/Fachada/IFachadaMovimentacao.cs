using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;

namespace GalraRex.PrototipoCriador.Interfaces.Fachada
{
    [ObjetoRemoto]
    public interface IFachadaMovimentacao : IObjetoRemoto
    {
        /// <summary>A movimentação da empresa com a sequência dada, ou null.</summary>
        IMovimentacao ObtenhaMovimentacao(long empresa, long sequencia);
    }
}
