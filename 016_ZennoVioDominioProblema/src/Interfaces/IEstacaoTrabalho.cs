/*
 * Contract for a work station; EstacaoTrabalho implements it, and that class's constructor, not
 * this interface, is what makes Controles start as an empty list.
 */
using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Interfaces
{
    public interface IEstacaoTrabalho
    {
        long Codigo { get; set; }
        long CodigoNoMovimento { get; set; }
        string Nome { get; set; }
        int SequenciaCTrabalho { get; set; }
        long CodigoVinculoCTrabalho { get; set; }
        decimal CustoOperacao { get; set; }
        string TempoProducao { get; set; }
        List<IControle> Controles { get; set; }
        EStatus Status { get; set; }
        bool PadraoOperador { get; set; }
    }
}
