/*
 * Builds a product engineering, which is a finished product whose production plan has one work
 * centre consuming a raw material. The test checks that it saves and comes back with its nested
 * checks. It then checks that a bulk engineering change moves the material's usage to another
 * material with a new quantity. NovaEngenharia is the shared builder; it asserts every save and
 * returns the finished product's code.
 */
using System.Collections.Generic;
using System.Linq;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using Xunit;

namespace ZennoVio.Tests
{
    public class EngenhariaTests
    {
        public EngenhariaTests()
        {
            // Runs before each test, since each test gets a new instance.
            Ambiente.Prepare();
        }

        /// <summary>The engineering of a new finished product: a plan whose one work centre uses quantidade of materia.</summary>
        internal static string NovaEngenharia(string materia, decimal quantidade, IMaquina maquina = null)
        {
            // The finished product is created here, and its code is what NovaEngenharia returns.
            var acabado = Ambiente.Produto("I", 0);
            var unidade = Ambiente.Unidade();
            var centro = new CentroTrabalho { Nome = Ambiente.Nome("Corte"), CustoOperacao = 10 };
            Assert.True(new ControladorCadCentroTrabalho().Salvar(centro, ETipoCRUD.Inserir).Status);
            var plano = new PlanoProducao { Nome = Ambiente.Nome("Plano"), Ciclo = "0000:30:00" };
            // The plan is saved first so its code can serve as the centre's CodigoVinculoPlano.
            plano.Codigo = new ControladorCadPlanoProducao().Salvar(plano, ETipoCRUD.CRIAR).CodigoRegistro;

            // A second object carries the catalogue centre's code, the plan link, sequence 1 and
            // the time. The material, and the machine when one is given, are attached to this
            // engineering copy only.
            var centroEng = new CentroTrabalho { Codigo = centro.Codigo, CodigoVinculoPlano = plano.Codigo, SequenciaPlano = 1, TempoProducao = "0000:30:00" };
            centroEng.MateriasPrimas.Add(new MateriaPrima { Codigo = materia, Quantidade = quantidade, UnidadeProducao = new UnidadeMedida { Codigo = unidade } });
            if (maquina != null)
                centroEng.Maquinas.Add(maquina);
            plano.CentrosTrabalho = new List<ICentroTrabalho> { centroEng };
            // The finished product and the material are given the same unit code.
            var engenharia = new EngenhariaProduto { ProdutoAcabado = new ProdutoAcabado { Codigo = acabado, UnidadeProducao = new UnidadeMedida { Codigo = unidade } },
                                                     Plano = plano, LoteMinimo = 1, TempoProducao = "0000:30:00" };
            var r = new ControladorCadEngenhariaProduto().Salvar(engenharia, ETipoCRUD.Inserir);
            Assert.True(r.Status, r.Mensagem);
            return acabado;
        }

        [Fact]
        public void EngenhariaESalvaEAAlteracaoEmMassaTrocaAMateriaPrima()
        {
            var materia = Ambiente.Produto("R", 10);
            var outra = Ambiente.Produto("R", 10);
            var maquina = new Maquina { Nome = Ambiente.Nome("Fresa") };
            Assert.True(new ControladorCadMaquina().Salvar(maquina, ETipoCRUD.Criar).Status);
            var controle = CadastrosTests.NovoControle();
            var codigoControle = controle.Codigo;
            // A separate machine object with the catalogue code carries the check. The engineering
            // brings the check back, while the catalogue machine, read at the next step, has none.
            var naEngenharia = new Maquina { Codigo = maquina.Codigo, SequenciaCTrabalho = 1 };
            naEngenharia.Controles.Add(controle);
            var acabado = NovaEngenharia(materia, 2, naEngenharia);
            var controlador = new ControladorCadEngenhariaProduto();
            // The machine's check comes back with the engineering; the catalogue machine gains none.
            Assert.Equal(codigoControle, controlador.ObterEngenhariaPorProdutoAcabado(acabado).Plano.CentrosTrabalho.Single().Maquinas.Single().Controles.Single().Codigo);
            Assert.Empty(new ControladorCadMaquina().ObterMaquina(maquina.Codigo).Controles);
            Assert.Equal("O nome não pode estar em branco!", controlador.Salvar(new EngenhariaProduto { Nome = "" }, ETipoCRUD.Inserir).Mensagem);

            var alteracao = new ControladorAlteracaoEngenharia();
            // The single item using the material carries quantity 2, as passed to NovaEngenharia.
            var itens = alteracao.ObterItensParaAlteracaoEngenharia(ETipoComponente.MateriaPrima, materia);
            var item = itens.Single();
            Assert.Equal(2, item.Quantidade);
            // Changing the component code and the quantity, then saving, moves the item. None is
            // left under the old material, and the new material has one item with quantity 3.
            item.CodigoComponene = outra;
            item.Quantidade = 3;
            var r = alteracao.Salvar(itens);
            Assert.True(r.Status, r.Mensagem);
            Assert.Empty(alteracao.ObterItensParaAlteracaoEngenharia(ETipoComponente.MateriaPrima, materia));
            Assert.Equal(3, alteracao.ObterItensParaAlteracaoEngenharia(ETipoComponente.MateriaPrima, outra).Single().Quantidade);
        }
    }
}
