namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Scrap handling: leftover or loss.
    /// </summary>
    public enum ETipoTratamento
    {
        Sobra,
        Perda,

        // Other names the callers use for the same members.
        Descartar = Perda
    }
}
