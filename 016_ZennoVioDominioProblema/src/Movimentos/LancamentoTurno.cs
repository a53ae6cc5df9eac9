/*
 * Describes one shift launch: creation date, shift code and name, the entry, break-out,
 * break-return and exit times as TimeSpans, and the operators working it.
 */
using System;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class LancamentoTurno
    {
        public long Codigo { get; set; }
        public DateTime DataCriacao { get; set; }
        public long CodigoTurno { get; set; }                       
        public string NomeTurno { get; set; }
        public TimeSpan HoraEntrada { get; set; }
        public TimeSpan HoraSaidaIntervalo { get; set; }
        public TimeSpan HoraRetornoIntervalo { get; set; }
        public TimeSpan HoraSaida { get; set; }
        public List<TurnoOperador> TurnoOperador { get; set; }

        public LancamentoTurno()
        {
            // The list starts empty so operators can be appended without a null check.
            TurnoOperador = new List<TurnoOperador>();
        }
    }
}
