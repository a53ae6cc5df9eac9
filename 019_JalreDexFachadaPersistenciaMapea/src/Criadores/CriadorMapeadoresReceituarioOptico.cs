/*
 * Provides static factory methods that return persistence mappers for the optical prescription
 * area by interface type. Each method delegates to the generic Crie<T> inherited from
 * CriadorAbstrato, so callers get an interface without naming a concrete mapper class. Every
 * method takes no arguments except the second CrieMapeadorRastreabilidade overload.
 */
using SabreFramework.Utilitarios.Criadores;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using SabreFramework.Persistencia.Interfaces;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores.Criadores
{
    public class CriadorMapeadoresReceituarioOptico : CriadorAbstrato
    {
        public static IMapeadorAtributo CrieMapeadorAtributo()
        {
            return Crie<IMapeadorAtributo>();
        }
        public static IMapeadorCategoriaAtributos CrieMapeadorCategoriaAtributo()
        {
            return Crie<IMapeadorCategoriaAtributos>();
        }
        public static IMapeadorPrescritor CrieMapeadorPrescritor()
        {
            return Crie<IMapeadorPrescritor>();
        }
        public static IMapeadorPrescricao CrieMapeadorPrescricao()
        {
            return Crie<IMapeadorPrescricao>();
        }

        public static IMapeadorRastreabilidade CrieMapeadorRastreabilidade()
        {
            return Crie<IMapeadorRastreabilidade>();
        }

        /// <summary>
        /// Unlike the parameterless overload, this passes the movement item to Crie as an extra
        /// argument for creating the mapper.
        /// </summary>
        public static IMapeadorRastreabilidade CrieMapeadorRastreabilidade(IItemMovimentacao movimentacao)
        {
            return Crie<IMapeadorRastreabilidade>(movimentacao);
        }

        public static IMapeadorOrdemServicoPrescricao CrieMapeadorOrdemServicoPrescricao()
        {
            return Crie<IMapeadorOrdemServicoPrescricao>();
        }
        public static IMapeadorResponsavelTecnico CrieMapeadorResponsavelTecnico()
        {
            return Crie<IMapeadorResponsavelTecnico>();
        }
        public static IMapeadorPaciente CrieMapeadorPaciente()
        {
            return Crie<IMapeadorPaciente>();
        }
        public static IMapeadorPeriodoRegistroAviamento CrieMapeadorPeriodoRegistroAviamento()
        {
            return Crie<IMapeadorPeriodoRegistroAviamento>();
        }
    }
}
