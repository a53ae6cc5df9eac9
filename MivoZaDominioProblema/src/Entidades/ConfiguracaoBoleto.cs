/*
 * Settings from which a boleto and its files are produced. The constructor builds the beneficiary,
 * the SMTP settings and an empty list of message lines. Every field is set independently: the
 * nosso número range, the remittance sequence and the Venda/Comum flag pairs carry no checks or
 * logic in this class.
 */
using GalraRex.DominioProblema.Email;
using System.Collections.Generic;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Configuração de emissão de boletos de um beneficiário: faixa do nosso número, carteira,
    /// leiautes e diretórios dos arquivos, mensagens, impressão e registro online.
    /// </summary>
    public class ConfiguracaoBoleto
    {
        public ConfiguracaoBoleto()
        {
            Beneficiario = new Beneficiario();
            ConfiguracaoSMTP = new ConfiguracaoSMTP();
            Mensagens = new List<string>();
            // Certificado starts as an empty string rather than null, unlike the other text
            // fields.
            Certificado = "";
        }

        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public Beneficiario Beneficiario { get; set; }
        public ConfiguracaoSMTP ConfiguracaoSMTP { get; set; }
        /// <summary>
        /// Nothing here keeps ProximoNossoNumero within InicioNossoNumero to FimNossoNumero, or
        /// advances it.
        /// </summary>
        public long ProximoNossoNumero { get; set; }
        public long InicioNossoNumero { get; set; }
        public long FimNossoNumero { get; set; }
        /// <summary>
        /// A stored counter for remittance files; this class never increments it.
        /// </summary>
        public long SequenciaArquivoRemessa { get; set; }

        /// <summary>Sigla da espécie do documento (DM, DS...).</summary>
        public string Especie { get; set; }
        public string Aceite { get; set; }
        public int Carteira { get; set; }
        public string VariacaoCarteira { get; set; }
        public string LeiauteRemessa { get; set; }
        public string LeiauteRetorno { get; set; }
        public string LocalPagamento { get; set; }
        public string DiretorioArquivoRemessa { get; set; }
        public string DiretorioArquivoRetorno { get; set; }
        public string DiretorioArquivoBoleto { get; set; }
        /// <summary>
        /// Each option comes as a Venda flag and a Comum flag; this class holds no logic choosing
        /// between them.
        /// </summary>
        public bool ComprovanteEntregaVenda { get; set; }
        public bool ComprovanteEntregaComum { get; set; }
        public bool ReciboPagadorVenda { get; set; }
        public bool ReciboPagadorComum { get; set; }
        public bool FormatoCarneVenda { get; set; }
        public bool FormatoCarneComum { get; set; }
        public bool ProtestarDiasUteisVenda { get; set; }
        public bool ProtestarDiasUteisComum { get; set; }
        /// <summary>
        /// Plain text lines here, while Boleto keeps MensagemBoleto objects; nothing in this class
        /// converts between the two.
        /// </summary>
        public List<string> Mensagens { get; set; }

        /// <summary>Ambiente do registro online: 0 homologação, 1 produção.</summary>
        public int Ambiente { get; set; }
        public bool Inativar { get; set; }
        public string Certificado { get; set; }

        /// <summary>Registro online: 0 inativo, 1 ativo.</summary>
        public int StatusRegistroOnline { get; set; }
        /// <summary>
        /// Online registration credentials, held as plain string properties like the other
        /// settings.
        /// </summary>
        public string ClienteId { get; set; }
        public string SecretPass { get; set; }
        public int CodigoProtesto { get; set; }
        public int DiasDevolucao { get; set; }
        public int DiasNegativar { get; set; }
        public int ModalidadeCobranca { get; set; }
        /// <summary>
        /// A text version for the remittance layout, kept separately from LeiauteRemessa.
        /// </summary>
        public string VersaoLayoutArquivoRemessa { get; set; }
    }
}
