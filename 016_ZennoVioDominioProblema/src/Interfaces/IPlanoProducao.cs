/*
 * Contract for a production plan's code, name, cycle text and work centres; PlanoProducao
 * implements it.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Interfaces
{
    public interface IPlanoProducao
    {
        long Codigo { get; set; }
        string Nome { get; set; }
        string Ciclo { get; set; }
        List<ICentroTrabalho> CentrosTrabalho { get; set; }
    }
}
