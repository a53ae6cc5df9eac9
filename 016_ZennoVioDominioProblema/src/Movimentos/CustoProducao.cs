/*
 * Implements ICustoProducao as a plain row of figures for one component: actual and planned
 * quantity and cost, plus quantities paused and in production. Nothing here computes these values;
 * they are only stored.
 */
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class CustoProducao : ICustoProducao
    {
        public string Componente { get; set; }
        public long CodigoComponente { get; set; }
        public string NomeComponente { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Custo { get; set; }
        public decimal QuantidadePrevista { get; set; }
        public decimal CustoPrevisto { get; set; }
        public decimal QuantidadePausa { get; set; }
        public decimal QuantidadeProduzindo { get; set; }
    }
}
