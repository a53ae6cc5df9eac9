/*
 * Declares persistence for control panel records, each fetched by its ETipoRegistroPainelControle
 * type. Save and change return nothing, deletion reports a bool, and ObtenhaTodos returns a list
 * of records.
 */
using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    public interface IMapeadorPainelControle
    {
        IRegistroPainelControle Obtenha(ETipoRegistroPainelControle tipoRegistro);
        void Salvar(IRegistroPainelControle registro);
        void Alterar(IRegistroPainelControle registro);
        bool Excluir(IRegistroPainelControle registro);
        IList<IRegistroPainelControle> ObtenhaTodos();
    }
}
