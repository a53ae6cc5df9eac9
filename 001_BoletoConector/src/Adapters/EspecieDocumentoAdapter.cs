namespace BoletoConector.Adapters
{
    /// <summary>
    /// Descrição: Adaptador da classe espécie do sistema.
    /// </summary>
    public class EspecieDocumentoAdapter
    {
        #region PROPRIEDADES

        /// <summary>
        /// Descrição: Código da espécie.
        /// </summary>
        public string Codigo { get; set; }

        /// <summary>
        /// Descrição: Sigla da espécie.
        /// </summary>
        public string Sigla { get; set; }

        /// <summary>
        /// Descrição: Espécie do documento.
        /// </summary>
        public string Especie { get; set; }

        #endregion
        #region MÉTODOS

        /// <summary>
        /// Descrição: Formata os dados a serem exibidos em string.
        /// </summary>
        /// <returns>Dados formatados.</returns>
        public override string ToString()
        {
            // Only the kind's name is displayed. Codigo and Sigla are left out, and a null Especie
            // makes the method return null instead of an empty string.
            return Especie;
        }

        #endregion
    }
}
