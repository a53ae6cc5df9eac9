/*
 * Single static factory that hands back an IFachadaEstado through the inherited generic Crie.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.PrototipoCriador.Criadores.Fachada
{
	public class CriadorFachadaEstado : CriadorAbstrato
	{
		public static IFachadaEstado CrieFachadaEstado()
		{
			return Crie<IFachadaEstado>();
		}
	}
}
