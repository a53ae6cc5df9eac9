/*
 * Declares persistence for clinics. Save, change and two lookups, by object or by code, return an
 * IClinica, and deletion reports a bool. Clinics are listed either by loose arguments or per
 * prescriber.
 */
using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    public interface IMapeadorClinica
    {
        IClinica Salvar(IClinica clinica);
        IClinica Consultar(IClinica clinica);
        IClinica Consultar(long codigoClinica);
        IClinica Alterar(IClinica clinica);
        bool Excluir(IClinica clinica);

        IList<IClinica> ObtenhaClinicas(params object[] args);
        IList<IClinica> ObtenhaClinicas(IPrescritor medico);
    }
}
