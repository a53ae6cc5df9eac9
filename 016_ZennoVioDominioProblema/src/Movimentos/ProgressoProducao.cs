/*
 * Tracks one component's progress within a production order, holding its code both as text and as
 * a long, the process total and count done, kind, status, an integer SaidaPA, and a product
 * created empty.
 */
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ProgressoProducao
    {
        public long CodigoOrdemProducao { get; set; }
        public string CodigoComponente { get; set; }
        public long CodigoComponenteMov { get; set; }
        public string NomeComponente { get; set; }
        /// <summary>
        /// Total and current counts are stored separately; a caller wanting a ratio must divide
        /// them itself and handle a total of zero.
        /// </summary>
        public long QuantidadeProcessos { get; set; }
        public long ProgressoAtual { get; set; }
        public EComponenteProgresso EComponente { get; set; }
        public EStatus StatusProgresso { get; set; }
        public ProdutoERP Produto { get; set; }
        public int SaidaPA { get; set; }


        public ProgressoProducao()
        {
            this.Produto = new ProdutoERP();       
        }
    }
}
