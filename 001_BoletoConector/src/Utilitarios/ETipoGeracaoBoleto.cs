namespace BoletoConector.Utilitarios
{
    /// <summary>
    /// Descrição: Enumerador com o tipo de formulário que será gerado o boleto.
    /// </summary>
    public enum ETipoGeracaoBoleto
    {
        /// <summary>
        /// Formulário padrão do boleto.
        /// </summary>
        Padrao = 0,

        /// <summary>
        /// Formulário em formato de venda do boleto.
        /// </summary>
        Venda = 1,

        /// <summary>
        /// Formulário em formato de carnê do boleto.
        /// </summary>
        Carne = 2
    }
}
