/*
 * Exercises the service-order mapper and its related facades against the database. Each test
 * builds its rows through Dados, writes them through a mapper or facade, reads them back and
 * checks the stored fields. The constructor runs Dados.Prepare and creates a fresh mapper before
 * every test. Searches by patient name assert a single match, which holds only while the name from
 * Dados.Unico is not shared with other rows. The tests also cover the status lists, the technical
 * manager's conference, the aviamento register, aviamento periods and control-panel registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using GalraRex.PrototipoCriador.Uteis.Enumeradores;
using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;
using JalreDex.PrototipoCriador.Criadores.Fachada;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using Xunit;

namespace JalreDex.Tests
{
    /// <summary>Service orders, their products (traceability), conference, the aviamento register,
    /// aviamento periods and control-panel settings.</summary>
    public class OrdemServicoTests
    {
        /// <summary>
        /// Every test in the class reads and writes orders through this one mapper.
        /// </summary>
        private readonly IMapeadorOrdemServicoPrescricao mapeador;

        /// <summary>
        /// xUnit builds a new instance for each test, so Dados.Prepare runs before every test and
        /// the mapper is then created.
        /// </summary>
        public OrdemServicoTests()
        {
            Dados.Prepare();
            mapeador = CriadorMapeadoresReceituarioOptico.CrieMapeadorOrdemServicoPrescricao();
        }

        [Fact]
        public void OrdemServicoEhGravadaLidaEPesquisadaPelosFiltros()
        {
            var nome = Dados.Unico("Paciente");
            // The assertions below expect the order from Dados.OrdemServico to have a 15:30
            // forecast, a far right-eye ESF of -1.25, a pending movement, one product line of
            // quantity 2 and one history entry.
            var os = Dados.OrdemServico(nome);

            var lida = mapeador.Consultar(os.Codigo);
            // Only the time of day is compared, so the date part of HoraPrevisao does not matter
            // here.
            Assert.Equal(new TimeSpan(15, 30, 0), lida.HoraPrevisao.Value.TimeOfDay);
            Assert.Equal("-1.25", lida.Prescricao.Longe.OlhoDireito.ESF);
            Assert.Equal(os.Laboratorio.Pessoa.Nome, lida.Laboratorio.Pessoa.Nome);
            Assert.Equal(EStatusMovimentacao.Pendente, lida.Movimentacao.Status);
            Assert.Equal(2, Assert.Single(lida.Rastreabilidades).QuantidadeProduto);
            Assert.Equal("Enviada ao laboratório", Assert.Single(lida.Historico).Descricao);
            Assert.False(lida.UtilizaCopiaPrescricao);
            // ConsultarTodas, called with the order's movement, is expected to find this order
            // alone.
            Assert.Equal(os.Codigo, Assert.Single(mapeador.ConsultarTodas(os.Movimentacao)).Codigo);
            Assert.False(mapeador.VerificarItensMovimentacaoDisponiveis(os));

            // Default DateTime values for both dates do not narrow the search: the order created
            // today is still found by patient name.
            Assert.Equal(os.Codigo, Assert.Single(mapeador.ObtenhaOrdensServico(Dados.Empresa, EFiltrosPesquisa.NomePaciente, nome, new DateTime(), new DateTime())).Codigo);
            // Null dates also leave the period open, and the number filter takes the order code as
            // text.
            Assert.Single(mapeador.ObtenhaOrdensServico(Dados.Empresa, EFiltrosPesquisa.NumeroOS, os.Codigo.ToString(), null, null));
            Assert.Single(mapeador.ObtenhaOrdensServico(Dados.Empresa, EFiltrosPesquisa.NomePrescritor, os.Prescricao.Prescritor.Pessoa.Nome, DateTime.Today, DateTime.Today));
            // A range that starts tomorrow excludes an order dated today, even though the name
            // matches.
            Assert.Empty(mapeador.ObtenhaOrdensServico(Dados.Empresa, EFiltrosPesquisa.NomePaciente, nome, DateTime.Today.AddDays(1), DateTime.Today.AddDays(2)));
            // An empty name with the name filter matches many orders of the company, so only
            // Contains is checked, not Single.
            Assert.Contains(mapeador.ObtenhaOrdensServico(Dados.Empresa, EFiltrosPesquisa.NomePaciente, "", new DateTime(), new DateTime()), o => o.Codigo == os.Codigo);

            // Marks the order as delivered and appends a second history entry; index 1 is the new
            // entry because the order read back held exactly one.
            lida.Status = EStatusOrdemServico.Entregue;
            lida.DataEntrega = DateTime.Today;
            lida.Historico.Add(CriadorConceitosRastreabilidade.CrieHistorico());
            lida.Historico[1].Descricao = "Entregue";
            mapeador.Alterar(lida);
            lida = mapeador.Consultar(os.Codigo);
            Assert.Equal(EStatusOrdemServico.Entregue, lida.Status);
            Assert.Equal(2, lida.Historico.Count);
            // This order references the laboratory, and the test expects the laboratory's deletion
            // to be refused with false.
            Assert.False(CriadorMapeadorAtributosPessoa.CrieMapeadorLaboratorio().Excluir(lida.Laboratorio));

            // Deleting the order also removes its product lines, as the empty traceability query
            // afterwards shows.
            Assert.True(mapeador.Excluir(lida));
            Assert.Null(mapeador.Consultar(os.Codigo));
            Assert.Empty(CriadorFachadasReceituarioOptico.CrieFachadaRastreabilidade().ObtenhaTodasRastreabilidades(os));
        }

        [Fact]
        public void OrdensServicoPelasListasDeStatus()
        {
            var os = Dados.OrdemServico(Dados.Unico("Paciente"));
            var hoje = DateTime.Today;

            // This overload matches any of the listed order statuses: the new order is found with
            // Aberta or Enviada, but not with Entregue alone.
            Assert.Contains(mapeador.ObtenhaOrdensServico(Dados.Empresa, hoje, hoje, EStatusOrdemServico.Aberta, EStatusOrdemServico.Enviada), o => o.Codigo == os.Codigo);
            Assert.DoesNotContain(mapeador.ObtenhaOrdensServico(Dados.Empresa, hoje, hoje, EStatusOrdemServico.Entregue), o => o.Codigo == os.Codigo);
            // A second overload filters by movement status instead; the new order's movement is
            // Pendente, as the first test asserts.
            Assert.Contains(mapeador.ObtenhaOrdensServico(Dados.Empresa, hoje, hoje, EStatusMovimentacao.Pendente), o => o.Codigo == os.Codigo);
            Assert.DoesNotContain(mapeador.ObtenhaOrdensServico(Dados.Empresa, hoje, hoje, EStatusMovimentacao.Faturada), o => o.Codigo == os.Codigo);
        }

        [Fact]
        public void ConferenciaDoResponsavelTecnicoAprovaEReprovaAOrdem()
        {
            var nome = Dados.Unico("Paciente");
            var os = Dados.OrdemServico(nome);
            var responsavel = Dados.ResponsavelTecnico(Dados.Unico("Responsável"));
            // Wraps the checklist query for this patient and today. The flag after reprovadas is
            // true only when neither approved nor rejected orders are requested, so
            // checkList(false, false) lists the orders still awaiting conference.
            Func<bool, bool, IList<IOrdemServico>> checkList = (aprovadas, reprovadas) =>
                mapeador.ObtenhaOrdensServicoCheckListResponsavelTecnico(Dados.Empresa, EFiltrosPesquisa.NomePaciente, nome, aprovadas, reprovadas, !aprovadas && !reprovadas, true, DateTime.Today, DateTime.Today);

            // Before any conference, the order appears in the awaiting list.
            Assert.Equal(nome, Assert.Single(checkList(false, false)).Prescricao.Paciente.Pessoa.Nome);

            var conferencia = CriadorConceitosRastreabilidade.CrieConferenciaOS();
            conferencia.OrdemServico = os;
            conferencia.ResponsavelTecnico = responsavel;
            conferencia.DataConferencia = DateTime.Today;
            conferencia.Status = EStatusAprovacaoOrdemServico.Aprovada;
            conferencia.Observacao = "Conferida";
            // Approving moves the order into the approved list and out of the awaiting list.
            mapeador.AtualizarConferenciaOrdemServico(responsavel, conferencia);
            Assert.Single(checkList(true, false));
            Assert.Empty(checkList(false, false));

            // The same conference object is saved again as Reprovada, and the order moves from the
            // approved list to the rejected list instead of appearing in both.
            conferencia.Status = EStatusAprovacaoOrdemServico.Reprovada;
            mapeador.AtualizarConferenciaOrdemServico(responsavel, conferencia);
            Assert.Empty(checkList(true, false));
            Assert.Single(checkList(false, true));
            // A technical manager who has a recorded conference is expected to remain, so the
            // facade refuses the deletion.
            Assert.False(CriadorFachadasReceituarioOptico.CrieFachadaResponsavelTecnico().ExcluirResponsavelTecnico(responsavel));
        }

        [Fact]
        public void RegistroDeAviamentoTrazPacientePrescritorLenteEGraus()
        {
            var nome = Dados.Unico("Paciente");
            var os = Dados.OrdemServico(nome);

            // Other orders of the same day can be in the register, so the entry is picked by its
            // order number.
            var registro = Assert.Single(mapeador.ObtenhaRegistrosAviamentoReceituarioOptico(Dados.Empresa, DateTime.Today, DateTime.Today), r => r.NumeroOS == os.Codigo);
            Assert.Equal(nome, registro.NomePaciente);
            Assert.Equal(os.Prescricao.Prescritor.Pessoa.Nome, registro.Prescritor);
            Assert.Equal(os.Prescricao.Prescritor.RegOrgao, registro.RegPrescritor);
            Assert.Equal("Óculos", registro.MeioCompensatorio);
            Assert.Equal("Multifocal", registro.TipoLente);
            // MarcaLente joins the product code and a brand text with " - ".
            Assert.Equal(os.Rastreabilidades[0].Produto.Codigo + " - Visão Clara", registro.MarcaLente);
            Assert.Equal("-1.50", registro.Longe.OlhoEsquerdo.ESF);
            Assert.Equal("+2.00", registro.Perto.OlhoDireito.Adicao);

            // Another company's order of the same day is not in this company's register.
            Dados.Sql("UPDATE ordemservico SET empresa = 81 WHERE numero = " + os.Codigo);
            Assert.DoesNotContain(mapeador.ObtenhaRegistrosAviamentoReceituarioOptico(Dados.Empresa, DateTime.Today, DateTime.Today), r => r.NumeroOS == os.Codigo);
        }

        [Fact]
        public void ProdutosDaOrdemPelaFachadaDeRastreabilidade()
        {
            var os = Dados.OrdemServico(Dados.Unico("Paciente"));
            var fachada = CriadorFachadasReceituarioOptico.CrieFachadaRastreabilidade();

            // Adds a second product line to the order through the facade; Salvar followed by
            // Alterar checks that the quantity change is written.
            var armacao = CriadorConceitosRastreabilidade.CrieRastreabilidade();
            armacao.OrdemServico = os;
            armacao.Produto = Dados.Produto();
            armacao.QuantidadeProduto = 1;
            fachada.Salvar(armacao);
            armacao.QuantidadeProduto = 3;
            fachada.Alterar(armacao);

            var produtos = fachada.ObtenhaTodasRastreabilidades(os);
            // There are two lines: the one Dados.OrdemServico created and the one saved here,
            // which is found by product code with quantity 3 after the update.
            Assert.Equal(2, produtos.Count);
            Assert.Equal(3, produtos.Single(r => r.Produto.Codigo == armacao.Produto.Codigo).QuantidadeProduto);
            // The test expects the order's original lens line to come first in the list.
            Assert.Equal("Lente multifocal", produtos[0].Produto.Descricao);
        }

        [Fact]
        public void PeriodoDeAviamentoDaEmpresaLogadaEhAbertoEFechado()
        {
            var mapeadorPeriodo = CriadorMapeadoresReceituarioOptico.CrieMapeadorPeriodoRegistroAviamento();
            var periodo = CriadorConceitosRastreabilidade.CriePeriodoRegistroAviamento();
            periodo.Nome = Dados.Unico("Período");
            // The period's start and end are a fixed month.
            periodo.Inicio = new DateTime(2031, 1, 1);
            periodo.Termino = new DateTime(2031, 1, 31);
            periodo.Status = EStatusPeriodoRegistroAviamento.Aberto;
            periodo.Empresa = Dados.Empresa;
            // Salvar fills periodo.Codigo, which every lookup below uses.
            mapeadorPeriodo.Salvar(periodo);

            Assert.Equal(periodo.Nome, mapeadorPeriodo.Consultar(periodo.Codigo).Nome);
            Assert.Contains(mapeadorPeriodo.ObtenhaTodosPeriodosRegistrados(), p => p.Codigo == periodo.Codigo);
            // ObtenhaPeriodoAtivo takes no company or date, and the test only expects the period
            // it returns to be open.
            Assert.Equal(EStatusPeriodoRegistroAviamento.Aberto, mapeadorPeriodo.ObtenhaPeriodoAtivo().Status);

            // The closing is checked through the Consultar overload that takes the period object;
            // the lookups above and below go by code.
            mapeadorPeriodo.FecharPeriodo(periodo);
            Assert.Equal(EStatusPeriodoRegistroAviamento.Fechado, mapeadorPeriodo.Consultar(periodo).Status);

            // After Excluir, Consultar by code returns null instead of throwing.
            mapeadorPeriodo.Excluir(periodo);
            Assert.Null(mapeadorPeriodo.Consultar(periodo.Codigo));
        }

        [Fact]
        public void RegistroDoPainelDeControleComItens()
        {
            // Removes stored registers with tipo_registro 1 before saving; the asserts below
            // expect Obtenha by type to return this register, and null after it is deleted.
            Dados.Sql("DELETE FROM tb_reg_painel_controle WHERE tipo_registro = 1");
            var mapeadorPainel = CriadorMapeadorConfiguracoes.CrieMapeadorPainelControle();
            var registro = CriadorConceitosConfiguracao.CrieRegistroPainelControle();
            registro.Descricao = "Receituário";
            registro.TipoRegistro = ETipoRegistroPainelControle.ReceituarioOptico;
            // ItensRegistro is keyed by identifier, so each item is added under its own identifier
            // and read back by it; both items start as numeric with the value "7".
            foreach (var identificador in new[] { "DIAS_PREVISAO", "EXIGE_CONFERENCIA" })
            {
                var item = CriadorConceitosConfiguracao.CrieItemRegistroPainelControle();
                item.Registro = registro;
                item.Identificador = identificador;
                item.Descricao = identificador.ToLower();
                item.Valor = "7";
                item.TipoValor = ETipoDado.NUMERICO;
                registro.ItensRegistro.Add(identificador, item);
            }
            mapeadorPainel.Salvar(registro);

            // Reading by type returns the register with the code that Salvar gave it, together
            // with both items.
            var lido = mapeadorPainel.Obtenha(ETipoRegistroPainelControle.ReceituarioOptico);
            Assert.Equal(registro.Codigo, lido.Codigo);
            Assert.Equal(2, lido.ItensRegistro.Count);
            Assert.Equal(ETipoDado.NUMERICO, lido.ItensRegistro["DIAS_PREVISAO"].TipoValor);

            // Only one item's value changes, and Alterar is expected to write it, since the fresh
            // read returns "S".
            lido.ItensRegistro["EXIGE_CONFERENCIA"].Valor = "S";
            mapeadorPainel.Alterar(lido);
            Assert.Equal("S", mapeadorPainel.Obtenha(ETipoRegistroPainelControle.ReceituarioOptico).ItensRegistro["EXIGE_CONFERENCIA"].Valor);
            Assert.Contains(mapeadorPainel.ObtenhaTodos(), r => r.Codigo == registro.Codigo);

            // Excluir returns true, and the register is then no longer found by its type.
            Assert.True(mapeadorPainel.Excluir(lido));
            Assert.Null(mapeadorPainel.Obtenha(ETipoRegistroPainelControle.ReceituarioOptico));
        }
    }
}
