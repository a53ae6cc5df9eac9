/*
 * Holds every field printed on or sent for one boleto: the configuration and title it comes from,
 * the payer, messages, bank and beneficiary data, nosso número, dates and amounts. The constructor
 * fills each reference, so a new Boleto can be navigated until callers replace them. All values
 * are plain properties with no computation.
 */
using GalraRex.DominioProblema.Financeiro;
using GalraRex.DominioProblema.Papel;
using System;
using System.Collections.Generic;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Boleto emitido para um título a receber, pela configuração de um beneficiário.
    /// </summary>
    public class Boleto
    {
        /// <summary>
        /// Builds a full default tree: ConfiguracaoBoleto brings its own Beneficiario, SMTP
        /// settings, conta corrente, bank and address, so one new Boleto creates all of them.
        /// </summary>
        public Boleto()
        {
            Configuracao = new ConfiguracaoBoleto();
            Titulo = new TituloFinanceiro();
            Pagador = new Cliente();
            // Starts as an empty list, never null.
            Mensagens = new List<MensagemBoleto>();
        }

        public long Codigo { get; set; }
        public ConfiguracaoBoleto Configuracao { get; set; }
        public TituloFinanceiro Titulo { get; set; }
        public Cliente Pagador { get; set; }
        public List<MensagemBoleto> Mensagens { get; set; }
        /// <summary>
        /// The bank and beneficiary data here are separate copies from Configuracao.Beneficiario,
        /// and nothing here keeps them equal.
        /// </summary>
        public int CodigoBanco { get; set; }
        public string CodigoBeneficiario { get; set; }
        public string NomeBeneficiario { get; set; }
        public int Carteira { get; set; }
        public string NossoNumero { get; set; }
        /// <summary>
        /// The nosso número is kept both as text and as a numeric sequence; nothing here derives
        /// one from the other.
        /// </summary>
        public long SequenciaNossoNumero { get; set; }
        public string NumeroDocumento { get; set; }
        /// <summary>
        /// These dates are not nullable, so unset ones read as DateTime.MinValue.
        /// </summary>
        public DateTime DataDocumento { get; set; }
        public DateTime DataVencimento { get; set; }
        public DateTime DataProcessamento { get; set; }
        public string LocalPagamento { get; set; }
        public string DadosPagador { get; set; }
        public string Especie { get; set; }
        public string Aceite { get; set; }
        public string Moeda { get; set; }
        public double QuantidadeMoeda { get; set; }
        /// <summary>
        /// Amounts are doubles, and ValorCobrado is a stored value; it is not computed here from
        /// the document value, interest, fine and deductions.
        /// </summary>
        public double ValorDocumento { get; set; }
        public double Juros { get; set; }
        public double Multa { get; set; }
        public double Desconto { get; set; }
        public double OutrasDeducoes { get; set; }
        public double OutrosAcrescimos { get; set; }
        public double ValorCobrado { get; set; }
        public int DiasProtesto { get; set; }
        public bool ProtestoDiasUteis { get; set; }
        public int CodigoProtesto { get; set; }
        public short CodigoModalidade { get; set; }
        public string LinhaDigitavel { get; set; }
        public string NomeArquivo { get; set; }
    }
}
