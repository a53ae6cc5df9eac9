namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Kinds of production record entries.
    /// </summary>
    public enum ETipoApontamento
    {
        Producao,
        Controle,
        ProdutoAcabado,
        Refugo,
        Manutencao,
        Operador,
        CentroTrabalho,
        EstacaoTrabalho,
        Maquina,
        MateriaPrima,
        ProdutoIntermediario,
        ProdutoConsumo
    }
}
