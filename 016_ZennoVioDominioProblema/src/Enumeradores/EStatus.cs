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
        Retomada
    }
}
