/*
 * Saves, lists and deletes process controls in two settings: a measurement on the single work
 * centre of a new production order, tagged "OP", and a planned check on the work centre of a
 * product's engineering, tagged "ENG". Each control takes its link from the centre's
 * CodigoNoMovimento. Each controller is built with the owning record's code and the tag, and the
 * same tag is passed again to ExcluirControles.
 */
using System.Collections.Generic;
using System.Linq;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using Xunit;

namespace ZennoVio.Tests
{
    /// <summary>The process controls measured on an order's work centre and those planned on an engineering's.</summary>
    public class ControlesTests
    {
        public ControlesTests()
        {
            Ambiente.Prepare();
        }

        [Fact]
        public void ControleDoCentroDaOrdemEDaEngenhariaESalvoListadoEExcluido()
        {
            // The order is for 1 unit, with a finished product in zero stock and a raw material
            // with 10 in stock. Its plan has exactly one work centre, which Single() depends on.
            var ordem = ProducaoTests.NovaOrdem(Ambiente.Produto("I", 0), Ambiente.Produto("R", 10), 1);
            var centro = new ControladorOrdemProducao().ObterOrdemProducao(ordem.Codigo).Plano.CentrosTrabalho.Single();
            var controle = CadastrosTests.NovoControle();
            // The control is linked through the centre's CodigoNoMovimento, the same value the
            // listing below filters on.
            controle.CodigoDeVinculo = centro.CodigoNoMovimento;
            var medicao = new ProcessoControle { Controle = controle, TipoTela = (int)ETipoTela.ordemProducaoCT,
                                                 ProcessoControleValores = { new ProcessoControleValor { Valor = 10.5m, ValorFinal = 11 } } };
            var controlador = new CtrlProcessoControle(ordem.Codigo, "OP");
            var r = controlador.Salvar(medicao, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);

            // The listing is filtered by screen type, centre link and order code.
            var lidos = controlador.ObterListaControle(ETipoTela.ordemProducaoCT, centro.CodigoNoMovimento, ordem.Codigo);
            var lido = lidos.Single();
            Assert.Equal(controle.Nome, lido.Controle.Nome);
            Assert.Equal(11, lido.ProcessoControleValores.Single().ValorFinal);
            // Reloading the control by its code shows that the decimal 10.5 was stored intact.
            Assert.Equal(10.5m, controlador.ObterControle(lido.Codigo).ProcessoControleValores.Single().Valor);
            Assert.True(controlador.ExcluirControles(lidos, "OP").Status);
            // After the deletion, even the listing by order code alone comes back empty.
            Assert.Empty(controlador.ObterListaControle(ordem.Codigo));
            // Saving a change to a control that was never saved is refused with this message.
            Assert.Equal("O Controle não existe", controlador.Salvar(new ProcessoControle(), ETipoCRUD.Alterar).Mensagem);

            // NovaEngenharia returns the finished product's code, which is the key for finding its
            // engineering.
            var acabado = EngenhariaTests.NovaEngenharia(Ambiente.Produto("R", 10), 1);
            var engenharia = new ControladorCadEngenhariaProduto().ObterEngenhariaPorProdutoAcabado(acabado);
            var planejado = CadastrosTests.NovoControle();
            planejado.CodigoDeVinculo = engenharia.Plano.CentrosTrabalho.Single().CodigoNoMovimento;
            var checagem = new ProcessoControle { Controle = planejado, TipoTela = (int)ETipoTela.CentroTrabalho,
                                                  ProcessoControleValores = { new ProcessoControleValor { Valor = 2, ValorFinal = 3 } } };
            // The same controller type is used for the engineering, given the engineering's code
            // and the "ENG" tag instead of an order's.
            var engenharias = new CtrlProcessoControle(engenharia.Codigo, "ENG");
            r = engenharias.Salvar(checagem, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);
            var planejados = engenharias.ObterListaControleEngenharia(ETipoTela.CentroTrabalho, planejado.CodigoDeVinculo, engenharia.Codigo);
            Assert.Equal(3, planejados.Single().ProcessoControleValores.Single().ValorFinal);
            Assert.True(engenharias.ExcluirControles(planejados, "ENG").Status);
            // Deleting the planned checks leaves the engineering's listing for that centre empty.
            Assert.Empty(engenharias.ObterListaControleEngenharia(ETipoTela.CentroTrabalho, planejado.CodigoDeVinculo, engenharia.Codigo));
        }
    }
}
