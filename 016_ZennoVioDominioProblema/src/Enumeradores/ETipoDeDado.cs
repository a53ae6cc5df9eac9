namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Data type of a value.
    /// </summary>
    public enum ETipoDeDado
    {
        Numerico,
        Texto
    }
}
