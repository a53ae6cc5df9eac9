/*
 * Single static factory that hands back an IFachadaEmpresa through the inherited generic Crie.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.PrototipoCriador.Criadores.Fachada
{
	public class CriadorFachadaEmpresa : CriadorAbstrato
	{
		public static IFachadaEmpresa CrieFachadaEmpresa()
		{
			return Crie<IFachadaEmpresa>();
		}
	}
}
