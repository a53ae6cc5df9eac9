/*
 * Declares the persistence contract for attributes. Save, change and lookup by code each hand back
 * an IAtributo, the two deletes report a bool, and listing returns either all attributes or one
 * category's.
 */
using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    public interface IMapeadorAtributo
    {
        IAtributo SalvarAtributo(IAtributo Atributo);
        IAtributo AlterarAtributo(IAtributo Atributo);
        IAtributo ConsultaAtributo(long codAtributo);
        bool ExcluirAtributo(IAtributo Atributo);
        bool ExcluirAtributos(IList<IAtributo> Atributos);
        IList<IAtributo> ObtemListaAtributos();
        IList<IAtributo> ObtemListaAtributos(ICategoriaAtributos categoria);
    }
}
