/*
 * Tracks the progress of one component within a maintenance order: the process total and count
 * done so far as longs, the component kind, a status, and the product, which starts as an empty
 * ProdutoERP. No percentage is computed here.
 */
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ProgressoManutencao
    {
        public long CodigoOrdemManutencao { get; set; }
        public long CodigoComponente { get; set; }
        public string NomeComponente { get; set; }
        public long QuantidadeProcessos { get; set; }
        public long ProgressoAtual { get; set; }
        public EComponenteProgresso EComponente { get; set; }
        public EStatus StatusProgresso { get; set; }
        public ProdutoERP Produto { get; set; }

        public ProgressoManutencao()
        {
            this.Produto = new ProdutoERP();
        }
    }
}
