/*
 * Static factory methods for the patient attribute model; each one returns whatever
 * CriadorAbstrato.Crie builds for the requested interface.
 */
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Utilitarios.Criadores;

namespace JalreDex.PrototipoCriador.Criadores.DominioProblema
{
    /// <summary>
    /// Callers receive only the interface type; the concrete class comes from Crie.
    /// </summary>
    public class CriadorAtributosPaciente : CriadorAbstrato
    {
        public static IAtributo CrieAtributo()
        {
            return Crie<IAtributo>();
        }

        public static ICategoriaAtributos CrieCategoriaAtributo()
        {
            return Crie<ICategoriaAtributos>();
        }

        public static IAtributoPaciente CrieAtributoPaciente()
        {
            return Crie<IAtributoPaciente>();
        }

        public static IValorAtributo CrieValorAtributo()
        {
            return Crie<IValorAtributo>();
        }
    }
}
