namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Scrap reuse class.
    /// </summary>
    public enum ETipoRefugo
    {
        Reutilizavel,
        Utilizavel,
        Inutilizavel,

        // Other names the callers use for the same members.
        Retrabalho = Reutilizavel
    }
}
