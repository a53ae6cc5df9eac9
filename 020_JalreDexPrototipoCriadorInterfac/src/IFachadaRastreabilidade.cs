/*
 * Declares an ObjetoRemoto-tagged facade contract for saving, altering and listing
 * IRastreabilidade objects.
 */
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using System.Collections.Generic;

namespace JalreDex.PrototipoCriador.Interfaces.Fachada
{
    [ObjetoRemoto]
    public interface IFachadaRastreabilidade : IObjetoRemoto
    {
        /// <summary>
        /// Salvar and Alterar both return an IRastreabilidade rather than void.
        /// </summary>
        IRastreabilidade Salvar(IRastreabilidade rastreabilidade);
        IRastreabilidade Alterar(IRastreabilidade rastreabilidade);
        /// <summary>
        /// Listing is scoped to a single IOrdemServico.
        /// </summary>
        IList<IRastreabilidade> ObtenhaTodasRastreabilidades(IOrdemServico ordemServico);
    }
}
