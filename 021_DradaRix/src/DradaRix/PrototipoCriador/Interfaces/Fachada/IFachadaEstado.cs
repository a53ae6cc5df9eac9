using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Cuidado ao alterar uma interface com este cabecalho
    /// </summary>
    [ObjetoRemoto]
    public interface IFachadaEstado: IObjetoRemoto
    {
        /// <summary>
        /// Looks up a state by its abbreviation.
        /// </summary>
        IEstado ObtenhaEstado(string UF);
    }
}
