/*
 * Holds one day's schedule for a Turno: a DiaSemana int with no range check and four TimeSpan
 * marks, each TimeSpan.Zero until set, with no check on their order.
 */
using System;

namespace ZennoVio.DominioProblema.Entidades
{
    public class TurnoCargaHoraria
    {
        public long Codigo
        {
            get;
            set;
        }

        public int DiaSemana
        {
            get;
            set;
        }

        public TimeSpan HoraEntradaInicio
        {
            get;
            set;
        }

        public TimeSpan HoraSaidaIntervalo
        {
            get;
            set;
        }

        public TimeSpan HoraEntradaIntervalo
        {
            get;
            set;
        }

        public TimeSpan HoraSaidaFinal
        {
            get;
            set;
        }
    }
}
