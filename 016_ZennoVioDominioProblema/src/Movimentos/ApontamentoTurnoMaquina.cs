/*
 * Links a shift entry to a machine by code and holds that machine's EStatusComponente status.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ApontamentoTurnoMaquina
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public long CodigoMaquina { get; set; }
        public EStatusComponente Status { get; set; }
    }
}
