using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;

namespace GalraRex.PrototipoCriador.Interfaces.Fachada
{
    [ObjetoRemoto]
    public interface IFachadaProduto : IObjetoRemoto
    {
        /// <summary>O produto com o código dado, ou null.</summary>
        IProduto Consultar(string codigo);
    }
}
