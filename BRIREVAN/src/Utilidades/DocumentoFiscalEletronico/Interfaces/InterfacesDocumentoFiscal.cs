/*
 * Describes the data each fiscal document operation takes in and gives back: emitting an NF-e or
 * NFC-e, sending an event, querying, voiding a number range, producing a DANFE and mailing the
 * files. Every input interface except the two e-mail ones carries an IConfiguracaoDFe, so each
 * call brings the company's settings along, and emission also carries the INFe to be built. The
 * inputs are read-only apart from ObstentativaEntrega. Both result interfaces have a setter on
 * every member, so they can be filled in after the operation.
 */
using System.Collections.Generic;
using BRIREVAN.Utilidades.DocumentoFiscalEletronico.DominioProblema;
using BRIREVAN.Utilidades.LeitorNFe.Intefaces;

namespace BRIREVAN.Utilidades.DocumentoFiscalEletronico.Interfaces
{
    /// <summary>A company's electronic fiscal document settings, as the connector reads them.</summary>
    public interface IConfiguracaoDFe
    {
        int CodigoUF { get; }
        ConfiguracaoNFe ConfiguracaoNFe { get; }
        ConfiguracaoNFCe ConfiguracaoNFCe { get; }
        /// <summary>Sends NF-e lots to be answered at once instead of by receipt.</summary>
        bool EnvioSincrono { get; }
        bool ImprimirNomeFantasiaEmitente { get; }
        /// <summary>Technical responsible (infRespTec) and its CSRT.</summary>
        string RTCNPJ { get; }
        string RTContato { get; }
        string RTEmail { get; }
        string RTTelefone { get; }
        int idCSRT { get; }
        string CSRT { get; }
    }

    public interface IDadosEmissaoNFe
    {
        INFe NFe { get; }
        IConfiguracaoDFe ConfiguracaoDFe { get; }
        int IdLote { get; }
        bool compartilhaICMS { get; }
        /// <summary>A new attempt for a document sent before; with ConsultarChave its key is first looked up.</summary>
        bool Reenvio { get; }
        bool ConsultarChave { get; }
        bool EnviarNFCeContingenciaParaSEFAZ { get; }
    }

    /// <summary>An event on an NF-e (cancellation, correction letter, manifestation, delivery) and the status query.</summary>
    public interface IDadosEnvioEventoNFe
    {
        IConfiguracaoDFe ConfiguracaoDFe { get; }
        string NtfCnpjEmissor { get; }
        int Modelo { get; }
        /// <summary>
        /// Environment is a plain int here and in IDadosInutilizacaoNFe, and is named Ambiente in
        /// IDadosConsultaNFe, while Ide.tpAmb in the note uses the TpcnTipoAmbiente enum
        /// (taProducao 1, taHomologacao 2).
        /// </summary>
        int tpAmb { get; }
        int IdLote { get; }
        int EvenSeq { get; }
        /// <summary>Event type code (manifestation: 210200, 210210, 210220, 210240).</summary>
        int EveTp { get; }
        string ChaAcesso { get; }
        string EvenProt { get; }
        string EvexJust { get; }
        string EveCorrecao { get; }
        string EveDh { get; }
        string CaminhoImagem { get; }
        /// <summary>
        /// This is the only member of an input interface with a setter, so code handling the event
        /// can change it after the data is built.
        /// </summary>
        string ObstentativaEntrega { get; set; }
        int MotivoInsucesso { get; }
        string JustMovito { get; }
    }

    public interface IDadosConsultaNFe
    {
        IConfiguracaoDFe ConfiguracaoDFe { get; }
        string CnpjEmpresa { get; }
        int Modelo { get; }
        int Ambiente { get; }
        string ChaveNFe { get; }
        /// <summary>State (abbreviation) of the party asking for the distribution.</summary>
        string ufEmitente { get; }
        /// <summary>
        /// The range bounds are long here but int in IDadosInutilizacaoNFe.
        /// </summary>
        long NumeroInicial { get; }
        long NumeroFinal { get; }
    }

    public interface IDadosInutilizacaoNFe
    {
        IConfiguracaoDFe ConfiguracaoDFe { get; }
        string NtfCnpjEmissor { get; }
        int Modelo { get; }
        int tpAmb { get; }
        int Ano { get; }
        int NtfSerie { get; }
        int NumeroInicial { get; }
        int NumeroFinal { get; }
        string Justificativa { get; }
    }

    public interface IDadosDanfe
    {
        IConfiguracaoDFe ConfiguracaoDFe { get; }
        string arquivoXML { get; }
        string arquivoPDF { get; }
        bool ImprimirDiretoNFCe { get; }
        string ImpressoraNFCe { get; }
    }

    public interface IDadosEnvioEmail
    {
        IDadosRemetenteEmail DadosRemetenteEmail { get; }
        IEnumerable<string> Destinatarios { get; }
        string Assunto { get; }
        string Mensagem { get; }
        string PathXML { get; }
        string PathPDF { get; }
    }

    public interface IDadosRemetenteEmail
    {
        string ServidorSMTP { get; }
        /// <summary>
        /// The port is kept as text, like SSL below, and has to be turned into a number by whoever
        /// opens the connection.
        /// </summary>
        string Porta { get; }
        /// <summary>"1" for SSL.</summary>
        string SSL { get; }
        string Email { get; }
        string Senha { get; }
        string NomeExibicao { get; }
    }

    public interface IRetornoDocumentoFiscal
    {
        /// <summary>
        /// The situation code is text here, while IRetornoConsultaDocumentoFiscal.DocSitCodigo is
        /// an int.
        /// </summary>
        string SitCodigo { get; set; }
        string SitDescricao { get; set; }
        string DocProtocolo { get; set; }
        string DocEvenSeq { get; set; }
        string DocChaAcesso { get; set; }
        string DocXMLDownload { get; set; }
        string DocPDFDownload { get; set; }
    }

    public interface IRetornoConsultaDocumentoFiscal
    {
        string DocChaAcesso { get; set; }
        string DocProtocolo { get; set; }
        int DocSitCodigo { get; set; }
        string DocSitDescricao { get; set; }
    }
}
