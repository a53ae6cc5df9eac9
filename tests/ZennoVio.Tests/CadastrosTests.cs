/*
 * Checks the production registers through their controllers against the database set up by
 * Ambiente.Prepare. The registers covered are machines, work centres, stations, shifts, operators,
 * checks, raw materials, finished products and scrap. A save returns a result whose Status,
 * Mensagem and CodigoRegistro the tests read, and the record is then fetched back with the
 * controller's Obter method and compared. Refusals are checked as well: a blank name gives "O nome
 * não pode estar em branco!", and a record still used by another cannot be deleted. Raw materials,
 * finished products and scrap are not saved here; they are read from products created with
 * Ambiente.Produto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Relatórios;
using Xunit;

namespace ZennoVio.Tests
{
    /// <summary>The registers, each saved, read back and (where it can) deleted through its controller.</summary>
    public class CadastrosTests
    {
        public CadastrosTests()
        {
            // Runs before every test, because xUnit builds a new instance for each one.
            Ambiente.Prepare();
        }

        /// <summary>
        /// Builds a saved check whose type and technical responsible are saved first. Their codes,
        /// taken from CodigoRegistro, are set on the objects so the check refers to stored rows.
        /// EngenhariaTests reuses this as well.
        /// </summary>
        internal static Controle NovoControle()
        {
            var tipo = new TipoControle { Nome = Ambiente.Nome("Dimensional") };
            tipo.Codigo = new ControladorCadTipoControle().Salvar(tipo, ETipoCRUD.Criar).CodigoRegistro;
            var responsavel = new ResponsavelTecnico { Nome = Ambiente.Nome("Eng."), Registro = "CREA 1", Assinatura = "ass" };
            responsavel.Codigo = new ControladorCadResponsavelTecnico().Salvar(responsavel, ETipoCRUD.Criar).CodigoRegistro;
            var controle = new Controle { Nome = Ambiente.Nome("Diâmetro"), Tipo = tipo, ResponsavelTecnico = responsavel, Exigido = true,
                                          TipoInformacao = ETipoInformacao.Valor, ePontoChecagem = EPontoChecagem.Inicio };
            var r = new ControladorCadControle().Salvar(controle, ETipoCRUD.Criar);
            // Mensagem is the assert's message, so a failed save reports the controller's own
            // reason.
            Assert.True(r.Status, r.Mensagem);
            controle.Codigo = r.CodigoRegistro;
            // Reading the check back must bring its type's name, not just the type code.
            Assert.Equal(tipo.Nome, new ControladorCadControle().ObterControle(controle.Codigo).Tipo.Nome);
            return controle;
        }

        [Fact]
        public void MaquinaComControleESalvaLidaExcluidaENomeEmBrancoERecusado()
        {
            var controlador = new ControladorCadMaquina();
            var controle = NovoControle();
            var maquina = new Maquina { Nome = Ambiente.Nome("Torno"), CustoOperacao = 12.5m, QtdOperadoresSimultaneos = 2 };
            maquina.Controles.Add(controle);
            // maquina.Codigo is used below without being copied from r, so Salvar sets the code on
            // the object itself.
            var r = controlador.Salvar(maquina, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);

            var lida = controlador.ObterMaquina(maquina.Codigo);
            Assert.Equal(maquina.Nome, lida.Nome);
            // The decimal cost 12.5 must come back exactly.
            Assert.Equal(12.5m, lida.CustoOperacao);
            Assert.Equal(controle.Codigo, lida.Controles.Single().Codigo);

            // An Alterar on the same code with a blank name is refused with this exact message.
            Assert.Equal("O nome não pode estar em branco!", controlador.Salvar(new Maquina { Codigo = maquina.Codigo, Nome = "" }, ETipoCRUD.Alterar).Mensagem);
            r = controlador.Excluir(lida);
            Assert.True(r.Status, r.Mensagem);
            // Once the machine is deleted, ObterMaquina returns null instead of throwing.
            Assert.Null(controlador.ObterMaquina(maquina.Codigo));
        }

        [Fact]
        public void CentroDeTrabalhoGuardaEstacaoMaquinaEControleEEmUsoNaoEExcluido()
        {
            var estacao = new EstacaoTrabalho { Nome = Ambiente.Nome("Bancada"), CustoOperacao = 3 };
            Assert.True(new ControladorCadEstacaoTrabalho().Salvar(estacao, ETipoCRUD.Criar).Status);
            var maquina = new Maquina { Nome = Ambiente.Nome("Prensa") };
            maquina.Controles.Add(NovoControle());
            Assert.True(new ControladorCadMaquina().Salvar(maquina, ETipoCRUD.Criar).Status);

            var controlador = new ControladorCadCentroTrabalho();
            var centro = new CentroTrabalho { Nome = Ambiente.Nome("Usinagem"), CustoOperacao = 40 };
            // The station and the machine are linked by code only, placed in sequence 1 and 2. A
            // new check is added to the centre itself.
            centro.EstacoesTrabalho.Add(new EstacaoTrabalho { Codigo = estacao.Codigo, SequenciaCTrabalho = 1 });
            centro.Maquinas.Add(new Maquina { Codigo = maquina.Codigo, SequenciaCTrabalho = 2 });
            centro.Controles.Add(NovoControle());
            var r = controlador.Salvar(centro, ETipoCRUD.Inserir);
            Assert.True(r.Status, r.Mensagem);

            var lido = controlador.ObterCentroTrabalho(centro.Codigo);
            Assert.Equal(centro.Nome, lido.Nome);
            Assert.Equal(estacao.Codigo, lido.EstacoesTrabalho.Single().Codigo);
            Assert.Equal(maquina.Codigo, lido.Maquinas.Single().Codigo);
            // Reading the centre back brings the machine's own check nested under it, next to the
            // centre's single check.
            Assert.Equal(maquina.Controles.Single().Codigo, lido.Maquinas.Single().Controles.Single().Codigo);
            Assert.Single(lido.Controles);

            // The station cannot be deleted while the centre uses it, and the refusal names the
            // centre's code. Once the centre is deleted, the same deletion succeeds.
            var emUso = new ControladorCadEstacaoTrabalho().Excluir(estacao);
            Assert.False(emUso.Status);
            Assert.Contains(centro.Codigo.ToString(), emUso.Mensagem);
            Assert.False(controlador.Salvar(new CentroTrabalho { Nome = "" }, ETipoCRUD.Inserir).Status);
            Assert.True(controlador.Excluir(lido).Status);
            Assert.True(new ControladorCadEstacaoTrabalho().Excluir(estacao).Status);
        }

        [Fact]
        public void TurnoComCargaHorariaEOperadorVinculadoAoTurnoEAMaquina()
        {
            var turno = new Turno { Nome = Ambiente.Nome("Manhã"), AdicionalCusto = 1.5m };
            // Day 1 runs 7:00 to 11:00 and 12:00 to 17:00; the final exit time is what the reload
            // checks.
            turno.CargaHoraria.Add(new TurnoCargaHoraria { DiaSemana = 1, HoraEntradaInicio = new TimeSpan(7, 0, 0), HoraSaidaIntervalo = new TimeSpan(11, 0, 0),
                                                          HoraEntradaIntervalo = new TimeSpan(12, 0, 0), HoraSaidaFinal = new TimeSpan(17, 0, 0) });
            var r = new ControladorCadTurno().Salvar(turno, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);
            var lido = new ControladorCadTurno().ObterTurno(turno.Codigo);
            Assert.Equal(new TimeSpan(17, 0, 0), lido.CargaHoraria.Single().HoraSaidaFinal);

            var maquina = new Maquina { Nome = Ambiente.Nome("Serra"), PadraoOperador = true };
            Assert.True(new ControladorCadMaquina().Salvar(maquina, ETipoCRUD.Criar).Status);
            var operador = new Operador { Nome = Ambiente.Nome("João"), CustoOperacional = 20 };
            // The shift is linked by code with PadraoOperador set, while the machine is linked as
            // the saved object.
            operador.Turnos.Add(new Turno { Codigo = turno.Codigo, PadraoOperador = true });
            operador.Maquinas.Add(maquina);
            var controlador = new ControladorCadOperador();
            r = controlador.Salvar(operador, ETipoCRUD.CRIAR);
            Assert.True(r.Status, r.Mensagem);
            var operadorLido = controlador.ObterOperador(operador.Codigo);
            Assert.Equal(turno.Codigo, operadorLido.Turnos.Single().Codigo);
            Assert.Equal(maquina.Codigo, operadorLido.Maquinas.Single().Codigo);
            // The machine is now used by the operator, so deleting it is refused.
            Assert.False(new ControladorCadMaquina().Excluir(maquina).Status);
            Assert.False(controlador.Salvar(new Operador { Nome = "" }, ETipoCRUD.CRIAR).Status);
        }

        [Fact]
        public void MateriaPrimaVemDoProdutoDoERPENomeEmBrancoERecusado()
        {
            // The raw material is read straight from the product created here. Its name is
            // "Produto " plus the code, its unit cost is 3.5 and its conversion factor is 1.
            var codigo = Ambiente.Produto("R", 5, 3.5m);
            var controlador = new ControladorCadMateriaPrima();
            var lida = controlador.ObterMateriaPrima(codigo);
            Assert.Equal("Produto " + codigo, lida.Nome);
            Assert.Equal(3.5m, lida.CustoUnitario);
            Assert.Equal(1, lida.UnidadeProducao.FatorConversao);
            // Putting the code in FiltroRelatorio.Valores narrows the list to that single
            // material.
            Assert.Equal(codigo, controlador.ObtenhaListaMateriaPrima(new FiltroRelatorio { Valores = { codigo } }).Single().Codigo);
            Assert.Equal("O nome não pode estar em branco!", controlador.Salvar(new MateriaPrima { Nome = "" }, ETipoCRUD.CRIAR).Mensagem);
        }

        [Fact]
        public void ProdutoAcabadoVemDoProdutoDoERPENomeEmBrancoERecusado()
        {
            var codigo = Ambiente.Produto("I", 0, 7);
            var controlador = new ControladorCadProdutoAcabado();
            Assert.Equal(7, controlador.ObterProdutoAcabado(codigo).CustoUnitario);
            var listado = controlador.ObterListaProdutoAcabado(new FiltroRelatorio { Valores = { codigo } }).Single();
            Assert.Equal("Unidade", listado.UnidadeProducao.Nome);
            // ValidarDados on its own gives the blank-name refusal, without a save.
            Assert.Equal("O nome não pode estar em branco!", controlador.ValidarDados(new ProdutoAcabado { Nome = "" }, ETipoCRUD.CRIAR).Mensagem);
        }

        [Fact]
        public void RefugoVemDoProdutoDoERPPeloCodigoNumericoENomeEmBrancoERecusado()
        {
            // Scrap is looked up by a long code, so the product is created with an explicit
            // numeric code. For example, a hash of -12345 gives 800000012345.
            var codigo = Math.Abs(Guid.NewGuid().GetHashCode()) + 800000000000L;
            Ambiente.Produto("R", 0, 2, codigo.ToString());
            var controlador = new ControladorCadRefugo();
            var refugo = controlador.ObterRefugoPorCodgio(codigo);
            Assert.Equal("UN", refugo.Unidade.Sigla);
            // The list takes the same code as text in Valores and returns the one scrap with cost
            // 2.
            Assert.Equal(2, controlador.ObterListaRefugo(new FiltroRelatorio { Valores = { codigo.ToString() } }).Single().CustoUnitario);
            Assert.Equal("O nome não pode estar em branco!", controlador.Salvar(new Refugo { Nome = "" }, ETipoCRUD.CRIAR).Mensagem);
        }
    }
}
