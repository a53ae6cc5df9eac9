namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Comparison operators for search filters.
    /// </summary>
    public enum ECriterioConsulta
    {
        Contem,
        Inicia,
        Termina,
        Maior,
        Menor,
        Igual,
        Diferente,
        Todos,

        // Other names the callers use for the same members.
        IgualA = Igual,
        Diferentes = Diferente,
        DiferenteA = Diferente,
        MaiorQue = Maior,
        MenorQue = Menor,
        ContemComeco = Inicia
    }
}
