/*
 * Declares persistence for service orders. It covers save, change, delete and lookup by number,
 * and listings by movement or by company within date ranges and status filters. It also covers
 * optical prescription dispensing records, a technical-responsible checklist search, and recording
 * of acceptance and conference by an IResponsavelTecnico.
 */
using System;
using System.Collections.Generic;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using GalraRex.PrototipoCriador.Uteis.Enumeradores;

namespace JalreDex.FachadaPersistencia.Mapeadores.Interfaces
{
    public interface IMapeadorOrdemServicoPrescricao
    {
        IOrdemServico Salvar(IOrdemServico ordemServico);
        IOrdemServico Alterar(IOrdemServico ordemServico);
        bool Excluir(IOrdemServico ordemServico);
        IList<IOrdemServico> ConsultarTodas(IMovimentacao movimentacao);
        IOrdemServico Consultar(long numeroOS);

        IList<IOrdemServico> ObtenhaOrdensServico(IEmpresa empresa, params object[] args);
        /// <summary>
        /// This overload and the next differ only in the element type of their params status list,
        /// so the enum type of the values passed selects between them. A call with no status values
        /// at all matches both equally and fails to compile as ambiguous.
        /// </summary>
        IList<IOrdemServico> ObtenhaOrdensServico(IEmpresa empresa, DateTime dataInicial, DateTime dataFinal, params EStatusOrdemServico[] args);
        IList<IOrdemServico> ObtenhaOrdensServico(IEmpresa empresa, DateTime dataInicial, DateTime dataFinal, params EStatusMovimentacao[] args);
        IList<IRegistroAviamentoReceituarioOptico> ObtenhaRegistrosAviamentoReceituarioOptico(IEmpresa empresa, DateTime dataInicial, DateTime dataFinal);
        IList<IOrdemServico> ObtenhaOrdensServicoCheckListResponsavelTecnico(IEmpresa empresa, EFiltrosPesquisa filtro, string valorPesquisa, bool considerarOSAprovada, bool considerarOSReprovada, bool considerarOSNaoAvaliada, bool considerarDataEmissao, DateTime dataInicial, DateTime dataFinal);

        /// <summary>
        /// Records acceptance of a whole list of orders under one responsible in a single call,
        /// with no per-order result returned.
        /// </summary>
        void SalvarAceiteOrdensServico(IResponsavelTecnico responsavel, IList<IOrdemServico> lista);

        void AtualizarConferenciaOrdemServico(IResponsavelTecnico responsavel, IConferenciaOS conferencia);

        bool VerificarItensMovimentacaoDisponiveis(IOrdemServico ordemServico);
    }

}
