/*
 * Carries completion data for an order by code: start and finish each split into a date plus a
 * time of day, time spent and paused as TimeSpans, and started and finished flags.
 */
using System;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class DtoDadosConclusaoOP
    {
        public long CodigoOP { get; set; }
        public DateTime DataInicio { get; set; }
        public TimeSpan HoraInicio { get; set; }
        public DateTime DataConclusao { get; set; }
        public TimeSpan HoraConclusao { get; set; }
        public TimeSpan TempoGasto { get; set; }
        public TimeSpan TempoPausa { get; set; }
        public bool Concluida { get; set; }
        public bool Iniciada { get; set; }
    }
}
