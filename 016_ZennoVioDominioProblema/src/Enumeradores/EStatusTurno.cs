namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Clock events within a shift, in the order they occur.
    /// </summary>
    public enum EStatusTurno
    {
        Entrada,
        SaidaIntervalo,
        RetornoIntervalo,
        Saida,

        // Other names the callers use for the same members.
        HorarioSaidaIntervalo = SaidaIntervalo,
        HorarioRetornoIntervalo = RetornoIntervalo,
        HorarioSaida = Saida
    }
}
