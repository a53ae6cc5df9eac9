/*
 * Declares persistence for patients. Save returns the patient, lookup works by code or returns
 * every match for a name, change returns nothing, and deletion reports a bool; filtered listing is
 * also provided.
 */
using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    public interface IMapeadorPaciente
    {
        IPaciente Salvar(IPaciente paciente);
        IPaciente Consultar(long codPaciente);
        IList<IPaciente> Consultar(string Nome);
        void Alterar(IPaciente paciente);
        bool Excluir(IPaciente paciente);
        IList<IPaciente> ObtenhaPacientes(params object[] args);
        IPaciente ObtenhaPaciente(IPaciente paciente);
    }
}
