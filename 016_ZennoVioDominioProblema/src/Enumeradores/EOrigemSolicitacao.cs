namespace ZennoVio.DominioProblema.Enumeradores
{
    #region Enumerados
    /// <summary>
    /// Enumerado com a Origem da PSLogistica selecionada
    /// </summary>
    public enum EOrigemSolicitacao
    {
        PCP,
        Vendas,

        // Other names the callers use for the same members.
        CarteiraPedido = Vendas
    }
    #endregion
}
