/*
 * One consumption item of a maintenance order, linked by CodigoOM and CodigoConsumo, with a
 * quantity, a status, a unit code, name and abbreviation, and the product consumed.
 */
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class OMItemConsumo 
    {
        public long Codigo { get; set; }
        public long CodigoOM { get; set; }
        public long CodigoConsumo { get; set; }
        public decimal Quantidade { get; set; }
        public EStatus Status { get; set; }
        public long CodigoUnidade { get; set; }
        public string Nome { get; set; }
        public string Sigla { get; set; }
        public ProdutoERP Produto { get; set; }

        /// <summary>
        /// Produto starts as an empty ProdutoERP so reads of its properties on a new item do not
        /// throw.
        /// </summary>
        public OMItemConsumo()
        {
            this.Produto = new ProdutoERP();
        }
    }
}
