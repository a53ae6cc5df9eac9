using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    /// <summary>
    /// Especifica um mapeador de laboratório.
    /// </summary>
    public interface IMapeadorLaboratorio
    {
        /// <summary>
        /// Salva um laboratório.
        /// </summary>
        ILaboratorio Salvar(ILaboratorio laboratorio);

        /// <summary>
        /// Consulta o laboratório pelo código.
        /// </summary>
        ILaboratorio Consultar(long codlab);

        /// <summary>
        /// Altera o laboratório.
        /// </summary>
        ILaboratorio Alterar(ILaboratorio laboratorio);

        /// <summary>
        /// Exclui o laboratório.
        /// </summary>
        bool Excluir(ILaboratorio laboratorio);

        /// <summary>
        /// Obtém todos os laboratórios.
        /// </summary>
        IList<ILaboratorio> ObtenhaTodos(params object[] args);
    }
}
