/*
 * Links a shift entry to a station by code and holds that station's EStatusComponente status.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ApontamentoTurnoEstacao
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public long CodigoEstacao { get; set; }
        public EStatusComponente Status { get; set; }
    }
}
