/*
 * Creates one production order and records entries of three kinds against it through
 * CtrlApontamentoProducao. The kinds are production, work centre and finished product. The test
 * then checks the report queries of CtrlRelatorioMovimento: the order list, entries by order, by
 * centre and by finished product, costs per order, and production per product. Filters are
 * FiltroRelatorio objects holding a column, a condition and a value. The same queries also run
 * with an empty filter list and with a description typed as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.Controladores.Relatórios;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.DominioProblema.Relatórios;
using Xunit;

namespace ZennoVio.Tests
{
    /// <summary>The data of the movement reports, read back from entries the test makes on one order.</summary>
    public class RelatoriosTests
    {
        public RelatoriosTests()
        {
            Ambiente.Prepare();
        }

        /// <summary>
        /// Every entry is dated today. Its number comes from Ambiente.Nome, and its observation is
        /// the type's name.
        /// </summary>
        private static Apontamento NovoApontamento(long ordem, long responsavel, ETipoApontamento tipo, int status, TimeSpan hora)
        {
            return new Apontamento { Numero = Ambiente.Nome("APT"), OrdemProducao = ordem, Responsavel = responsavel, Observacao = tipo.ToString(), Status = status,
                                     DataCriacao = DateTime.Today, DataApontamento = DateTime.Today, HoraApontamento = hora, TipoApontamento = tipo };
        }

        [Fact]
        public void RelatoriosTrazemAOrdemSeusApontamentosCustosEProducaoPorProduto()
        {
            // The finished-product report takes a long code, so the product gets a numeric code:
            // the absolute hash plus 900000000000.
            var codigoAcabado = Math.Abs(Guid.NewGuid().GetHashCode()) + 900000000000L;
            var acabado = Ambiente.Produto("I", 3, codigo: codigoAcabado.ToString());
            var ordem = ProducaoTests.NovaOrdem(acabado, Ambiente.Produto("R", 10), 1);
            // The order's single work centre is read back for its CodigoNoMovimento, which links
            // the centre entries and the centre report.
            var centro = new ControladorOrdemProducao().ObterOrdemProducao(ordem.Codigo).Plano.CentrosTrabalho.Single();
            var nome = Ambiente.Nome("Carlos");
            // The responsible is inserted straight into funcionario, and its code is taken from
            // RETURNING.
            var responsavel = Convert.ToInt64(Ambiente.Valor("INSERT INTO funcionario (nome) VALUES (@p0) RETURNING codigo", nome));

            var apontamentos = new CtrlApontamentoProducao();
            var producao = NovoApontamento(ordem.Codigo, responsavel, ETipoApontamento.Producao, 1, new TimeSpan(7, 0, 0));
            // The production entry has one production child; it is saved later, after the two
            // centre entries.
            producao.ApontamentoProducoes.Add(new ApontamentoProducao { Status = 1 });
            // Two centre entries are made, one in progress at 8:00 and one concluded at 10:00. The
            // centre report is ordered by time to compare them in that sequence.
            foreach (var (status, hora) in new[] { (EStatus.EmAndamento, 8), (EStatus.Concluido, 10) })
            {
                var doCentro = NovoApontamento(ordem.Codigo, responsavel, ETipoApontamento.CentroTrabalho, (int)status, new TimeSpan(hora, 0, 0));
                doCentro.ApontamentoComponentes.Add(new ApontamentoComponente { TipoApontamento = ETipoApontamento.CentroTrabalho, CodigoVinculoComponente = centro.CodigoNoMovimento, Status = status });
                Assert.True(apontamentos.Salvar(doCentro, ETipoCRUD.Criar).Status);
            }
            var saida = NovoApontamento(ordem.Codigo, responsavel, ETipoApontamento.ProdutoAcabado, 2, new TimeSpan(11, 0, 0));
            // The finished-product entry records quantity 4, concluded. The product code is set
            // both on the TipoProduto link and on Produto.Codigo.
            var produto = new ApontamentoProduto { Quantidade = 4, Status = (int)EStatus.Concluido, CodigoUnidade = Ambiente.Unidade(),
                                                   TipoProduto = new ApontamentoProdutoAcabado { CodigoVinculoProdutoAcabado = acabado } };
            produto.Produto.Codigo = acabado;
            saida.ApontamentoProdutos.Add(produto);
            Assert.True(apontamentos.Salvar(producao, ETipoCRUD.Criar).Status);
            Assert.True(apontamentos.Salvar(saida, ETipoCRUD.Criar).Status);

            var relatorios = new CtrlRelatorioMovimento();
            // Filters on the order's key column op.pk_id equal to the order's code.
            var filtros = new List<FiltroRelatorio> { new FiltroRelatorio { Campo = "op.pk_id", Condicao = "=", Valor = ordem.Codigo.ToString() } };
            Assert.Equal(acabado, relatorios.ObterListaOrdemProducao(filtros).Single().ProdutoAcabado.Codigo);
            // The single order-level entry comes back with the responsible's name and status
            // EmAndamento.
            var doOP = relatorios.ObterListaApontamentoOP(ordem.Codigo).Single();
            Assert.Equal(nome, doOP.NomeResponsavel);
            Assert.Equal(EStatus.EmAndamento, doOP.status);
            Assert.Equal(new[] { EStatus.EmAndamento, EStatus.Concluido },
                         relatorios.ObterListaApontamentoCT(centro.CodigoNoMovimento, ordem.Codigo).OrderBy(a => a.HoraApontamento).Select(a => a.Status).ToArray());

            Assert.Equal(4, relatorios.ObterListaApontamentoPA(codigoAcabado, ordem.Codigo).Single().Quantidade);

            // The costs for the order show its number as text, the planned machine and station
            // cost, and the 4 produced.
            var custos = relatorios.ObterDadosCustosPorOP(filtros).Single().Itens.Single();
            Assert.Equal(ordem.Codigo.ToString(), custos.NumeroOP);
            Assert.Equal(30, custos.CustoMaquinasEstacoesPlanejado);
            Assert.Equal(4, custos.QtdeProduzida);
            var porProduto = relatorios.ObterRelatorioProducaoPorProduto(filtros).Single();
            Assert.Equal(4, porProduto.QtdeProduzida);
            Assert.Equal(3, porProduto.QtdeEstoque);
            // With no filters, every order and the production of every product.
            Assert.Contains(relatorios.ObterListaOrdemProducao(new List<FiltroRelatorio>()), o => o.Codigo == ordem.Codigo);
            Assert.NotEmpty(relatorios.ObterRelatorioProducaoPorProduto(new List<FiltroRelatorio>()));
            // A text value, as the user types it, is compared as a value.
            Assert.Equal(ordem.Codigo, relatorios.ObterListaOrdemProducao(new List<FiltroRelatorio> { new FiltroRelatorio { Campo = "p.descricao", Condicao = "=", Valor = "Produto " + acabado } }).Single().Codigo);
            // The production-per-product query names the description column through the alias pd,
            // not p.
            Assert.Equal(4, relatorios.ObterRelatorioProducaoPorProduto(new List<FiltroRelatorio> { new FiltroRelatorio { Campo = "pd.descricao", Condicao = "=", Valor = "Produto " + acabado } }).Single().QtdeProduzida);
        }
    }
}
