using BoletoConector.Utilitarios;

namespace BoletoConector.Adapters
{
    /// <summary>
    /// Descrição: Adaptador da classe pagador do sistema.
    /// </summary>
    public class PagadorAdapter
    {
        #region PROPRIEDADES

        /// <summary>
        /// Descrição:  Nome do pagador.
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Descrição:  CPF/CNPJ/CAEPF do pagador.
        /// </summary>
        public string CpfCnpj { get; set; }

        /// <summary>
        /// Descrição:  E-mail da pessoa pagador.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Descrição:  Tipo de pessoa do pagador.
        /// </summary>
        public int TipoPessoa { get; set; }

        /// <summary>
        /// Descrição: Endereço do pagador.
        /// </summary>
        public EnderecoAdapter Endereco { get; set; }

        #endregion
        #region CONSTRUTORES

        /// <summary>
        /// Descrição: Inicializa uma instância da classe com os atributos públicos inicializados.
        /// </summary>
        public PagadorAdapter()
        {
            // Endereco starts as an empty address so callers can set Cep, Uf and the other fields
            // without a null check. Its string fields stay null until they are assigned.
            // TipoPessoa defaults to zero, and its meaning depends on what the caller stores
            // there.
            Endereco = new EnderecoAdapter();
        }

        #endregion
    }
}
