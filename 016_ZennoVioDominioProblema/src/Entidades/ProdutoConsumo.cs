/*
 * Holds one product consumed by a Manutencao, with its own codes and name, a ProdutoERP, a unit, a
 * quantity and costs.
 */
namespace ZennoVio.DominioProblema.Entidades
{
    public class ProdutoConsumo
    {
        #region Propriedades
        public long Codigo
        {
            get;
            set;
        }

        public string CodigoPersonalizado
        {
            get;
            set;
        }

        /// <summary>
        /// Adding this item to Manutencao.Produtos does not fill this code; callers set it.
        /// </summary>
        public long CodigoVinculoManutencao
        {
            get;
            set;
        }

        public string Nome
        {
            get;
            set;
        }

        public ProdutoERP Produto
        {
            get;
            set;
        }

        public UnidadeMedida Unidade
        {
            get;
            set;
        }

        public decimal Quantidade
        {
            get;
            set;
        }
        public decimal Custo
        {
            get;
            set;
        }

        public decimal CustoMedio
        {
            get;
            set;
        }
        #endregion
        #region Construtores
        /// <summary>
        /// Produto and Unidade start non-null, and the ProdutoERP in turn starts with three empty
        /// lists.
        /// </summary>
        public ProdutoConsumo()
        {
            Produto = new ProdutoERP();
            Unidade = new UnidadeMedida();
        }
        #endregion
    }
}
