/*
 * Saves a shift, an operator and a machine, then posts the day's shift launch, the operator's
 * clockings and an activity on the machine. Each clocking and activity save carries its own
 * ApontamentoTurno, so saving the same object twice leaves two history entries. The reads check
 * names joined in from the cadastres, times stored on the records and the statuses kept in the
 * history.
 */
using System;
using System.Linq;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using Xunit;

namespace ZennoVio.Tests
{
    /// <summary>The shift entry: the day's shift, its operators' clockings and their activities on a machine.</summary>
    public class TurnoTests
    {
        public TurnoTests()
        {
            Ambiente.Prepare();
        }

        /// <summary>
        /// Builds a history entry dated today at the given hour, with a unique number from
        /// Ambiente.Nome.
        /// </summary>
        private static ApontamentoTurno NovoApontamento(TimeSpan hora)
        {
            return new ApontamentoTurno { Numero = Ambiente.Nome("AT"), Observacao = "", DataCriacao = DateTime.Today, DataApontamento = DateTime.Today, HoraApontamento = hora };
        }

        [Fact]
        public void LancamentoDoTurnoGuardaOPontoDoOperadorESuaAtividadeNaMaquina()
        {
            var turno = new Turno { Nome = Ambiente.Nome("Noite") };
            Assert.True(new ControladorCadTurno().Salvar(turno, ETipoCRUD.Criar).Status);
            var operador = new Operador { Nome = Ambiente.Nome("Maria") };
            Assert.True(new ControladorCadOperador().Salvar(operador, ETipoCRUD.CRIAR).Status);
            var maquina = new Maquina { Nome = Ambiente.Nome("Injetora") };
            Assert.True(new ControladorCadMaquina().Salvar(maquina, ETipoCRUD.Criar).Status);

            var lancamentos = new ControladorLancamentoTurno();
            // A night shift that crosses midnight: in at 22:00, break from 02:00 to 03:00, out at
            // 06:00. HoraSaida reads back as 06:00 unchanged.
            var lancamento = new LancamentoTurno { CodigoTurno = turno.Codigo, DataCriacao = DateTime.Today, HoraEntrada = new TimeSpan(22, 0, 0),
                                                   HoraSaidaIntervalo = new TimeSpan(2, 0, 0), HoraRetornoIntervalo = new TimeSpan(3, 0, 0), HoraSaida = new TimeSpan(6, 0, 0) };
            var r = lancamentos.Salvar(lancamento, ETipoCRUD.Inclusão);
            Assert.True(r.Status, r.Mensagem);
            lancamento.Codigo = r.CodigoRegistro;

            var operadores = new ControladorOperadorTurno();
            // CodigoVinculo ties the operator's clocking to the launch just saved.
            var ponto = new TurnoOperador { CodigoVinculo = lancamento.Codigo, CodigoOperador = operador.Codigo, HoraEntrada = new TimeSpan(22, 5, 0), Status = EStatusTurno.Entrada,
                                            Apontamento = NovoApontamento(new TimeSpan(22, 5, 0)) };
            ponto.Apontamento.TurnoOperador.CodigoOperador = operador.Codigo;
            r = operadores.Salvar(ponto, ETipoCRUD.Inclusão);
            Assert.True(r.Status, r.Mensagem);
            // The same clocking is saved again as an update with its break exit, and a fresh
            // history entry is attached so that both moments are kept.
            ponto.Status = EStatusTurno.HorarioSaidaIntervalo;
            ponto.HoraSaidaIntervalo = new TimeSpan(2, 10, 0);
            ponto.Apontamento = NovoApontamento(new TimeSpan(2, 10, 0));
            ponto.Apontamento.TurnoOperador.CodigoOperador = operador.Codigo;
            ponto.Apontamento.TurnoOperador.Status = EStatusTurno.HorarioSaidaIntervalo;
            r = operadores.Salvar(ponto, ETipoCRUD.Alteração);
            Assert.True(r.Status, r.Mensagem);

            var lido = lancamentos.ObterTurnoPorCodigo(lancamento.Codigo);
            Assert.Equal(turno.Nome, lido.NomeTurno);
            Assert.Equal(new TimeSpan(6, 0, 0), lido.HoraSaida);
            Assert.Equal(operador.Nome, lido.TurnoOperador.Single().NomeOperador);
            Assert.Equal(new TimeSpan(2, 10, 0), operadores.ObterOperadorPorCodigo(ponto.Codigo).HoraSaidaIntervalo);
            // The history holds both clockings. The one saved as HorarioSaidaIntervalo reads back
            // as SaidaIntervalo. Sorting makes the check independent of the order rows are
            // returned in.
            Assert.Equal(new[] { EStatusTurno.Entrada, EStatusTurno.SaidaIntervalo },
                         operadores.ObterListaApontamentoPorOperador(operador.Codigo).Select(a => a.TurnoOperador.Status).OrderBy(s => s).ToArray());
            // An empty clocking sent as an update is refused because its launch cannot be found.
            Assert.Equal("O Turno não existe", operadores.Salvar(new TurnoOperador(), ETipoCRUD.Alteração).Mensagem);

            var atividades = new ControladorTurnoComponente();
            // The activity is linked to the clocking and points at the machine by its code.
            var atividade = new TurnoAtividade { CodigoVinculo = ponto.Codigo, TipoAtividade = ETipoComponente.Maquina, CodigoAtividade = maquina.Codigo,
                                                 HoraInicio = new TimeSpan(22, 30, 0), Status = EStatusComponente.Iniciado, Apontamento = NovoApontamento(new TimeSpan(22, 30, 0)) };
            atividade.Apontamento.TipoApontamento = 2;
            atividade.Apontamento.Maquina.CodigoMaquina = maquina.Codigo;
            r = atividades.Salvar(atividade, ETipoCRUD.Criar);
            Assert.True(r.Status, r.Mensagem);
            atividade.Status = EStatusComponente.Concluido;
            // The activity finishes at 01:30, after midnight, and that time is read back as
            // stored.
            atividade.HoraFinal = new TimeSpan(1, 30, 0);
            atividade.Apontamento = NovoApontamento(new TimeSpan(1, 30, 0));
            atividade.Apontamento.TipoApontamento = 2;
            atividade.Apontamento.Maquina.CodigoMaquina = maquina.Codigo;
            atividade.Apontamento.Maquina.Status = EStatusComponente.Concluido;
            r = atividades.Salvar(atividade, ETipoCRUD.Alterar);
            Assert.True(r.Status, r.Mensagem);

            var atividadeLida = lancamentos.ObterAtividadePorOperador(ponto.Codigo).Single();
            Assert.Equal(maquina.Nome, atividadeLida.NomeAtividade);
            Assert.Equal(EStatusComponente.Concluido, atividades.ObterAtividadePorCodigo(atividade.Codigo).Status);
            Assert.Equal(new TimeSpan(1, 30, 0), atividadeLida.HoraFinal);
            // As with the clockings, the machine history keeps both entries, and the status saved
            // as Concluido reads back as Terminado.
            Assert.Equal(new[] { EStatusComponente.Iniciado, EStatusComponente.Terminado },
                         atividades.ObterListaApontamentosPorComponente(maquina.Codigo, ETipoComponente.Maquina).Select(a => a.Maquina.Status).OrderBy(s => s).ToArray());
        }
    }
}
