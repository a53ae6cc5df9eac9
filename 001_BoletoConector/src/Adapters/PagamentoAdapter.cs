using BoletoConector.Utilitarios;
using System;

namespace BoletoConector.Adapters
{
    /// <summary>
    /// Descrição: Adaptador da classe pagamento do sistema.
    /// </summary>
    public class PagamentoAdapter
    {
        #region PROPRIEDADES

        /// <summary>
        /// Descrição:  Código do banco do pagamento.
        /// </summary>
        public int CodigoBanco { get; set; }

        /// <summary>
        /// Descrição:  Beneficiário que efetua o pagamento.
        /// </summary>
        public BeneficiarioAdapter Pagador { get; set; }

        /// <summary>
        /// Descrição:  Código de barra do pagamento.
        /// </summary>
        public string CodigoBarra { get; set; }

        /// <summary>
        /// Descrição:  Beneficiário que recebe o pagamento.
        /// </summary>
        public FavorecidoAdapter Favorecido { get; set; }

        /// <summary>
        /// Descrição:  Linha digitável do pagamento.
        /// </summary>
        public string LinhaDigitavel { get; set; }

        /// <summary>
        /// Descrição:  Nosso número do pagamento.
        /// </summary>
        public string NossoNumero { get; set; }

        /// <summary>
        /// Descrição: Número do documento do pagamento.
        /// </summary>
        public string NumeroDocumento { get; set; }

        /// <summary>
        /// Descrição:  Data do documento do pagamento.
        /// </summary>
        public DateTime DataDocumento { get; set; }

        /// <summary>
        /// Descrição:  Data de vencimento do pagamento.
        /// </summary>
        public DateTime DataVencimento { get; set; }

        /// <summary>
        /// Descrição:  Data de pagamento do pagamento.
        /// </summary>
        public DateTime DataPagamento { get; set; }

        /// <summary>
        /// Descrição:  Local de pagamento do pagamento.
        /// </summary>
        public string LocalPagamento { get; set; }

        /// <summary>
        /// Descrição:  Dados adicionais do pagamento.
        /// </summary>
        public string DadosPagador { get; set; }

        /// <summary>
        /// Descrição:  Moeda utilizada no pagamento.
        /// </summary>
        public string Moeda { get; set; }

        /// <summary>
        /// Descrição:  Quantidade de moeda do pagamento.
        /// </summary>
        public double QuantidadeMoeda { get; set; }

        /// <summary>
        /// Descrição:  Espécie do pagamento.
        /// </summary>
        public string Especie { get; set; }

        /// <summary>
        /// Descrição:  Aceite do pagamento.
        /// </summary>
        public string Aceite { get; set; }

        /// <summary>
        /// Descrição:  Valor do documento do pagamento.
        /// </summary>
        public double ValorDocumento { get; set; }

        /// <summary>
        /// Descrição:  Dias de protesto após o vencimento do pagamento.
        /// </summary>
        public int DiasProtesto { get; set; }

        /// <summary>
        /// Descrição:  Valor a Ser acrescido na cobrança.
        /// </summary>
        public double Acrescimos { get; set; }

        /// <summary>
        /// Descrição:  Valor de multa do pagamento.
        /// </summary>
        public double Multa { get; set; }

        /// <summary>
        /// Descrição:  Valor de desconto do pagamento.
        /// </summary>
        public double Desconto { get; set; }

        /// <summary>
        /// Descrição: Indica se o pagamento pertence a um arquivo de remessa.
        /// </summary>
        public bool EmRemessa { get; set; }

        /// <summary>
        /// Descrição:  Indica o nome do arquivo de remessa.
        /// </summary>
        public string NomeArquivo { get; set; }

        /// <summary>
        /// Descrição:  Segmento/registro do arquivo de remessa na qual pertence o pagamento.
        /// </summary>
        public string Segmento { get; set; }

        /// <summary>
        /// Identifier of the company that owns this payment. It is not read by ConsolidarPagamento,
        /// so setting it has no effect on the generated reference number.
        /// </summary>
        public long Empresa { get; set; }

        #endregion
        #region MÉTODOS

        /// <summary>
        /// Descrição: Consolida os dados necessários para geração do código de barras do pagamento.
        /// </summary>
        public void ConsolidarPagamento()
        {
            // The bank object built from CodigoBanco is never used afterward. An unsupported code
            // can still make this constructor throw before any conversion takes place.
            var banco = new BoletoNet.Banco(CodigoBanco);
            // The conversion reads the whole adapter, so CodigoBanco, the dates and the amounts
            // must already be filled before this call.
            var pagamento = UtilitarioAdaptacaoPagamento.ObterPagamentoNet(this);
            // Only NossoNumero is copied back from the converted payment. CodigoBarra and
            // LinhaDigitavel stay as they were. Calling the method again overwrites whatever
            // reference number was set earlier.
            NossoNumero = pagamento.NossoNumero;
        }

        #endregion
    }
}
