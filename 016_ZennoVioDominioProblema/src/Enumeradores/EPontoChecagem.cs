namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// When a control is checked: start, during, or end.
    /// </summary>
    public enum EPontoChecagem
    {
        Inicio = 0,
        Andamento = 1,
        Final = 2,

        // Other names the callers use for the same members.
        Iniciais = Inicio
    }
}
