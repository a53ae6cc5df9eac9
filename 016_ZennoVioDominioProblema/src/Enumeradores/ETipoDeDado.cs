namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Data type of a value.
    /// </summary>
    public enum ETipoDeDado
    {
        Numerico,
        Texto,

        // Other names the callers use for the same members.
        Integer = Numerico,
        Inteiro = Numerico,
        Decimal = Numerico,
        String = Texto
    }
}
