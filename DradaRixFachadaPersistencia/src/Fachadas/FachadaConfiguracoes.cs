/*
 * Loads and saves a company's settings through MapeadorConfiguracoes, and each class reads one
 * named group of rows into an empty object from CriadorConfiguracoes. After loading, the general
 * settings are stamped with the company code. The fiscal documents' settings get the company
 * itself from the company facade. The NFS-e facade reads the same "DocumentoFiscalEletronico"
 * group and returns only its NFS-e part. Every read yields null when the company has no row in the
 * group.
 */
using DradaRix.FachadaPersistencia.Mapeadores;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;

namespace DradaRix.FachadaPersistencia.Fachadas
{
    /// <summary>The settings of a company (group "Configuracao"); null where it has none.</summary>
    [InterfaceReferencia(typeof(IFachadaConfiguracoes))]
    public class FachadaConfiguracoes : IFachadaConfiguracoes
    {
        private const string Grupo = "Configuracao";
        private readonly MapeadorConfiguracoes mapeador = new MapeadorConfiguracoes();

        public IConfiguracao ObtenhaConfiguracao(long codEmpresa)
        {
            // CodigoEmpresa is set after loading, so the returned object can be passed straight
            // back to SalveConfiguracoes, which reads the company code from it.
            var configuracao = mapeador.Obtenha(codEmpresa, Grupo, CriadorConfiguracoes.CrieConfiguracao());
            if (configuracao != null)
                configuracao.CodigoEmpresa = codEmpresa;
            return configuracao;
        }

        public void SalveConfiguracoes(IConfiguracao configuracao)
        {
            // Replaces all of the company's rows in this group with the properties of configuracao
            // as they are now.
            mapeador.Salve(configuracao.CodigoEmpresa, Grupo, configuracao);
        }
    }

    /// <summary>The electronic fiscal documents' settings of a company (group "DocumentoFiscalEletronico").</summary>
    [InterfaceReferencia(typeof(IFachadaConfiguracaoDocumentoFiscalEletronico))]
    public class FachadaConfiguracaoDocumentoFiscalEletronico : IFachadaConfiguracaoDocumentoFiscalEletronico
    {
        /// <summary>
        /// Public so that FachadaConfiguracaoNFSe reads the same rows.
        /// </summary>
        public const string Grupo = "DocumentoFiscalEletronico";

        public IConfiguracaoDocumentoFiscalEletronico ObtenhaConfiguracaoDocumentoFiscalEletronico(long CodigoEmpresa)
        {
            var configuracao = new MapeadorConfiguracoes().Obtenha(CodigoEmpresa, Grupo, CriadorConfiguracoes.CrieConfigDocumentoFiscalEletronico());
            // The company is looked up by code through the company facade and attached only when
            // settings were found.
            if (configuracao != null)
                configuracao.Empresa = CriadorFachadaEmpresa.CrieFachadaEmpresa().Consultar(CodigoEmpresa);
            return configuracao;
        }
    }

    /// <summary>The NFS-e part of the company's electronic fiscal documents' settings.</summary>
    [InterfaceReferencia(typeof(IFachadaConfiguracaoNFSe))]
    public class FachadaConfiguracaoNFSe : IFachadaConfiguracaoNFSe
    {
        public IConfiguracaoNFSe ObterConfiguracaoNFSe(long empresa)
        {
            var configuracao = new MapeadorConfiguracoes().Obtenha(empresa, FachadaConfiguracaoDocumentoFiscalEletronico.Grupo, CriadorConfiguracoes.CrieConfigDocumentoFiscalEletronico());
            // The whole group is loaded, no company is attached, and only ConfiguracaoNFSe is
            // kept.
            return configuracao == null ? null : configuracao.ConfiguracaoNFSe;
        }
    }
}
