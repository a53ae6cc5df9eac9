/*
 * Tracks one component's progress for an operator in a shift: the process total and count done,
 * the component kind, and an EStatusTurno status instead of the EStatus used by the other progress
 * types.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ProgressoTurnoOperador
    {
        public long CodigoTurno { get; set; }
        public long CodigoOperador { get; set; }
        public long CodigoComponente { get; set; }
        public string NomeComponente { get; set; }
        public long QuantidadeProcessos { get; set; }
        public long ProgressoAtual { get; set; }
        public EComponenteProgresso EComponente { get; set; }
        public EStatusTurno StatusProgresso { get; set; }
    }
}
