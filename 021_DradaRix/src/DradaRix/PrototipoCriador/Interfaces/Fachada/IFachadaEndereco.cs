/*
 * Address lookups, mostly taking params arrays, so a caller may pass zero arguments and the method
 * then receives an empty array. ObtenhaEndereco takes an IEndereco and returns one.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using System.Collections.Generic;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Cuidado alterar uma interface com este cabecalho
    /// </summary>
    [ObjetoRemoto]
    public interface IFachadaEndereco : IObjetoRemoto
    {
        IEndereco ObtenhaEndereco(IEndereco endereco);
        IList<IPais> ObtenhaPaises();
        IList<IEstado> ObtenhaEstados(params IPais[] args);
        IList<ICidade> ObtenhaCidades(params IEstado[] args);
        /// <summary>
        /// ObtenhaEnderecos and ObtenhaBairros accept params object[], so the compiler checks
        /// neither the types nor the count of their arguments.
        /// </summary>
        IList<IEndereco> ObtenhaEnderecos(params object[] args);
        IList<IBairro> ObtenhaBairros(params object[] args);
        IList<ITelefone> ObtenhaTelefones(params ITelefone[] args);
    }
}
