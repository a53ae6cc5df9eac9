/*
 * Static factories for the person roles: patient, prescriber, clinic, laboratory and technical
 * responsible. Each one returns what CriadorAbstrato.Crie yields for its interface.
 */
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Utilitarios.Criadores;

namespace JalreDex.PrototipoCriador.Criadores.DominioProblema
{
    public class CriadorPapeisPessoa : CriadorAbstrato
    {
        public static IPaciente CriePaciente()
        {
            return Crie<IPaciente>();
        }

        /// <summary>
        /// A prescriber and a clinic created separately stay unlinked until callers set both sides.
        /// </summary>
        public static IPrescritor CriePrescritor()
        {
            return Crie<IPrescritor>();
        }

        public static IClinica CrieClinica()
        {
            return Crie<IClinica>();
        }

        public static ILaboratorio CrieLaboratorio()
        {
            return Crie<ILaboratorio>();
        }

        public static IResponsavelTecnico CrieResponsavelTecnico()
        {
            return Crie<IResponsavelTecnico>();
        }
    }
}
