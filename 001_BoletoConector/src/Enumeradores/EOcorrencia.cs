namespace BoletoConector.Enumeradores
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
        Outros = 5
    }
}
