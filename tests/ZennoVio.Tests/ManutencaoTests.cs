/*
 * Exercises the maintenance side: consumables registered over ERP products, maintenance registers
 * that list them, maintenance orders on a work centre, and the entries that move an order forward.
 * Rows come from Ambiente and from the controllers' own Salvar calls, with unique names so each
 * test sees only its own records. The second test follows one order through its entries. A start
 * entry moves its progress to item consumption, an approved consumption entry raises the product's
 * stock and returns progress to the order, and finishing sets the order's status.
 */
using System;
using System.Linq;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.DominioProblema.Relatórios;
using Xunit;

namespace ZennoVio.Tests
{
    /// <summary>The maintenance register with its consumables, maintenance orders and their entries.</summary>
    public class ManutencaoTests
    {
        public ManutencaoTests()
        {
            Ambiente.Prepare();
        }

        /// <summary>A consumable product registered over a new ERP product.</summary>
        private static ProdutoConsumo NovoConsumo(string produto, decimal quantidade)
        {
            var consumo = new ProdutoConsumo { Nome = Ambiente.Nome("Óleo"), CodigoPersonalizado = Ambiente.Nome("OL"), Quantidade = quantidade,
                                               Produto = new ProdutoERP { Codigo = produto }, Unidade = new UnidadeMedida { Codigo = Ambiente.Unidade() } };
            var r = new ControladorCadProdutoConsumo().Salvar(consumo, ETipoCRUD.CRIAR);
            Assert.True(r.Status, r.Mensagem);
            consumo.Codigo = r.CodigoRegistro;
            return consumo;
        }

        [Fact]
        public void ManutencaoGuardaSeusProdutosDeConsumoENomeEmBrancoERecusado()
        {
            // A raw-material product ('M') with 8 in stock.
            var produto = Ambiente.Produto("M", 8);
            var consumo = NovoConsumo(produto, 0);
            var consumos = new ControladorCadProdutoConsumo();
            // The method name ObterProdutoConsumoPorCodgio is spelt as the controller declares it.
            // Reading by code returns the linked ERP product.
            Assert.Equal(produto, consumos.ObterProdutoConsumoPorCodgio(consumo.Codigo).Produto.Codigo);
            // The list filter takes the wanted codes as strings in Valores.
            Assert.Equal(consumo.CodigoPersonalizado, consumos.ObterListaProdutoConsumo(new FiltroRelatorio { Valores = { consumo.Codigo.ToString() } }).Single().CodigoPersonalizado);
            // A blank name is refused with this message before anything is written.
            Assert.Equal("O nome não pode estar em branco!", consumos.Salvar(new ProdutoConsumo { Nome = "" }, ETipoCRUD.CRIAR).Mensagem);

            var controlador = new ControladorCadManutencao();
            var manutencao = new Manutencao { Nome = Ambiente.Nome("Troca de óleo"), TipoManutencao = ETipoManutencao.Preventiva, ExigeParada = true,
                                              TempoGasto = "0000:45:00", BaixaConsumo = EBaixaConsumo.Termino };
            // The consumable was created with quantity 0. It is added to the maintenance with
            // quantity 2, and the reload shows 2, so the maintenance keeps the quantity the
            // product had when it was added.
            consumo.Quantidade = 2;
            manutencao.Produtos.Add(consumo);
            // The read below uses manutencao.Codigo, so the test relies on Salvar filling that
            // code on the object.
            var r = controlador.Salvar(manutencao, ETipoCRUD.Inserir);
            Assert.True(r.Status, r.Mensagem);
            var lida = controlador.ObterManutencao(manutencao.Codigo);
            Assert.True(lida.ExigeParada);
            Assert.Equal(EBaixaConsumo.Termino, lida.BaixaConsumo);
            Assert.Equal(2, lida.Produtos.Single().Quantidade);

            // Changing the quantity on the loaded copy and saving it with Alterar updates the
            // stored quantity from 2 to 3.
            lida.Produtos.Single().Quantidade = 3;
            Assert.True(controlador.Salvar(lida, ETipoCRUD.Alterar).Status);
            Assert.Equal(3, controlador.ObterManutencao(manutencao.Codigo).Produtos.Single().Quantidade);
            // A change with a blank name is refused even when the code belongs to an existing
            // maintenance.
            Assert.Equal("O nome não pode estar em branco!", controlador.Salvar(new Manutencao { Codigo = lida.Codigo, Nome = "" }, ETipoCRUD.Alterar).Mensagem);
            Assert.True(controlador.Excluir(lida).Status);
            // After deletion, reading by the old code returns an object with Codigo 0 rather than
            // null.
            Assert.Equal(0, controlador.ObterManutencao(manutencao.Codigo).Codigo);
        }

        [Fact]
        public void OrdemDeManutencaoAvancaPelosApontamentosEOConsumoAprovadoEntraNoEstoque()
        {
            var produto = Ambiente.Produto("M", 8);
            var consumo = NovoConsumo(produto, 0);
            var manutencao = new Manutencao { Nome = Ambiente.Nome("Revisão"), TempoGasto = "0001:00:00" };
            Assert.True(new ControladorCadManutencao().Salvar(manutencao, ETipoCRUD.Inserir).Status);
            var centro = new CentroTrabalho { Nome = Ambiente.Nome("Pintura") };
            Assert.True(new ControladorCadCentroTrabalho().Salvar(centro, ETipoCRUD.Inserir).Status);

            var controlador = new ControladorOrdemManutencao();
            // The order is linked to the maintenance through CodigoVinculoManutencao, and to the
            // work centre through the CENTRO_TRABALHO screen type and CodigoVinculo. BaixaConsumo
            // is true.
            var ordem = new OrdemManutencao { Numero = Ambiente.Nome("OM"), TipoManutencao = ETipoManutencao.Preventiva, Status = EStatus.Criado,
                                              DataCriacao = DateTime.Today, DataInicio = DateTime.Today, DataTermino = DateTime.Today.AddDays(1),
                                              HoraInicio = new TimeSpan(8, 0, 0), HoraTermino = new TimeSpan(17, 0, 0), BaixaConsumo = true,
                                              CodigoVinculoManutencao = manutencao.Codigo, TipoTela = ETipoTela.CENTRO_TRABALHO, CodigoVinculo = centro.Codigo };
            // One consumption item: 2 of the consumable, in its unit.
            ordem.ItemConsumo.Add(new OMItemConsumo { CodigoConsumo = consumo.Codigo, Quantidade = 2, CodigoUnidade = consumo.Unidade.Codigo, Status = EStatus.Criado });
            var r = controlador.Salvar(ordem, ETipoCRUD.Inclusão);
            Assert.True(r.Status, r.Mensagem);
            // The order is reloaded by the code Salvar returned. The reload fills in the centre's
            // name and the maintenance's name.
            ordem = controlador.ObterOMPorCodigo(r.CodigoRegistro);
            Assert.Equal(centro.Nome, ordem.NomeVinculo);
            Assert.Equal(manutencao.Nome, ordem.Nome);
            // A newly created order's progress sits at the order itself.
            Assert.Equal(EComponenteProgresso.OrdemManutencao, controlador.IdentificarProcessoAtual(ordem).EComponente);
            Assert.Equal("O Número da ordem de manutenção não pode estar em branco!", controlador.Salvar(new OrdemManutencao { Numero = "" }, ETipoCRUD.Inclusão).Mensagem);

            var apontamentos = new ControladorApontamentoOM();
            // The entry carries the maintenance order's code in its OrdemProducao field.
            var inicio = new ApontamentoOM { Numero = Ambiente.Nome("AOM"), OrdemProducao = ordem.Codigo, Responsavel = 1, Observacao = "", DataCriacao = DateTime.Today,
                                             DataApontamento = DateTime.Today, HoraApontamento = new TimeSpan(8, 5, 0), TipoApontamento = ETipoApontamento.OrdemManutencao };
            // The start entry sets the maintenance status to in progress.
            inicio.ApontamentoManutencao.Status = EStatus.EmAndamento;
            r = apontamentos.Salvar(inicio, ETipoCRUD.Inclusão);
            Assert.True(r.Status, r.Mensagem);
            var progresso = controlador.IdentificarProcessoAtual(controlador.ObterOMPorCodigo(ordem.Codigo));
            // After the start entry, progress moves to item consumption and names the consumable's
            // ERP product.
            Assert.Equal(EComponenteProgresso.ConsumoItem, progresso.EComponente);
            Assert.Equal(produto, progresso.Produto.Codigo);

            var item = new ApontamentoOM { Numero = Ambiente.Nome("AOM"), OrdemProducao = ordem.Codigo, Responsavel = 1, Observacao = "", DataCriacao = DateTime.Today,
                                           DataApontamento = DateTime.Today, HoraApontamento = new TimeSpan(9, 0, 0), TipoApontamento = ETipoApontamento.ApontamentoProdutoConsumo };
            // An approved consumption of 2 units of the consumable's product.
            item.ApontamentoProdutoConsumo = new ApontamentoProdutoConsumo { Quantidade = 2, Status = EStatus.Aprovado, CodigoUnidade = consumo.Unidade.Codigo,
                                                                             CodigoVinculoConsumo = consumo.Codigo, Produto = new ProdutoERP { Codigo = produto } };
            r = apontamentos.Salvar(item, ETipoCRUD.Inclusão);
            Assert.True(r.Status, r.Mensagem);
            // Stock goes from 8 to 8 + 2 = 10: the approved consumption is added to the product's
            // stock.
            Assert.Equal(10m, Convert.ToDecimal(Ambiente.Valor("SELECT quantidade FROM estoque WHERE codigo_do_produto = @p0", produto)));
            // With the consumption entered, progress returns to the order.
            Assert.Equal(EComponenteProgresso.OrdemManutencao, controlador.IdentificarProcessoAtual(controlador.ObterOMPorCodigo(ordem.Codigo)).EComponente);

            // Finishing with Concluido sets the order's status, as the reload confirms.
            Assert.True(controlador.FinalizarOrdemManutencao(EStatus.Concluido, ordem.Codigo).Status);
            Assert.Equal(EStatus.Concluido, controlador.ObterOMPorCodigo(ordem.Codigo).Status);
            // The entries come back with the approved consumption first and the in-progress start
            // second.
            Assert.Equal(new[] { (int)EStatus.Aprovado, (int)EStatus.EmAndamento }, apontamentos.ObterListaApontamentos(ordem.Codigo).Select(a => a.Status));
            // An empty entry is refused, and the missing responsible person is the reason
            // reported.
            Assert.Equal("Um responsável deve ser informado!", apontamentos.Salvar(new ApontamentoOM(), ETipoCRUD.Inclusão).Mensagem);
        }
    }
}
