namespace ZennoVio.DominioProblema.Enumeradores
{
    #region Enumerados
    /// <summary>
    /// Enumerado com a Origem da PSLogistica selecionada
    /// </summary>
    public enum EOrigemSolicitacao
    {
        PCP,
        Vendas
    }
    #endregion
}
