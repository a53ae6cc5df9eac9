/*
 * Creates IEmpresa objects through the inherited generic Crie. The instance method and the static
 * one make the identical call, so callers with an object and static callers get the same kind of
 * result.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.PrototipoCriador.Criadores.DominioProblema
{
	public class CriadorConceitosEmpresa : CriadorAbstrato, ICriadorConceitosEmpresa
	{
		public IEmpresa CrieEmpresaInterop()
		{
			return Crie<IEmpresa>();
		}

		public static IEmpresa CrieEmpresa()
		{
			return Crie<IEmpresa>();
		}

    }
}
