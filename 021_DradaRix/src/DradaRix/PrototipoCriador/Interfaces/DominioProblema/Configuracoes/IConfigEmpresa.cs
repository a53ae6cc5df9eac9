/*
 * Groups the settings that issuing NF-e and sending e-mail need: company identity, the signing
 * certificate, the SMTP account, NF-e web services, environment and folders, and the DANFE layout.
 * IConfigNfe nests the web-service and DANFE settings, and IConfigEmail nests its proxy, so one
 * root object can carry a whole configuration.
 */
using SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes;

namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    /// <summary>The company's data that its NF-e carry.</summary>
    public interface IConfigEmpresa
    {
        string Cnpj { get; set; }
        string InscricaoEstadual { get; set; }
        string ModeloNfe { get; set; }
        string SerieNfe { get; set; }
        string SiglaEstado { get; set; }
        string CodigoIbgeEstado { get; set; }
        /// <summary>
        /// Time zone as free text; its format is not fixed here.
        /// </summary>
        string TimeZone { get; set; }
    }

    /// <summary>The digital certificate and how many days before it expires to warn.</summary>
    public interface IConfigCertificado
    {
        string NumeroSerie { get; set; }
        /// <summary>
        /// A whole number of days; the certificate's expiry date is not held here, only how far
        /// ahead to warn.
        /// </summary>
        int DiasAvisarCertificadoExpirando { get; set; }
    }

    /// <summary>The SMTP account that sends e-mails, and its proxy.</summary>
    public interface IConfigEmail
    {
        IConfigProxyEmail ConfigProxyEmail { get; set; }
        string EnderecoDeEmail { get; set; }
        string NomeExibicao { get; set; }
        /// <summary>
        /// The port is a string, so it is not checked to be numeric here.
        /// </summary>
        string Porta { get; set; }
        string Senha { get; set; }
        string ServidorSmtp { get; set; }
        bool UtilizaSsl { get; set; }
    }

    /// <summary>NF-e settings: web services, environment, folders and the DANFE.</summary>
    public interface IConfigNfe
    {
        IConfigWebServiceNfe ConfigWebServicesNfe { get; set; }
        ETipoAmbienteNfe TipoAmbienteNfe { get; set; }
        bool AtivaTrace { get; set; }
        IConfigDanfe ConfigDanfe { get; set; }
        /// <summary>
        /// Three separate packet folders sit beside DiretorioPrincipal and DiretorioSchemas, and
        /// each is a free path string.
        /// </summary>
        string DiretorioArquivoPacketXtr { get; set; }
        string DiretorioArquivoPacketCCeXtr { get; set; }
        string DiretorioArquivoPacketFormSegXtr { get; set; }
        string DiretorioPrincipal { get; set; }
        string DiretorioSchemas { get; set; }
        string VersaoProcesso { get; set; }
    }

    /// <summary>How the DANFE is printed.</summary>
    public interface IConfigDanfe
    {
        EPosicaoImpressaoCanhotoDanfe PosicaoImpressaoCanhoto { get; set; }
        string DiretorioLogo { get; set; }
        ETipoDescricaoDescontoDanfe TipoDescricaoDesconto { get; set; }
        string FormatoItemQtd { get; set; }
        string FormatoItemUnt { get; set; }
        int TamanhoFonteObservacao { get; set; }
        EOrientacaoPapelDanfe OrientacaoPapel { get; set; }
        bool TotalizarCfop { get; set; }
    }
}
