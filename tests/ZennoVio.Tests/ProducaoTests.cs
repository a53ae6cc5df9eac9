/*
 * Checks production orders end to end against the prepared database. NovaOrdem saves a work
 * centre, a plan and an order whose centre uses one raw material, and the tests then read the
 * order back, query MRP provisioning, change its status and costs, follow its progress and post
 * production entries. The entries move stock, traceability lots and size grids, and cancelling
 * them reverses those moves. Each test makes its own products and names through Ambiente, so tests
 * share only the database that Ambiente.Prepare sets up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalraRex.DominioProblema.Enumeradores;
using GalraRex.DominioProblema.Logistica;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;
using Xunit;

namespace ZennoVio.Tests
{
    /// <summary>Production orders, their entries with stock and traceability, MRP and the production monitor.</summary>
    public class ProducaoTests
    {
        /// <summary>
        /// xUnit creates a new instance for every fact, so the database is prepared before each
        /// test.
        /// </summary>
        public ProducaoTests()
        {
            Ambiente.Prepare();
        }

        /// <summary>An order of a finished product on a plan with one work centre that uses one raw material.</summary>
        internal static OrdemProducao NovaOrdem(string acabado, string materia, decimal quantidadeMateria)
        {
            // The centre's Codigo is read after the save without being set here, so the code
            // relies on Salvar filling it in.
            var centro = new CentroTrabalho { Nome = Ambiente.Nome("Montagem"), CustoOperacao = 30 };
            Assert.True(new ControladorCadCentroTrabalho().Salvar(centro, ETipoCRUD.Inserir).Status);
            var plano = new PlanoProducao { Nome = Ambiente.Nome("Plano"), Ciclo = "0001:00:00" };
            plano.CentrosTrabalho.Add(new CentroTrabalho { Codigo = centro.Codigo, SequenciaPlano = 1 });
            var r = new ControladorCadPlanoProducao().Salvar(plano, ETipoCRUD.CRIAR);
            Assert.True(r.Status, r.Mensagem);
            // Unlike the centre, the plan's code comes back in the result and has to be copied
            // onto the object by hand.
            plano.Codigo = r.CodigoRegistro;

            // Numero is left empty; the first test expects the saved order's number to equal its
            // code.
            var ordem = new OrdemProducao { Numero = "", DataCriacao = DateTime.Today, DataEntrega = DateTime.Today.AddDays(3), Quantidade = 10,
                                            Status = EStatus.Criado };
            ordem.ProdutoAcabado = new ProdutoAcabado { Codigo = acabado, LoteMinimo = 1 };
            ordem.Plano = plano;
            var centroOP = new CentroTrabalho { Codigo = centro.Codigo, CodigoVinculoPlano = plano.Codigo, SequenciaPlano = 1, CustoOperacao = 30,
                                                TempoProducao = "0001:00:00", Status = EStatus.Criado };
            // The quantity is read as the total for the order: with 7 here and an order quantity
            // of 10, MRP reports a demand of 7, not 70.
            centroOP.MateriasPrimas.Add(new MateriaPrima { Codigo = materia, Quantidade = quantidadeMateria, CustoUnitario = 2, TipoComponenteVinculo = "",
                                                           UnidadeProducao = new UnidadeMedida { Codigo = Ambiente.Unidade() } });
            plano.CentrosTrabalho = new List<ZennoVio.DominioProblema.Interfaces.ICentroTrabalho> { centroOP };
            r = new ControladorOrdemProducao().Salvar(ordem, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);
            ordem.Codigo = r.CodigoRegistro;
            return ordem;
        }

        [Fact]
        public void OrdemECriadaLidaProvisionadaNoMrpAcompanhadaCanceladaEReaberta()
        {
            // The second argument is the product's starting stock. The raw material starts with 4.
            var acabado = Ambiente.Produto("I", 0);
            var materia = Ambiente.Produto("R", 4);
            var ordem = NovaOrdem(acabado, materia, 7);
            var controlador = new ControladorOrdemProducao();

            var lida = controlador.ObterOrdemProducao(ordem.Codigo);
            Assert.Equal(ordem.Codigo.ToString(), lida.Numero);
            Assert.Equal(acabado, lida.ProdutoAcabado.Codigo);
            var centro = lida.Plano.CentrosTrabalho.Single();
            Assert.Equal(materia, centro.MateriasPrimas.Single().Codigo);

            // An empty filter list queries every material; the row for this test's material is
            // picked by its code.
            var mrp = new ControladorMRP().ObterProvisionamentoMP(new List<FiltrosConsulta>()).Single(m => m.MP.Codigo == materia);
            Assert.Equal(7, mrp.QuantidadeDemanda);
            // Provisioning is demand minus stock: 7 − 4 = 3.
            Assert.Equal(3, mrp.QuantidadeProvisionamento);
            // A raw material with no stock row is provisioned from zero stock.
            Ambiente.Valor("DELETE FROM estoque WHERE codigo_do_produto = @p0", materia);
            // With no stock row, provisioning is 7 − 0 = 7.
            Assert.Equal(7, new ControladorMRP().ObterProvisionamentoMP(new List<FiltrosConsulta>()).Single(m => m.MP.Codigo == materia).QuantidadeProvisionamento);

            // Only once the order is in progress does it show in the production monitor's list.
            Assert.True(controlador.AtualizarStatusOrdemProducao(EStatus.EmAndamento, ordem.Codigo).Status);
            Assert.Contains(new CtrlPainelMonitorProducao().ObterOrdensProducaoEmAndamento(), o => o.Codigo == ordem.Codigo);

            var r = controlador.CancelarOP(lida);
            Assert.True(r.Status, r.Mensagem);
            Assert.Equal(EStatus.Cancelado, controlador.ObterOrdemProducao(ordem.Codigo).Status);
            // Reopening a cancelled order returns it to EmAndamento, the status it had before the
            // cancellation, and not to Criado.
            Assert.True(controlador.ReabrirOP(controlador.ObterOrdemProducao(ordem.Codigo)).Status);
            Assert.Equal(EStatus.EmAndamento, controlador.ObterOrdemProducao(ordem.Codigo).Status);
        }

        [Fact]
        public void CustosDaOrdemSeguemOsCadastrosAtuais()
        {
            var materia = Ambiente.Produto("R", 50);
            var ordem = NovaOrdem(Ambiente.Produto("I", 0), materia, 3);
            var controlador = new ControladorOrdemProducao();
            var centros = new ControladorCadCentroTrabalho();
            // The order's centre carries the cadastre code, so the cadastre record can be fetched
            // with it and edited.
            var centro = centros.ObterCentroTrabalho(ordem.Plano.CentrosTrabalho.Single().Codigo);
            // The operation cost goes from 30 to 45, and the material's cost from the order's 2 to
            // 4.
            centro.CustoOperacao = 45;
            Assert.True(centros.Salvar(centro, ETipoCRUD.Alterar).Status);
            Ambiente.Valor("UPDATE produto SET custo = 4 WHERE codigo = @p0", materia);

            // AtualizarCustosProducao copies the current cadastre costs into the order.
            var r = controlador.AtualizarCustosProducao(controlador.ObterOrdemProducao(ordem.Codigo));
            Assert.Equal("Custos atualizados com sucesso!", r.Mensagem);
            var lida = controlador.ObterOrdemProducao(ordem.Codigo);
            Assert.Equal(45, lida.Plano.CentrosTrabalho.Single().CustoOperacao);
            // The material's total is recomputed from the new cost: 3 × 4 = 12, where it was 3 × 2
            // = 6.
            Assert.Equal(12, lida.Plano.CentrosTrabalho.Single().MateriasPrimas.Single().CustoTotal);
            // A second call on the updated order finds nothing different and returns the no-update
            // message.
            Assert.Equal("Não há atualizações de custos a serem realizadas!", controlador.AtualizarCustosProducao(lida).Mensagem);
        }

        [Fact]
        public void ProgressoVaiDaOrdemAoCentroEDepoisDoApontamentoDoCentroAMateriaPrima()
        {
            var materia = Ambiente.Produto("R", 50);
            var ordem = NovaOrdem(Ambiente.Produto("I", 0), materia, 3);
            var controlador = new ControladorOrdemProducao();
            // A newly created order reports its progress at order level.
            Assert.Equal(EComponenteProgresso.OP, controlador.IdentificarProcessoAtual(controlador.ObterOrdemProducao(ordem.Codigo)).EComponente);

            Assert.True(controlador.AtualizarStatusOrdemProducao(EStatus.EmAndamento, ordem.Codigo).Status);
            var centro = controlador.ObterOrdemProducao(ordem.Codigo).Plano.CentrosTrabalho.Single();
            var progresso = controlador.IdentificarProcessoAtual(controlador.ObterOrdemProducao(ordem.Codigo));
            // Once the order is running, the current process is its work centre. It is identified
            // by CodigoNoMovimento, the centre's row within the order, and not by its cadastre
            // code.
            Assert.Equal(EComponenteProgresso.CT, progresso.EComponente);
            Assert.Equal(centro.CodigoNoMovimento, progresso.CodigoComponenteMov);

            // A work-centre entry whose component is in progress marks the centre as started.
            var inicio = new Apontamento { Numero = Ambiente.Nome("APT"), OrdemProducao = ordem.Codigo, Responsavel = 1, Observacao = "", Status = 1,
                                           DataCriacao = DateTime.Today, DataApontamento = DateTime.Today, HoraApontamento = new TimeSpan(8, 0, 0),
                                           TipoApontamento = ETipoApontamento.CentroTrabalho };
            inicio.ApontamentoComponentes.Add(new ApontamentoComponente { TipoApontamento = ETipoApontamento.CentroTrabalho, CodigoVinculoComponente = centro.CodigoNoMovimento,
                                                                          Status = EStatus.EmAndamento });
            var r = new CtrlApontamentoProducao().Salvar(inicio, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);
            progresso = controlador.IdentificarProcessoAtual(controlador.ObterOrdemProducao(ordem.Codigo));
            // After the centre starts, progress moves to its raw material: step 2 of the 4 counted
            // for an order with one centre and one material.
            Assert.Equal(EComponenteProgresso.MP, progresso.EComponente);
            Assert.Equal(materia, progresso.CodigoComponente);
            Assert.Equal(2, progresso.ProgressoAtual);
            Assert.Equal(4, progresso.QuantidadeProcessos);
        }

        [Fact]
        public void ApontamentoDeProdutoAcabadoEntraNoEstoqueENaRastreabilidadeEOCancelamentoDesfaz()
        {
            // Makes sure a company with code 1 exists. ON CONFLICT DO NOTHING lets this run again
            // without an error.
            Ambiente.Valor("INSERT INTO empresas (codigo, nome) VALUES (1, 'Empresa de Teste') ON CONFLICT (codigo) DO NOTHING");
            var acabado = Ambiente.Produto("I", 2);
            var ordem = NovaOrdem(acabado, Ambiente.Produto("R", 50), 1);
            // The lot starts with an initial quantity of 5 and a balance of 0, so the entry is
            // what raises the balance.
            var lote = Convert.ToInt64(Ambiente.Valor("INSERT INTO tb_rastreabilidade (identificador, fk_produto, quantidade_inicial, saldo, data_entrada) " +
                                                      "VALUES (@p0, @p1, 5, 0, current_date) RETURNING pk_rastreabilidade", Ambiente.Nome("LOTE"), acabado));

            var produto = new ApontamentoProduto { Quantidade = 5, Status = (int)EStatus.Concluido, CodigoUnidade = Ambiente.Unidade(),
                                                   TipoProduto = new ApontamentoProdutoAcabado { CodigoVinculoProdutoAcabado = acabado } };
            produto.Produto.Codigo = acabado;
            // Attaching the lot to the product is what makes the entry update the traceability
            // balance along with the stock.
            produto.Produto.Rastreabilidades.Add(new Rastreabilidade { Codigo = lote, QuantidadeAtual = 5 });
            var apontamento = new Apontamento { Numero = Ambiente.Nome("APT"), OrdemProducao = ordem.Codigo, Responsavel = 1, Observacao = "",
                                                DataCriacao = DateTime.Today, DataApontamento = DateTime.Today, HoraApontamento = new TimeSpan(9, 30, 0),
                                                TipoApontamento = ETipoApontamento.ProdutoAcabado };
            apontamento.ApontamentoProdutos.Add(produto);
            var controlador = new CtrlApontamentoProducao();
            var r = controlador.Salvar(apontamento, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);
            // The deposit rises from the starting 2 by the 5 produced: 2 + 5 = 7.
            Assert.Equal(7m, Convert.ToDecimal(Ambiente.Valor("SELECT deposito FROM estoque WHERE codigo_do_produto = @p0", acabado)));
            Assert.Equal(5m, Convert.ToDecimal(Ambiente.Valor("SELECT saldo FROM tb_rastreabilidade WHERE pk_rastreabilidade = @p0", lote)));

            // The entry is read back by the code returned from the save; the hour and the lot link
            // survive the round trip.
            var lido = controlador.ObterApontamento(r.CodigoRegistro);
            Assert.Equal(new TimeSpan(9, 30, 0), lido.HoraApontamento);
            Assert.Equal(lote, lido.ApontamentoProdutos.Single().Produto.Rastreabilidades.Single().Codigo);
            // The label data for this entry number and 1 use the finished product's code as the
            // barcode.
            Assert.Equal(acabado, controlador.ObterDadosParaEtiqueta(apontamento.Numero, 1).CodBarras);

            r = controlador.CancelarApontamento(lido);
            Assert.True(r.Status, r.Mensagem);
            // Cancelling reverses both moves: 7 − 5 = 2 in stock, and the lot back to 0.
            Assert.Equal(2m, Convert.ToDecimal(Ambiente.Valor("SELECT deposito FROM estoque WHERE codigo_do_produto = @p0", acabado)));
            Assert.Equal(0m, Convert.ToDecimal(Ambiente.Valor("SELECT saldo FROM tb_rastreabilidade WHERE pk_rastreabilidade = @p0", lote)));
        }

        [Fact]
        public void GradeDeCorETamanhoEntraComOApontamentoESaiNoCancelamento()
        {
            var acabado = Ambiente.Produto("I", 0);
            var ordem = NovaOrdem(acabado, Ambiente.Produto("R", 50), 1);
            // Two size rows of quantity 0 are created for the finished product. Having such rows
            // is what makes VerificarProdutoUtilizaGrade true for it, while the raw material,
            // which has none, reports false.
            var tamanhos = Enumerable.Range(0, 2).Select(i => Convert.ToInt64(Ambiente.Valor(
                "INSERT INTO tb_caracteristica_produto (fk_produto, quantidade) VALUES (@p0, 0) RETURNING pk_caracteristica", acabado))).ToArray();
            var controlador = new CtrlApontamentoProducao();
            Assert.True(controlador.VerificarProdutoUtilizaGrade(acabado));
            Assert.False(controlador.VerificarProdutoUtilizaGrade(ordem.Plano.CentrosTrabalho.Single().MateriasPrimas.Single().Codigo));

            // The entry is saved first without a grid; the grid movements are saved separately
            // further on.
            var produto = new ApontamentoProduto { Quantidade = 5, Status = (int)EStatus.Concluido, CodigoUnidade = Ambiente.Unidade(),
                                                   TipoProduto = new ApontamentoProdutoAcabado { CodigoVinculoProdutoAcabado = acabado } };
            produto.Produto.Codigo = acabado;
            var apontamento = new Apontamento { Numero = Ambiente.Nome("APT"), OrdemProducao = ordem.Codigo, Responsavel = 1, Observacao = "", Status = 2,
                                                DataCriacao = DateTime.Today, DataApontamento = DateTime.Today, HoraApontamento = new TimeSpan(10, 0, 0),
                                                TipoApontamento = ETipoApontamento.ProdutoAcabado };
            apontamento.ApontamentoProdutos.Add(produto);
            var r = controlador.Salvar(apontamento, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);

            // One colour with two sizes, moving 2 and 3 units, for a total of 5.
            var grade = new CaracteristicaProduto();
            grade.Cores.Add(new CaracteristicaProduto.CorCaracteristica());
            grade.Cores[0].Tamanhos.Add(new CaracteristicaProduto.TamanhoCaracteristica { CodigoCaracterisitaTamanho = tamanhos[0], QuantidadeMovimento = 2 });
            grade.Cores[0].Tamanhos.Add(new CaracteristicaProduto.TamanhoCaracteristica { CodigoCaracterisitaTamanho = tamanhos[1], QuantidadeMovimento = 3 });
            var movimentos = controlador.ObterObjetoMovimentoPelaCaracteristica(grade, EStatusMovimentoCaracteristica.Normal);
            // The grid total of 5 is refused against a quantity of 4 and accepted against the
            // entry's 5.
            Assert.False(controlador.ValidarQuantidadeParaConfirmar(movimentos, 4));
            Assert.True(controlador.ValidarQuantidadeParaConfirmar(movimentos, 5));
            movimentos.ForEach(m => m.Codigo = produto.Codigo);
            r = controlador.SalvarMovimentoCaracteristicaProduto(movimentos);
            Assert.Equal("Movimento grade salvo com sucesso!", r.Mensagem);
            Func<long, decimal> estoqueGrade = c => Convert.ToDecimal(Ambiente.Valor("SELECT quantidade FROM tb_caracteristica_produto WHERE pk_caracteristica = @p0", c));
            // Each size row rises from 0 by its own movement, giving 2 and 3.
            Assert.Equal(new[] { 2m, 3m }, tamanhos.Select(estoqueGrade).ToArray());

            r = controlador.CancelarApontamento(controlador.ObterApontamento(apontamento.Codigo));
            Assert.True(r.Status, r.Mensagem);
            // Cancelling the entry also takes the grid back out, so both sizes return to 0.
            Assert.Equal(new[] { 0m, 0m }, tamanhos.Select(estoqueGrade).ToArray());
        }

        [Fact]
        public void SemResponsavelOApontamentoERecusado()
        {
            // Number, order and dates are empty too, but the refusal names the missing responsible
            // person.
            var r = new CtrlApontamentoProducao().Salvar(new Apontamento { HoraApontamento = new TimeSpan(8, 0, 0) }, ETipoCRUD.Criar);
            Assert.False(r.Status);
            Assert.Equal("Um responsável deve ser informado!", r.Mensagem);
        }
    }
}
