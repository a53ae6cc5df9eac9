/*
 * Contract for a product line, implemented by ProdutoAcabado; ICentroTrabalho and
 * EngenhariaProduto use it for intermediate and similar products as well as the finished one.
 */
using ZennoVio.DominioProblema.Enumeradores;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace ZennoVio.DominioProblema.Interfaces
{
    public interface IProdutoAcabado
    {
        string Codigo { get; set; }
        long CodigoNoMovimento { get; set; }
        long CodigoVinculoEng { get; set; }
        long CodigoVinculoCT { get; set; }
        string Nome { get; set; }
        /// <summary>
        /// UnidadeSigla and UnidadeProducao are separate members; implementations need not keep
        /// them in step.
        /// </summary>
        string UnidadeSigla { get; set; }
        IUnidadeMedida UnidadeProducao { get; set; }
        decimal LoteMinimo { get; set; }
        decimal Quantidade { get; set; }
        decimal CustoTotal { get; set; }
        decimal CustoUnitario { get; set; }
        decimal CustoMedioUnitario { get; set; }
        EStatus Status { get; set; }
        bool UtilizarCustoMedio { get; set; }
    }
}
