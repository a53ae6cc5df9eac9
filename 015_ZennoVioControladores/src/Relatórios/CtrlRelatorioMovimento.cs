/*
 * Serves report data for production orders by forwarding each request to a new FachadaRelatorios
 * and returning its list unchanged. The order listing and the cost and per-product reports take
 * filter lists. The entry reports take an entry code together with the production order code,
 * except the order-level entry list, which takes a single code. The class keeps no state, so calls
 * may be made in any order, and each call builds its own facade.
 */
using ZennoVio.DominioProblema.Movimentos;
using System.Collections.Generic;
using ZennoVio.DominioProblema.Relatórios;
using ZennoVio.FachadaPersistencia.Fachadas;

namespace ZennoVio.Controladores.Relatórios
{
    public class CtrlRelatorioMovimento
    {
        public List<OrdemProducao> ObterListaOrdemProducao(List<FiltroRelatorio> filtro)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return (fachada.ObterListaOrdemProducao(filtro));
        }

        /// <summary>
        /// Takes one code only, unlike the entry reports below, which also need codigoOP.
        /// </summary>
        public List<DTORelatorioApontamentoProducao> ObterListaApontamentoOP(long codigo)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return (fachada.ObterListaApontamentoOP(codigo));
        }

        /// <summary>
        /// Both codes are passed on in the same order they arrive: codigo first, then codigoOP.
        /// </summary>
        public List<DTORelatorioApontamentoCT> ObterListaApontamentoCT(long codigo, long codigoOP)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return (fachada.ObterListaApontamentoCT(codigo, codigoOP));
        }

        public List<DTORelatorioApontamentoMaquina> ObterListaApontamentoMaquina(long codigo, long codigoOP)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return (fachada.ObterListaApontamentoMaquina(codigo, codigoOP));
        }

        public List<DTORelatorioApontamentoEstacao> ObterListaApontamentoEstacao(long codigo, long codigoOP)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return (fachada.ObterListaApontamentoEstacao(codigo, codigoOP));
        }

        public List<DTORelatorioApontamentoProdutoAcabado> ObterListaApontamentoPA(long codigo, long codigoOP)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return (fachada.ObterListaApontamentoPA(codigo, codigoOP));
        }

        public List<DTORelatorioApontamentoProdutoIntermediario> ObterListaApontamentoPI(long codigo, long codigoOP)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return (fachada.ObterListaApontamentoPI(codigo, codigoOP));
        }

        public List<DTORelatorioApontamentoMP> ObterListaApontamentoMP(long codigo, long codigoOP)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return (fachada.ObterListaApontamentoMP(codigo, codigoOP));
        }

        public List<DTORelatorioApontamentoRefugo> ObterListaApontamentoRefugo(long codigo, long codigoOP)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return (fachada.ObterListaApontamentoRefugo(codigo, codigoOP));
        }

        /// <summary>
        /// Filters are passed on as given; this layer does no check for an empty or null list.
        /// </summary>
        public List<DTORelatorioCustosPorOP> ObterDadosCustosPorOP(List<FiltroRelatorio> filtros)
        {
            FachadaRelatorios fachada = new FachadaRelatorios();
            return(fachada.ObterDadosCustosPorOP(filtros));
        }

        public List<DTORelatorioProducaoPorProduto> ObterRelatorioProducaoPorProduto(List<FiltroRelatorio> filtros)
        {
            // The facade method called here is ObterRelatorioProducaoPorProdutos, in the plural,
            // unlike this wrapper's own name.
            FachadaRelatorios fachada = new FachadaRelatorios();
            return(fachada.ObterRelatorioProducaoPorProdutos(filtros));
        }
    }
}
