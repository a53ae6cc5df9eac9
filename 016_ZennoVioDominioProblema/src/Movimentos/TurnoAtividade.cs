/*
 * Records one activity in a shift: link and activity codes, a name, start and end times, a status,
 * the activity type, and a full ApontamentoTurno.
 */
using ZennoVio.DominioProblema.Enumeradores;
using System;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class TurnoAtividade
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public ApontamentoTurno Apontamento { get; set; }
        public long CodigoAtividade { get; set; }
        public string NomeAtividade { get; set; }
        public TimeSpan HoraInicio { get; set; }
        public TimeSpan HoraFinal { get; set; }
        public EStatusComponente Status { get; set; }
        public ETipoComponente TipoAtividade { get; set; }


        /// <summary>
        /// Building a TurnoAtividade also builds an ApontamentoTurno and its three sub-records,
        /// four extra objects in all.
        /// </summary>
        public TurnoAtividade()
        {
            this.Apontamento = new ApontamentoTurno();
        }
    }
}
