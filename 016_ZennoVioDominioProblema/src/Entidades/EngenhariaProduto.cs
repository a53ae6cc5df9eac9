using System.Collections.Generic;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>
    /// Aggregates the finished product, the plan it belongs to, and the raw materials,
    /// intermediates, similar products and controls that make it up.
    /// </summary>
    public class EngenhariaProduto
    {
        #region Propriedades Publicas
        /// <summary>
        /// Codigo da Engenharia
        /// </summary>
        public long Codigo
        {
            get;
            set;
        }

        /// <summary>
        /// Nome da Engenharia
        /// </summary>
        public string Nome
        {
            get;
            set;
        }

        public IProdutoAcabado ProdutoAcabado
        {
            get;
            set;
        }

        /// <summary>
        /// Plano de Produção a qual pertence essa Engenharia de Produto
        /// </summary>
        public IPlanoProducao Plano
        {
            get;
            set;
        }

        /// <summary>
        /// Lista de Matérias Primas a ser Utilizada na Engenharia de Produto
        /// </summary>
        public List<IMateriaPrima> MateriasPrimas
        {
            get;
            set;
        }

        /// <summary>
        /// Lista de Produtos Intermediários a ser Utilizada na Engenharia de Produto
        /// </summary>
        public List<IProdutoAcabado> ProdutosIntermediarios
        {
            get;
            set;
        }

        /// <summary>
        /// Lista de Produtos Similares a ser Utilizada na Engenharia de Produto
        /// </summary>
        public List<IProdutoAcabado> ProdutoSimilares
        {
            get;
            set;
        }

        public List<IControle> Controles
        {
            get;
            set;
        }

        public decimal CustoProducao
        {
            get;
            set;
        }

        /// <summary>
        /// Production time is kept as text, so nothing here checks its format or parses it into a
        /// duration.
        /// </summary>
        public string TempoProducao
        {
            get;
            set;
        }

        public decimal LoteMinimo
        {
            get;
            set;
        }

        /// <summary>
        /// Held as an int, not a bool, so any integer is accepted; no range is enforced here.
        /// </summary>
        public int EngenhariaPadrao
        {
            get;
            set;
        }

        public bool ProducaoSequenciada
        {
            get;
            set;
        }

        public decimal QuantidadePorCarga
        {
            get;
            set;
        }

        public decimal CustoPorProduto
        {
            get;
            set;
        }
        #endregion

        #region Construtores
        /// <summary>
        /// Construtor que Instancia
        /// </summary>
        public EngenhariaProduto()
        {
            // Every collection and reference starts non-null, so callers can add to the lists or
            // read the product and plan without a null check; a deserializer or caller that
            // assigns null to these properties bypasses that.
            ProdutoAcabado = new ProdutoAcabado();
            Plano = new PlanoProducao();
            MateriasPrimas = new List<IMateriaPrima>();
            ProdutosIntermediarios = new List<IProdutoAcabado>();
            ProdutoSimilares = new List<IProdutoAcabado>();
            Controles = new List<IControle>();
        }
        #endregion
    }
}
