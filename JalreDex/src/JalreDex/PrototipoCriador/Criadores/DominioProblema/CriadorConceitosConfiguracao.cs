/*
 * Static factories for the control panel register and its items, both delegating to
 * CriadorAbstrato.Crie.
 */
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Utilitarios.Criadores;

namespace JalreDex.PrototipoCriador.Criadores.DominioProblema
{
    public class CriadorConceitosConfiguracao : CriadorAbstrato
    {
        /// <summary>
        /// An item created here is not added to any register's ItensRegistro.
        /// </summary>
        public static IRegistroPainelControle CrieRegistroPainelControle()
        {
            return Crie<IRegistroPainelControle>();
        }

        public static IItemRegistroPainelControle CrieItemRegistroPainelControle()
        {
            return Crie<IItemRegistroPainelControle>();
        }
    }
}
