/*
 * Single static factory that returns an IAutenticacao from the inherited generic Crie, typed by
 * the interface it asks for.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.PrototipoCriador.Criadores.DominioProblema
{
	public class CriadorConceitosIdentidadeAcesso : CriadorAbstrato
	{
		public static IAutenticacao CrieAutenticacao()
		{
			return Crie<IAutenticacao>();
		}
	}

}
