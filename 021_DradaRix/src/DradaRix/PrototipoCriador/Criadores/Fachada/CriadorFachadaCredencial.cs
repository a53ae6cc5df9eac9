/*
 * Static factory for IFachadaCredencial. Its method is named plain Crie, and the explicit type
 * argument in the body picks the inherited generic Crie, so the method does not call itself.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.PrototipoCriador.Criadores.Fachada
{
	public class CriadorFachadaCredencial : CriadorAbstrato
	{
		public static IFachadaCredencial Crie()
		{
			return Crie<IFachadaCredencial>();
		}
	}
}
