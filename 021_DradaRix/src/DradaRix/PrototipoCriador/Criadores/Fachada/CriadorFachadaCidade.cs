/*
 * Single static factory that hands back an IFachadaCidade through the inherited generic Crie.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.PrototipoCriador.Criadores.Fachada
{
	public class CriadorFachadaCidade : CriadorAbstrato
	{
		public static IFachadaCidade CrieFachadaCidade()
		{
			return Crie<IFachadaCidade>();
		}
	}
}
