/*
 * Static factory for IServicoPreparacaoContextoInicial. It is also reached through
 * CriadorServicosInterop, which forwards to CrieServico.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.PrototipoCriador.Criadores.Fachada
{
	public class CriadorServicoPreparacaoContextoInicial : CriadorAbstrato
	{
		public static IServicoPreparacaoContextoInicial CrieServico()
		{
			return Crie<IServicoPreparacaoContextoInicial>();
		}
	}
}
