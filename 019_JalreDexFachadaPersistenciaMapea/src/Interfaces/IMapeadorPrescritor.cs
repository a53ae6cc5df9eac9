using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    /// <summary>
    /// Especifica um mapeador de prescritor.
    /// </summary>
    public interface IMapeadorPrescritor
    {
        /// <summary>
        /// Salva um prescritor.
        /// </summary>
        IPrescritor Salvar(IPrescritor medico);

        /// <summary>
        /// Consulta um presctritor.
        /// </summary>
        IPrescritor Consultar(IPrescritor medico);

        /// <summary>
        /// Consulta um prescritor pelo código.
        /// </summary>
        IPrescritor Consultar(long codPrescritor);

        /// <summary>
        /// Altera um prescritor.
        /// </summary>
        IPrescritor Alterar(IPrescritor medico);

        /// <summary>
        /// Exclui um prescritor.
        /// </summary>
        bool Excluir(IPrescritor medico);

        /// <summary>
        /// Obtém os prescritores.
        /// </summary>
        IList<IPrescritor> ObtenhaPrescritors(params object[] args);
    }
}
