/*
 * Declares persistence for attribute categories. Save, change and lookup by code return an
 * ICategoriaAtributos, deletion reports a bool, and the listing comes back as a concrete List
 * rather than an IList.
 */
using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    public interface IMapeadorCategoriaAtributos
    {
        ICategoriaAtributos SalvarCategoria(ICategoriaAtributos categoria);
        ICategoriaAtributos AlterarCategoria(ICategoriaAtributos categoria);
        ICategoriaAtributos ConsultaCategoria(long codigo);
        bool ExcluirCategoria(ICategoriaAtributos categoria);
        List<ICategoriaAtributos> ObtemListaCategoriaAtributos();
    }
}
