namespace BoletoConector.Adapters
{
    /// <summary>
    /// Descrição: Adaptador da classe carteira do sistema.
    /// </summary>
    public class CarteiraAdapter
    {
        #region PROPRIEDADES

        /// <summary>
        /// Descrição:  Número da carteira.
        /// </summary>
        public int Numero { get; set; }

        /// <summary>
        /// Descrição: Código da carteira.
        /// </summary>
        public string Codigo { get; set; }

        /// <summary>
        /// Descrição: Descrição da carteira.
        /// </summary>
        public string Descricao { get; set; }

        #endregion
        #region MÉTODOS

        /// <summary>
        /// Descrição: Formata os dados a serem exibidos em string.
        /// </summary>
        /// <returns>Dados formatados.</returns>
        public override string ToString()
        {
            // The display shows the number, then a hyphen, then the description, e.g. Numero 17
            // with Descricao "Simples" gives "17-Simples". A null Descricao leaves a trailing
            // hyphen, as in "17-". Codigo is not shown.
            return $"{Numero}-{Descricao}";
        }

        #endregion
    }
}
