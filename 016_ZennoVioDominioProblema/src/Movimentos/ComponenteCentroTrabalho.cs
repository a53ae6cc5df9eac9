/*
 * Flat row linking a work center code to one component, with the component's type, code, name,
 * sequence within the center and status.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ComponenteCentroTrabalho
    {
        public long CodigoCentroTrabalho { get; set; }
        public ETipoComponente TipoComponente { get; set; }
        public long CodigoComponente { get; set; }
        public string NomeComponente { get; set; }
        public int SequenciaCT { get; set; }
        public EStatus Status { get; set; }
    }
}
