/*
 * Contract for a raw material line, implemented by MateriaPrima and listed by EngenhariaProduto
 * and ICentroTrabalho.
 */
using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace ZennoVio.DominioProblema.Interfaces
{
    public interface IMateriaPrima
    {
        /// <summary>
        /// Codigo is a string, unlike the long link codes that follow.
        /// </summary>
        string Codigo { get; set; }
        long CodigoMPMov { get; set; }
        long CodigoMPA { get; set; }
        long CodigoVinculoEngenharia { get; set; }
        long CodigoVinculoCT { get; set; }
        long CodigoVinculoComponente { get; set; }
        string TipoComponenteVinculo { get; set; }
        string Nome { get; set; }
        long CodigoVinculoMP { get; set; }
        decimal Quantidade { get; set; }
        decimal CustoTotal { get; set; }
        decimal CustoUnitario { get; set; }
        decimal CustoMedioUnitario { get; set; }
        EStatus Status { get; set; }
        IUnidadeMedida UnidadeProducao { get; set; }
        /// <summary>
        /// Alternatives use this same interface, so each may carry its own MPAlternativas list in
        /// turn.
        /// </summary>
        List<IMateriaPrima> MPAlternativas { get; set; }
    }
}
