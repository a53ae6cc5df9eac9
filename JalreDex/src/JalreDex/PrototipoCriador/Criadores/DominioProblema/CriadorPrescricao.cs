/*
 * Static factories for prescriptions, eye definitions and visual acuity, all delegating to
 * CriadorAbstrato.Crie.
 */
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Utilitarios.Criadores;

namespace JalreDex.PrototipoCriador.Criadores.DominioProblema
{
    public class CriadorPrescricao : CriadorAbstrato
    {
        public static IPrescricao CriePrescricao()
        {
            return Crie<IPrescricao>();
        }

        /// <summary>
        /// This method sets no Posicao on the eye definition it returns.
        /// </summary>
        public static IDefinicaoOcular CrieDefinicaoOcular()
        {
            return Crie<IDefinicaoOcular>();
        }

        public static IAcuidadeVisual CrieAcuidadeVisual()
        {
            return Crie<IAcuidadeVisual>();
        }
    }
}
