/*
 * Records one scrap entry: the entry and scrap item it links by code, the treatment type, a
 * decimal quantity and a status.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ApontamentoRefugo
    {
        public long Codigo { get; set; }
        public long CodigoVinculoApontamento { get; set; }
        public long CodigoVinculoRefugo { get; set; }
        public ETipoTratamento TipoTratamento { get; set; }
        public decimal Quantidade { get; set; }
        public EStatus Status { get; set; }
    }
}
