/*
 * Contract for a machine, implemented by Maquina and listed by ICentroTrabalho.Maquinas; nothing
 * here guarantees Controles is non-null, only Maquina's constructor does.
 */
using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Interfaces
{
    public interface IMaquina
    {
        long Codigo { get; set; }
        long CodigoNoMovimento { get; set; }
        string Nome { get; set; }
        ETipoMaquina eTipoMaquina { get; set; }
        List<IControle> Controles { get; set; }
        decimal CustoOperacao { get; set; }
        string TempoProducao { get; set; }
        int QtdOperadoresSimultaneos { get; set; }
        int SequenciaCTrabalho { get; set; }
        long CodigoVinculoCTrabalho { get; set; }
        EStatus Status { get; set; }
        bool PadraoOperador { get; set; }
    }
}
