/*
 * Static factories for the service order, history, traceability entry, order check, dispensing
 * record and dispensing period. Each one hands its interface type to CriadorAbstrato.Crie and
 * returns the result unchanged.
 */
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Utilitarios.Criadores;

namespace JalreDex.PrototipoCriador.Criadores.DominioProblema
{
    public class CriadorConceitosRastreabilidade : CriadorAbstrato
    {
        /// <summary>
        /// The order is returned without any history or traceability entries linked; callers attach
        /// them.
        /// </summary>
        public static IOrdemServico CrieOrdemServico()
        {
            return Crie<IOrdemServico>();
        }

        public static IHistorico CrieHistorico()
        {
            return Crie<IHistorico>();
        }

        public static IRastreabilidade CrieRastreabilidade()
        {
            return Crie<IRastreabilidade>();
        }

        public static IConferenciaOS CrieConferenciaOS()
        {
            return Crie<IConferenciaOS>();
        }

        public static IRegistroAviamentoReceituarioOptico CrieRegistroAviamentoReceituarioOptico()
        {
            return Crie<IRegistroAviamentoReceituarioOptico>();
        }

        public static IPeriodoRegistroAviamento CriePeriodoRegistroAviamento()
        {
            return Crie<IPeriodoRegistroAviamento>();
        }
    }
}
