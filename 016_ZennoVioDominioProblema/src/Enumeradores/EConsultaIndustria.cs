namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Lookup targets for searches; members use default numbering, so inserting one in the middle
    /// shifts every later value.
    /// </summary>
    public enum EConsultaIndustria
    {
        TipoControle,
        ResponsavelTecnico,
        Controle,
        Turno,
        Operador,
        EstacaoTrabalho,
        Maquina,
        CentroTrabalho,
        PlanoProducao,
        MateriaPrima,
        ProdutoAcabado,
        EngenhariaProduto,
        UnidadeMedida,
        ProdutoERP,
        Funcionario,
        Refugo,
        Apontamento,
        ControleProcesso,
        SolicitacaoProducao,
        LoteProducao,
        OrdemProducao,
        //Quando o ERP esta em forma de serviço, essa funcionalidade é apagada;
        ClienteERP,
        ProdutoConsumo,
        Manutencao,
        OrdemManutencao,
        LancamentoTurno,
        Usuario,
    }
}
