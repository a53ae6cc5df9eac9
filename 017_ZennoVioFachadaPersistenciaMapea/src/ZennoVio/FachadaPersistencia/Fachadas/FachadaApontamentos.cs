/*
 * Exposes one method per operation on Apontamento records and their variants. Each method creates
 * a fresh mapper and returns its result unchanged. No state is kept between calls, so the methods
 * can be called in any order, and any exception from a mapper reaches the caller directly.
 * Apontamento operations go to MapeadorApontamento and ApontamentoOM ones to
 * MapeadorApontamentoOM. Queries, control checks, shift lists and label data go to their own
 * mappers.
 */
using System;
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;
using ZennoVio.FachadaPersistencia.Mapeadores.Movimentos;

namespace ZennoVio.FachadaPersistencia.Fachadas
{
    public class FachadaApontamentos
    {
        /// <summary>
        /// AtualizarCusto is passed to the MapeadorApontamento constructor. Every other call here
        /// uses the parameterless constructor, so only creation can request that option.
        /// </summary>
        public Retorno CriarApontamentoProducao(Apontamento objeto, bool AtualizarCusto = false)
        {
            return new MapeadorApontamento(AtualizarCusto).Criar(objeto);
        }

        public Retorno CriarApontamentoOM(ApontamentoOM objeto)
        {
            return new MapeadorApontamentoOM().Criar(objeto);
        }

        public Retorno AlterarApontamentoProducao(Apontamento objeto)
        {
            return new MapeadorApontamento().Editar(objeto);
        }

        public Retorno AlterarApontamentoOM(ApontamentoOM objeto)
        {
            return new MapeadorApontamentoOM().Editar(objeto);
        }

        /// <summary>
        /// Cancellation goes through LancarCancelamentoApontamento rather than Editar.
        /// </summary>
        public Retorno CancelarApontamento(Apontamento objeto)
        {
            return new MapeadorApontamento().LancarCancelamentoApontamento(objeto);
        }

        /// <summary>
        /// Every kind but ProducaoXEquipamento goes to MapeadorConsultaMovimento with the same filter;
        /// ProducaoXEquipamento returns null, so callers must handle it.
        /// </summary>
        public List<RetornoConsulta> Consultar(FiltrosConsulta filtro)
        {
            switch (filtro.eConsulta)
            {
                case EConsultaIndustria.ProducaoXProduto:
                    return new MapeadorConsultaMovimento().Consultar(filtro);
                case EConsultaIndustria.ProducaoXEquipamento:
                    return null; 
                case EConsultaIndustria.ProducaoXColaborador:
                    return new MapeadorConsultaMovimento().Consultar(filtro);
                case EConsultaIndustria.ProducaoXCentroTrabalho:
                    return new MapeadorConsultaMovimento().Consultar(filtro);
                case EConsultaIndustria.ProducaoXTurno:
                    return new MapeadorConsultaMovimento().Consultar(filtro);
                case EConsultaIndustria.ProducaoXOrdemProducao:
                    return new MapeadorConsultaMovimento().Consultar(filtro);
                case EConsultaIndustria.ProducaoXApontamento:
                    return new MapeadorConsultaMovimento().Consultar(filtro);
                // Any value not listed above also goes to MapeadorConsultaMovimento.
                default:
                    return new MapeadorConsultaMovimento().Consultar(filtro);
            }
        }

        public Apontamento ObterApontamento(long codigoApontamento)
        {
            return new MapeadorApontamento().ObterApontamento(codigoApontamento);
        }

        /// <summary>
        /// Obtem os dados dos apontamentos da ordem para o painel.
        /// </summary>
        public List<DtoDadosApontamentosPainel> ObterApontamentosParaPainel(long codigoOP)
        {
            return new MapeadorApontamento().ObterApontamentosParaPainel(codigoOP);
        }

        /// <summary>
        /// Obtem os apontamentos da ordem
        /// </summary>
        public List<Apontamento> ObterListaApontamentos(long codigoOrdem)
        {
            return new MapeadorApontamento().ObterListaApontamentos(codigoOrdem);
        }

        public List<ApontamentoOM> ObterListaApontamentosOM(long codigoOM)
        {
            return new MapeadorApontamentoOM().ObterListaApontamento(codigoOM);
        }

        /// <summary>
        /// Valida o apontamento sobre a ordem passada e o controle passado por parâmetro.
        /// </summary>
        public Retorno ObterApontamentoParaControleInicialObrigatorio(ProcessoControle controle, long codigoOrdem)
        {
            // Delegates to ValidarApontamentoParaControleInicialObrigatorio and returns its
            // Retorno unchanged, even though the facade method is named Obter.
            return new MapeadorApontamentoControle().ValidarApontamentoParaControleInicialObrigatorio(controle, codigoOrdem);
        }

        public List<ApontamentoTurno> ObterListaApontamentoPorOperador(long codigo)
        {
            // Per-operator lists come from MapeadorApontamentoTurno, while the per-component
            // method below uses MapeadorApontamentoTurnoAtividade. Both return ApontamentoTurno
            // items.
            return new MapeadorApontamentoTurno().ObterListaApontamentosPorOperador(codigo);
        }

        public List<ApontamentoTurno> ObterListaApontamentoPorComponente(long codigo, ETipoComponente componente)
        {
            // The ETipoComponente value is passed through as is, so it decides how the code is
            // matched.
            return new MapeadorApontamentoTurnoAtividade().ObterListaApontamentosPorComponente(codigo, componente);
        }

        public DtoEtiquetaProdutoAcabado ObterDadosParaEtiqueta(string codigoApontamento, long codigoEmpresa)
        {
            // The apontamento code travels as a string, alongside the numeric company code.
            return new MapeadorApontamentoProdutoAcabado().ObterDadosParaEtiqueta(codigoApontamento, codigoEmpresa);
        }

        public Apontamento ObterApontamentoParaValidacao(ETipoApontamento eTipo, long codigoOP)
        {
            return new MapeadorApontamento().ObterApontamentoParaValidacao(eTipo, codigoOP);
        }

        public List<Apontamento> ObterApontamentosPorOrdemProducao(long codigoOP)
        {
            return new MapeadorApontamento().ObterApontamentosPorOrdemProducao(codigoOP);
        }

        /// <summary>
        /// Passes only the date and returns the mapper's bool unchanged.
        /// </summary>
        public bool ValidarInventarioEncerrado(DateTime data)
        {
            return new MapeadorApontamento().ValidarInventarioEncerrado(data);
        }

        public Retorno ValidarRastreabilidadeSaidaPA(ApontamentoProduto apto)
        {
            return new MapeadorApontamento().ValidarRastreabilidadeSaidaPA(apto);
        }
    }
}
