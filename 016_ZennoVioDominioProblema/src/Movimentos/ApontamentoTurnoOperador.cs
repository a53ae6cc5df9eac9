/*
 * Links a shift entry to an operator by code and holds that operator's EStatusTurno status.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ApontamentoTurnoOperador
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public long CodigoOperador { get; set; }
        public EStatusTurno Status { get; set; }
    }
}
