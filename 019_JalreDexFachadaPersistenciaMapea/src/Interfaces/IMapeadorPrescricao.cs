using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    /// <summary>
    /// Especifica um mapeador de prescrição
    /// </summary>
    public interface IMapeadorPrescricao
    {
        /// <summary>
        /// Consulta a última Prescriçâo de um paciente
        /// </summary>
        /// <param name="paciente">O paciente da prescrição</param>
        /// <returns>A prescrição</returns>
        IPrescricao ConsultaUltimaPrescricaoPaciente(IPaciente paciente);
        /// <summary>
        /// Salva a prescrição
        /// </summary>
        /// <param name="receita">A prescrição a ser salva</param>
        /// <returns>A prescrição salva</returns>
        IPrescricao SalvarPrescricao(IPrescricao receita);
        /// <summary>
        /// Consulta uma prescrição
        /// </summary>
        /// <param name="codPrescricao">O código da prescrição</param>
        /// <returns>A prescrição consultada</returns>
        IPrescricao ConsultaPrescricao(long codPrescricao);
        /// <summary>
        /// Obtém todas as prescrições
        /// </summary>
        /// <returns>A lista de prescrições</returns>
        List<IPrescricao> ObtemTodasPrescricaos();
        /// <summary>
        /// Altera uma prescrição
        /// </summary>
        /// <param name="receita">A prescrição a ser alterada</param>
        void AlterarPrescricao(IPrescricao receita);
        /// <summary>
        /// Exclui uma prescrição
        /// </summary>
        /// <param name="receita">A prescrição a ser excluída</param>
        void ExcluirPrescricao(IPrescricao receita);
        /// <summary>
        /// Obtém todas as prescrições
        /// </summary>
        /// <param name="args">Parâmetros de filtragem</param>
        /// <returns>A lista de prescrições filtradas</returns>
        IList<IPrescricao> ObtenhaTodos(params object[] args);

        /// <summary>
        /// The prescription is passed by ref, so an implementation may replace the caller's
        /// reference, not only fill in its fields. Read the variable again after the call.
        /// </summary>
        void PreenchaDetalhesPrescricao(ref IPrescricao receita);
    }
}
