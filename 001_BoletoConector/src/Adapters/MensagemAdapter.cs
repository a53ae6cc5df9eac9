namespace BoletoConector.Adapters
{
    /// <summary>
    /// One instruction line for the slip, with its text, a reference and an optional amount. Valor
    /// defaults to zero when no amount is given.
    /// </summary>
    public class MensagemAdapter
    {
        #region PROPRIEDADES

        /// <summary>
        /// Descrição: Mensagem da instrução.
        /// </summary>
        public string Mensagem { get; set; }

        /// <summary>
        /// Descrição: Referência da instrução.
        /// </summary>
        public string Referencia { get; set; }

        /// <summary>
        /// Descrição: Valor da instrução.
        /// </summary>
        public double Valor { get; set; }

        #endregion
    }
}
