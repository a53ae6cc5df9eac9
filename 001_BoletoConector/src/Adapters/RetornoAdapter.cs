using System;

namespace BoletoConector.Adapters
{
    /// <summary>
    /// Descrição: Adaptador da classe retorno do sistema.
    /// </summary>
    public class RetornoAdapter
    {
        #region PROPRIEDADES

        /// <summary>
        /// Descrição: O boleto referente ao retorno ocorrido.
        /// </summary>
        public BoletoAdapter Boleto { get; set; }

        /// <summary>
        /// Descrição: Ocorrência do retorno.
        /// </summary>
        public int CodigoOcorrencia { get; set; }

        /// <summary>
        /// Descrição: Descrição da ocorrência do retorno.
        /// </summary>
        public string DescricaoOcorrencia { get; set; }

        /// <summary>
        /// Descrição: Data da ocorrência do retorno.
        /// </summary>
        public DateTime DataOcorrencia { get; set; }

        /// <summary>
        /// Descrição: Data da liquidação do boleto do retorno.
        /// </summary>
        public DateTime DataLiquidacao { get; set; }

        /// <summary>
        /// Descrição: Data do crédito da liquidação do boleto do retorno.
        /// </summary>
        public DateTime DataCredito { get; set; }

        /// <summary>
        /// Descrição: Valor das despesas do retorno.
        /// </summary>
        public double ValorDespesas { get; set; }

        /// <summary>
        /// Descrição: Valor das outras despesas do retorno.
        /// </summary>
        public double ValorOutrasDespesas { get; set; }

        /// <summary>
        /// Descrição: Valor do abatimento do retorno.
        /// </summary>
        public double ValorAbatimento { get; set; }

        /// <summary>
        /// Descrição: Valor do desconto do retorno.
        /// </summary>
        public double ValorDescontos { get; set; }

        /// <summary>
        /// Descrição: Valor do juros de multa do retorno.
        /// </summary>
        public double ValorJurosMulta { get; set; }

        /// <summary>
        /// Descrição: Valor de tarifas/serviços do retorno.
        /// </summary>
        public double ValorTaxas { get; set; }

        /// <summary>
        /// Descrição: Valor que foi pago do boleto do retorno.
        /// </summary>
        public double ValorPago { get; set; }

        /// <summary>
        /// Descrição: Valor do título do retorno.
        /// </summary>
        public double ValorTitulo { get; set; }

        /// <summary>
        /// Descrição: Valor de outros créditos do retorno.
        /// </summary>
        public double ValorOutrosCreditos { get; set; }

        /// <summary>
        /// Descrição: Pagamento referente a ocorrência do retorno.
        /// </summary>
        public PagamentoAdapter Pagamento { get; set; }

        #endregion
        #region CONSTRUTORES

        /// <summary>
        /// Descrição: Inicializa uma instância da classe com os atributos inicializados.
        /// </summary>
        public RetornoAdapter()
        {
            // Boleto starts as an empty object rather than null, so a parser can fill its fields
            // directly. Callers must still check the values, because an unparsed return carries
            // defaults: numbers are zero and DateTime fields are DateTime.MinValue.
            Boleto = new BoletoAdapter();
            // Pagamento is also created up front, so its properties can be set without a null
            // check. Its Pagador and Favorecido are left null and must be assigned before they are
            // used.
            Pagamento = new PagamentoAdapter();
        }

        #endregion
    }
}
