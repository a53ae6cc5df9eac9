/*
 * Serves report queries by forwarding filters or codes to reporting mappers and returning their
 * lists unchanged. The production-order list goes through MapeadorOrdemProducao(false), the
 * apontamento reports per component go to MapeadorRelatorioApontamentos, and the cost and
 * per-product reports go to MapeadorRelatorioProducao. Each call creates its own mapper, so no
 * report shares state with another.
 */
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.DominioProblema.Relatórios;
using ZennoVio.FachadaPersistencia.Mapeadores.Movimentos;
using ZennoVio.FachadaPersistencia.Mapeadores.Relatorios;
using System.Collections.Generic;

namespace ZennoVio.FachadaPersistencia.Fachadas
{
    public class FachadaRelatorios
    {
        /// <summary>
        /// Passes the FiltroRelatorio list to the order mapper's report query without reading or
        /// checking it here.
        /// </summary>
        public List<OrdemProducao> ObterListaOrdemProducao(List<FiltroRelatorio> filtro)
        {
            return new MapeadorOrdemProducao(false).ObterRelatorioOrdemProducao(filtro);
        }

        /// <summary>
        /// The order-level apontamento report takes only one code, while each component report
        /// below also takes codigoOP. Both values reach the mapper in the order received.
        /// </summary>
        public List<DTORelatorioApontamentoProducao> ObterListaApontamentoOP(long codigo)
        {
            return new MapeadorRelatorioApontamentos().ObterRelatorioApontamentoOP(codigo);
        }

        public List<DTORelatorioApontamentoCT> ObterListaApontamentoCT(long codigo, long codigoOP)
        {
            return new MapeadorRelatorioApontamentos().ObterRelatorioApontamentoCT(codigo, codigoOP);
        }

        public List<DTORelatorioApontamentoEstacao> ObterListaApontamentoEstacao(long codigo, long codigoOP)
        {
            return new MapeadorRelatorioApontamentos().ObterRelatorioApontamentoEstacao(codigo, codigoOP);
        }

        public List<DTORelatorioApontamentoMaquina> ObterListaApontamentoMaquina(long codigo, long codigoOP)
        {
            return new MapeadorRelatorioApontamentos().ObterRelatorioApontamentoMaquina(codigo, codigoOP);
        }

        /// <summary>
        /// The short names PA and PI map to the mapper methods ending in ProdutoAcabado and
        /// ProdutoIntermediario.
        /// </summary>
        public List<DTORelatorioApontamentoProdutoAcabado> ObterListaApontamentoPA(long codigo, long codigoOP)
        {
            return new MapeadorRelatorioApontamentos().ObterRelatorioApontamentoProdutoAcabado(codigo, codigoOP);
        }

        public List<DTORelatorioApontamentoProdutoIntermediario> ObterListaApontamentoPI(long codigo, long codigoOP)
        {
            return new MapeadorRelatorioApontamentos().ObterRelatorioApontamentoProdutoIntermediario(codigo, codigoOP);
        }

        public List<DTORelatorioApontamentoMP> ObterListaApontamentoMP(long codigo, long codigoOP)
        {
            return new MapeadorRelatorioApontamentos().ObterRelatorioApontamentoMP(codigo, codigoOP);
        }

        public List<DTORelatorioApontamentoRefugo> ObterListaApontamentoRefugo(long codigo, long codigoOP)
        {
            return new MapeadorRelatorioApontamentos().ObterRelatorioApontamentoRefugo(codigo, codigoOP);
        }

        /// <summary>
        /// Both production reports get the caller's filter list as is; this facade does no
        /// filtering, sorting or validation of the rows the mapper returns.
        /// </summary>
        public List<DTORelatorioCustosPorOP> ObterDadosCustosPorOP(List<FiltroRelatorio> filtros)
        {
            return new MapeadorRelatorioProducao().ObterDadosCustosPorOP(filtros);
        }

        public List<DTORelatorioProducaoPorProduto> ObterRelatorioProducaoPorProdutos(List<FiltroRelatorio> filtros)
        {
            return new MapeadorRelatorioProducao().ObterDadosProducaoPorProduto(filtros);
        }
    }
}
