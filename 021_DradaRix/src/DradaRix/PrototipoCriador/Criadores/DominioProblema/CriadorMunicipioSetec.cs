/*
 * Single static factory that returns an IMunicipioSetec from the inherited generic Crie.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.PrototipoCriador.Criadores.DominioProblema
{
	public class CriadorMunicipioSetec : CriadorAbstrato
	{
		public static IMunicipioSetec CrieMunicipioSetec()
		{
			return Crie<IMunicipioSetec>();
		}
	}
}
