namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Component types whose progress is tracked.
    /// </summary>
    public enum EComponenteProgresso
    {
        OrdemProducao,
        CentroTrabalho,
        EstacaoTrabalho,
        Maquina,
        MateriaPrima,
        ProdutoIntermediario,
        ProdutoAcabado,
        Controle,
        Refugo,
        OrdemManutencao,
        ProdutoConsumo
    }
}
