/*
 * Records one operator in a shift: codes, a name, the four shift times as TimeSpans, a shift
 * status and an embedded shift entry.
 */
using ZennoVio.DominioProblema.Enumeradores;
using System;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class TurnoOperador
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public long CodigoOperador { get; set; }
        public string NomeOperador { get; set; }
        public TimeSpan HoraEntrada { get; set; }
        public TimeSpan HoraSaidaIntervalo { get; set; }
        public TimeSpan HoraRetornoIntervalo { get; set; }
        public TimeSpan HoraSaida { get; set; }
        public EStatusTurno Status { get; set; }
        public ApontamentoTurno Apontamento { get; set; }

        /// <summary>
        /// Each new TurnoOperador creates an ApontamentoTurno, which in turn creates three
        /// sub-records, so a LancamentoTurno with ten operators holds ten separate entries.
        /// </summary>
        public TurnoOperador()
        {
            this.Apontamento = new ApontamentoTurno();
        }

    }
}
