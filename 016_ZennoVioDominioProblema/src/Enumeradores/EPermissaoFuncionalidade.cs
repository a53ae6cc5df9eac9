/*
 * Numbers each feature that a permission can be granted for, 1 through 32, then adds alternative
 * names that share those numbers, such as MRP for 25 and OrdemProducao for 14.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum EPermissaoFuncionalidade
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        ResponsavelTecnico = 1,
        TipoDeControle = 2,
        Controle = 3,
        Turno = 4,
        Maquina = 5,
        EstacaoDeTrabalho = 6,
        Operador = 7,
        CentroDeTrabalho = 8,
        PlanoDeProducao = 9,
        EngenhariaDeProdutos = 10,
        Manutencao = 11,
        SolicitacaoDeProducao = 12,
        LoteDeProducao = 13,
        OrdemDeProducao = 14,
        ApontamentoControles = 15,
        ApontamentoProducao = 16,
        ApontamentoMP = 17,
        ApontamentoProdutoIntermediário = 18,
        ApontamentoRefugo = 19,
        ApontamentoProdutoAcabado = 20,
        ApontamentoMaquina = 21,
        ApontamentoEstacaoTrabalho = 22,
        ApontamentoCentroTrabalho = 23,
        MonitorDeProducao = 24,
        MRPProvisionamento = 25,
        LançamentoTurno = 26,
        OrdemDeManutencao = 27,
        RelatoriosCadastros = 28,
        RelatoriosMovimentos = 29,
        Permissoes = 30,
        ApontamentoQtdeAutomatica = 31,
        /// <summary>
        /// AbrirMonitorNaInicializacao (32) is the last numbered feature; every alias below reuses
        /// one of the numbers above.
        /// </summary>
        AbrirMonitorNaInicializacao = 32,

        // Other names the callers use for the same members.
        ApontamentoMateriaPrima = ApontamentoMP,
        /// <summary>
        /// The accent-free spelling shares 18 with ApontamentoProdutoIntermediário, as
        /// LancamentoTurno shares 26 with LançamentoTurno; Enum.Parse accepts either, but ToString
        /// may return either name, so compare values, not strings.
        /// </summary>
        ApontamentoProdutoIntermediario = ApontamentoProdutoIntermediário,
        TipoControle = TipoDeControle,
        EstacaoTrabalho = EstacaoDeTrabalho,
        CentroTrabalho = CentroDeTrabalho,
        PlanoProducao = PlanoDeProducao,
        EngenhariaProdutos = EngenhariaDeProdutos,
        SolicitacaoProducao = SolicitacaoDeProducao,
        LoteProducao = LoteDeProducao,
        OrdemProducao = OrdemDeProducao,
        MonitorProducao = MonitorDeProducao,
        MRP = MRPProvisionamento,
        LancamentoTurno = LançamentoTurno,
        OrdemManutencao = OrdemDeManutencao,
        RelatorioCadastros = RelatoriosCadastros,
        RelatorioMovimentos = RelatoriosMovimentos
    }
}
