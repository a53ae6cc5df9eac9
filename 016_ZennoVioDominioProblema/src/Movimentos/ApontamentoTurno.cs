/*
 * Models one shift entry with a number, creation and entry dates, a time of day, a note, an
 * integer entry type, and one operator, machine and station sub-record.
 */
using ZennoVio.DominioProblema.Enumeradores;
using System;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ApontamentoTurno
    {
        public long Codigo { get; set; }
        public string Numero { get; set; }
        public long CodigoVinculo { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime DataApontamento { get; set; }
        /// <summary>
        /// Day and time are split: DataApontamento holds the day and HoraApontamento the TimeSpan
        /// offset, so both are needed to rebuild the moment.
        /// </summary>
        public TimeSpan HoraApontamento { get; set; }
        public string Observacao { get; set; }
        public int TipoApontamento { get; set; }
        public ApontamentoTurnoOperador TurnoOperador { get; set; }
        public ApontamentoTurnoMaquina Maquina { get; set; }
        public ApontamentoTurnoEstacao Estacao { get; set; }


        /// <summary>
        /// Each sub-record is created here so a new entry never has null children; TurnoAtividade
        /// and TurnoOperador each build one of these entries in turn.
        /// </summary>
        public ApontamentoTurno()
        {
            this.TurnoOperador = new ApontamentoTurnoOperador();
            Maquina = new ApontamentoTurnoMaquina();
            Estacao = new ApontamentoTurnoEstacao();
        }
    }
}
