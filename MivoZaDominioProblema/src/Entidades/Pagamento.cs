/*
 * Holds one payable title for the automatic payment remittance: who is paid, the document, its
 * dates and amounts, the bank fields, and the payment configuration and favorecido it is sent
 * with. It holds data only and has no behavior of its own.
 */
using MivoZa.DominioProblema.Enumeradores;
using System;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Título a pagar a um favorecido, pago por remessa de pagamento automático.
    /// </summary>
    public class Pagamento
    {
        public long Codigo { get; set; }
        public string NumeroDocumento { get; set; }
        public long CodigoBeneficiario { get; set; }
        public string NomeBeneficiario { get; set; }
        public string CpfCnpj { get; set; }
        public long TipoDocumeto { get; set; }
        public string NomeDocumento { get; set; }
        public DateTime DataEmissao { get; set; }
        public DateTime DataVencimento { get; set; }
        /// <summary>
        /// DateTime is a value type, so a title never paid or never set reads as DateTime.MinValue,
        /// not null.
        /// </summary>
        public DateTime DataPagamento { get; set; }
        /// <summary>
        /// The amounts are doubles, so sums of them can carry binary rounding.
        /// </summary>
        public double ValorTitulo { get; set; }
        public double Desconto { get; set; }
        public double Acrescimo { get; set; }
        public double Multa { get; set; }
        public string NossoNumero { get; set; }
        public string LinhaDigitavel { get; set; }
        public string Espcie { get; set; }
        public string Moeda { get; set; }
        public string TipoMovimento { get; set; }

        /// <summary>Segmento do registro na remessa (A, J, N, O).</summary>
        public string Segmento { get; set; }
        /// <summary>
        /// Tells which register the favorecido comes from; Cliente is 0, so an unset value reads as
        /// Cliente.
        /// </summary>
        public ETipoDefinicaoPessoa TipoPessoa { get; set; }
        public long Empresa { get; set; }
        public string NomeArquivo { get; set; }
        public ConfiguracaoPagamento ConfiguracaoPagamento { get; set; }
        public Favorecido Favorecido { get; set; }
    }
}
