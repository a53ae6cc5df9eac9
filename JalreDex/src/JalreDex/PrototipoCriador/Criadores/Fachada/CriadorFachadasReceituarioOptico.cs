/*
 * Static factories that return the prescriber, traceability and technical responsible facades as
 * interfaces, leaving the concrete class to CriadorAbstrato.Crie.
 */
using JalreDex.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Utilitarios.Criadores;

namespace JalreDex.PrototipoCriador.Criadores.Fachada
{
    /// <summary>
    /// Each call asks Crie again; nothing is cached in this class.
    /// </summary>
    public class CriadorFachadasReceituarioOptico : CriadorAbstrato
    {
        public static IFachadaPrescritor CrieFachadaPrescritor()
        {
            return Crie<IFachadaPrescritor>();
        }

        public static IFachadaRastreabilidade CrieFachadaRastreabilidade()
        {
            return Crie<IFachadaRastreabilidade>();
        }

        public static IFachadaResponsavelTecnico CrieFachadaResponsavelTecnico()
        {
            return Crie<IFachadaResponsavelTecnico>();
        }
    }
}
