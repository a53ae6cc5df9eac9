/*
 * Data holders passed between a host and the connector through the interfaces they implement.
 * ConfiguracaoDFe gathers the settings, and its ConfiguracaoNFe and ConfiguracaoNFCe parts are
 * created along with it. Each request class carries a ConfiguracaoDFe beside its own fields, and
 * the two return classes carry answers back. No class has logic: every member is an auto-property,
 * so nothing is validated, converted or defaulted beyond the two initializers shown.
 */
using System.Collections.Generic;
using BRIREVAN.Utilidades.DocumentoFiscalEletronico.Interfaces;
using BRIREVAN.Utilidades.LeitorNFe.Intefaces;

namespace BRIREVAN.Utilidades.DocumentoFiscalEletronico.DominioProblema
{
    /// <summary>The settings the host fills for the connector (see IConfiguracaoDFe).</summary>
    public class ConfiguracaoDFe : IConfiguracaoDFe
    {
        public int CodigoUF { get; set; }
        /// <summary>
        /// Created with the object, as ConfiguracaoNFCe is, so a host can set their members
        /// directly.
        /// </summary>
        public ConfiguracaoNFe ConfiguracaoNFe { get; set; } = new ConfiguracaoNFe();
        public ConfiguracaoNFCe ConfiguracaoNFCe { get; set; } = new ConfiguracaoNFCe();
        public bool EnvioSincrono { get; set; }
        public bool ImprimirNomeFantasiaEmitente { get; set; }
        public string RTCNPJ { get; set; }
        public string RTContato { get; set; }
        public string RTEmail { get; set; }
        public string RTTelefone { get; set; }
        public int idCSRT { get; set; }
        public string CSRT { get; set; }
    }

    /// <summary>
    /// The NF-e part of the settings; its texts stay null and its numbers stay 0 until the host
    /// sets them.
    /// </summary>
    public class ConfiguracaoNFe
    {
        /// <summary>"A1" or "A3" (both in the user's certificate store).</summary>
        public string TipoCertificado { get; set; }
        public string NumeroSerieCertificado { get; set; }
        /// <summary>"TLS" or "SSL".</summary>
        public string ProtocoloSeguranca { get; set; }
        /// <summary>Milliseconds a call to the tax authority may take.</summary>
        public int TimeOut { get; set; }
        public string Logo { get; set; }
        public bool ImprimirValorTotalProdutoLiquido { get; set; }
        public bool QuebraLinha { get; set; }
    }

    public class ConfiguracaoNFCe
    {
        public string IdToken { get; set; }
        public string CSC { get; set; }
        /// <summary>Issues NFC-e in offline contingency, from DataHoraAtivacaoContigencia, for Justificativa.</summary>
        public bool ContingenciaOffLine { get; set; }
        /// <summary>
        /// Kept as text; nothing here parses or checks it.
        /// </summary>
        public string DataHoraAtivacaoContigencia { get; set; }
        public string Justificativa { get; set; }
        public bool ImpressaoResumida { get; set; }
    }

    /// <summary>
    /// One emission request: the note, the settings, a lot id and the flags, all set by the caller.
    /// </summary>
    public class DadosEmissaoNFe : IDadosEmissaoNFe
    {
        public INFe NFe { get; set; }
        public IConfiguracaoDFe ConfiguracaoDFe { get; set; }
        public int IdLote { get; set; }
        public bool compartilhaICMS { get; set; }
        public bool Reenvio { get; set; }
        public bool ConsultarChave { get; set; }
        public bool EnviarNFCeContingenciaParaSEFAZ { get; set; }
    }

    /// <summary>
    /// An event request; unset numbers stay 0 and unset texts stay null, as nothing gives them
    /// defaults.
    /// </summary>
    public class DadosEnvioEventoNFe : IDadosEnvioEventoNFe
    {
        public IConfiguracaoDFe ConfiguracaoDFe { get; set; }
        public string NtfCnpjEmissor { get; set; }
        public int Modelo { get; set; }
        public int tpAmb { get; set; }
        public int IdLote { get; set; }
        public int EvenSeq { get; set; }
        public int EveTp { get; set; }
        public string ChaAcesso { get; set; }
        public string EvenProt { get; set; }
        public string EvexJust { get; set; }
        public string EveCorrecao { get; set; }
        public string EveDh { get; set; }
        public string CaminhoImagem { get; set; }
        public string ObstentativaEntrega { get; set; }
        public int MotivoInsucesso { get; set; }
        public string JustMovito { get; set; }
    }

    /// <summary>
    /// Query data; its number range is long here, while DadosInutilizacaoNFe keeps its range as
    /// int.
    /// </summary>
    public class DadosConsultaNFe : IDadosConsultaNFe
    {
        public IConfiguracaoDFe ConfiguracaoDFe { get; set; }
        public string CnpjEmpresa { get; set; }
        public int Modelo { get; set; }
        public int Ambiente { get; set; }
        public string ChaveNFe { get; set; }
        public string ufEmitente { get; set; }
        public long NumeroInicial { get; set; }
        public long NumeroFinal { get; set; }
    }

    public class DadosInutilizacaoNFe : IDadosInutilizacaoNFe
    {
        public IConfiguracaoDFe ConfiguracaoDFe { get; set; }
        public string NtfCnpjEmissor { get; set; }
        public int Modelo { get; set; }
        public int tpAmb { get; set; }
        public int Ano { get; set; }
        public int NtfSerie { get; set; }
        public int NumeroInicial { get; set; }
        public int NumeroFinal { get; set; }
        public string Justificativa { get; set; }
    }

    /// <summary>
    /// E-mail data: the recipients as a sequence, and the sender's server settings in a separate
    /// object.
    /// </summary>
    public class DadosEnvioEmail : IDadosEnvioEmail
    {
        public IDadosRemetenteEmail DadosRemetenteEmail { get; set; }
        public IEnumerable<string> Destinatarios { get; set; }
        public string Assunto { get; set; }
        public string Mensagem { get; set; }
        public string PathXML { get; set; }
        public string PathPDF { get; set; }
    }

    public class DadosRemetenteEmail : IDadosRemetenteEmail
    {
        public string ServidorSMTP { get; set; }
        /// <summary>
        /// Port and SSL are kept as text; converting them is left to the code that reads them.
        /// </summary>
        public string Porta { get; set; }
        public string SSL { get; set; }
        public string Email { get; set; }
        public string Senha { get; set; }
        public string NomeExibicao { get; set; }
    }

    /// <summary>
    /// The answer of a send or an event; every field, the situation code included, is text.
    /// </summary>
    public class RetornoDocumentoFiscal : IRetornoDocumentoFiscal
    {
        public string SitCodigo { get; set; }
        public string SitDescricao { get; set; }
        public string DocProtocolo { get; set; }
        public string DocEvenSeq { get; set; }
        public string DocChaAcesso { get; set; }
        public string DocXMLDownload { get; set; }
        public string DocPDFDownload { get; set; }
    }

    public class RetornoConsultaDocumentoFiscal : IRetornoConsultaDocumentoFiscal
    {
        public string DocChaAcesso { get; set; }
        public string DocProtocolo { get; set; }
        /// <summary>
        /// Unlike SitCodigo of RetornoDocumentoFiscal, the situation code here is a number.
        /// </summary>
        public int DocSitCodigo { get; set; }
        public string DocSitDescricao { get; set; }
    }
}
