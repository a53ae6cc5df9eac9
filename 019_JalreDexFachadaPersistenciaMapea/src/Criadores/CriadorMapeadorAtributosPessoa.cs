/*
 * Static factory methods each return the result of the inherited generic Crie<T> for one mapper
 * interface, covering the patient, patient-attribute, prescriber, laboratory and clinic mappers.
 */
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;

using SabreFramework.Utilitarios.Criadores;

namespace JalreDex.FachadaPersistencia.Mapeadores.Criadores
{
    public class CriadorMapeadorAtributosPessoa : CriadorAbstrato
    {
        public static IMapeadorPaciente CrieMapeadorPaciente()
        {
            return Crie<IMapeadorPaciente>();
        }

        /// <summary>
        /// The attribute mapper is typed as IMapeadorAtributo.
        /// </summary>
        public static IMapeadorAtributo CrieMapeadorAtributosPaciente()
        {
            return Crie<IMapeadorAtributo>();
        }

        public static IMapeadorPrescritor CrieMapeadorPrescritor()
        {
            return Crie<IMapeadorPrescritor>();
        }

        public static IMapeadorLaboratorio CrieMapeadorLaboratorio()
        {
            return Crie<IMapeadorLaboratorio>();
        }

        public static IMapeadorClinica CrieMapeadorClinica()
        {
            return Crie<IMapeadorClinica>();
        }
    }
}
