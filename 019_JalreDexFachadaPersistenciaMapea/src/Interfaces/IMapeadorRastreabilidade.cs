/*
 * Declares persistence operations for IRastreabilidade records: single records are saved and
 * altered, while deletion and listing work per IOrdemServico.
 */
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    public interface IMapeadorRastreabilidade
    {
        IRastreabilidade Salvar(IRastreabilidade rastreabilidade);
        IRastreabilidade Alterar(IRastreabilidade rastreabilidade);
        /// <summary>
        /// Takes the order, not a record, and reports the outcome as a bool.
        /// </summary>
        bool ExcluirRastreabilidades(IOrdemServico ordemServico);
        System.Collections.Generic.IList<IRastreabilidade> ObtenhaTodasRastreabilidades(IOrdemServico ordemServico);
    }
}
