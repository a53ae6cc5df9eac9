namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Enumeração para guardar os status de uma Ordem de Produção
    /// </summary>
    public enum EStatus
    {
        Criado,
        EmAndamento,
        Concluido,
        Fechado,
        Cancelado,
        Pausa,
        Retomada,

        // Other names the callers use for the same members.
        Pendente = Criado,
        Operando = EmAndamento,
        INICIADO = EmAndamento,
        Aberta = EmAndamento,
        FINALIZADO = Concluido,
        Produzido = Concluido,
        Aprovado = Concluido,
        PAUSADO = Pausa
    }
}
