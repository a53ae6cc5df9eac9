/*
 * One numeric result linked by code, holding Valor and ValorFinal as decimals.
 */
namespace ZennoVio.DominioProblema.Movimentos
{
    public class ProcessoControleValor
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorFinal { get; set; }

    }
}
