/*
 * Static factories for configuration objects, each delegating to the inherited generic Crie with
 * one interface type. Two families sit side by side. One is the IConfig-prefixed interfaces for
 * certificate, DANFE, e-mail, company, NF-e, e-mail proxy and web service. The other is the
 * IConfiguracao-prefixed interfaces, which include per-document ones for NFe, NFCe, MDFe and NFSe.
 */
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.PrototipoCriador.Criadores.DominioProblema
{
	public class CriadorConfiguracoes : CriadorAbstrato
	{
		public static IConfiguracoesEmpresa CrieConfiguracoesEmpresa()
		{
			return Crie<IConfiguracoesEmpresa>();
		}

		public static IConfiguracao CrieConfiguracao()
		{
			return Crie<IConfiguracao>();
		}
		public static IConfigCertificado CrieConfigCertificado()
		{
			return Crie<IConfigCertificado>();
		}
		public static IConfigDanfe CrieConfigDanfe()
		{
			return Crie<IConfigDanfe>();
		}
		public static IConfigEmail CrieConfigEmail()
		{
			return Crie<IConfigEmail>();
		}
		public static IConfigEmpresa CrieConfigEmpresa()
		{
			return Crie<IConfigEmpresa>();
		}
		public static IConfigNfe CrieConfigNfe()
		{
			return Crie<IConfigNfe>();
		}
		public static IConfigProxyEmail CrieConfigProxyEmail()
		{
			return Crie<IConfigProxyEmail>();
		}
		/// <summary>
		/// The method name drops the Nfe suffix that its return type IConfigWebServiceNfe carries,
		/// so search by type rather than by method name.
		/// </summary>
		public static IConfigWebServiceNfe CrieConfigWebService()
		{
			return Crie<IConfigWebServiceNfe>();
		}


		/// <summary>
		/// From here on, the factories return the document-specific IConfiguracao types, not the
		/// shorter IConfig ones above.
		/// </summary>
		public static IConfiguracaoDocumentoFiscalEletronico CrieConfigDocumentoFiscalEletronico()
		{
			return Crie<IConfiguracaoDocumentoFiscalEletronico>();
		}

		public static IConfiguracaoNFe CrieConfiguracaoNFe()
		{
			return Crie<IConfiguracaoNFe>();
		}

		public static IConfiguracaoNFCe CrieConfiguracaoNFCe()
		{
			return Crie<IConfiguracaoNFCe>();
		}

		public static IConfiguracaoMDFe CrieConfiguracaoMDFe()
		{
			return Crie<IConfiguracaoMDFe>();
		}

		public static IConfiguracaoNFSe CrieConfiguracaoNFSe()
		{
			return Crie<IConfiguracaoNFSe>();
		}
	}
}
