namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Which change operation is being done.
    /// </summary>
    public enum ETipoCRUD
    {
        Criar,
        Alterar,
        Excluir
    }
}
