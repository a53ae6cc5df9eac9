/*
 * Declares the persistence contract for IResponsavelTecnico records: lookup by instance or by long
 * code, writes that return an instance, a delete reported as a bool, and listing.
 */
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    public interface IMapeadorResponsavelTecnico
    {
        IResponsavelTecnico Consultar(IResponsavelTecnico responsavelTecnico);
        IResponsavelTecnico Consultar(long codResponsavelTecnico);
        IResponsavelTecnico Salvar(IResponsavelTecnico responsavelTecnico);
        IResponsavelTecnico Alterar(IResponsavelTecnico responsavelTecnico);
        bool Excluir(IResponsavelTecnico responsavelTecnico);
        /// <summary>
        /// Filters arrive as untyped params objects, so their meaning and order are set by the
        /// implementing mapper.
        /// </summary>
        System.Collections.Generic.IList<IResponsavelTecnico> ObtenhaResponsaveisTecnicos(params object[] args);
        IResponsavelTecnico ObtenhaResponsavelTecnicoVigente();
    }
}
