namespace BoletoConector.Utilitarios
{
    /// <summary>
    /// Descrição: Enumerador das ocorrências.
    /// </summary>
    public enum EOcorrencia
    {
        /// <summary>
        /// Boleto incluso na base de dados, aguardando liquidação.
        /// </summary>
        EntradaConfirmada = 0,

        /// <summary>
        /// O boleto foi rejeitado.
        /// </summary>
        EntradaRejeitada = 1,

        /// <summary>
        /// O boleto foi pago.
        /// </summary>
        Liquidacao = 2,

        /// <summary>
        /// O boleto foi pago no cartório.
        /// </summary>
        LiquidacaoEmCartorio = 3,

        /// <summary>
        /// O boleto foi baixado.
        /// </summary>
        Baixa = 4,

        /// <summary>
        /// Houve qualquer outra ocorrência no boleto não descrita nas opções anteriores.
        /// </summary>
        Outros = 5,

        // Nomes com que as telas de baixa de retorno tratam as mesmas ocorrências.

        /// <summary>
        /// Cobrança: título pago, a baixar (Liquidacao).
        /// </summary>
        BAIXA = Liquidacao,

        /// <summary>
        /// Cobrança: entrada confirmada (EntradaConfirmada), que pode ser descontada mas não baixada.
        /// </summary>
        ENTRADACONF = EntradaConfirmada,

        /// <summary>
        /// Cobrança: pago em cartório, depois da instrução de protesto (LiquidacaoEmCartorio).
        /// </summary>
        INSTPROTESTO = LiquidacaoEmCartorio,

        /// <summary>
        /// Cobrança: débito de tarifas e as demais ocorrências sem tipo próprio (Outros).
        /// </summary>
        DEBITOTARIFA = Outros,

        /// <summary>
        /// Pagamento: pago (Liquidacao).
        /// </summary>
        Liquidação = Liquidacao,

        /// <summary>
        /// Pagamento: pago em cartório ou sem registro, como o código 17 do Santander (LiquidacaoEmCartorio).
        /// </summary>
        LiquidaçãoSemRegistro = LiquidacaoEmCartorio,

        /// <summary>
        /// Pagamento: baixado pelo banco (Baixa).
        /// </summary>
        BaixaManualPagoBanco = Baixa
    }
}
