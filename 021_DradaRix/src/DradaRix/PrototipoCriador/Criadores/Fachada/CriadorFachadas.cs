/*
 * Holds two factories. The first is a set of static methods that return configuration, replication
 * and fiscal-document facades from the inherited generic Crie. The second is an instance class
 * that exposes the initial-context service through ICriadorServicosInterop. That second class does
 * not inherit CriadorAbstrato; it reaches Crie only by calling
 * CriadorServicoPreparacaoContextoInicial.CrieServico.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Fachada.Suporte;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;

namespace DradaRix.PrototipoCriador.Criadores.Fachada
{
	public class CriadorFachadas : CriadorAbstrato
	{
		public static IFachadaConfiguracoes CrieFachadaConfiguracoes()
		{
			return Crie<IFachadaConfiguracoes>();
		}

		public static IFachadaReplicacao CrieFachadaReplicacao()
		{
			return Crie<IFachadaReplicacao>();
		}

		public static IFachadaConfiguracaoDocumentoFiscalEletronico CrieFachadaConfiguracaoDocumentoFiscalEletronico()
		{
			return Crie<IFachadaConfiguracaoDocumentoFiscalEletronico>();
		}

		public static IFachadaConfiguracaoNFSe CrieFachadaConfiguracaoNFSe()
		{
			return Crie<IFachadaConfiguracaoNFSe>();
		}
	}

	/// <summary>
	/// Instance wrapper that lets the service be obtained through an interface. Each call returns
	/// whatever CrieServico produces.
	/// </summary>
	public class CriadorServicosInterop : ICriadorServicosInterop
	{
		public IServicoPreparacaoContextoInicial CrieServicoPreparacaoContextoInicial()
		{
			return CriadorServicoPreparacaoContextoInicial.CrieServico();
		}
	}
}
