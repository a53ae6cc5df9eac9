/*
 * Declares persistence for dispensing registration periods. It offers save, change and delete,
 * lookup by code or by a period object, a separate query for the active period, a full listing,
 * and FecharPeriodo to close a given period.
 */
using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    public interface IMapeadorPeriodoRegistroAviamento
    {
        IPeriodoRegistroAviamento Salvar(IPeriodoRegistroAviamento periodo);
        IPeriodoRegistroAviamento Alterar(IPeriodoRegistroAviamento periodo);
        bool Excluir(IPeriodoRegistroAviamento periodo);


        IPeriodoRegistroAviamento Consultar(long codigo);
        IPeriodoRegistroAviamento Consultar(IPeriodoRegistroAviamento periodo);
        IPeriodoRegistroAviamento ObtenhaPeriodoAtivo();
        IList<IPeriodoRegistroAviamento> ObtenhaTodosPeriodosRegistrados();

        void FecharPeriodo(IPeriodoRegistroAviamento periodo);
    }
}
