namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Scrap reuse class.
    /// </summary>
    public enum ETipoRefugo
    {
        Reutilizavel,
        Utilizavel,
        Inutilizavel
    }
}
