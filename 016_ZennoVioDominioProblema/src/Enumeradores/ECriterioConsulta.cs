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
        Diferente
    }
}
