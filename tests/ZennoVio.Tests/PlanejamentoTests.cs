/*
 * Follows a customer's production request into a lot and an order. A finished product is given an
 * engineering over a raw material, a customer row is inserted, and a request for 4 units is saved
 * and read back. A lot gathering that request is saved, an order is created for it from the
 * engineering, and the lot is moved to in progress. The checks then find the request inside the
 * lot and no longer among the pending ones, and the order's raw material scaled to the quantity
 * ordered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using Xunit;

namespace ZennoVio.Tests
{
    /// <summary>Production requests and the lots that gather them and their orders.</summary>
    public class PlanejamentoTests
    {
        public PlanejamentoTests()
        {
            Ambiente.Prepare();
        }

        [Fact]
        public void SolicitacaoDoClienteEntraNoLoteQueGeraAOrdemPelaEngenharia()
        {
            // The engineering is built over a raw material with 10 in stock, with 2 as the second
            // argument. It returns the finished product's code.
            var acabado = EngenhariaTests.NovaEngenharia(Ambiente.Produto("R", 10), 2);
            // The product's production unit is set to its stock unit before any request or order
            // uses it.
            Ambiente.Valor("UPDATE produto SET fk_unidade_producao = codigo_unidade WHERE codigo = @p0", acabado);
            var cliente = Convert.ToInt64(Ambiente.Valor("INSERT INTO cliente (razao_social) VALUES (@p0) RETURNING codigo", Ambiente.Nome("Cliente")));

            // The request comes from the order book and names the inserted customer.
            var solicitacao = new SolicitacaoProducao { NumeroSolicitacao = Ambiente.Nome("SP"), eOrigem = EOrigemSolicitacao.CarteiraPedido, Status = EStatus.Criado,
                                                        DataSolicitacao = DateTime.Today, DataEntrega = DateTime.Today.AddDays(5), Cliente = new ClienteERP { Codigo = cliente } };
            solicitacao.Itens.Add(new SolicitacaoProducaoItem { Produto = new ProdutoAcabado { Codigo = acabado }, Quantidade = 4 });
            var controlador = new ControladorSolicitacaoProducao();
            var r = controlador.Salvar(solicitacao, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);
            var lida = controlador.ObterSolicitacaoPorCodigo(r.CodigoRegistro);
            Assert.Equal(cliente, lida.Cliente.Codigo);
            Assert.Equal(4, lida.Itens.Single().Quantidade);
            // A blank request number is refused with this message.
            Assert.Equal("O Número da solicitação de produção não pode estar em branco!", controlador.Salvar(new SolicitacaoProducao { NumeroSolicitacao = "" }, ETipoCRUD.Criar).Mensagem);

            var lotes = new ControladorLoteProducao();
            // Once saved, the request is listed as pending before any lot takes it.
            Assert.Contains(lotes.ObterSolicitacoesPendentes(), s => s.Codigo == lida.Codigo);
            var lote = new LoteProducao { NumeroLote = Ambiente.Nome("L"), DataCriacao = DateTime.Today, DataEntrega = DateTime.Today.AddDays(5), Status = EStatus.Criado,
                                          Solicitacoes = new List<SolicitacaoProducao> { lida } };
            r = lotes.Salvar(lote, ETipoCRUD.Inclusão);
            Assert.True(r.Status, r.Mensagem);
            // The order is created for 4 units of the finished product, for the lot's code. The
            // test relies on Salvar having filled lote.Codigo.
            var ordem = new ControladorOrdemProducao().CriarOrdemProducaoAutomatica(new ProdutoAcabado { Codigo = acabado }, 4, DateTime.Today.AddDays(5), lote.Codigo);
            Assert.NotEqual(0, ordem.Codigo);
            // Moves the lot to in progress, which the reload below confirms.
            Assert.True(lotes.AtualizarStatusLoteProducao(EStatus.EmAndamento, lote.Codigo).Status);

            var loteLido = lotes.ObterLoteProducao(lote.Codigo);
            Assert.Equal(EStatus.EmAndamento, loteLido.Status);
            Assert.Equal(lida.Codigo, loteLido.Solicitacoes.Single().Codigo);
            // 8 is the 4 units ordered times the 2 given to NovaEngenharia, on the plan's single
            // work centre and single raw material.
            Assert.Equal(8, loteLido.OrdensProducao.Single().Plano.CentrosTrabalho.Single().MateriasPrimas.Single().Quantidade);
            // The request no longer appears among the pending ones once it is in the lot.
            Assert.DoesNotContain(lotes.ObterSolicitacoesPendentes(), s => s.Codigo == lida.Codigo);
            // A blank lot number is refused with this message.
            Assert.Equal("O Número do lote não pode estar em branco!", lotes.Salvar(new LoteProducao { NumeroLote = "" }, ETipoCRUD.Inclusão).Mensagem);
        }
    }
}
