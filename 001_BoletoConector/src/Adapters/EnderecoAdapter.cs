namespace BoletoConector.Adapters
{
    /// <summary>
    /// Descrição: Adaptador da classe endereço do sistema.
    /// </summary>
    public class EnderecoAdapter
    {
        #region PROPRIEDADES

        /// <summary>
        /// Descrição:  Cep da pessoa.
        /// </summary>
        public string Cep { get; set; }

        /// <summary>
        /// Descrição:  Logradouro do endereço da pessoa.
        /// </summary>
        public string Logradouro { get; set; }

        /// <summary>
        /// Descrição:  Número do endereço da pessoa.
        /// </summary>
        public string Numero { get; set; }

        /// <summary>
        /// Descrição:  Bairro do endereço da pessoa.
        /// </summary>
        public string Bairro { get; set; }

        /// <summary>
        /// Descrição:  Cidade do endereço da pessoa.
        /// </summary>
        public string Cidade { get; set; }

        /// <summary>
        /// Descrição:  UF do endereço da pessoa.
        /// </summary>
        public string Uf { get; set; }

        /// <summary>
        /// Descrição:  Complemento adicional do endereço da pessoa.
        /// </summary>
        public string Complemento { get; set; }

        #endregion
    }
}
