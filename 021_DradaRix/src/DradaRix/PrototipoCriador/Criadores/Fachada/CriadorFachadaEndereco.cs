/*
 * Single static factory that hands back an IFachadaEndereco through the inherited generic Crie.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.PrototipoCriador.Criadores.Fachada
{
	public class CriadorFachadaEndereco : CriadorAbstrato
	{
		public static IFachadaEndereco CrieFachadaEndereco()
		{
			return Crie<IFachadaEndereco>();
		}
	}
}
