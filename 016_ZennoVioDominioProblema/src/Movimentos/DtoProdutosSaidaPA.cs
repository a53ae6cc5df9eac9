/*
 * Pairs a product code, kept as text, with a decimal quantity.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class DtoProdutosSaidaPA
    {
        public string CodigoProduto { get; set; }
        public decimal Quantidade { get; set; }
    }
}
