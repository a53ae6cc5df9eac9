/*
 * One period result linked by code, given by a start and an end DateTime; their order is not
 * checked here.
 */
using System;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ProcessoControlePeriodo
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public DateTime PeriodoInicial { get; set; }
        public DateTime PeriodoFinal { get; set; }
    }
}
