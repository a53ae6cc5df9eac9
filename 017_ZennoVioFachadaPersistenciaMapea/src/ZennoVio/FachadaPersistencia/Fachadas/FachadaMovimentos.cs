/*
 * Forwards production-movement operations to their persistence mappers and returns each result
 * unchanged; these cover requests, lots, production and maintenance orders, shift entries,
 * operators, activities and order components. Each method creates a fresh mapper for a single
 * call, so nothing is shared between calls. The facade fixes the mapper constructor arguments
 * itself. MapeadorOrdemProducao gets false in every method except ObterOPCustosAtualizados, which
 * passes true, and the OP component, refuse and apontamento mappers are built with fixed 0 or
 * false arguments.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.DominioProblema.Relatórios;
using ZennoVio.FachadaPersistencia.Mapeadores.Movimentos;
using System;
using System.Collections.Generic;

namespace ZennoVio.FachadaPersistencia.Fachadas
{
    public class FachadaMovimentos
    {       
        public Retorno CriarSolicitacaoProducao(SolicitacaoProducao solicitacao)
        {
            return new MapeadorSolicitacaoProducao().Criar(solicitacao);
        }

        public Retorno CriarLoteProducao(LoteProducao lote)
        {
            return new MapeadorLoteProducao().Criar(lote);
        }

        public Retorno CriarOrdemProducao(OrdemProducao objeto)
        {
            return new MapeadorOrdemProducao(false).Criar(objeto);
        }

        public Retorno CriarOrdemManutencao(OrdemManutencao objeto)
        {
            return new MapeadorOrdemManutencao().Criar(objeto);
        }

        public Retorno CriarLancamentoTurno(LancamentoTurno objeto)
        {
            return new MapeadorLancamentoTurno().Criar(objeto);
        }

        public Retorno CriarOperadorTurno(TurnoOperador objeto)
        {
            return new MapeadorTurnoOperador().Criar(objeto);
        }

        public Retorno CriarOperadorAtividade(TurnoAtividade objeto)
        {
            return new MapeadorTurnoAtividade().Criar(objeto);
        }

        /// <summary>
        /// Status updates pass the EStatus and record code straight through; the mapper's Retorno
        /// is the only result, and nothing here checks that the code exists.
        /// </summary>
        public Retorno AtualizarStatusOrdemProducao(EStatus status, long codigoOP)
        {
            return new MapeadorOrdemProducao(false).AtualizarStatusOrdemProducao(status, codigoOP);
        }

        public Retorno AtualizarStatusSolicitacaoProducao(EStatus status, long codigoSolicitacao)
        {
            return new MapeadorSolicitacaoProducao().AtualizarStatusSolicitacaoProducao(status, codigoSolicitacao);
        }

        public Retorno AtualizarStatusLoteProducao(EStatus status, long codigoLote)
        {
            return new MapeadorLoteProducao().AtualizarStatusLoteProducao(status, codigoLote);
        }


        public bool AtualizarStatusSolicitacaoProducao(EStatus status)
        {
            return true;
        }

        public bool AtualizarStatusLoteProducao(EStatus status)
        {
            return true;
        }
        public Retorno AlterarLoteProducao(LoteProducao objeto)
        {
            return new MapeadorLoteProducao().Editar(objeto);
        }

        public Retorno AlterarSolicitacaoProducao(SolicitacaoProducao objeto)
        {
            return new MapeadorSolicitacaoProducao().Editar(objeto);
        }

        public Retorno AlterarOrdemProducao(OrdemProducao objeto)
        {
            return new MapeadorOrdemProducao(false).Editar(objeto);
        }

        public Retorno AlterarOrdemManutencao(OrdemManutencao objeto)
        {
            return new MapeadorOrdemManutencao().Editar(objeto);
        }

        public Retorno AtualizarStatusOrdemManutencao(EStatus status, long codigoOP)
        {
            return new MapeadorOrdemManutencao().AtualizarStatusOrdemManutencao(status, codigoOP);
        }

        /// <summary>
        /// The work-centre, work-station and machine status updates each build their mapper with 0
        /// and false. The record is picked only by the code handed to AtualizarStatusOperacao.
        /// </summary>
        public Retorno AtualizarStatusOPCentroTrabalho(EStatus status, long CodigoOPCT)
        {
            return new MapeadorOPCentroTrabalho(0, false).AtualizarStatusOperacao(status, CodigoOPCT);
        }

        public Retorno AtualizarStatusOPEstacaoTrabalho(EStatus status, long codigoET)
        {
            return new MapeadorOPEstacaoTrabalho(0, false).AtualizarStatusOperacao(status, codigoET);
        }

        public Retorno AtualizarStatusOPMaquina(EStatus status, long codigoMaquina)
        {
            return new MapeadorOPMaquina(0, false).AtualizarStatusOperacao(status, codigoMaquina);
        }

        public Retorno AlterarLancamentoTurno(LancamentoTurno objeto)
        {
            return new MapeadorLancamentoTurno().Editar(objeto);
        }

        public Retorno AlterarOperadorTurno(TurnoOperador objeto)
        {
            return new MapeadorTurnoOperador().Editar(objeto);
        }

        public Retorno AlterarTurnoAtividade(TurnoAtividade objeto)
        {
            return new MapeadorTurnoAtividade().Editar(objeto);
        }
        /// <summary>
        /// Labour deletion hands over the whole IMaoDeObra object, while the PI and MP deletions
        /// below take only a code.
        /// </summary>
        public Retorno ExcluirMaoDeObraOP(IMaoDeObra objeto)
        {
            return new MapeadorOPMO(0, false).ExcluirMaoDeObraOP(objeto);
        }

        public Retorno ExcluirOPPI(Int64 codigoPI)
        {
            return new MapeadorOPProdutoIntermediario(false).ExcluirOPPI(codigoPI);
        }

        /// <summary>
        /// Only CodigoNoMovimento is read from the object and passed on. A null objeto throws
        /// NullReferenceException after the mapper is built but before ExcluirOPPS runs.
        /// </summary>
        public Retorno ExcluirOPPS(IProdutoAcabado objeto)
        {
            return new MapeadorOPProdutoSimilar(0).ExcluirOPPS(objeto.CodigoNoMovimento);
        }

        public Retorno ExcluirOPMP(Int64 codigoMP)
        {
            return new MapeadorOPMateriaPrima(0, false).ExcluirOPMP(codigoMP);
        }

        /// <summary>
        /// ObterOrdemProducao and ObterOPCustosAtualizados call the same mapper method with the
        /// same code. They differ only in the constructor flag, false here and true there, so any
        /// difference in the returned order comes from the mapper.
        /// </summary>
        public OrdemProducao ObterOrdemProducao(long codigoOP)
        {
            return new MapeadorOrdemProducao(false).ObterOrdemProducao(codigoOP);
        }

        public OrdemProducao ObterOPCustosAtualizados(long codigoOP)
        {
            return new MapeadorOrdemProducao(true).ObterOrdemProducao(codigoOP);
        }

        public List<ICustoProducao> ObterCustosProducao(long codigoOP)
        {
            return new MapeadorOrdemProducao(false).ObterCustosProducao(codigoOP);
        }

        /// <summary>
        /// ComCancelados defaults to false, so a call such as ObterDadosSaidaPA(10) behaves like
        /// ObterDadosSaidaPA(10, false); the flag reaches the mapper unchanged.
        /// </summary>
        public List<DtoDadosSaidaPA> ObterDadosSaidaPA(long codigoOP, Boolean ComCancelados = false)
        {
            return new MapeadorOrdemProducao(false).ObterDadosSaidaPA(codigoOP, ComCancelados);
        }

        public DtoDadosConclusaoOP ObterDadosConclusaoOP(long codigoOP)
        {
            return new MapeadorOrdemProducao(false).ObterDadosConclusaoOP(codigoOP);
        }

        public List<SolicitacaoProducao> ObterSolicitacoesPendentes()
        {
            return new MapeadorSolicitacaoProducao().ObterSolicitacoesPendentes();
        }

        public SolicitacaoProducao ObterSolicitacaoPorCodigo(long codigoSolicitacao)
        {
            return new MapeadorSolicitacaoProducao().ObterSolicitacaoPorCodigo(codigoSolicitacao);
        }

        public LoteProducao ObterLoteProducao(long codigoLote)
        {
            return new MapeadorLoteProducao().ObterRegistro(codigoLote);
        }

        public ICentroTrabalho ObterCentroTrabalhoOPPorCodigo(long codigoCT)
        {
            return new MapeadorOPCentroTrabalho(0, false).ObterCentroTrabalhoOPPorCodigo(codigoCT);
        }

        public IEstacaoTrabalho ObterEstacaoTrabalhoOPPorCodigo(long codigoET)
        {
            return new MapeadorOPEstacaoTrabalho(0, false).ObterEstacaoTrabalhoOPPorCodigo(codigoET);
        }

        public IMaquina ObterOPMaquinaPorCodigo(long codigoMaquina)
        {
            return new MapeadorOPMaquina(0, false).ObterOPMaquinaPorCodigo(codigoMaquina);
        }


        /// <summary>
        /// Builds MapeadorApontamento(false) and returns the long it finds for the given
        /// ETipoComponente and movement code.
        /// </summary>
        public long ObterCodigoCadastroComponentePeloMovimento(ETipoComponente tipo, long codigoMovimento)
        {
            return new MapeadorApontamento(false).ObterCodigoCadastroComponentePeloMovimento(tipo, codigoMovimento);
        }

        /// <summary>
        /// Returns the single OrdemManutencao that the mapper's ObterListaOrdemManutencao gives for
        /// this code.
        /// </summary>
        public OrdemManutencao ObterOMPorCodigo(long codigo)
        {
            return new MapeadorOrdemManutencao().ObterListaOrdemManutencao(codigo);
        }

        public List<OrdemProducao> ObterOrdensProducaoEmAndamento()
        {
            return new MapeadorOrdemProducao(false).ObterOrdensProducaoEmAndamento();
        }

        public LancamentoTurno ObterTurnoPorCodigo(long codigo)
        {
            return new MapeadorLancamentoTurno().ObterTurno(codigo);
        }

        public TurnoOperador ObterOperadorPorCodigo(long codigo)
        {
            return new MapeadorTurnoOperador().ObterOperador(codigo);
        }

        /// <summary>
        /// Takes an operator code and returns that operator's activities as a list, while
        /// ObterAtividadePorCodigo below takes an activity code and returns one item.
        /// </summary>
        public List<TurnoAtividade> ObterAtividadePorOperador(long codigo)
        {
            return new MapeadorTurnoAtividade().ObterAtividadePorOperador(codigo);
        }
        public TurnoAtividade ObterAtividadePorCodigo(long codigo)
        {
            return new MapeadorTurnoAtividade().ObterAtividadePorCodigo(codigo);
        }

        /// <summary>
        /// The component reads return interface types, and the intermediate-product read returns
        /// IProdutoAcabado, so callers depend only on the interfaces and not on the class the
        /// mapper builds.
        /// </summary>
        public IMateriaPrima ObterMateriaPrimaOrdemProducaoPorCodigo(long codigoMP)
        {
            return new MapeadorOPMateriaPrima(0, false).ObterMateriaPrimaOrdemProducaoPorCodigo(codigoMP);
        }

        public IProdutoAcabado ObterProdutoIntermediarioOrdemProducaoPorCodigo(long codigoPI)
        {
            return new MapeadorOPProdutoIntermediario(false).ObterProdutoIntermediarioOrdemProducaoPorCodigo(codigoPI);
        }

        public IRefugo ObterRefugoOrdemProducaoPorCodigo(long codigoRefugo)
        {
            return new MapeadorOPRefugo(false).ObterRefugoOrdemProducaoPorCodigo(codigoRefugo);
        }
    }
}
