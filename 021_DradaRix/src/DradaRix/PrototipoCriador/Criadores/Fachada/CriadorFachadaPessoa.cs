/*
 * Single static factory that hands back an IFachadaPessoa through the inherited generic Crie.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.PrototipoCriador.Criadores.Fachada
{
	public class CriadorFachadaPessoa : CriadorAbstrato
	{
		public static IFachadaPessoa CrieFachadaPessoa()
		{
			return Crie<IFachadaPessoa>();
		}
	}
}
