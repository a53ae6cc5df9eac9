namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Start and end markers for a component.
    /// </summary>
    public enum EStatusComponente
    {
        Iniciado,
        Terminado,

        // Other names the callers use for the same members.
        Concluido = Terminado
    }
}
